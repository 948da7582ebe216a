// Stand-in for UnityEngine.UI.ScrollRect: dragging moves the content along the enabled axes; no inertia or elasticity.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Scrolls content inside viewport. Normalized positions assume the content is anchored at the top left
	/// of the view: 0 = left/bottom end, 1 = right/top end.</summary>
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] private RectTransform m_Content;
		[SerializeField] private RectTransform m_Viewport;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private bool m_Inertia = true;
		[SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		private Vector2 m_Velocity;
		private bool m_Dragging;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		protected RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
		}

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set { SetNormalized(0, value.x); SetNormalized(1, value.y); }
		}

		public float horizontalNormalizedPosition
		{
			get { return GetNormalized(0); }
			set { SetNormalized(0, value); }
		}

		public float verticalNormalizedPosition
		{
			get { return GetNormalized(1); }
			set { SetNormalized(1, value); }
		}

		/// <summary>Scrollable length along the axis (content size minus view size; 0 or less when it fits).</summary>
		float Hidden(int axis)
		{
			if (m_Content == null || viewRect == null)
				return 0;
			return axis == 0 ? m_Content.rect.width - viewRect.rect.width : m_Content.rect.height - viewRect.rect.height;
		}

		float GetNormalized(int axis)
		{
			if (m_Content == null)
				return 0;
			float hidden = Hidden(axis);
			Vector2 pos = m_Content.anchoredPosition;
			if (hidden <= 0)
				return axis == 0 ? (pos.x < 0 ? 1 : 0) : (pos.y > 0 ? 0 : 1);
			return axis == 0 ? -pos.x / hidden : 1 - pos.y / hidden;
		}

		void SetNormalized(int axis, float value)
		{
			if (m_Content == null)
				return;
			float hidden = Mathf.Max(0, Hidden(axis));
			Vector2 pos = m_Content.anchoredPosition;
			if (axis == 0)
				pos.x = -value * hidden;
			else
				pos.y = (1 - value) * hidden;
			SetContentAnchoredPosition(pos);
		}

		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal)
				position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical)
				position.y = m_Content.anchoredPosition.y;
			if (position.x != m_Content.anchoredPosition.x || position.y != m_Content.anchoredPosition.y)
			{
				m_Content.anchoredPosition = position;
				// Fires at once on each position change; Unity raises onValueChanged from
				// LateUpdate.
				m_OnValueChanged.Invoke(normalizedPosition);
			}
		}

		public virtual void StopMovement()
		{
			m_Velocity = Vector2.zero;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
				return;
			m_Velocity = Vector2.zero;
			m_Dragging = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
				return;
			Vector2 pos = m_Content.anchoredPosition;
			// Adds the raw screen-space delta with no clamping or elasticity; Unity instead
			// converts the pointer into the view's local space and resists scrolling past the
			// content edges.
			SetContentAnchoredPosition(new Vector2(pos.x + eventData.delta.x, pos.y + eventData.delta.y));
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			// No velocity is measured, so inertia has no effect here; Unity keeps the content
			// gliding after a drag.
			m_Dragging = false;
		}
	}
}
