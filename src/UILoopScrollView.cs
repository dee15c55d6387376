using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A long list shown with few GameObjects: sits on a ScrollRect and gives only the cells inside
/// the viewport a pooled clone of the cell template. Cells are laid out in a grid of m_Row cells
/// across the scroll direction. Lua counts cells from 1.
/// </summary>
public class UILoopScrollView : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Scroll_Direction m_Direction;
    /// <summary>Cells in each line across the scroll direction.</summary>
    public int m_Row = 1;
    /// <summary>Gap between rows (along y).</summary>
    public float m_RowSpacing;
    /// <summary>Gap between columns (along x).</summary>
    public float m_ColSpacing;
    /// <summary>The cell template; the content's first child when unset. It stays hidden.</summary>
    public GameObject m_CellGameObject;
    public GameObject m_PointingFirstArrow;
    public GameObject m_PointingEndArrow;
    public bool m_IsShowArrow;

    protected Action<GameObject, int> m_UpdateCell;
    protected Action<GameObject, int> m_OnClickCell;
    protected Action<int, bool, GameObject> m_OnButtonClick;

    protected ScrollRect m_ScrollRect;
    protected RectTransform m_Content;
    protected Vector2 m_ViewSize;
    protected Vector2 m_CellSize;
    protected int m_Count;
    /// <summary>Each item's area in the content: x to the right and y down from its top-left corner,
    /// in list order (so their starts and ends along the scroll direction never go back).</summary>
    protected readonly List<Rect> m_Rects = new List<Rect>();
    /// <summary>The items that have a clone, by item index from 0.</summary>
    protected readonly SortedDictionary<int, GameObject> m_Shown = new SortedDictionary<int, GameObject>();
    readonly Dictionary<GameObject, Stack<GameObject>> m_Pools = new Dictionary<GameObject, Stack<GameObject>>();

    protected bool IsVertical { get { return m_Direction == Scroll_Direction.Vertical; } }
    protected float MainSpacing { get { return IsVertical ? m_RowSpacing : m_ColSpacing; } }
    protected float CrossSpacing { get { return IsVertical ? m_ColSpacing : m_RowSpacing; } }
    /// <summary>The part of v along the scroll direction.</summary>
    protected float Main(Vector2 v) { return IsVertical ? v.y : v.x; }
    /// <summary>The part of v across the scroll direction.</summary>
    protected float Cross(Vector2 v) { return IsVertical ? v.x : v.y; }

    /// <summary>Keeps the callbacks, measures the view and the cell and listens to the scrolling.</summary>
    public virtual void Init(Action<GameObject, int> updateCell, Action<GameObject, int> onClickCell = null, Action<int, bool, GameObject> onButtonClick = null)
    {
        m_UpdateCell = updateCell;
        m_OnClickCell = onClickCell;
        m_OnButtonClick = onButtonClick;
        Setup();
    }

    protected virtual void Setup()
    {
        if (m_ScrollRect == null)
        {
            m_ScrollRect = GetComponent<ScrollRect>();
            m_ScrollRect.onValueChanged.AddListener(OnScroll);
        }
        m_Content = m_ScrollRect.content;
        // Cells are placed from the content's top-left corner, which is kept at the viewport's.
        m_Content.anchorMin = m_Content.anchorMax = m_Content.pivot = new Vector2(0f, 1f);
        if (m_CellGameObject == null) { m_CellGameObject = m_Content.GetChild(0).gameObject; }
        m_CellGameObject.SetActive(false);
        m_CellSize = ((RectTransform)m_CellGameObject.transform).rect.size;
        UpdateSize();
    }

    /// <summary>Re-measures the viewport and refreshes the shown cells.</summary>
    public void UpdateSize()
    {
        RectTransform view = m_ScrollRect.viewport != null ? m_ScrollRect.viewport : (RectTransform)transform;
        m_ViewSize = view.rect.size;
        Refresh(false);
    }

    /// <summary>Shows count cells, calling updateCell for each one in view.</summary>
    public virtual void ShowList(int count)
    {
        m_Count = Mathf.Max(0, count);
        Relayout(true);
    }

    /// <summary>The hook that the expand list gives its meaning.</summary>
    public virtual void ShowList(string datas)
    {
    }

    /// <summary>Calls updateCell again for each shown cell.</summary>
    public void UpdateList()
    {
        foreach (KeyValuePair<int, GameObject> kv in new List<KeyValuePair<int, GameObject>>(m_Shown)) { OnShowItem(kv.Value, kv.Key); }
    }

    /// <summary>Calls updateCell again for the cell at index (from 1) if it is shown.</summary>
    public void UpdateCell(int index)
    {
        GameObject go;
        if (m_Shown.TryGetValue(index - 1, out go)) { OnShowItem(go, index - 1); }
    }

    /// <summary>Drops the callbacks.</summary>
    public virtual void DisposeAll()
    {
        m_UpdateCell = null;
        m_OnClickCell = null;
        m_OnButtonClick = null;
    }

    /// <summary>Calls onClickCell(cell, index) for a shown cell.</summary>
    public virtual void OnClickCell(GameObject cell)
    {
        int item = IndexOf(cell);
        if (item >= 0 && m_OnClickCell != null) { m_OnClickCell(cell, item + 1); }
    }

    public virtual void OnClickExpand(int index)
    {
    }

    public virtual void SetToPageIndex(int index)
    {
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
    }

    /// <summary>Sets go active; does nothing for a null go.</summary>
    public static void SetActive(GameObject go, bool active)
    {
        if (go != null) { go.SetActive(active); }
    }

    /// <summary>A click on a clone, raised by its UILoopScrollCell.</summary>
    protected internal virtual void OnClickItem(GameObject go)
    {
        OnClickCell(go);
    }

    /// <summary>Fills m_Rects with the items' areas and returns the content size.</summary>
    protected virtual Vector2 Layout()
    {
        m_Rects.Clear();
        for (int i = 0; i < m_Count; i++) { m_Rects.Add(GridRect(i, 0f)); }
        return Extent();
    }

    /// <summary>The template an item is cloned from.</summary>
    protected virtual GameObject Template(int item)
    {
        return m_CellGameObject;
    }

    /// <summary>Called when an item gets its clone and by the updates.</summary>
    protected virtual void OnShowItem(GameObject go, int item)
    {
        if (m_UpdateCell != null) { m_UpdateCell(go, item + 1); }
    }

    /// <summary>The area of cell i of a grid that starts at start along the scroll direction.</summary>
    protected Rect GridRect(int i, float start)
    {
        int row = Mathf.Max(1, m_Row);
        return AxisRect(start + i / row * (Main(m_CellSize) + MainSpacing), i % row * (Cross(m_CellSize) + CrossSpacing), m_CellSize);
    }

    /// <summary>An area of the given size at main along the scroll direction and cross across it.</summary>
    protected Rect AxisRect(float main, float cross, Vector2 size)
    {
        return IsVertical ? new Rect(cross, main, size.x, size.y) : new Rect(main, cross, size.x, size.y);
    }

    protected Vector2 Extent()
    {
        Vector2 size = Vector2.zero;
        foreach (Rect r in m_Rects) { size = new Vector2(Mathf.Max(size.x, r.xMax), Mathf.Max(size.y, r.yMax)); }
        return size;
    }

    /// <summary>Puts rt on an area of the content (x right, y down from its top-left).</summary>
    protected static void Place(RectTransform rt, Rect r)
    {
        rt.anchorMin = rt.anchorMax = new Vector2(0f, 1f);
        rt.sizeDelta = r.size;
        rt.anchoredPosition = new Vector2(r.x + r.width * rt.pivot.x, -r.y - r.height * (1f - rt.pivot.y));
    }

    protected int IndexOf(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> kv in m_Shown)
        {
            if (kv.Value == go) { return kv.Key; }
        }
        return -1;
    }

    /// <summary>Lays the items out again, sizes the content and refreshes the shown cells.</summary>
    protected void Relayout(bool rebuild)
    {
        m_Content.sizeDelta = Layout();
        Refresh(rebuild);
    }

    void OnScroll(Vector2 position)
    {
        Refresh(false);
    }

    /// <summary>Gives the items in view a clone and takes it back from the others; with rebuild,
    /// every clone goes back first, so every item in view is shown anew.</summary>
    protected void Refresh(bool rebuild)
    {
        if (m_Content == null) { return; }
        float start = IsVertical ? m_Content.anchoredPosition.y : -m_Content.anchoredPosition.x;
        float end = start + Main(m_ViewSize);
        // A cell that overlaps the view by less than 0.01 (float error) stays out.
        int first = Search(i => Main(m_Rects[i].max) > start + 0.01f);
        int last = Search(i => Main(m_Rects[i].position) >= end - 0.01f);
        foreach (int i in new List<int>(m_Shown.Keys))
        {
            if (rebuild || i < first || i >= last) { Recycle(i); }
        }
        for (int i = first; i < last; i++)
        {
            GameObject go;
            bool isNew = !m_Shown.TryGetValue(i, out go);
            if (isNew)
            {
                go = Spawn(Template(i));
                go.name = (i + 1).ToString();
                m_Shown[i] = go;
            }
            Place((RectTransform)go.transform, m_Rects[i]);
            if (isNew) { OnShowItem(go, i); }
        }
        SetActive(m_PointingFirstArrow, m_IsShowArrow && start > 0.5f);
        SetActive(m_PointingEndArrow, m_IsShowArrow && end < Main(m_Content.sizeDelta) - 0.5f);
    }

    /// <summary>The first item index for which test holds (test is false, then true, along the list).</summary>
    int Search(Func<int, bool> test)
    {
        int lo = 0, hi = m_Rects.Count;
        while (lo < hi)
        {
            int mid = (lo + hi) / 2;
            if (test(mid)) { hi = mid; } else { lo = mid + 1; }
        }
        return lo;
    }

    GameObject Spawn(GameObject template)
    {
        Stack<GameObject> pool;
        GameObject go;
        if (m_Pools.TryGetValue(template, out pool) && pool.Count > 0)
        {
            go = pool.Pop();
        }
        else
        {
            go = Instantiate(template, m_Content);
            UILoopScrollCell cell = go.AddComponent<UILoopScrollCell>();
            cell.m_View = this;
            cell.m_Template = template;
        }
        go.SetActive(true);
        return go;
    }

    void Recycle(int item)
    {
        GameObject go = m_Shown[item];
        m_Shown.Remove(item);
        go.SetActive(false);
        GameObject template = go.GetComponent<UILoopScrollCell>().m_Template;
        Stack<GameObject> pool;
        if (!m_Pools.TryGetValue(template, out pool)) { m_Pools[template] = pool = new Stack<GameObject>(); }
        pool.Push(go);
    }
}
