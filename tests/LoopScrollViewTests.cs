/*
 * Tests the recycling list UILoopScrollView and the paged FlipPageLoopScrollView, and holds the
 * scene-building and query helpers the expand tests reuse. View builds the hierarchy a ScrollRect
 * expects; lists are then driven from Lua or C#, scrolled by setting the content's
 * anchoredPosition or by Drag, and advanced with Engine.Step, after which Shown, At and TakeLog
 * read back which clones are live, where they sit and what the callbacks printed. Clones are named
 * by their 1-based list index, and the inactive "Cell" template stays among the content's
 * children.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Scroll_Direction;

/// <summary>Issue 7: the loop scroll list and the flip-page list.</summary>
public class LoopScrollViewTests
{
    /// <summary>
    /// Lists keeps each rendered cell by index so Job2 can click cell 3 later; print writes to
    /// LuaTest.Log, and Pages reports each new page number.
    /// </summary>
    const string Lua = @"
function Main() end
function Lists(view, arg)
  cells = {}
  view:Init(function(c, i) cells[i] = c print(i) end, function(c, i) print('c' .. i) end)
  view:ShowList(arg)
end
function Job2(view, go)
  view:UpdateList() view:UpdateCell(2) view:UpdateCell(9) view:OnClickCell(cells[3])
  UILoopScrollView.SetActive(go, false) UILoopScrollView.SetActive(nil, true)
  view:DisposeAll() view:UpdateList() view:OnClickCell(cells[3])
end
function Pages(view)
  view:Init(function(c, i) end, function(go, page) print('p' .. page) end)
  view:ShowList(6)
end
function Turn(view, n) view:SetToPageIndex(n) end";

    internal static RectTransform Rect(string name, Transform parent, float w, float h)
    {
        var rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        // False keeps the local values, so sizeDelta ends up exactly w by h under any parent; a
        // null parent makes a root object.
        rt.SetParent(parent, false);
        rt.sizeDelta = new Vector2(w, h);
        return rt;
    }

    /// <summary>A list as a scene holds it: ScrollRect "List" of the view's size, a stretched
    /// Viewport, the Content and a 100x100 cell template.</summary>
    internal static T View<T>(float w, float h, Scroll_Direction dir, int row = 1, float rowSpacing = 0f, float colSpacing = 0f) where T : UILoopScrollView
    {
        RectTransform root = Rect("List", null, w, h);
        RectTransform viewport = Rect("Viewport", root, 0f, 0f);
        viewport.anchorMin = Vector2.zero;
        viewport.anchorMax = Vector2.one;
        RectTransform content = Rect("Content", viewport, w, h);
        // Content is pinned at its top-left, so positions are offsets from that corner: x grows
        // right and y grows down as negative numbers.
        content.anchorMin = content.anchorMax = content.pivot = new Vector2(0f, 1f);
        // The template every cell clone is made from; clones take its 100x100 size and its pivot.
        Rect("Cell", content, 100f, 100f);
        var scroll = root.gameObject.AddComponent<ScrollRect>();
        scroll.content = content;
        scroll.viewport = viewport;
        var view = root.gameObject.AddComponent<T>();
        view.m_Direction = dir;
        view.m_Row = row;
        view.m_RowSpacing = rowSpacing;
        view.m_ColSpacing = colSpacing;
        return view;
    }

    internal static RectTransform Content(UILoopScrollView view) { return view.GetComponent<ScrollRect>().content; }

    /// <summary>The active clones' names in list order.</summary>
    internal static string Shown(UILoopScrollView view)
    {
        // GetComponentsInChildren skips inactive objects, so hidden pooled clones do not count;
        // names sort as numbers, so "10" follows "9".
        return string.Join(",", Content(view).GetComponentsInChildren<UILoopScrollCell>().Select(c => c.name).OrderBy(int.Parse));
    }

    internal static string TakeLog()
    {
        // Clearing after the join means each assertion sees only the output since the previous
        // call.
        string log = string.Join("|", LuaTest.Log);
        LuaTest.Log.Clear();
        return log;
    }

    internal static Vector2 At(UILoopScrollView view, string name) { return ((RectTransform)Content(view).Find(name)).anchoredPosition; }

    /// <summary>
    /// The click goes straight to the clone's IPointerClickHandler, without any raycast.
    /// </summary>
    internal static void Click(UILoopScrollView view, string cell) { Content(view).Find(cell).GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData()); }

    /// <summary>A drag as the event system sends it to the list's GameObject.</summary>
    static void Drag(UILoopScrollView view, float dx, float dy)
    {
        var e = new PointerEventData { delta = new Vector2(dx, dy) };
        // Begin, drag and end arrive in one call with the same delta, so the whole drag is a
        // single move by that delta.
        foreach (IBeginDragHandler h in view.GetComponents<IBeginDragHandler>()) { h.OnBeginDrag(e); }
        foreach (IDragHandler h in view.GetComponents<IDragHandler>()) { h.OnDrag(e); }
        foreach (IEndDragHandler h in view.GetComponents<IEndDragHandler>()) { h.OnEndDrag(e); }
    }

    [Fact]
    public void ListsShowOnlyTheCellsInViewAndRecycleThemAsTheyScroll()
    {
        var lua = LuaTest.Start(Lua);
        var list = View<UILoopScrollView>(100f, 300f, Vertical, 1, 10f);
        lua.GetFunction("Lists").Call(list, 20);
        Engine.Step();
        // 20 cells of 100 with 19 gaps of 10: 2000 + 190 = 2190.
        Assert.Equal(new Vector2(100f, 2190f), Content(list).sizeDelta);
        Assert.Equal("1,2,3", Shown(list));
        // Offset 250 shows 250 to 550: cell 3 (220 to 320) through cell 5 (440 to 540).
        Content(list).anchoredPosition = new Vector2(0f, 250f);
        Engine.Step();
        Assert.Equal("3,4,5", Shown(list));
        // Three clones and the template: the clones of cells 1 and 2 were reused for 4 and 5
        // rather than new ones being added.
        Assert.Equal(4, Content(list).childCount);
        // Only newly shown cells are rendered, 4 and 5, not cell 3 again.
        Assert.Equal("1|2|3|4|5", TakeLog());

        var grid = View<UILoopScrollView>(300f, 210f, Horizontal, 2, 10f, 10f);
        lua.GetFunction("Lists").Call(grid, 9);
        // 9 cells in columns of 2 make 5 columns: 5 * 100 + 4 * 10 = 540 wide, 2 * 100 + 10 = 210
        // high.
        Assert.Equal(new Vector2(540f, 210f), Content(grid).sizeDelta);
        Assert.Equal("1,2,3,4,5,6", Shown(grid));
        // Cells fill each column top to bottom: cell 4 is row 2 of column 2, centre (160, -160).
        Assert.Equal(new Vector2(160f, -160f), At(grid, "4"));
        // Dragging 240 left shows 240 to 540: columns 3 to 5, cells 5 to 9.
        Drag(grid, -240f, 0f);
        Engine.Step();
        Assert.Equal("5,6,7,8,9", Shown(grid));
        Assert.Equal(new Vector2(490f, -50f), At(grid, "9"));
        Assert.Equal("1|2|3|4|5|6|7|8|9", TakeLog());
    }

    [Fact]
    public void UpdatesClicksArrowsSetActiveAndDisposeAll()
    {
        var lua = LuaTest.Start(Lua);
        var list = View<UILoopScrollView>(100f, 300f, Vertical, 1, 10f);
        list.m_IsShowArrow = true;
        list.m_PointingFirstArrow = new GameObject("first");
        list.m_PointingEndArrow = new GameObject("end");
        var other = new GameObject("other");
        lua.GetFunction("Lists").Call(list, 5);
        Engine.Step();
        // 5 cells are 540 high in a 300 view, so at the top the first arrow is hidden and the end
        // arrow shown.
        Assert.False(list.m_PointingFirstArrow.activeSelf);
        Assert.True(list.m_PointingEndArrow.activeSelf);
        Click(list, "2");
        lua.GetFunction("Job2").Call(list, other);
        // UpdateList renders the visible 1 to 3 again, UpdateCell(2) renders cell 2, UpdateCell(9)
        // adds nothing, and the click calls back with c3.
        Assert.Equal("1|2|3|c2|1|2|3|2|c3", TakeLog());
        Assert.False(other.activeSelf);
        // After DisposeAll neither clicks nor updates reach the Lua callbacks.
        Click(list, "2");
        Assert.Empty(LuaTest.Log);

        // 240 is the end of the scroll range (540 - 300), so the arrows swap.
        Content(list).anchoredPosition = new Vector2(0f, 240f);
        Engine.Step();
        Assert.True(list.m_PointingFirstArrow.activeSelf);
        Assert.False(list.m_PointingEndArrow.activeSelf);
        list.m_IsShowArrow = false;
        ((RectTransform)list.transform).sizeDelta = new Vector2(100f, 100f);
        // Resized to 100 high at offset 240, cells 3 (220 to 320) and 4 (330 to 430) are in view;
        // with m_IsShowArrow off both arrows are hidden.
        list.UpdateSize();
        Assert.Equal("3,4", Shown(list));
        Assert.False(list.m_PointingFirstArrow.activeSelf || list.m_PointingEndArrow.activeSelf);
    }

    static string Icons(FlipPageLoopScrollView view)
    {
        // One mark per navigation icon, * for the icon showing the selected sprite.
        return string.Join(",", view.m_ObjNavigation.GetComponentsInChildren<Image>().Select(i => i.sprite == view.m_SelectIcon ? "*" : "o"));
    }

    /// <summary>
    /// Gives a page snap enough frames to finish; positions are then compared to one decimal place.
    /// </summary>
    static void Settle(int frames = 60) { for (int i = 0; i < frames; i++) { Engine.Step(); } }

    [Fact]
    public void FlipPageListTurnsOnDragAndBySetToPageIndex()
    {
        var lua = LuaTest.Start(Lua);
        var view = View<FlipPageLoopScrollView>(200f, 100f, Horizontal);
        view.m_OnePageCount = 2;
        view.m_IsOpenNavIcon = true;
        view.m_SelectIcon = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), Vector2.zero);
        // m_ObjNavigation is never assigned in this test, yet after Pages runs it holds this
        // child.
        Rect("objNavigation", view.transform, 100f, 20f);
        lua.GetFunction("Pages").Call(view);
        Assert.Equal("*,o,o", Icons(view));
        // Skip(1) drops the navigation object's own RectTransform, which GetComponentsInChildren
        // returns first; 6 cells at 2 per page make three icons, 30 apart and centred.
        var icons = view.m_ObjNavigation.GetComponentsInChildren<RectTransform>().Skip(1).ToArray();
        Assert.Equal(new[] { -30f, 0f, 30f }, icons.Select(i => i.anchoredPosition.x));

        // A 30 drag is already enough to turn a 200-wide page: content goes to -200 and cells 3
        // and 4 show.
        Drag(view, -30f, 0f);
        Settle();
        Assert.Equal(-200f, Content(view).anchoredPosition.x, 1);
        Assert.Equal("3,4", Shown(view));
        Assert.Equal("o,*,o", Icons(view));
        Drag(view, 30f, 0f);
        Settle();
        Assert.Equal(0f, Content(view).anchoredPosition.x, 1);
        lua.GetFunction("Turn").Call(view, 3);
        Settle();
        Assert.Equal(-400f, Content(view).anchoredPosition.x, 1);
        Assert.Equal("o,o,*", Icons(view));
        // With m_IsMaxRange a single 350 drag from page 3 (-400) lands on page 1, not page 2.
        view.m_IsMaxRange = true;
        Drag(view, 350f, 0f);
        Settle();
        Assert.Equal(0f, Content(view).anchoredPosition.x, 1);
        // The page callback gets 1-based numbers, once per turn; showing the list does not report
        // page 1.
        Assert.Equal("p2|p1|p3|p1", TakeLog());
    }

    [Fact]
    public void GridPlacesCellsByTheirPivotInLinesOfMRow()
    {
        Engine.Reset();
        var list = View<UILoopScrollView>(310f, 400f, Vertical, 3, 10f, 5f);
        ((RectTransform)Content(list).Find("Cell")).pivot = new Vector2(0f, 1f);
        list.Init(null);
        list.ShowList(7);
        // 7 cells at 3 per line make 3 lines: 3 * 100 + 2 * 10 = 320 high and 3 * 100 + 2 * 5 =
        // 310 wide, so m_RowSpacing lies between lines and m_ColSpacing within a line.
        Assert.Equal(new Vector2(310f, 320f), Content(list).sizeDelta);
        Assert.Equal("1,2,3,4,5,6,7", Shown(list));
        Assert.Equal(new Vector2(105f, -110f), At(list, "5"));
        Assert.Equal(new Vector2(0f, -220f), At(list, "7"));
        // A zero m_Row with a negative count gives an empty list rather than an error.
        list.m_Row = 0;
        list.ShowList(-3);
        Assert.Equal(Vector2.zero, Content(list).sizeDelta);
        Assert.Equal("", Shown(list));
    }

    [Fact]
    public void ClonesArePooledAndReusedAcrossScrollsAndShowLists()
    {
        Engine.Reset();
        // With no spacing cell k spans (k - 1) * 100 to k * 100, and a 250 view shows three cells.
        var list = View<UILoopScrollView>(100f, 250f, Vertical);
        var log = new List<int>();
        list.Init((c, i) => log.Add(i));
        list.ShowList(50);
        Engine.Step();
        Assert.Equal("1,2,3", Shown(list));
        Content(list).anchoredPosition = new Vector2(0f, 4000f);
        Engine.Step();
        Assert.Equal("41,42,43", Shown(list));
        // Cell 42 spans 4100 to 4200, centre 4150.
        Assert.Equal(new Vector2(50f, -4150f), At(list, "42"));
        Content(list).anchoredPosition = new Vector2(0f, 150f);
        Engine.Step();
        Assert.Equal("2,3,4", Shown(list));
        // Every cell that comes into view is rendered again, even 2 and 3, which were shown
        // before.
        Assert.Equal(new[] { 1, 2, 3, 41, 42, 43, 2, 3, 4 }, log);
        // The jump to 4000 reused the same three clones, and the template stays inactive.
        Assert.Equal(4, Content(list).childCount);
        Assert.False(Content(list).Find("Cell").gameObject.activeSelf);
        log.Clear();
        // ShowList keeps the offset 150: with only 2 cells, cell 2 (100 to 200) is the only one in
        // view, and it reuses the pool.
        list.ShowList(2);
        Assert.Equal("2", Shown(list));
        Assert.Equal(new[] { 2 }, log);
        Assert.Equal(4, Content(list).childCount);
    }

    [Fact]
    public void PagesClampAndStartAtTheirFirstCell()
    {
        Engine.Reset();
        var view = View<FlipPageLoopScrollView>(100f, 200f, Vertical);
        // Pages are 2 cells of 100, so page n starts at (n - 1) * 200 within a 500-high content.
        view.m_OnePageCount = 2;
        var pages = new List<int>();
        view.Init(null, (go, page) => pages.Add(page));
        view.ShowList(5);
        Engine.Step();
        // Dragging back from page 1 stays there with no callback; the next drag turns to page 2 at
        // 200.
        Drag(view, 0f, -1f);
        Drag(view, 0f, 1f);
        Settle();
        Assert.Equal(200f, Content(view).anchoredPosition.y, 1);
        // 99 clamps to page 3, which stops at 300, the end of the scroll range (500 - 200), not at
        // 400.
        view.SetToPageIndex(99);
        Settle();
        Assert.Equal(300f, Content(view).anchoredPosition.y, 1);
        // The drag and SetToPageIndex(3), already the current page, report no page; 0 clamps to
        // page 1.
        Drag(view, 0f, 30f);
        view.SetToPageIndex(3);
        view.SetToPageIndex(0);
        Settle();
        Assert.Equal(0f, Content(view).anchoredPosition.y, 1);
        Assert.Equal(new[] { 2, 3, 1 }, pages);
    }
}
