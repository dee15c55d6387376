using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the graphic's mesh with a gradient: bottom to top by each vertex's height in the mesh,
/// left to right by its x, or both multiplied, times the vertex's own colour.
/// </summary>
[AddComponentMenu("UI/Effects/GradientColor")]
public class GradientColor : BaseMeshEffect
{
    public enum DIRECTION
    {
        Vertical,
        Horizontal,
        Both,
    }

    [SerializeField] private DIRECTION m_Direction = DIRECTION.Vertical;
    [SerializeField] private Color m_ColorTop = Color.white;
    [SerializeField] private Color m_ColorBottom = Color.black;
    [SerializeField] private Color m_ColorLeft = Color.black;
    [SerializeField] private Color m_ColorRight = Color.white;
    [SerializeField] private bool m_IsBeAffectedBySelfColor = true;
    [SerializeField] private bool m_IsGradientAlpha = true;

    public DIRECTION Direction { get { return m_Direction; } set { m_Direction = value; } }
    public Color ColorTop { get { return m_ColorTop; } set { m_ColorTop = value; } }
    public Color ColorBottom { get { return m_ColorBottom; } set { m_ColorBottom = value; } }
    public Color ColorLeft { get { return m_ColorLeft; } set { m_ColorLeft = value; } }
    public Color ColorRight { get { return m_ColorRight; } set { m_ColorRight = value; } }

    /// <summary>When false, a vertex's own colour counts as white.</summary>
    public bool IsBeAffectedBySelfColor { get { return m_IsBeAffectedBySelfColor; } set { m_IsBeAffectedBySelfColor = value; } }

    /// <summary>When false, a vertex keeps its own alpha.</summary>
    public bool IsGradientAlpha { get { return m_IsGradientAlpha; } set { m_IsGradientAlpha = value; } }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);
        ModifyVertices(stream);
        vh.Clear();
        vh.AddUIVertexTriangleStream(stream);
    }

    /// <summary>Tints the vertices in place, by their place within the bounds of them all.</summary>
    public void ModifyVertices(List<UIVertex> vertexList)
    {
        if (vertexList.Count == 0)
        {
            return;
        }
        Vector2 min = vertexList[0].position, max = min;
        foreach (UIVertex v in vertexList)
        {
            min = new Vector2(Mathf.Min(min.x, v.position.x), Mathf.Min(min.y, v.position.y));
            max = new Vector2(Mathf.Max(max.x, v.position.x), Mathf.Max(max.y, v.position.y));
        }
        for (int i = 0; i < vertexList.Count; i++)
        {
            UIVertex v = vertexList[i];
            float x = max.x > min.x ? (v.position.x - min.x) / (max.x - min.x) : 0f;
            float y = max.y > min.y ? (v.position.y - min.y) / (max.y - min.y) : 0f;
            Color gradient = Color.white;
            if (m_Direction != DIRECTION.Horizontal)
            {
                gradient *= Color.Lerp(m_ColorBottom, m_ColorTop, y);
            }
            if (m_Direction != DIRECTION.Vertical)
            {
                gradient *= Color.Lerp(m_ColorLeft, m_ColorRight, x);
            }
            Color self = v.color;
            Color tinted = gradient * (m_IsBeAffectedBySelfColor ? self : Color.white);
            if (!m_IsGradientAlpha)
            {
                tinted.a = self.a;
            }
            v.color = tinted;
            vertexList[i] = v;
        }
    }

    /// <summary>Marks the graphic's vertices dirty so the gradient is drawn again.</summary>
    public void Refresh()
    {
        if (graphic != null)
        {
            graphic.SetVerticesDirty();
        }
    }
}
