// Stand-in for the screen and input of the Unity player: typed commands (show, click, drag, type, toggle, choose, slide) against the live scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
	/// <summary>
	/// The stand-in's screen and touch input. A PATH is the object names from a scene root joined by '/'; among
	/// active same-named siblings the first is Name, the next ones Name#1, Name#2 ... A PATH with spaces may be
	/// written in double quotes.
	/// </summary>
	public static class Commands
	{
		/// <summary>Runs one typed command (show, click PATH, drag FROM TO, type PATH TEXT, toggle PATH, choose PATH INDEX, slide PATH VALUE, send PATH METHOD); false when it is not one of them.</summary>
		public static bool Execute(string line, TextWriter output)
		{
			if (line == null)
				return false;
			string trimmed = line.Trim();
			int space = trimmed.IndexOf(' ');
			string verb = (space < 0 ? trimmed : trimmed.Substring(0, space)).ToLowerInvariant();
			string rest = space < 0 ? string.Empty : trimmed.Substring(space + 1).Trim();
			switch (verb)
			{
				case "show":
					if (rest.Length > 0)
						return false;
					Show(output);
					return true;
				case "click":
					Click(Unquote(rest), output);
					return true;
				case "drag":
					string from, to;
					SplitPath(rest, out from, out to);
					Drag(Unquote(from), Unquote(to), output);
					return true;
				case "toggle":
					FlipToggle(Unquote(rest), output);
					return true;
				case "choose":
					string list, index;
					SplitPath(rest, out list, out index);
					Choose(Unquote(list), index.Trim(), output);
					return true;
				case "slide":
					string slider, value;
					SplitPath(rest, out slider, out value);
					Slide(Unquote(slider), value.Trim(), output);
					return true;
				case "type":
					string path, text;
					SplitPath(rest, out path, out text);
					Type(path, Unquote(text), output);
					return true;
				case "send":
					string target, method;
					SplitPath(rest, out target, out method);
					GameObject receiver = Resolve(Unquote(target), output);
					if (receiver != null)
						Guard(() => receiver.SendMessage(method.Trim()));
					return true;
				default:
					return false;
			}
		}

		// ---- show ----

		/// <summary>Prints every active object under the scene roots as a tree, two spaces per level (not those faded out).</summary>
		static void Show(TextWriter output)
		{
			foreach (KeyValuePair<string, GameObject> entry in Named(Roots()))
				ShowObject(entry.Value, entry.Key, 0, output);
		}

		static void ShowObject(GameObject go, string name, int depth, TextWriter output)
		{
			CanvasGroup group = go.GetComponentRaw(typeof(CanvasGroup)) as CanvasGroup;
			if (group != null && group.alpha <= 0f)
				return;   // faded out with all it holds: not drawn
			StringBuilder sb = new StringBuilder();
			sb.Append(' ', depth * 2).Append(name);
			foreach (Component c in go.GetComponents<Component>())
				Describe(c, sb);
			output.WriteLine(sb.ToString());
			foreach (KeyValuePair<string, GameObject> entry in Named(Children(go)))
				ShowObject(entry.Value, entry.Key, depth + 1, output);
		}

		/// <summary>Appends what the user sees of component c: its text, or its control state.</summary>
		static void Describe(Component c, StringBuilder sb)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !b.enabled)
				return;
			if (c is Text)
				sb.Append(" \"").Append(OneLine(Text.StripRichText(((Text)c).text))).Append('"');
			else if (c is Button)
				sb.Append(" [button]");
			else if (c is Toggle)
				sb.Append(((Toggle)c).isOn ? " [toggle on]" : " [toggle off]");
			else if (c is InputField)
				sb.Append(" [input '").Append(OneLine(((InputField)c).text)).Append("']");
			else if (c is Slider)
				sb.Append(" [slider ").Append(((Slider)c).value.ToString("0.###", CultureInfo.InvariantCulture)).Append(']');
			else if (c is Dropdown)
			{
				Dropdown d = (Dropdown)c;
				string option = d.value >= 0 && d.value < d.options.Count ? d.options[d.value].text : string.Empty;
				sb.Append(" [dropdown ").Append(d.value).Append(": ").Append(OneLine(option)).Append(']');
			}
			Selectable s = c as Selectable;
			if (s != null && !s.IsInteractable())
				sb.Append(" [disabled]");
		}

		static string OneLine(string s)
		{
			return (s ?? string.Empty).Replace("\r", "").Replace("\n", "\\n");
		}

		// ---- paths ----

		static List<GameObject> Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.SceneRoots())
				if (Visible(go))
					list.Add(go);
			return list;
		}

		static List<GameObject> Children(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Transform t = go.transform;
			for (int i = 0; i < t.childCount; i++)
			{
				GameObject child = t.GetChild(i).gameObject;
				if (Visible(child))
					list.Add(child);
			}
			return list;
		}

		/// <summary>Objects shown on the screen: active in the hierarchy and not hidden (like DOTween's driver).</summary>
		static bool Visible(GameObject go)
		{
			return go != null && go.activeInHierarchy && (go.hideFlags & HideFlags.HideInHierarchy) == 0;
		}

		/// <summary>Pairs each object with its display name: Name for the first of a name, Name#1, Name#2 ... for the next.</summary>
		static List<KeyValuePair<string, GameObject>> Named(List<GameObject> objects)
		{
			Dictionary<string, int> seen = new Dictionary<string, int>();
			List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
			foreach (GameObject go in objects)
			{
				int n;
				seen.TryGetValue(go.name, out n);
				seen[go.name] = n + 1;
				list.Add(new KeyValuePair<string, GameObject>(n == 0 ? go.name : go.name + "#" + n, go));
			}
			return list;
		}

		/// <summary>The active object at path, or null after printing why not.</summary>
		static GameObject Resolve(string path, TextWriter output)
		{
			if (string.IsNullOrEmpty(path))
			{
				output.WriteLine("error: no path given");
				return null;
			}
			List<GameObject> level = Roots();
			GameObject found = null;
			foreach (string part in path.Split('/'))
			{
				found = null;
				foreach (KeyValuePair<string, GameObject> entry in Named(level))
				{
					if (entry.Key == part)
					{
						found = entry.Value;
						break;
					}
				}
				if (found == null)
				{
					output.WriteLine("error: no active object at " + path);
					return null;
				}
				level = Children(found);
			}
			return found;
		}

		static string Unquote(string s)
		{
			s = s.Trim();
			if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
				return s.Substring(1, s.Length - 2);
			return s;
		}

		/// <summary>Splits "PATH TEXT" (PATH may be quoted); TEXT keeps its spaces.</summary>
		static void SplitPath(string s, out string path, out string rest)
		{
			if (s.StartsWith("\""))
			{
				int close = s.IndexOf('"', 1);
				if (close > 0)
				{
					path = s.Substring(1, close - 1);
					rest = s.Substring(close + 1).TrimStart();
					return;
				}
			}
			int space = s.IndexOf(' ');
			path = space < 0 ? s : s.Substring(0, space);
			rest = space < 0 ? string.Empty : s.Substring(space + 1);
		}

		// ---- input ----

		/// <summary>
		/// A tap on the object, delivered like Unity's event system does: pointer down to the first object from go up
		/// through its parents that handles it (else the first that handles clicks) - the pressed object; pointer up
		/// to the pressed object; click to the pressed object if it is the first click handler from go upwards.
		/// Every enabled handler on that object gets the event. A Button invokes onClick, a Toggle flips, through these.
		/// </summary>
		static void Click(string path, TextWriter output)
		{
			GameObject go = Resolve(path, output);
			if (go == null)
				return;
			PointerEventData data = Pointer(go);
			GameObject down = Handler<IPointerDownHandler>(go);
			GameObject press = down != null ? down : Handler<IPointerClickHandler>(go);
			if (press == null)
			{
				output.WriteLine("error: " + path + " does not react to clicks");
				return;
			}
			data.pointerPress = press;
			Send<IPointerDownHandler>(down, h => h.OnPointerDown(data));
			Send<IPointerUpHandler>(press, h => h.OnPointerUp(data));
			// as in Unity: the click goes to the pressed object only if it is still the click handler under the pointer
			if (press == Handler<IPointerClickHandler>(go))
				Send<IPointerClickHandler>(press, h => h.OnPointerClick(data));
		}

		/// <summary>
		/// A drag from FROM onto TO, delivered like Unity's event system does: pointer down as in a tap; the drag
		/// handler from FROM upwards is the dragged object (pointerDrag) and gets begin-drag, then (a pressed object
		/// other than it first gets pointer up, the press being cancelled) drag with the pointer at TO's point. On
		/// release: pointer up to the pressed object, click if it is TO's click handler, drop to the first drop
		/// handler from TO upwards, end-drag to the dragged object.
		/// </summary>
		static void Drag(string fromPath, string toPath, TextWriter output)
		{
			GameObject from = Resolve(fromPath, output);
			GameObject to = from == null ? null : Resolve(toPath, output);
			if (to == null)
				return;
			PointerEventData data = Pointer(from);
			data.pointerDrag = Handler<IDragHandler>(from);
			if (data.pointerDrag == null)
			{
				output.WriteLine("error: " + fromPath + " cannot be dragged");
				return;
			}
			GameObject down = Handler<IPointerDownHandler>(from);
			data.pointerPress = down != null ? down : Handler<IPointerClickHandler>(from);
			Send<IPointerDownHandler>(down, h => h.OnPointerDown(data));
			Send<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
			data.dragging = true;
			if (data.pointerPress != data.pointerDrag)
			{
				Send<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
				data.eligibleForClick = false;
				data.pointerPress = null;
				data.rawPointerPress = null;
			}
			Vector2 end = ScreenPoint(to);
			data.delta = end - data.position;
			data.position = end;
			data.pointerEnter = to;
			Send<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));

			Send<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
			if (data.eligibleForClick && data.pointerPress == Handler<IPointerClickHandler>(to))
				Send<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
			Send<IDropHandler>(Handler<IDropHandler>(to), h => h.OnDrop(data));
			Send<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
		}

		/// <summary>A left-button pointer pressed on go, at go's screen point.</summary>
		static PointerEventData Pointer(GameObject go)
		{
			PointerEventData data = new PointerEventData(EventSystem.current);
			data.pointerId = -1;
			data.button = PointerEventData.InputButton.Left;
			data.position = ScreenPoint(go);
			data.pressPosition = data.position;
			data.pointerEnter = go;
			data.rawPointerPress = go;
			data.eligibleForClick = true;
			data.clickCount = 1;
			data.clickTime = Time.unscaledTime;
			return data;
		}

		static void FlipToggle(string path, TextWriter output)
		{
			GameObject go = Resolve(path, output);
			if (go == null)
				return;
			Toggle toggle = go.GetComponent<Toggle>();
			if (toggle == null)
			{
				output.WriteLine("error: " + path + " is not a toggle");
				return;
			}
			if (!toggle.IsActive() || !toggle.IsInteractable())
			{
				output.WriteLine("error: " + path + " is disabled");
				return;
			}
			Guard(() => toggle.InternalToggle());
		}

		/// <summary>Picks option INDEX (from 0) of a dropdown, as tapping it in the opened list does.</summary>
		static void Choose(string path, string index, TextWriter output)
		{
			GameObject go = Resolve(path, output);
			if (go == null)
				return;
			Dropdown dropdown = go.GetComponent<Dropdown>();
			int i;
			if (dropdown == null || !int.TryParse(index, out i) || i < 0 || i >= dropdown.options.Count)
			{
				output.WriteLine("error: " + path + " has no option " + index);
				return;
			}
			if (!dropdown.IsActive() || !dropdown.IsInteractable())
			{
				output.WriteLine("error: " + path + " is disabled");
				return;
			}
			Guard(() => dropdown.value = i);
		}

		/// <summary>Moves a slider to VALUE (clamped to its range; onValueChanged), as dragging its handle does.</summary>
		static void Slide(string path, string value, TextWriter output)
		{
			GameObject go = Resolve(path, output);
			if (go == null)
				return;
			Slider slider = go.GetComponent<Slider>();
			float v;
			if (slider == null || !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
			{
				output.WriteLine("error: slide " + path + " VALUE needs a slider and a number");
				return;
			}
			if (!slider.IsActive() || !slider.IsInteractable())
			{
				output.WriteLine("error: " + path + " is disabled");
				return;
			}
			Guard(() => slider.value = v);
		}

				/// <summary>Types text into the input field (onValueChanged) and ends the edit (onEndEdit).</summary>
		static void Type(string path, string text, TextWriter output)
		{
			GameObject go = Resolve(path, output);
			if (go == null)
				return;
			InputField input = go.GetComponent<InputField>();
			if (input == null)
			{
				output.WriteLine("error: " + path + " is not an input field");
				return;
			}
			if (!input.IsActive() || !input.IsInteractable() || input.readOnly)
			{
				output.WriteLine("error: " + path + " is disabled");
				return;
			}
			Guard(() => input.text = text);
			Guard(() => input.DeactivateInputField());
		}

		/// <summary>Where the object is on the screen (its world position as a point).</summary>
		static Vector2 ScreenPoint(GameObject go)
		{
			Vector3 p = go.transform.position;
			return new Vector2(p.x, p.y);
		}

		/// <summary>The object from go upwards with an enabled component implementing T, as ExecuteEvents.GetEventHandler.</summary>
		static GameObject Handler<T>(GameObject go) where T : class, IEventSystemHandler
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				foreach (Component c in t.gameObject.GetComponents<Component>())
				{
					if (c is T && Receives(c))
						return t.gameObject;
				}
			}
			return null;
		}

		static bool Receives(Component c)
		{
			Behaviour b = c as Behaviour;
			return b == null || b.isActiveAndEnabled;
		}

		/// <summary>Calls every enabled T on go; an exception from one is logged and the others still run.</summary>
		static void Send<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
		{
			if (go == null)
				return;
			foreach (Component c in go.GetComponents<Component>())
			{
				T handler = c as T;
				if (handler != null && c != null && Receives(c))
					Guard(() => call(handler));
			}
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
