// Stand-in for UnityEngine.GameObject: components by type, activation (Awake/OnEnable/OnDisable), scene roots, Find and SendMessage.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>Root objects of the one scene, in creation order.</summary>
		internal static readonly List<GameObject> s_Roots = new List<GameObject>();

		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		/// <summary>Set on the root of a template that is not in the scene (Resources placeholder, clone being built): never live.</summary>
		internal bool m_IsAsset;
		/// <summary>Part of a blank prefab placeholder: the components it is asked for are there (added on first ask).</summary>
		internal bool m_Placeholder;
		/// <summary>Placeholder standing for a prefab part holding this many like children (tabs): see Placeholders.ChildCounts.</summary>
		internal int m_ChildSlots;
		/// <summary>Cached: active in hierarchy and in the scene, so its scripts receive messages.</summary>
		internal bool m_Live;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false)
		{
			s_Roots.Add(this);
			m_Live = true;
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		/// <summary>A GameObject outside the scene (asset template), not live until placed.</summary>
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			// Every object here carries a RectTransform as its transform, while Unity gives a new
			// GameObject a plain Transform and uses a RectTransform only for UI objects.
			m_Transform = (Transform)CreateComponent(typeof(RectTransform));
			m_Components.Add(m_Transform);
		}

		internal static GameObject CreateAsset(string name) { return new GameObject(name, true); }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		public int layer { get; set; }
		public bool isStatic { get; set; }
		/// <summary>
		/// Any string is accepted as a tag and null becomes Untagged in this stub, while Unity
		/// throws for a tag not defined in the Tag Manager.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		/// <summary>Active itself and all its parents (for a template outside the scene too).</summary>
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return !m_Destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			UpdateLive();
		}

		internal bool ComputeLive()
		{
			if (m_Destroyed || !m_ActiveSelf) return false;
			Transform p = m_Transform.m_Parent;
			return p == null ? !m_IsAsset : p.m_GameObject.m_Live;
		}

		/// <summary>Recomputes liveness of this object and its children, sending Awake/OnEnable or OnDisable as it changes.</summary>
		internal void UpdateLive()
		{
			bool live = ComputeLive();
			if (live == m_Live) return;
			m_Live = live;
			foreach (Component c in m_Components.ToArray())
			{
				if (m_Live != live) return;   // changed again by a callback, which already handled it
				if (c.m_Destroyed) continue;
				if (live) c.OnLive(); else c.OnDead();
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				if (m_Live != live) return;
				child.m_GameObject.UpdateLive();
			}
		}

		internal static Component CreateComponent(Type type, GameObject owner)
		{
			GameObject saved = Component.s_Constructing;
			Component.s_Constructing = owner;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				c.m_GameObject = owner;
				return c;
			}
			catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally
			{
				Component.s_Constructing = saved;
			}
		}

		Component CreateComponent(Type type) { return CreateComponent(type, this); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds a component; on a live object its Awake and OnEnable run now.</summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType.IsInstanceOfType(m_Transform)) return m_Transform;
				Debug.LogError("Can't add component '" + componentType.Name + "' to " + name + " because such a component is already added to the game object!");
				return null;
			}
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = CreateComponent(componentType);
			m_Components.Add(c);
			if (m_Live) c.OnLive();
			return c;
		}

		/// <summary>Adds an already made component without activation (used while building templates and clones).</summary>
		internal void AttachRaw(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		internal void RemoveComponent(Component c) { m_Components.Remove(c); }

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) return t;
			return (T)(object)OnDemand(typeof(T));
		}

		/// <summary>A placeholder stands for a prefab whose asset is missing: it carries what an engine component asks for.</summary>
		Component OnDemand(Type type)
		{
			// Only placeholder objects add a component on the ask; Unity's GetComponent never adds
			// a component and gives null when none matches.
			if (!m_Placeholder || type.IsAbstract || type.IsInterface
				|| !typeof(Component).IsAssignableFrom(type) || typeof(Transform).IsAssignableFrom(type)) return null;
			if (type.Assembly == typeof(GameObject).Assembly) return AddComponent(type);
			// A game script: as the prefab would carry it, with its serialized references filled like a loaded placeholder's.
			int had = m_Transform.m_Children.Count;
			Component c = Placeholders.AddFilled(this, type, 1, new HashSet<Type>());
			for (int i = had; i < m_Transform.m_Children.Count; i++) m_Transform.m_Children[i].m_GameObject.UpdateLive();
			if (m_Live) c.OnLive();
			return c;
		}

		public Component GetComponent(Type type)
		{
			return GetComponentRaw(type) ?? OnDemand(type);
		}

		/// <summary>The component of that type it really carries (no placeholder on-demand).</summary>
		internal Component GetComponentRaw(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>By class name (simple or full).</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}

		public T[] GetComponents<T>()
		{
			var r = new List<T>();
			GetComponents(r);
			return r.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) results.Add(t);
		}

		public Component[] GetComponents(Type type)
		{
			var r = new List<Component>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		/// <summary>Depth first from this object; inactive objects are skipped unless includeInactive.</summary>
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in m_Transform.m_Children)
			{
				GameObject g = child.m_GameObject;
				if (!includeInactive && !g.m_ActiveSelf) continue;
				T found = g.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component own = GetComponent(type);
			if (own != null) return own;
			foreach (Transform child in m_Transform.m_Children)
			{
				GameObject g = child.m_GameObject;
				if (!includeInactive && !g.m_ActiveSelf) continue;
				Component found = g.GetComponentInChildren(type, includeInactive);
				if (found != null) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var r = new List<T>();
			GetComponentsInChildren(includeInactive, r);
			return r.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			if (!includeInactive && !activeInHierarchy) return;
			CollectInChildren(includeInactive, results);
			// When nothing is found under a placeholder with child slots, new child objects are
			// made to hold the type, so this getter changes the hierarchy; Unity's
			// GetComponentsInChildren never creates objects.
			if (results.Count == 0 && m_ChildSlots > 0 && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
			{
				// The prefab's like children (tabs of a toggle group), each carrying what is asked for.
				for (int i = 0; i < m_ChildSlots; i++)
				{
					GameObject child = new GameObject(typeof(T).Name + "_" + i);
					child.m_Placeholder = true;
					child.transform.SetParent(m_Transform, false);
					child.GetComponent(typeof(T));
				}
				CollectInChildren(includeInactive, results);
			}
		}

		void CollectInChildren<T>(bool includeInactive, List<T> results)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) results.Add(t);
			foreach (Transform child in m_Transform.m_Children)
				if (includeInactive || child.m_GameObject.m_ActiveSelf)
					child.m_GameObject.CollectInChildren(includeInactive, results);
		}

		/// <summary>This object or the nearest parent, active objects only.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				T c = t.m_GameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				Component c = t.m_GameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var r = new List<T>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
				foreach (Component c in t.m_GameObject.m_Components)
					if (!c.m_Destroyed && c is T x) r.Add(x);
			}
			return r.ToArray();
		}

		/// <summary>Calls the named method on every script of this object (not when inactive).</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_Components.ToArray())
				{
					if (c.m_Destroyed || !(c is MonoBehaviour mb)) continue;
					if (Messages.SendWithValue(mb, methodName, value)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				foreach (Component c in t.m_GameObject.m_Components.ToArray())
					if (!c.m_Destroyed && c is MonoBehaviour mb && Messages.SendWithValue(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var all = new List<MonoBehaviour>();
			GetComponentsInChildren(false, all);
			bool received = false;
			foreach (MonoBehaviour mb in all)
				if (!mb.m_Destroyed && Messages.SendWithValue(mb, methodName, parameter)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by path "a/b/c" from a root.</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject root in s_Roots.ToArray())
				{
					if (root.m_Destroyed || root.name != first) continue;
					Transform t = slash < 0 ? root.m_Transform : root.m_Transform.Find(path.Substring(slash + 1));
					if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				}
				return null;
			}
			foreach (GameObject root in s_Roots.ToArray())
			{
				GameObject found = FindByName(root, name);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindByName(GameObject g, string name)
		{
			if (g.m_Destroyed || !g.m_ActiveSelf) return null;
			if (g.name == name) return g;
			foreach (Transform child in g.m_Transform.m_Children)
			{
				GameObject found = FindByName(child.m_GameObject, name);
				if (found != null) return found;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var r = new List<GameObject>();
			foreach (GameObject root in s_Roots.ToArray()) CollectTag(root, tag, r);
			return r.ToArray();
		}

		static void CollectTag(GameObject g, string tag, List<GameObject> r)
		{
			if (g.m_Destroyed || !g.m_ActiveSelf) return;
			if (g.m_Tag == tag) r.Add(g);
			foreach (Transform child in g.m_Transform.m_Children) CollectTag(child.m_GameObject, tag, r);
		}

		internal static List<GameObject> SceneRootsSnapshot()
		{
			var r = new List<GameObject>();
			foreach (GameObject g in s_Roots) if (!g.m_Destroyed) r.Add(g);
			return r;
		}
	}
}
