// Stand-in for the LoopScrollRect plug-in (UnityEngine.UI.LoopScrollRect): a scroll view that keeps only the items
// near the view alive, creating them from a template and removing them as the content scrolls.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Items are copies of prefabSource placed under content one after another along the scroll axis (the axis is
	/// GetVector(-1): +x for horizontal). dataSource(item, index) fills item number index; totalCount &lt; 0 means
	/// unlimited. Subclasses say how to measure along the axis and when to add or delete items (UpdateItems).
	/// </summary>
	public abstract class LoopScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public GameObject prefabSource;
		public Action<Transform, int> dataSource;
		public int totalCount = -1;
		public RectTransform content;
		public RectTransform viewport;

		/// <summary>How far the content may reach past the view before an item is deleted.</summary>
		protected float Threshold = 0;
		/// <summary>Gap between items along the axis (from the content's GridLayoutGroup).</summary>
		protected float ContentSpacing = 0;
		protected int mDirectionSign = 0;
		protected int itemTypeStart = 0;
		protected int itemTypeEnd = 0;

		private readonly List<RectTransform> m_Items = new List<RectTransform>();
		private bool m_Inited;
		private bool m_Dragging;

		protected abstract float GetSize(RectTransform item);
		protected abstract float GetDimension(Vector2 vector);
		protected abstract Vector2 GetVector(float value);
		protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

		protected RectTransform viewRect
		{
			get { return viewport != null ? viewport : transform as RectTransform; }
		}

		/// <summary>Reads the spacing from the content's grid.</summary>
		protected virtual void DoInit()
		{
			GridLayoutGroup grid = content != null ? content.GetComponent<GridLayoutGroup>() : null;
			if (grid != null)
				ContentSpacing = Mathf.Abs(GetDimension(grid.spacing));
		}

		void EnsureInit()
		{
			if (m_Inited)
				return;
			m_Inited = true;
			DoInit();
		}

		/// <summary>Removes all items and fills the view again starting at item offset.</summary>
		public void RefillCells(int offset = 0)
		{
			EnsureInit();
			ClearCells();
			itemTypeStart = itemTypeEnd = offset;
			if (content != null)
				content.anchoredPosition = Vector2.zero;
			Refresh();
		}

		/// <summary>Asks dataSource to fill every live item again.</summary>
		public void RefreshCells()
		{
			for (int i = 0; i < m_Items.Count; i++)
				Provide(m_Items[i], itemTypeStart + i);
		}

		public void ClearCells()
		{
			foreach (RectTransform item in m_Items)
			{
				if (item != null)
					Object.Destroy(item.gameObject);
			}
			m_Items.Clear();
			itemTypeStart = itemTypeEnd = 0;
		}

		/// <summary>Adds or deletes items until UpdateItems has nothing left to do, keeping the content from
		/// scrolling past its first or last item (clamped movement).</summary>
		void Refresh()
		{
			if (content == null || prefabSource == null)
				return;
			for (int pass = 0; pass < 10; pass++)
			{
				for (int guard = 0; guard < 1000; guard++)
				{
					Bounds viewBounds, contentBounds;
					GetBounds(out viewBounds, out contentBounds);
					if (!UpdateItems(viewBounds, contentBounds))
						break;
				}
				if (!Clamp())
					break;
			}
		}

		/// <summary>Moves the content back when its last item ends before the view's end or its first item starts
		/// after the view's start; true when it moved.</summary>
		bool Clamp()
		{
			Vector2 axis = Axis();
			Rect view = viewRect != null ? viewRect.rect : new Rect(0, 0, 0, 0);
			float viewSize = Mathf.Abs(GetDimension(new Vector2(view.width, view.height)));
			float start = content.anchoredPosition.x * axis.x + content.anchoredPosition.y * axis.y;
			float target = start;
			if (totalCount >= 0 && itemTypeEnd >= totalCount && start + ContentLength() < viewSize)
				target = viewSize - ContentLength();
			if (itemTypeStart <= (totalCount >= 0 ? 0 : int.MinValue) && target > 0)
				target = 0;
			if (Mathf.Approximately(target, start))
				return false;
			float move = target - start;
			content.anchoredPosition = new Vector2(content.anchoredPosition.x + axis.x * move, content.anchoredPosition.y + axis.y * move);
			return true;
		}

		Vector2 Axis()
		{
			Vector2 v = GetVector(-1);
			return new Vector2(Math.Sign(v.x), Math.Sign(v.y));
		}

		float ContentLength()
		{
			float length = 0;
			foreach (RectTransform item in m_Items)
				length += GetSize(item);
			return m_Items.Count > 0 ? length - ContentSpacing : 0;
		}

		void GetBounds(out Bounds viewBounds, out Bounds contentBounds)
		{
			Vector2 axis = Axis();
			Rect view = viewRect != null ? viewRect.rect : new Rect(0, 0, 0, 0);
			float viewSize = Mathf.Abs(GetDimension(new Vector2(view.width, view.height)));
			float start = content.anchoredPosition.x * axis.x + content.anchoredPosition.y * axis.y;
			viewBounds = Span(axis, 0, viewSize);
			contentBounds = Span(axis, start, start + ContentLength());
		}

		static Bounds Span(Vector2 axis, float from, float to)
		{
			Vector3 a = new Vector3(axis.x * from, axis.y * from, 0);
			Vector3 b = new Vector3(axis.x * to, axis.y * to, 0);
			Vector3 center = new Vector3((a.x + b.x) / 2, (a.y + b.y) / 2, 0);
			Vector3 size = new Vector3(Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y), 0);
			return new Bounds(center, size);
		}

		/// <summary>Places the items one after another from the content's origin.</summary>
		void Relayout()
		{
			Vector2 axis = Axis();
			float offset = 0;
			foreach (RectTransform item in m_Items)
			{
				item.anchoredPosition = new Vector2(axis.x * offset, axis.y * offset);
				offset += GetSize(item);
			}
		}

		RectTransform CreateItem(int index)
		{
			GameObject go = Object.Instantiate(prefabSource);
			go.name = prefabSource.name + " " + index;
			go.transform.SetParent(content, false);
			go.SetActive(true);
			RectTransform item = go.transform as RectTransform;
			Provide(item, index);
			return item;
		}

		void Provide(RectTransform item, int index)
		{
			if (dataSource != null)
				dataSource(item, index);
		}

		/// <summary>Adds the next item at the end; its size, or 0 when there is none.</summary>
		protected float NewItemAtEnd()
		{
			if (totalCount >= 0 && itemTypeEnd >= totalCount)
				return 0;
			RectTransform item = CreateItem(itemTypeEnd);
			itemTypeEnd++;
			item.SetAsLastSibling();
			m_Items.Add(item);
			Relayout();
			return GetSize(item);
		}

		/// <summary>Adds the previous item at the start and moves the content so the others stay put; its size, or 0.</summary>
		protected float NewItemAtStart()
		{
			if (totalCount >= 0 && itemTypeStart <= 0)
				return 0;
			itemTypeStart--;
			RectTransform item = CreateItem(itemTypeStart);
			item.SetAsFirstSibling();
			m_Items.Insert(0, item);
			Relayout();
			float size = GetSize(item);
			Vector2 shift = GetVector(size);
			content.anchoredPosition = new Vector2(content.anchoredPosition.x + shift.x, content.anchoredPosition.y + shift.y);
			return size;
		}

		/// <summary>Deletes the last item; its size, or 0 when none is left.</summary>
		protected float DeleteItemAtEnd()
		{
			if (m_Items.Count == 0)
				return 0;
			RectTransform item = m_Items[m_Items.Count - 1];
			float size = GetSize(item);
			m_Items.RemoveAt(m_Items.Count - 1);
			itemTypeEnd--;
			Object.Destroy(item.gameObject);
			return size;
		}

		/// <summary>Deletes the first item and moves the content so the others stay put; its size, or 0.</summary>
		protected float DeleteItemAtStart()
		{
			if (m_Items.Count == 0)
				return 0;
			RectTransform item = m_Items[0];
			float size = GetSize(item);
			m_Items.RemoveAt(0);
			itemTypeStart++;
			Object.Destroy(item.gameObject);
			Relayout();
			Vector2 shift = GetVector(size);
			content.anchoredPosition = new Vector2(content.anchoredPosition.x - shift.x, content.anchoredPosition.y - shift.y);
			return size;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			EnsureInit();
			m_Dragging = eventData.button == PointerEventData.InputButton.Left && IsActive();
		}

		/// <summary>Moves the content along the axis by the drag, then adds/deletes items.</summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || content == null)
				return;
			Vector2 axis = Axis();
			Vector2 d = eventData.delta;
			float along = d.x * axis.x + d.y * axis.y;
			content.anchoredPosition = new Vector2(content.anchoredPosition.x + axis.x * along, content.anchoredPosition.y + axis.y * along);
			Refresh();
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			m_Dragging = false;
		}
	}
}
