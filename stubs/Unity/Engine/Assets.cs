// Stand-in for Unity's assets and Resources: no art ships, so prefabs load as blank placeholder GameObjects carrying the
// game's script of the same name (its serialized references filled with blank children), other assets as blank objects,
// and TextAssets from files under <app>/Resources/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; } = 64;
		public int height { get; set; } = 64;
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void Apply() { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public byte[] EncodeToPNG() { return new byte[0]; }
		public Color GetPixel(int x, int y) { return Color.white; }
		public void SetPixel(int x, int y, Color color) { }
	}

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; } = new Rect(0f, 0f, 64f, 64f);
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; internal set; } = new Vector2(32f, 32f);
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f)); } }
		public float pixelsPerUnit { get { return 100f; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}

	public sealed class AudioClip : Object
	{
		public float length { get { return 0f; } }
		public int samples { get { return 0; } }
		public int channels { get { return 1; } }
		public int frequency { get { return 44100; } }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Font : Object { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		/// <summary>The file's text (UTF-8, a leading byte-order mark dropped).</summary>
		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	/// <summary>
	/// Resources.Load over a project with no shipped art or prefabs. Results are cached per path and type
	/// (the same asset object each time), as Unity does.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();
		static Dictionary<string, Type> s_ScriptsByName;
		static int s_AssemblyCount;

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// A GameObject (or Object) path gives a placeholder prefab; Component types give that component of it;
		/// TextAsset reads &lt;app&gt;/Resources/path(.txt|.bytes|.json) (null when absent); other asset types give a blank one.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue((path, type), out Object cached) && !Object.IsNull(cached)) return cached;
			}
			Object result = Create(path, type);
			if (result != null) lock (s_Cache) s_Cache[(path, type)] = result;
			return result;
		}

		static Object Create(string path, Type type)
		{
			string name = LastPart(path);
			if (typeof(TextAsset).IsAssignableFrom(type)) return LoadText(path, name);
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				// A text file wins for untyped loads; otherwise it is a prefab.
				if (type == typeof(Object))
				{
					TextAsset t = LoadText(path, name);
					if (t != null) return t;
				}
				return LoadPrefab(path);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = LoadPrefab(path);
				Component c = prefab.GetComponentRaw(type);
				if (c == null && !type.IsAbstract && !type.IsInterface)
					c = Placeholders.AddFilled(prefab, type, 0, new HashSet<Type>());
				return c;
			}
			if (type == typeof(Sprite))
			{
				var tex = (Texture2D)Load(path, typeof(Texture2D));
				return new Sprite { name = name, texture = tex };
			}
			if (type == typeof(Texture)) return Load(path, typeof(Texture2D));
			if (type == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
			if (type.IsAbstract) return null;
			try
			{
				Object o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				return o;
			}
			catch (MissingMethodException)
			{
				return null;
			}
		}

		static GameObject LoadPrefab(string path)
		{
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue((path, typeof(GameObject)), out Object cached) && !Object.IsNull(cached)) return (GameObject)cached;
			}
			string name = LastPart(path);
			GameObject go = GameObject.CreateAsset(name);
			go.m_Placeholder = true;
			Type script = FindScript(name);
			if (script != null) Placeholders.AddFilled(go, script, 0, new HashSet<Type>());
			lock (s_Cache) s_Cache[(path, typeof(GameObject))] = go;
			return go;
		}

		static TextAsset LoadText(string path, string name)
		{
			string baseDir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ext in new[] { "", ".txt", ".bytes", ".json" })
			{
				string file = Path.Combine(baseDir, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
			}
			return null;
		}

		static string LastPart(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}

		/// <summary>The loaded assemblies' MonoBehaviour class with that simple name (game assemblies first).</summary>
		internal static Type FindScript(string name)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			lock (s_Cache)
			{
				if (s_ScriptsByName == null || s_AssemblyCount != assemblies.Length)
				{
					var map = new Dictionary<string, Type>();
					foreach (Assembly a in assemblies)
					{
						bool engine = a == typeof(Object).Assembly;
						Type[] types;
						try { types = a.GetTypes(); }
						catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
						catch (Exception) { continue; }
						foreach (Type t in types)
						{
							if (t.IsAbstract || t.IsGenericTypeDefinition || !typeof(MonoBehaviour).IsAssignableFrom(t)) continue;
							if (map.TryGetValue(t.Name, out Type old) && !(old.Assembly == typeof(Object).Assembly && !engine)) continue;
							map[t.Name] = t;
						}
					}
					s_ScriptsByName = map;
					s_AssemblyCount = assemblies.Length;
				}
				return s_ScriptsByName.TryGetValue(name, out Type found) ? found : null;
			}
		}

		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
		public static Object[] LoadAll(string path) { return new Object[0]; }

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { m_Asset = Load(path, type) }; }

		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		/// <summary>Forgets loaded assets (tests).</summary>
		internal static void ClearCache() { lock (s_Cache) s_Cache.Clear(); }
	}
}

