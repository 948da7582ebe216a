// Stand-in for Unity's script messaging: finds a script's message methods by name (private ones included, cached per type) and calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The most derived instance method of that name taking argCount parameters (null if none).</summary>
		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(key, out MethodInfo cached)) return cached;
			}
			MethodInfo found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length != argCount) continue;
					found = m;
					break;
				}
			}
			lock (s_Cache) s_Cache[key] = found;
			return found;
		}

		/// <summary>Calls a parameterless message; an IEnumerator result (e.g. "IEnumerator Start()") runs as a coroutine. Exceptions are logged.</summary>
		internal static bool Send(MonoBehaviour target, string name)
		{
			MethodInfo m = Find(target.GetType(), name, 0);
			if (m == null) return false;
			Call(target, m, null);
			return true;
		}

		/// <summary>Calls a one-argument message (e.g. OnApplicationPause(bool)).</summary>
		internal static bool Send(MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, 1);
			if (m == null) return false;
			Call(target, m, new[] { arg });
			return true;
		}

		/// <summary>SendMessage: the one-parameter form when it accepts the value, else the parameterless one.</summary>
		internal static bool SendWithValue(MonoBehaviour target, string name, object value)
		{
			MethodInfo m1 = Find(target.GetType(), name, 1);
			if (m1 != null && (value == null ? !m1.GetParameters()[0].ParameterType.IsValueType : m1.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
			{
				Call(target, m1, new[] { value });
				return true;
			}
			MethodInfo m0 = Find(target.GetType(), name, 0);
			if (m0 != null)
			{
				Call(target, m0, null);
				return true;
			}
			return false;
		}

		/// <summary>Calls a method by name and returns its result (Invoke, StartCoroutine(string)).</summary>
		internal static object Invoke(MonoBehaviour target, string name, object arg, int argCount, out bool found)
		{
			MethodInfo m = Find(target.GetType(), name, argCount);
			found = m != null;
			if (m == null) return null;
			try
			{
				return m.Invoke(target, argCount == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		static void Call(MonoBehaviour target, MethodInfo m, object[] args)
		{
			object r;
			try
			{
				r = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return;
			}
			IEnumerator routine = r as IEnumerator;
			if (routine != null && !target.m_Destroyed && target.gameObject.m_Live) target.StartCoroutine(routine);
		}
	}
}
