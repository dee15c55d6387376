using System;
using UnityEngine;

/// <summary>
/// A loop list that opens a tips panel (m_ExpandTips) under the clicked cell's row, pushing the
/// later rows down, with m_Arrow pointing at the clicked cell. The panel and the arrow are
/// children of the content.
/// </summary>
public class ExpandTipsLoopScrollView : UILoopScrollView
{
    public GameObject m_ExpandTips;
    public GameObject m_Arrow;
    /// <summary>Gap between the clicked cell's row and the panel.</summary>
    public float m_TipsSpacing;

    /// <summary>Told (arrow, column) when the arrow moves to a cell: column is the cell's place
    /// in its row, from 1, i.e. which way along the row the arrow points.</summary>
    Action<GameObject, int> m_OnArrowDirChange;
    /// <summary>The item the panel is open under, -1 when closed.</summary>
    int m_OpenIndex = -1;

    public override void Init(Action<GameObject, int> updateCell, Action<GameObject, int> onArrowDirChange = null, Action<int, bool, GameObject> onExpand = null)
    {
        base.Init(updateCell, null, onExpand);
        m_OnArrowDirChange = onArrowDirChange;
    }

    /// <summary>Shows the list with the panel closed.</summary>
    public override void ShowList(int count)
    {
        m_OpenIndex = -1;
        base.ShowList(count);
    }

    public override void DisposeAll()
    {
        base.DisposeAll();
        m_OnArrowDirChange = null;
    }

    /// <summary>Opens the panel under cell, or closes it when it is open under cell already, then
    /// calls onExpand(index, isOpen, cell).</summary>
    public override void OnClickCell(GameObject cell)
    {
        int item = IndexOf(cell);
        if (item < 0) { return; }
        bool open = item != m_OpenIndex;
        m_OpenIndex = open ? item : -1;
        Relayout(false);
        if (open && m_OnArrowDirChange != null) { m_OnArrowDirChange(m_Arrow, item % Mathf.Max(1, m_Row) + 1); }
        if (m_OnButtonClick != null) { m_OnButtonClick(item + 1, open, cell); }
    }

    protected override Vector2 Layout()
    {
        Vector2 size = base.Layout();
        bool open = m_OpenIndex >= 0 && m_OpenIndex < m_Count;
        SetActive(m_ExpandTips, open);
        SetActive(m_Arrow, open);
        if (!open) { return size; }
        RectTransform tips = (RectTransform)m_ExpandTips.transform;
        RectTransform arrow = (RectTransform)m_Arrow.transform;
        Rect cell = m_Rects[m_OpenIndex];
        float start = Main(cell.max) + m_TipsSpacing;
        float shift = Main(tips.rect.size) + m_TipsSpacing;
        int row = Mathf.Max(1, m_Row);
        for (int i = (m_OpenIndex / row + 1) * row; i < m_Count; i++) { m_Rects[i] = GridRect(i, shift); }
        Place(tips, AxisRect(start, 0f, tips.rect.size));
        Vector2 a = arrow.rect.size;
        Place(arrow, AxisRect(start - Main(a), Cross(cell.center) - Cross(a) / 2f, a));
        return size + (IsVertical ? new Vector2(0f, shift) : new Vector2(shift, 0f));
    }
}
