// Stand-in for UGUI mesh modifiers (UnityEngine.UI.BaseMeshEffect, IMeshModifier, VertexHelper). The stand-in builds no
// meshes, so ModifyMesh is only called by whoever hands it a VertexHelper.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface IMeshModifier
	{
		void ModifyMesh(VertexHelper verts);
	}

	/// <summary>Base for effects that change a graphic's mesh.</summary>
	public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
	{
		public Graphic graphic
		{
			get { return GetComponent<Graphic>(); }
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	/// <summary>Vertices (positions only) and triangle indices of a mesh being built.</summary>
	public class VertexHelper : IDisposable
	{
		private readonly List<Vector3> m_Positions = new List<Vector3>();
		private readonly List<int> m_Indices = new List<int>();

		public int currentVertCount { get { return m_Positions.Count; } }

		public int currentIndexCount { get { return m_Indices.Count; } }

		public void AddVert(Vector3 position)
		{
			m_Positions.Add(position);
		}

		public void AddTriangle(int idx0, int idx1, int idx2)
		{
			m_Indices.Add(idx0);
			m_Indices.Add(idx1);
			m_Indices.Add(idx2);
		}

		public void Clear()
		{
			m_Positions.Clear();
			m_Indices.Clear();
		}

		public void Dispose()
		{
			Clear();
		}
	}
}
