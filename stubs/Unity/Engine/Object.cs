// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: identity, fake-null after Destroy, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	/// <summary>Base of everything the engine owns. A destroyed Object compares equal to null (Unity's fake null).</summary>
	public class Object
	{
		static int s_NextId;
		internal int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public Object()
		{
			m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? ""; }

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }

		public override int GetHashCode() { return m_InstanceID; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return CompareBaseObjects(this, o);
		}

		public override string ToString()
		{
			return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
		}

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		static bool CompareBaseObjects(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an && bn) return true;
			if (an || bn) return false;
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
		public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		/// <summary>Destroys the object at the end of the current frame (after t seconds of game time when given).</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) PlayerLoop.DestroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored, so the object is destroyed at once in every case.
		/// Unity refuses to destroy an asset and logs an error unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		/// <summary>There is only one scene here, so nothing is unloaded anyway.</summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>First enabled component of type T on an active GameObject in the scene.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject root in GameObject.SceneRootsSnapshot())
			{
				if (!root.activeSelf) continue;
				T found = root.GetComponentInChildren<T>(false);
				if (found != null) return found;
			}
			return null;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject root in GameObject.SceneRootsSnapshot())
			{
				if (!root.activeSelf) continue;
				Component found = root.GetComponentInChildren(type, false);
				if (found != null) return found;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var result = new List<T>();
			foreach (GameObject root in GameObject.SceneRootsSnapshot())
				if (root.activeSelf) result.AddRange(root.GetComponentsInChildren<T>(false));
			return result.ToArray();
		}

		// Instantiate: copies a GameObject hierarchy (or an asset); see Cloner.
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null, false, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent, false, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Instantiate(original, parent, worldPositionStays, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Instantiate(original, null, false, (position, rotation)); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Instantiate(original, parent, false, (position, rotation)); }
		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, false, null); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Instantiate(original, parent, false, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Instantiate(original, parent, instantiateInWorldSpace, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, null, false, (position, rotation)); }

		/// <summary>Shallow copy of a non-GameObject asset with a new identity.</summary>
		internal Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextId);
			copy.m_Destroyed = false;
			return copy;
		}
	}

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		/// <summary>Set by GameObject.AddComponent while the component's constructor runs.</summary>
		[ThreadStatic] internal static GameObject s_Constructing;

		internal GameObject m_GameObject;

		public Component()
		{
			m_GameObject = s_Constructing;
		}

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
		internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; else base.SetName(value); }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public bool TryGetComponent<T>(out T component) { return m_GameObject.TryGetComponent(out component); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { m_GameObject.GetComponents(results); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return m_GameObject.GetComponentInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(List<T> results) { m_GameObject.GetComponentsInChildren(false, results); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_GameObject.GetComponentsInChildren(includeInactive, result); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public Component GetComponentInParent(Type type) { return m_GameObject.GetComponentInParent(type); }
		public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, parameter, options); }

		/// <summary>The GameObject became live (active in a scene hierarchy).</summary>
		internal virtual void OnLive() { }
		/// <summary>The GameObject stopped being live.</summary>
		internal virtual void OnDead() { }
		/// <summary>Destroy: runs OnDisable/OnDestroy as due; the caller marks and unlinks.</summary>
		internal virtual void OnDestroying() { }
	}

	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				OnEnabledChanged();
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }

		internal virtual void OnEnabledChanged() { }
	}

	/// <summary>
	/// Script base: Unity calls its messages by name (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate,
	/// OnDisable, OnDestroy ...), private ones included.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_On;          // OnEnable sent and no OnDisable since
		internal bool m_Started;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public bool useGUILayout { get; set; } = true;

		internal override void OnLive()
		{
			if (m_Destroyed) return;
			if (!m_Awoken)
			{
				m_Awoken = true;
				PlayerLoop.Register(this);
				Messages.Send(this, "Awake");
			}
			if (m_Destroyed || !m_GameObject.m_Live) return;
			if (m_Enabled && !m_On)
			{
				m_On = true;
				Messages.Send(this, "OnEnable");
			}
		}

		internal override void OnDead()
		{
			if (m_On)
			{
				m_On = false;
				Messages.Send(this, "OnDisable");
			}
			StopAllCoroutines();
		}

		internal override void OnEnabledChanged()
		{
			if (!m_Awoken || m_Destroyed || m_GameObject == null || !m_GameObject.m_Live) return;
			if (m_Enabled && !m_On)
			{
				m_On = true;
				Messages.Send(this, "OnEnable");
			}
			else if (!m_Enabled && m_On)
			{
				m_On = false;
				Messages.Send(this, "OnDisable");
			}
		}

		internal override void OnDestroying()
		{
			if (m_On)
			{
				m_On = false;
				Messages.Send(this, "OnDisable");
			}
			StopAllCoroutines();
			PlayerLoop.CancelInvokes(this, null);
			if (m_Awoken) Messages.Send(this, "OnDestroy");
		}

		/// <summary>Runs the routine up to its first yield now; it then goes on in later frames. Null when the GameObject is inactive.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (m_Destroyed || m_GameObject == null || !m_GameObject.m_Live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine, null);
			m_Coroutines.Add(c);
			PlayerLoop.StartCoroutine(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Messages.Invoke(this, methodName, value, value != null ? 1 : 0, out bool found);
			if (!found)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = r as IEnumerator;
			if (e == null) return null;
			Coroutine c = StartCoroutine(e);
			if (c != null) c.m_MethodName = methodName;
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.m_Owner == this) PlayerLoop.StopCoroutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (c.m_Root == routine) PlayerLoop.StopCoroutine(c);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (c.m_MethodName == methodName) PlayerLoop.StopCoroutine(c);
		}

		public void StopAllCoroutines()
		{
			if (m_Coroutines.Count == 0) return;
			foreach (Coroutine c in m_Coroutines.ToArray()) PlayerLoop.StopCoroutine(c);
		}

		/// <summary>Calls the method by name after time seconds (game time).</summary>
		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvokes(this, methodName); }
		public bool IsInvoking() { return PlayerLoop.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return PlayerLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
