// Stand-in for Unity's Object.Instantiate: copies a GameObject hierarchy with its components' field values,
// pointing references into the original hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, (Vector3 pos, Quaternion rot)? placement)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) return original.CloneAsset();

			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component src, Component dst)>();
			GameObject copy = CopyObject(srcGo, null, map, pairs);
			copy.name = srcGo.name + "(Clone)";
			foreach (var (src, dst) in pairs) CopyFields(src, dst, map);

			// Place the copy (as a root it is still a template, so nothing runs yet), then bring it to life.
			if (parent != null && !parent.m_Destroyed)
			{
				copy.m_Transform.m_Parent = parent;
				parent.m_Children.Add(copy.m_Transform);
				if (worldPositionStays)
				{
					copy.m_Transform.position = srcGo.m_Transform.position;
					copy.m_Transform.rotation = srcGo.m_Transform.rotation;
				}
			}
			else
			{
				GameObject.s_Roots.Add(copy);
			}
			if (placement.HasValue)
			{
				copy.m_Transform.position = placement.Value.pos;
				copy.m_Transform.rotation = placement.Value.rot;
			}
			copy.m_IsAsset = false;
			copy.UpdateLive();

			return map[original];
		}

		static GameObject CopyObject(GameObject src, Transform parentCopy, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject g = GameObject.CreateAsset(src.name);
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.tag = src.tag;
			g.layer = src.layer;
			g.m_IsAsset = parentCopy == null;
			g.m_Placeholder = src.m_Placeholder;
			g.m_ChildSlots = src.m_ChildSlots;
			map[src] = g;
			g.m_Transform.CopyLocalFrom(src.m_Transform);
			map[src.m_Transform] = g.m_Transform;
			if (parentCopy != null)
			{
				g.m_Transform.m_Parent = parentCopy;
				parentCopy.m_Children.Add(g.m_Transform);
			}
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed || c is Transform) continue;
				Component d = GameObject.CreateComponent(c.GetType(), g);
				g.AttachRaw(d);
				if (c is Behaviour cb) ((Behaviour)d).m_Enabled = cb.m_Enabled;
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (Transform child in src.m_Transform.m_Children)
				if (!child.m_Destroyed) CopyObject(child.m_GameObject, g.m_Transform, map, pairs);
			return g;
		}

		/// <summary>Instance fields declared below the engine's Component/Behaviour/MonoBehaviour bases.</summary>
		static FieldInfo[] FieldsOf(Type type)
		{
			lock (s_Fields)
			{
				if (s_Fields.TryGetValue(type, out FieldInfo[] f)) return f;
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo fi in t.GetFields(Flags))
					{
						if (typeof(Delegate).IsAssignableFrom(fi.FieldType)) continue;   // never serialized by Unity
						list.Add(fi);
					}
				}
				f = list.ToArray();
				s_Fields[type] = f;
				return f;
			}
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Every instance field declared below the engine bases is copied, including private
			// ones without [SerializeField]. Unity's Instantiate copies only serialized fields, so
			// a private runtime field carries over to the clone here but starts at its default in
			// Unity.
			foreach (FieldInfo f in FieldsOf(src.GetType()))
			{
				object v = f.GetValue(src);
				// Unity serializes no object of a generic class without [Serializable] (an item pool): the copy keeps its own new one.
				if (v != null && v.GetType().IsGenericType && !(v is IList) && !v.GetType().IsSerializable)
					continue;
				f.SetValue(dst, Remap(v, map));
			}
		}

		/// <summary>References into the original hierarchy become the copies; arrays and lists are new; events start empty.</summary>
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			if (IsUnityEvent(t))
			{
				// The clone gets a fresh, empty event in this stub, while Unity carries the
				// persistent listeners set in the Inspector over to the clone.
				try { return Activator.CreateInstance(t, true); } catch (Exception) { return v; }
			}
			return v;
		}

		static bool IsUnityEvent(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.FullName == "UnityEngine.Events.UnityEventBase") return true;
			return false;
		}
	}
}
