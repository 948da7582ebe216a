/*
 * Adapts LoopScrollRect to horizontal scrolling: item size is preferred width plus spacing, the
 * axis is x, and UpdateItems adds or removes items at either end.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	public class LoopHorizontalScrollRect : LoopScrollRect
	{
		protected override float GetSize(RectTransform item)
		{
			return LayoutUtility.GetPreferredWidth(item) + ContentSpacing;
		}

		protected override float GetDimension(Vector2 vector)
		{
			return vector.x;
		}

		protected override Vector2 GetVector(float value)
		{
			return new Vector2(-value, 0);
		}

        protected override void DoInit()
        {
            base.DoInit();
            mDirectionSign = 1;
            var group = content.GetComponent<GridLayoutGroup>();
            if (group != null && group.constraint != GridLayoutGroup.Constraint.FixedRowCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

		protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
		{
			bool changed = false;
			// An item is added while the view passes the content's right edge. One is removed only
			// once the content extends more than Threshold past the view, so a newly added item is
			// not deleted on the next pass.
			if (viewBounds.max.x > contentBounds.max.x)
			{
				float size = NewItemAtEnd();
				if (size > 0)
				{
					// Threshold grows to 1.1 times the largest item added; a 100-wide item sets it
					// to 110, keeping the delete margin wider than one item.
					if (Threshold < size)
						Threshold = size * 1.1f;
					changed = true;
				}
			}
			else if (viewBounds.max.x < contentBounds.max.x - Threshold)
			{
				float size = DeleteItemAtEnd();
				if (size > 0)
				{
					changed = true;
				}
			}

			if (viewBounds.min.x < contentBounds.min.x)
			{
				float size = NewItemAtStart();
				if (size > 0)
				{
					if (Threshold < size)
						Threshold = size * 1.1f;
					changed = true;
				}
			}
			else if (viewBounds.min.x > contentBounds.min.x + Threshold)
			{
				float size = DeleteItemAtStart();
				if (size > 0)
				{
					changed = true;
				}
			}

			return changed;
		}
	}
}
