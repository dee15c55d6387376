// Stand-in for Unity's ScrollRect: content moved under a viewport by drags and normalized positions.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drag moves the content by the pointer's delta along the enabled axes (the canvas scale is
    /// taken as 1, so a screen delta is a local one). Unrestricted movement: no inertia, elasticity or
    /// clamping. As in Unity, LateUpdate raises onValueChanged with normalizedPosition when the
    /// content or view moved or resized since the last check.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        Rect m_ViewBounds, m_ContentBounds, m_PrevViewBounds, m_PrevContentBounds;
        Vector2 m_PrevPosition;
        bool m_HasRebuiltLayout;
        bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public override bool IsActive() { return base.IsActive() && m_Content != null; }

        protected override void OnDisable()
        {
            m_HasRebuiltLayout = false;
            m_Dragging = false;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive()) { return; }
            EnsureLayoutHasRebuilt();
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) { return; }
            Vector2 position = m_Content.anchoredPosition + eventData.delta;
            if (!m_Horizontal) { position.x = m_Content.anchoredPosition.x; }
            if (!m_Vertical) { position.y = m_Content.anchoredPosition.y; }
            m_Content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) { return; }
            EnsureLayoutHasRebuilt();
            UpdateBounds();
            if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || m_Content.anchoredPosition != m_PrevPosition)
            {
                m_OnValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
        }

        /// <summary>0 when the content's left edge is at the view's left edge, 1 when the right edges meet.</summary>
        public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }

        /// <summary>0 when the content's bottom edge is at the view's bottom edge, 1 when the top edges meet.</summary>
        public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

        static float At(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }

        float GetNormalizedPosition(int axis)
        {
            UpdateBounds();
            float contentSize = At(m_ContentBounds.size, axis), viewSize = At(m_ViewBounds.size, axis);
            float contentMin = At(m_ContentBounds.min, axis), viewMin = At(m_ViewBounds.min, axis);
            if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize)) { return viewMin > contentMin ? 1f : 0f; }
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) { return; }
            EnsureLayoutHasRebuilt();
            UpdateBounds();
            float hiddenLength = At(m_ContentBounds.size, axis) - At(m_ViewBounds.size, axis);
            float contentMin = At(m_ViewBounds.min, axis) - value * hiddenLength;
            Vector3 local = m_Content.localPosition;
            float old = axis == 0 ? local.x : local.y;
            float moved = old + contentMin - At(m_ContentBounds.min, axis);
            if (Mathf.Abs(old - moved) <= 0.01f) { return; }
            if (axis == 0) { local.x = moved; } else { local.y = moved; }
            m_Content.localPosition = local;
            UpdateBounds();
        }

        /// <summary>
        /// The view's rect and the content's rect in the view's local space; content smaller than the
        /// view is padded to the view's size, growing away from its pivot, as Unity does.
        /// </summary>
        void UpdateBounds()
        {
            m_ViewBounds = viewRect.rect;
            if (m_Content == null) { m_ContentBounds = Rect.zero; return; }
            Rect c = m_Content.rect;
            Vector2 min = viewRect.InverseTransformPoint(m_Content.TransformPoint(c.min));
            Vector2 size = (Vector2)viewRect.InverseTransformPoint(m_Content.TransformPoint(c.max)) - min;
            Vector2 excess = m_ViewBounds.size - size;
            if (excess.x > 0f) { min.x -= excess.x * m_Content.pivot.x; size.x = m_ViewBounds.width; }
            if (excess.y > 0f) { min.y -= excess.y * m_Content.pivot.y; size.y = m_ViewBounds.height; }
            m_ContentBounds = new Rect(min, size);
        }

        /// <summary>The first look at the layout takes the current state as the last one seen.</summary>
        void EnsureLayoutHasRebuilt()
        {
            if (m_HasRebuiltLayout) { return; }
            m_HasRebuiltLayout = true;
            UpdateBounds();
            UpdatePrevData();
        }

        void UpdatePrevData()
        {
            m_PrevPosition = m_Content == null ? Vector2.zero : m_Content.anchoredPosition;
            m_PrevViewBounds = m_ViewBounds;
            m_PrevContentBounds = m_ContentBounds;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var s = (ScrollRect)base.CloneFor(owner);
            s.m_OnValueChanged = new ScrollRectEvent();
            s.m_HasRebuiltLayout = false;
            return s;
        }
    }
}
