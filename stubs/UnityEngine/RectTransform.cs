// Stand-in for Unity's RectTransform: anchors, pivot, size and anchored position, as the UI lays them out.
namespace UnityEngine
{
    /// <summary>
    /// The rect's size is the parent rect's size times (anchorMax - anchorMin) plus sizeDelta (the
    /// parent size is zero when the parent is no RectTransform); the pivot sits at anchoredPosition
    /// from the anchor reference point, which is the point between the anchors at the pivot's fraction.
    /// localPosition x and y are derived from these; z is kept as is.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_AnchoredPosition;

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }

        /// <summary>The lower left corner relative to the lower left anchor.</summary>
        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                m_SizeDelta -= offset;
                m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        /// <summary>The upper right corner relative to the upper right anchor.</summary>
        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                m_SizeDelta += offset;
                m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        Rect parentRect { get { return m_Parent is RectTransform p ? p.rect : Rect.zero; } }

        /// <summary>The rect in local space: its origin is the lower left corner relative to the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(parentRect.size, m_AnchorMax - m_AnchorMin) + m_SizeDelta;
                return new Rect(-Vector2.Scale(m_Pivot, size), size);
            }
        }

        /// <summary>The anchor reference point in the parent's local space.</summary>
        Vector2 anchorReference
        {
            get
            {
                Rect p = parentRect;
                Vector2 a = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
                return p.position + Vector2.Scale(p.size, a);
            }
        }

        public override Vector3 localPosition
        {
            get
            {
                Vector2 p = anchorReference + m_AnchoredPosition;
                return new Vector3(p.x, p.y, base.localPosition.z);
            }
            set
            {
                m_AnchoredPosition = (Vector2)value - anchorReference;
                base.localPosition = new Vector3(0f, 0f, value.z);
            }
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            localPosition = other.localPosition;
        }
    }
}
