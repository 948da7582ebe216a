// Stand-in for the UGUI layout (UnityEngine.UI.LayoutGroup, GridLayoutGroup, LayoutUtility): settings are kept; children are not arranged.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LayoutGroup : UIBehaviour
	{
		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}
	}

	/// <summary>Grid settings: cell size, spacing, and which axis is fixed to constraintCount cells.</summary>
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		[SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
		[SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
		[SerializeField] protected Vector2 m_Spacing = Vector2.zero;
		[SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
		[SerializeField] protected int m_ConstraintCount = 2;

		public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
		public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }

		/// <summary>Number of columns/rows for a fixed constraint; at least 1.</summary>
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
	}

	public static class LayoutUtility
	{
		/// <summary>The largest preferred width among the enabled layout elements of rect; with none, the rect's own width.</summary>
		public static float GetPreferredWidth(RectTransform rect)
		{
			return GetPreferred(rect, true);
		}

		/// <summary>The largest preferred height among the enabled layout elements of rect; with none, the rect's own height.</summary>
		public static float GetPreferredHeight(RectTransform rect)
		{
			return GetPreferred(rect, false);
		}

		static float GetPreferred(RectTransform rect, bool width)
		{
			if (rect == null)
				return 0;
			float best = -1;
			foreach (Component c in rect.GetComponents<Component>())
			{
				ILayoutElement e = c as ILayoutElement;
				Behaviour b = c as Behaviour;
				if (e == null || (b != null && !b.isActiveAndEnabled))
					continue;
				best = Mathf.Max(best, width ? e.preferredWidth : e.preferredHeight);
			}
			if (best >= 0)
				return best;
			return width ? rect.rect.width : rect.rect.height;
		}
	}
}
