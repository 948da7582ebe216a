// Stand-in for the UGUI graphics (UnityEngine.UI.Graphic, MaskableGraphic, Text, Image, RawImage): they keep their state; nothing is drawn.
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Something the layout system can ask for a preferred size.</summary>
	public interface ILayoutElement
	{
		float preferredWidth { get; }
		float preferredHeight { get; }
	}

	/// <summary>Base of every drawn UI element: colour, raycast flag, main texture.</summary>
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		/// <summary>The texture the graphic draws with; null when it has none.</summary>
		public virtual Texture mainTexture
		{
			get { return null; }
		}

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		public virtual void SetAllDirty() { }
	}

	public abstract class MaskableGraphic : Graphic
	{
		[SerializeField] private bool m_Maskable = true;

		public bool maskable
		{
			get { return m_Maskable; }
			set { m_Maskable = value; }
		}
	}

	/// <summary>A text label. Preferred sizes are estimated: a full-width (CJK) character is fontSize wide, any other half that; a line is fontSize * lineSpacing high.</summary>
	public class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private float m_LineSpacing = 1f;
		[SerializeField] private bool m_RichText = true;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		public float lineSpacing
		{
			get { return m_LineSpacing; }
			set { m_LineSpacing = value; }
		}

		public bool supportRichText
		{
			get { return m_RichText; }
			set { m_RichText = value; }
		}

		/// <summary>Width of the widest line, unwrapped.</summary>
		public virtual float preferredWidth
		{
			get
			{
				float widest = 0;
				foreach (string line in VisibleText().Split('\n'))
					widest = Mathf.Max(widest, LineWidth(line));
				return widest;
			}
		}

		/// <summary>Height of the text wrapped to the rect's width (no wrapping while that width is 0).</summary>
		public virtual float preferredHeight
		{
			get
			{
				float width = rectTransform != null ? rectTransform.rect.width : 0;
				int lines = 0;
				foreach (string line in VisibleText().Split('\n'))
				{
					float w = LineWidth(line);
					lines += width > 0 && w > width ? Mathf.CeilToInt(w / width) : 1;
				}
				return lines * fontSize * lineSpacing;
			}
		}

		string VisibleText()
		{
			return supportRichText ? StripRichText(text) : text;
		}

		float LineWidth(string line)
		{
			float w = 0;
			foreach (char c in line)
				w += c >= 0x2E80 ? fontSize : fontSize * 0.5f;
			return w;
		}

		/// <summary>Removes the rich-text tags Unity understands (b, i, size, color, material, quad).</summary>
		public static string StripRichText(string s)
		{
			if (string.IsNullOrEmpty(s) || s.IndexOf('<') < 0)
				return s ?? string.Empty;
			StringBuilder sb = new StringBuilder(s.Length);
			int i = 0;
			while (i < s.Length)
			{
				if (s[i] == '<')
				{
					int end = s.IndexOf('>', i);
					if (end > i && IsTag(s.Substring(i + 1, end - i - 1)))
					{
						i = end + 1;
						continue;
					}
				}
				sb.Append(s[i]);
				i++;
			}
			return sb.ToString();
		}

		static bool IsTag(string inner)
		{
			string name = inner.TrimStart('/');
			int cut = name.IndexOfAny(new[] { '=', ' ' });
			if (cut >= 0)
				name = name.Substring(0, cut);
			switch (name.ToLowerInvariant())
			{
				case "b": case "i": case "size": case "color": case "material": case "quad":
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>Shows a sprite; fillAmount is kept in 0..1.</summary>
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }

		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private Type m_Type = Type.Simple;
		[SerializeField] private float m_FillAmount = 1f;
		[SerializeField] private bool m_PreserveAspect;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public Type type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public bool preserveAspect
		{
			get { return m_PreserveAspect; }
			set { m_PreserveAspect = value; }
		}

		public override Texture mainTexture
		{
			get { return m_Sprite != null ? m_Sprite.texture : null; }
		}
	}

	/// <summary>Shows a texture directly.</summary>
	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;

		public Texture texture
		{
			get { return m_Texture; }
			set { m_Texture = value; }
		}

		public override Texture mainTexture
		{
			get { return m_Texture; }
		}
	}
}
