using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A loop list of groups that open and close. ShowList("3|5|2") shows one header per group, cloned
/// from m_ExpandButton, each followed while the group is open by its cells in the base's grid.
/// The cell template is m_CellGameObject or the content's first child, so the header template
/// is not that child when m_CellGameObject is unset. ShowList(int) shows the base's plain list.
/// </summary>
public class ExpandLoopScrollView : UILoopScrollView
{
    /// <summary>The header template; the content's child "Button" when unset. It stays hidden.</summary>
    public GameObject m_ExpandButton;
    /// <summary>Added to the size of a header's "background" beyond its open cells.</summary>
    public float m_BackgroundMargin;
    /// <summary>Whether the groups start open.</summary>
    public bool m_IsExpand;

    /// <summary>Both are called with (header, cell, group, index), group and index from 1: for a
    /// cell, header is its group's header when shown (else null); for a header, cell is null and
    /// index 0.</summary>
    Action<GameObject, GameObject, int, int> m_UpdateGroupCell;
    Action<GameObject, GameObject, int, int> m_UpdateExpandCell;
    Vector2 m_HeaderSize;
    /// <summary>Cell count of each group; null while the list shows ShowList(int)'s plain grid.</summary>
    int[] m_Groups;
    bool[] m_IsOpen;
    /// <summary>Each group's header item and the size its background covers.</summary>
    int[] m_HeaderItem;
    float[] m_BackgroundSize;
    /// <summary>Each item's group and cell (-1 for the header).</summary>
    readonly List<int> m_ItemGroup = new List<int>();
    readonly List<int> m_ItemCell = new List<int>();

    /// <summary>Uses updateExpandCell for both the cells and the headers.</summary>
    public void Init(Action<GameObject, GameObject, int, int> updateExpandCell)
    {
        Init(updateExpandCell, updateExpandCell);
    }

    /// <summary>onExpand(group, isOpen, header) follows a click on a header. The cells of
    /// ShowList(int)'s plain list get updateCell(null, cell, 0, index).</summary>
    public void Init(Action<GameObject, GameObject, int, int> updateCell, Action<GameObject, GameObject, int, int> updateExpandCell, Action<int, bool, GameObject> onExpand = null)
    {
        base.Init(updateCell == null ? null : (Action<GameObject, int>)((go, index) => updateCell(null, go, 0, index)), null, onExpand);
        m_UpdateGroupCell = updateCell;
        m_UpdateExpandCell = updateExpandCell;
    }

    protected override void Setup()
    {
        base.Setup();
        if (m_ExpandButton == null && m_Content.Find("Button") != null) { m_ExpandButton = m_Content.Find("Button").gameObject; }
        if (m_ExpandButton == null) { return; }
        m_ExpandButton.SetActive(false);
        m_HeaderSize = ((RectTransform)m_ExpandButton.transform).rect.size;
    }

    public override void ShowList(int count)
    {
        m_Groups = null;
        base.ShowList(count);
    }

    /// <summary>Shows the groups whose cell counts datas gives, separated by '|'.</summary>
    public override void ShowList(string datas)
    {
        string[] counts = datas.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        m_Groups = new int[counts.Length];
        m_IsOpen = new bool[counts.Length];
        m_HeaderItem = new int[counts.Length];
        m_BackgroundSize = new float[counts.Length];
        for (int g = 0; g < counts.Length; g++)
        {
            m_Groups[g] = Mathf.Max(0, int.Parse(counts[g]));
            m_IsOpen[g] = m_IsExpand;
        }
        Relayout(true);
    }

    public override void DisposeAll()
    {
        base.DisposeAll();
        m_UpdateGroupCell = null;
        m_UpdateExpandCell = null;
    }

    /// <summary>Calls updateCell for cell again.</summary>
    public override void OnClickCell(GameObject cell)
    {
        int item = IndexOf(cell);
        if (item >= 0) { OnShowItem(cell, item); }
    }

    /// <summary>Opens group index (from 1) when closed, closes it when open.</summary>
    public override void OnClickExpand(int index)
    {
        if (m_Groups == null || index < 1 || index > m_Groups.Length) { return; }
        m_IsOpen[index - 1] = !m_IsOpen[index - 1];
        Relayout(true);
    }

    protected internal override void OnClickItem(GameObject go)
    {
        int item = IndexOf(go);
        if (m_Groups == null || item < 0 || m_ItemCell[item] >= 0)
        {
            OnClickCell(go);
            return;
        }
        int g = m_ItemGroup[item];
        OnClickExpand(g + 1);
        if (m_OnButtonClick != null) { m_OnButtonClick(g + 1, m_IsOpen[g], Header(g)); }
    }

    protected override Vector2 Layout()
    {
        if (m_Groups == null) { return base.Layout(); }
        m_Rects.Clear();
        m_ItemGroup.Clear();
        m_ItemCell.Clear();
        float main = 0f;
        for (int g = 0; g < m_Groups.Length; g++)
        {
            float top = g == 0 ? 0f : main + MainSpacing;
            m_HeaderItem[g] = m_Rects.Count;
            AddItem(g, -1, AxisRect(top, 0f, m_HeaderSize));
            main = top + Main(m_HeaderSize);
            if (m_IsOpen[g] && m_Groups[g] > 0)
            {
                for (int j = 0; j < m_Groups[g]; j++) { AddItem(g, j, GridRect(j, main + MainSpacing)); }
                main = Main(m_Rects[m_Rects.Count - 1].max);
            }
            m_BackgroundSize[g] = main - top + m_BackgroundMargin;
        }
        return Extent();
    }

    protected override GameObject Template(int item)
    {
        return m_Groups != null && m_ItemCell[item] < 0 ? m_ExpandButton : m_CellGameObject;
    }

    protected override void OnShowItem(GameObject go, int item)
    {
        if (m_Groups == null)
        {
            base.OnShowItem(go, item);
            return;
        }
        int g = m_ItemGroup[item];
        if (m_ItemCell[item] >= 0)
        {
            if (m_UpdateGroupCell != null) { m_UpdateGroupCell(Header(g), go, g + 1, m_ItemCell[item] + 1); }
            return;
        }
        // The background is anchored at the header's top and grows along the scroll direction.
        Transform bg = go.transform.Find("background");
        if (bg != null)
        {
            RectTransform rt = (RectTransform)bg;
            rt.sizeDelta = IsVertical ? new Vector2(rt.sizeDelta.x, m_BackgroundSize[g]) : new Vector2(m_BackgroundSize[g], rt.sizeDelta.y);
        }
        if (m_UpdateExpandCell != null) { m_UpdateExpandCell(go, null, g + 1, 0); }
    }

    void AddItem(int group, int cell, Rect r)
    {
        m_Rects.Add(r);
        m_ItemGroup.Add(group);
        m_ItemCell.Add(cell);
    }

    GameObject Header(int group)
    {
        GameObject go;
        return m_Shown.TryGetValue(m_HeaderItem[group], out go) ? go : null;
    }
}
