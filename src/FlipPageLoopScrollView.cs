using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A loop list that turns page by page: m_OnePageCount cells make a page, a drag turns to the next
/// or previous page, and the list slides there. Each page change calls the onClickCell callback
/// with (the list's GameObject, the page from 1).
/// </summary>
public class FlipPageLoopScrollView : UILoopScrollView
{
    public int m_OnePageCount = 1;
    public float m_SlideSpeed = 10f;
    /// <summary>A drag ends on the page nearest the position instead of the next one.</summary>
    public bool m_IsMaxRange;
    public bool m_IsOpenNavIcon;
    public float m_IconSize = 20f;
    public float m_IconSpacing = 10f;
    public Sprite m_SelectIcon;
    public Sprite m_NormalIcon;
    /// <summary>Holds the page icons; the child "objNavigation" when unset.</summary>
    public Transform m_ObjNavigation;

    int m_PageCount;
    int m_Page;
    bool m_IsDragging;
    float m_DragStart;
    readonly List<Image> m_NavIcons = new List<Image>();

    /// <summary>The scroll position from 0 at the first page to 1 at the last.</summary>
    float Position
    {
        get { return IsVertical ? 1f - m_ScrollRect.verticalNormalizedPosition : m_ScrollRect.horizontalNormalizedPosition; }
        set
        {
            if (IsVertical) { m_ScrollRect.verticalNormalizedPosition = 1f - value; }
            else { m_ScrollRect.horizontalNormalizedPosition = value; }
        }
    }

    public override void ShowList(int count)
    {
        base.ShowList(count);
        m_PageCount = Mathf.CeilToInt(m_Count / (float)Mathf.Max(1, m_OnePageCount));
        m_Page = Mathf.Clamp(m_Page, 0, Mathf.Max(0, m_PageCount - 1));
        ShowNavIcons();
    }

    /// <summary>Turns to page index (from 1).</summary>
    public override void SetToPageIndex(int index)
    {
        TurnTo(index - 1);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        m_IsDragging = true;
        m_DragStart = Position;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        m_IsDragging = false;
        float pos = Position;
        if (m_IsMaxRange)
        {
            int nearest = 0;
            for (int i = 1; i < m_PageCount; i++)
            {
                if (Mathf.Abs(PagePosition(i) - pos) < Mathf.Abs(PagePosition(nearest) - pos)) { nearest = i; }
            }
            TurnTo(nearest);
            return;
        }
        // The drag's direction is the way it moved the list.
        if (pos != m_DragStart) { TurnTo(m_Page + (pos > m_DragStart ? 1 : -1)); }
    }

    void Update()
    {
        if (m_IsDragging || m_PageCount == 0) { return; }
        float target = PagePosition(m_Page);
        float pos = Position;
        if (Mathf.Abs(target - pos) < 1E-05f) { return; }
        Position = Mathf.Abs(target - pos) < 0.001f ? target : Mathf.Lerp(pos, target, m_SlideSpeed * Time.deltaTime);
    }

    /// <summary>The position that brings the page's first cell to the view's start, or the end.</summary>
    float PagePosition(int page)
    {
        float hidden = Main(m_Content.sizeDelta) - Main(m_ViewSize);
        return hidden <= 0f ? 0f : Mathf.Min(1f, Main(m_Rects[page * Mathf.Max(1, m_OnePageCount)].position) / hidden);
    }

    void TurnTo(int page)
    {
        page = Mathf.Clamp(page, 0, Mathf.Max(0, m_PageCount - 1));
        if (page == m_Page) { return; }
        m_Page = page;
        ShowNavIcons();
        if (m_OnClickCell != null) { m_OnClickCell(gameObject, page + 1); }
    }

    /// <summary>One icon per page, centred along the scroll direction; the current page's is selected.</summary>
    void ShowNavIcons()
    {
        if (!m_IsOpenNavIcon) { return; }
        if (m_ObjNavigation == null) { m_ObjNavigation = transform.Find("objNavigation"); }
        for (int i = 0; i < m_PageCount; i++)
        {
            if (i == m_NavIcons.Count)
            {
                var go = new GameObject("icon" + (i + 1), typeof(RectTransform), typeof(Image));
                go.transform.SetParent(m_ObjNavigation, false);
                m_NavIcons.Add(go.GetComponent<Image>());
            }
            RectTransform rt = (RectTransform)m_NavIcons[i].transform;
            float offset = (i - (m_PageCount - 1) / 2f) * (m_IconSize + m_IconSpacing);
            rt.sizeDelta = new Vector2(m_IconSize, m_IconSize);
            rt.anchoredPosition = IsVertical ? new Vector2(0f, -offset) : new Vector2(offset, 0f);
            m_NavIcons[i].sprite = i == m_Page ? m_SelectIcon : m_NormalIcon;
            m_NavIcons[i].gameObject.SetActive(true);
        }
        for (int i = m_PageCount; i < m_NavIcons.Count; i++) { m_NavIcons[i].gameObject.SetActive(false); }
    }
}
