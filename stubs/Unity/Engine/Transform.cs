// Stand-in for UnityEngine.Transform and RectTransform: parent/children, sibling order, path Find, stored local values and world maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		protected Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = FromTo(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = FromTo(Vector3.up, value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = FromTo(Vector3.forward, value); } }

		static Quaternion FromTo(Vector3 from, Vector3 to)
		{
			Vector3 a = from.normalized, b = to.normalized;
			if (b.sqrMagnitude < 1e-10f) return Quaternion.identity;
			float d = Vector3.Dot(a, b);
			if (d < -0.999999f)
			{
				Vector3 axis = Vector3.Cross(Vector3.up, a);
				if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.forward, a);
				return Quaternion.AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(a, b);
			Quaternion q = new Quaternion(c.x, c.y, c.z, 1f + d);
			float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
			return m_Parent == null ? local : m_Parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void SetPositionAndRotation(Vector3 p, Quaternion r) { position = p; rotation = r; }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; }
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>Moves this object under p (null: to the scene root), keeping its world placement when worldPositionStays.</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p != null && p.m_Destroyed) p = null;
			if (p == m_Parent) return;
			for (Transform t = p; t != null; t = t.m_Parent)
			{
				if (t == this)
				{
					Debug.LogError("Cannot set the parent of " + name + " to itself or one of its children.");
					return;
				}
			}
			Vector3 wp = Vector3.zero, ws = Vector3.one; Quaternion wr = Quaternion.identity;
			if (worldPositionStays) { wp = position; wr = rotation; ws = lossyScale; }
			Detach();
			m_Parent = p;
			if (p != null) p.m_Children.Add(this);
			else if (!m_GameObject.m_IsAsset) GameObject.s_Roots.Add(m_GameObject);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			m_GameObject.UpdateLive();
		}

		/// <summary>Unlinks from the parent's children or from the scene roots.</summary>
		internal void Detach()
		{
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			else GameObject.s_Roots.Remove(m_GameObject);
			m_Parent = null;
		}

		/// <summary>Child by name, or path "a/b/c" of child names (inactive children included).</summary>
		public Transform Find(string n)
		{
			if (n == null) return null;
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (!c.m_Destroyed && c.name == part) { next = c; break; }
				// Unity's Find returns null when a path part is not found. This stub does the
				// same, except under a placeholder, where it creates the blank child below and
				// keeps walking the path.
				if (next == null && t.m_GameObject.m_Placeholder)
				{
					// A placeholder holds the named parts its prefab has (a "select" frame): a blank one.
					GameObject blank = new GameObject(part);
					blank.m_Placeholder = true;
					blank.transform.SetParent(t, false);
					next = blank.transform;
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true;
			return false;
		}

		public int GetSiblingIndex()
		{
			return m_Parent != null ? m_Parent.m_Children.IndexOf(this) : GameObject.s_Roots.IndexOf(m_GameObject);
		}

		public void SetSiblingIndex(int index)
		{
			if (m_Parent != null)
			{
				List<Transform> list = m_Parent.m_Children;
				list.Remove(this);
				list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
			}
			else if (!m_GameObject.m_IsAsset)
			{
				List<GameObject> list = GameObject.s_Roots;
				list.Remove(m_GameObject);
				list.Insert(Math.Max(0, Math.Min(index, list.Count)), m_GameObject);
			}
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void DetachChildren()
		{
			foreach (Transform c in m_Children.ToArray()) c.SetParent(null, true);
		}

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

		/// <summary>Copies the stored local values (not the hierarchy) from another transform.</summary>
		internal virtual void CopyLocalFrom(Transform src)
		{
			m_LocalPosition = src.m_LocalPosition;
			m_LocalRotation = src.m_LocalRotation;
			m_LocalScale = src.m_LocalScale;
		}
	}

	/// <summary>
	/// Every GameObject's transform here is a RectTransform (the game is all UI). anchoredPosition is the
	/// local position's x/y; sizeDelta, anchors and pivot are stored values; rect is derived from sizeDelta and pivot.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { Vector3 p = localPosition; localPosition = new Vector3(value.x, value.y, p.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

		/// <summary>Size: sizeDelta plus the anchors' spread over the parent's rect.</summary>
		public Rect rect
		{
			get
			{
				Vector2 size = m_SizeDelta;
				RectTransform p = m_Parent as RectTransform;
				if (p != null && (m_AnchorMin != m_AnchorMax))
				{
					Rect pr = p.rect;
					size += new Vector2((m_AnchorMax.x - m_AnchorMin.x) * pr.width, (m_AnchorMax.y - m_AnchorMin.y) * pr.height);
				}
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - (anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot));
				m_SizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - (anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot));
				m_SizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) m_SizeDelta.x = size - (rect.width - m_SizeDelta.x);
			else m_SizeDelta.y = size - (rect.height - m_SizeDelta.y);
		}

		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			// Only the size along the edge's axis is written, and inset is ignored. Unity also
			// moves the anchors to that parent edge and places the rect inset from it; here
			// anchors, pivot and position stay as they were.
			if (edge == Edge.Left || edge == Edge.Right) m_SizeDelta.x = size; else m_SizeDelta.y = size;
		}

		/// <summary>Corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			GetLocalCorners(fourCornersArray);
			for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
		}

		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
			fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
			fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
			fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
		}

		/// <summary>
		/// Empty in this stub, since rect and corners are computed on every read. In Unity this
		/// call forces the RectTransform's internal data to be recalculated.
		/// </summary>
		public void ForceUpdateRectTransforms() { }

		internal override void CopyLocalFrom(Transform src)
		{
			base.CopyLocalFrom(src);
			RectTransform r = src as RectTransform;
			if (r == null) return;
			m_SizeDelta = r.m_SizeDelta;
			m_AnchorMin = r.m_AnchorMin;
			m_AnchorMax = r.m_AnchorMax;
			m_Pivot = r.m_Pivot;
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
