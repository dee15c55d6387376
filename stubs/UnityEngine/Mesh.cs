// Stand-in for Unity's Mesh, UIVertex and the UI's VertexHelper (the vertex and index lists a graphic fills).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A UI vertex: position, colour and first UV set.</summary>
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    /// <summary>A mesh held as its vertex list and triangle index list.</summary>
    public sealed class Mesh : Object
    {
        internal readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        internal readonly List<int> m_Indices = new List<int>();

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Vertices and triangle indices being built for a graphic's mesh.</summary>
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public VertexHelper() { }

        public VertexHelper(Mesh m)
        {
            m_Vertices.AddRange(m.m_Vertices);
            m_Indices.AddRange(m.m_Indices);
        }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public void AddVert(UIVertex v) { m_Vertices.Add(v); }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        /// <summary>Replaces stream's contents with one vertex per index: three per triangle.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) { stream.Add(m_Vertices[i]); }
        }

        /// <summary>Adds the vertices of a triangle stream, each three making a triangle.</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = m_Vertices.Count;
            m_Vertices.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) { m_Indices.Add(start + i); }
        }

        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.m_Vertices.AddRange(m_Vertices);
            mesh.m_Indices.AddRange(m_Indices);
        }

        public void Dispose() { Clear(); }
    }
}