namespace UnityEngine.StandIn
{
	/// <summary>Builds blank prefab content: a script whose serialized object references get blank children.</summary>
	internal static class Placeholders
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		/// <summary>How deep scripts' own serialized references are filled.</summary>
		const int MaxDepth = 5;

		/// <summary>Adds the component to an asset object and fills its serialized GameObject/Component fields.</summary>
		internal static Component AddFilled(GameObject go, Type type, int depth, HashSet<Type> building)
		{
			Component c = go.GetComponentRaw(type);
			if (c != null) return c;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && !rc.m_Type0.IsAbstract && !typeof(Transform).IsAssignableFrom(rc.m_Type0) && go.GetComponentRaw(rc.m_Type0) == null)
					go.AttachRaw(GameObject.CreateComponent(rc.m_Type0, go));
			c = GameObject.CreateComponent(type, go);
			go.AttachRaw(c);
			if (!(c is MonoBehaviour) || depth >= MaxDepth || !building.Add(type)) return c;
			try
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					if (t.Assembly == typeof(Object).Assembly) break;   // engine/UI internals stay as constructed
					foreach (FieldInfo f in t.GetFields(Flags))
					{
						if (!IsSerialized(f)) continue;
						if (Values.TryGetValue(t.Name + "." + f.Name, out object set)) { f.SetValue(c, set); continue; }
						if (f.GetValue(c) is Object existing && existing) continue;
						object value = Fill(go, f, depth, building);
						if (value != null) f.SetValue(c, value);
					}
				}
			}
			finally
			{
				building.Remove(type);
			}
			return c;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static bool IsObjectRef(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsInterface);
		}

		/// <summary>
		/// Elements a placeholder gives a serialized array/list field ("Class.field"), where the game's code indexes
		/// more than one (in Unity this count lives in the prefab); any other array/list gets one element.
		/// </summary>
		internal static readonly Dictionary<string, int> SlotCounts = new Dictionary<string, int>
		{
			{ "MainBattleSubPage.attackPoss", 6 },      // for i < 6
			{ "MainBattleSubPage.defencePoss", 6 },
			{ "TIanjiBossSubCtrl.enemys", 6 },          // indexed by formation position
			{ "TIanjiBossSubCtrl.players", 6 },
			{ "MainHeroEquipCtrl.equipPoss", 7 },       // paired with GrowHero.equipsTips[7]
			{ "MainHeroEquipCtrl.magicPoss", 3 },       // paired with GrowHero.magicTips[3]
			{ "GirlDetailCtrl.starAdvances", 5 },       // one per star ability row of a girl
			{ "EquipCBAPage.poss", 4 },                 // one per cba cost row of an equip
			{ "CoverSprites.highLigthParticleSize", 3 },
			{ "ChapterHeroCollectionSelectPart.items", 3 },
			{ "GirlCollectionCtrl.gridItems", 0 },      // filled at run time with the girls shown
		};

		/// <summary>
		/// Like children a placeholder field's object holds in the prefab ("Class.field"), found by the game's code with
		/// GetComponentsInChildren (tabs of a toggle group, indexed by position).
		/// </summary>
		internal static readonly Dictionary<string, int> ChildCounts = new Dictionary<string, int>
		{
			{ "MainHeroSubPage.tg", 6 },                // tabs 0..5 (detail, advance, skill, attribute, 2 not open)
			{ "MainBagSubPage.tg", 5 },                 // goods, daoju, shards, equips, magic
			{ "PreViewHeroPage.toggleGroup", 3 },       // attribute, skill, produce
			{ "TaskPage.tg", 3 },                       // daily, main, sect tasks
			{ "SettingPage.toggleGroup", 2 },           // player info, settings
			{ "ChatCtrl.toggleGroupComponent", 4 },     // world, union, private, sect channels
			{ "EquipDetailPage.toggleGroup", 2 },       // gems, resonance (star-up)
			{ "CostItemPage.toggleGroupComponent", 7 }, // resolve heroes, girls, equips, hero/girl/equip shards; forge
			{ "PlaySimpleGamePage.toggleComponent", 3 }, // quiz, world boss, tianji boss
			{ "ChapterPataDiffItem.toggleGroup", 3 },    // easy, normal, hard
		};

		/// <summary>
		/// A placeholder field's part that is the object of an earlier field of its class ("Class.field" → other field):
		/// where the game's code places items under one and finds them through the other.
		/// </summary>
		internal static readonly Dictionary<string, string> SameObjects = new Dictionary<string, string>
		{
			{ "QuestionGameSubCtrl.grid", "toggleComponent" },    // the answers placed under the grid are the group's toggles
		};

		/// <summary>A placeholder field's part that lies under the object of an earlier field of its class ("Class.field" → other field).</summary>
		internal static readonly Dictionary<string, string> Inside = new Dictionary<string, string>
		{
			{ "MainMiJingSubPage.rewardSubComponent", "resultObject" },   // the result panel's parts show with the panel
			{ "MainMiJingSubPage.rewardSubComponentNone", "resultObject" },
			{ "MainMiJingSubPage.onGoonBtn", "resultObject" },
			{ "MainMiJingSubPage.resultBtnText", "resultObject" },
			{ "MainMiJingSubPage.resultDescText", "resultObject" },
		};

		/// <summary>An engine component a placeholder field's part carries in the prefab ("Class.field"): an item template's toggle.</summary>
		internal static readonly Dictionary<string, Type> Carries = new Dictionary<string, Type>
		{
			{ "QuestionGameSubCtrl.questionItem", typeof(UI.Toggle) },   // each answer is a toggle
		};

		/// <summary>
		/// Plain serialized values ("Class.field") the prefab sets and the game's code cannot run without; any other
		/// keeps its C# default.
		/// </summary>
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>
		{
			{ "MainPageBattleInfoComponent.gridMaxHeight", 800 },   // rows of the idle-battle log: height / cellSize.y (100)
			{ "MainPageBattleInfoComponent.girdMinHeight", 400 },
		};

		static object Fill(GameObject owner, FieldInfo f, int depth, HashSet<Type> building)
		{
			Type ft = f.FieldType;
			if (IsObjectRef(ft))
			{
				// a part's reference back to the game script it sits under (its page) is that script
				if (typeof(MonoBehaviour).IsAssignableFrom(ft) && ft.Assembly != typeof(MonoBehaviour).Assembly)
					for (Transform t = owner.m_Transform.m_Parent; t != null; t = t.m_Parent)
						if (t.gameObject.GetComponentRaw(ft) is Component up) return up;
				string key = f.DeclaringType.Name + "." + f.Name;
				if (SameObjects.TryGetValue(key, out string other) && typeof(Component).IsAssignableFrom(ft) && !typeof(Transform).IsAssignableFrom(ft))
					foreach (Transform t in owner.m_Transform.m_Children)
						if (t.name == other) return AddFilled(t.m_GameObject, ft, depth + 1, building);
				GameObject parent = owner;
				if (Inside.TryGetValue(key, out string under))
					foreach (Transform t in owner.m_Transform.m_Children)
						if (t.name == under) parent = t.m_GameObject;
				object made = MakeChild(parent, f.Name, ft, depth, building);
				int slots;
				if (made != null && ChildCounts.TryGetValue(key, out slots))
					(made is GameObject g ? g : ((Component)made).gameObject).m_ChildSlots = slots;
				if (made != null && Carries.TryGetValue(key, out Type carried))
					AddFilled(made is GameObject c ? c : ((Component)made).gameObject, carried, depth + 1, building);
				return made;
			}
			Type element = ft.IsArray ? ft.GetElementType()
				: ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
			if (element == null || !IsObjectRef(element)) return null;
			int count;
			if (!SlotCounts.TryGetValue(f.DeclaringType.Name + "." + f.Name, out count)) count = 1;
			var items = new List<object>();
			for (int i = 0; i < count; i++)
			{
				object item = MakeChild(owner, f.Name + "_" + i, element, depth, building);
				if (item != null) items.Add(item);
			}
			if (ft.IsArray)
			{
				Array a = Array.CreateInstance(element, items.Count);
				for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
				return a;
			}
			IList list = (IList)Activator.CreateInstance(ft);
			foreach (object item in items) list.Add(item);
			return list;
		}

		/// <summary>A blank child named after the field, carrying the field's component type.</summary>
		static object MakeChild(GameObject owner, string name, Type type, int depth, HashSet<Type> building)
		{
			if (type.IsAbstract) return null;
			GameObject child = GameObject.CreateAsset(name);
			child.m_IsAsset = false;
			child.m_Placeholder = true;
			child.m_Live = false;
			child.m_Transform.m_Parent = owner.m_Transform;
			owner.m_Transform.m_Children.Add(child.m_Transform);
			if (type == typeof(GameObject)) return child;
			if (typeof(Transform).IsAssignableFrom(type)) return child.m_Transform;
			return AddFilled(child, type, depth + 1, building);
		}
	}
}
