/*
 * Checks the two expanding lists built on the loop scroll view: ExpandLoopScrollView, which shows
 * groups as a header followed by their cells and opens or closes each group, and
 * ExpandTipsLoopScrollView, which opens a tips panel and an arrow next to the line of a clicked
 * cell. Lua functions drive the views and print to LuaTest.Log, read back by TakeLog; layout is
 * checked through content size and clone anchoredPositions, clones being named by their 1-based
 * place in the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scroll_Direction;
using static LoopScrollViewTests;

/// <summary>Issue 8: the expand list and the expand-tips list.</summary>
public class ExpandLoopScrollViewTests
{
    const string Lua = @"
function Main() end
function Expand(view)
  view:Init(function(h, c, g, i) print('cell ' .. g .. '.' .. i .. (h and ' h' or '')) end,
    function(h, c, g, i) print('head ' .. g .. (c == nil and i == 0 and '' or ' ?')) end,
    function(g, open, h) print('expand ' .. g .. ' ' .. tostring(open) .. (h and ' h' or '')) end)
  view:ShowList('2|3|1')
end
function Tips(view)
  cells = {}
  view:Init(function(c, i) cells[i] = c end, function(a, col) print('arrow ' .. col) end,
    function(i, open, c) print('expand ' .. i .. ' ' .. tostring(open) .. (c == cells[i] and '' or ' ?')) end)
  view:ShowList(7)
end
function Plain(view, n) view:ShowList(n); view:UpdateCell(2) end
function Toggle(view, g) view:OnClickExpand(g) end
function Close(view, i) view:OnClickCell(cells[i]) end";

    /// <summary>A vertical expand list with a 200x40 "Button" header whose background hangs from its top.</summary>
    static ExpandLoopScrollView ExpandView(float viewHeight)
    {
        var view = View<ExpandLoopScrollView>(200f, viewHeight, Vertical, 2, 10f);
        // Headers are cloned from this 40-high "Button"; its background grows down from the
        // header's top to cover the group's open cells.
        RectTransform bg = Rect("background", Rect("Button", Content(view), 200f, 40f), 200f, 40f);
        bg.anchorMin = bg.anchorMax = bg.pivot = new Vector2(0.5f, 1f);
        view.m_BackgroundMargin = 5f;
        return view;
    }

    static float Background(UILoopScrollView view, string header) { return ((RectTransform)Content(view).Find(header + "/background")).sizeDelta.y; }

    [Fact]
    public void ExpandListOpensAndClosesGroups()
    {
        var lua = LuaTest.Start(Lua);
        ExpandLoopScrollView view = ExpandView(300f);
        view.m_IsExpand = true;
        lua.GetFunction("Expand").Call(view);
        // All groups open for '2|3|1': 3 headers of 40 and 4 lines of cells of 100, with 6 gaps of
        // 10, make 120 + 400 + 60 = 580.
        Assert.Equal(580f, Content(view).sizeDelta.y);
        Assert.Equal("head 1|cell 1.1 h|cell 1.2 h|head 2|cell 2.1 h|cell 2.2 h", TakeLog());
        // Header 2 (item 4) with two open lines: 40 + 10 + 100 + 10 + 100 + margin 5 = 265; closed
        // it is 40 + 5 = 45.
        Assert.Equal(265f, Background(view, "4"));

        lua.GetFunction("Toggle").Call(view, 2);
        // Closing group 2 removes its 2 lines and 2 gaps: 580 - 220 = 360; item 5 is now header 3,
        // spanning 210 to 250 with centre 230.
        Assert.Equal(360f, Content(view).sizeDelta.y);
        Assert.Equal("head 1|cell 1.1 h|cell 1.2 h|head 2|head 3|cell 3.1 h", TakeLog());
        Assert.Equal(new Vector2(100f, -230f), At(view, "5"));
        Assert.Equal(45f, Background(view, "4"));

        Click(view, "4");
        Assert.Equal(580f, Content(view).sizeDelta.y);
        Assert.Equal("head 1|cell 1.1 h|cell 1.2 h|head 2|cell 2.1 h|cell 2.2 h|expand 2 true h", TakeLog());
        // Item 6 is cell 2.2, second column of the line from 210 to 310: centre (150, -260).
        Assert.Equal(new Vector2(150f, -260f), At(view, "6"));
        Click(view, "5");
        Assert.Equal("cell 2.1 h", TakeLog());

        lua.GetFunction("Plain").Call(view, 3);
        // A plain number gives one headerless group 0, so there is no ' h' suffix; UpdateCell(2)
        // logs cell 0.2 again.
        Assert.Equal("cell 0.1|cell 0.2|cell 0.3|cell 0.2", TakeLog());
    }

    [Fact]
    public void ExpandTipsListOpensMovesAndClosesItsPanel()
    {
        var lua = LuaTest.Start(Lua);
        var view = View<ExpandTipsLoopScrollView>(300f, 1000f, Vertical, 3, 10f);
        view.m_ExpandTips = Rect("Tips", Content(view), 300f, 80f).gameObject;
        view.m_Arrow = Rect("Arrow", Content(view), 20f, 10f).gameObject;
        view.m_TipsSpacing = 10f;
        lua.GetFunction("Tips").Call(view);
        Assert.False(view.m_ExpandTips.activeSelf);
        // 7 cells at 3 per line: 3 lines of 100 and 2 gaps make 320 while the panel is hidden.
        Assert.Equal(320f, Content(view).sizeDelta.y);

        Click(view, "2");
        Assert.Equal(410f, Content(view).sizeDelta.y);
        Assert.Equal(new Vector2(150f, -150f), At(view, "Tips"));
        Assert.Equal(new Vector2(150f, -105f), At(view, "Arrow"));
        // Lines below the panel shift by 80 + 10: item 5 from 160 to 250, item 7 from 270 to 360.
        Assert.Equal(new Vector2(150f, -250f), At(view, "5"));
        Assert.Equal(new Vector2(50f, -360f), At(view, "7"));

        Click(view, "6");
        Assert.Equal(new Vector2(150f, -260f), At(view, "Tips"));
        Assert.Equal(new Vector2(250f, -215f), At(view, "Arrow"));
        Assert.Equal(new Vector2(150f, -160f), At(view, "5"));
        Assert.Equal(new Vector2(50f, -360f), At(view, "7"));

        lua.GetFunction("Close").Call(view, 6);
        Assert.False(view.m_ExpandTips.activeSelf || view.m_Arrow.activeSelf);
        Assert.Equal(new Vector2(50f, -270f), At(view, "7"));
        // The arrow callback gets the clicked column, the expand callback the cell index and open
        // flag; switching to cell 6 reports no close for cell 2.
        Assert.Equal("arrow 2|expand 2 true|arrow 3|expand 6 true|expand 6 false", TakeLog());
    }

    [Fact]
    public void GroupsAndTipsPositionsFollowWhatIsOpen()
    {
        Engine.Reset();
        ExpandLoopScrollView view = ExpandView(150f);
        var log = new List<string>();
        view.Init((h, c, g, i) => log.Add((h == null ? "-" : "h") + (c == null ? "-" : "c") + g + i));
        view.ShowList("0|2|3");
        Engine.Step();
        // With every group closed only the three headers show: 3 * 40 + 2 * 10 = 140; group 1,
        // with 0 cells, still gets one.
        Assert.Equal(140f, Content(view).sizeDelta.y);
        Assert.Equal(45f, Background(view, "1"));
        view.OnClickExpand(1);
        view.OnClickExpand(3);
        // Opening the empty group 1 adds nothing; group 3's three cells take two lines: 140 + 2 *
        // 100 + 2 * 10 = 360.
        Assert.Equal(360f, Content(view).sizeDelta.y);
        Assert.Equal(265f, Background(view, "3"));
        Content(view).anchoredPosition = new Vector2(0f, 200f);
        Engine.Step();
        // Scrolled to 200 in a 150-high view, only the line from 150 to 250, cells 3.1 to 3.3
        // (items 4 to 6), is in view.
        Assert.Equal("4,5,6", Shown(view));
        Assert.Equal(new Vector2(150f, -200f), At(view, "5"));
        // Headers are reported with a header, no cell and index 0; cells with a cell and no
        // header.
        Assert.Equal("h-10|h-20|h-30|-c31|-c32|-c33", string.Join("|", log.Skip(6)));

        var tips = View<ExpandTipsLoopScrollView>(1000f, 210f, Horizontal, 2, 10f, 10f);
        tips.m_ExpandTips = Rect("Tips", Content(tips), 80f, 210f).gameObject;
        tips.m_Arrow = Rect("Arrow", Content(tips), 10f, 20f).gameObject;
        tips.m_TipsSpacing = 10f;
        tips.Init(null);
        tips.ShowList(5);
        Click(tips, "5");
        // Horizontally the panel goes after the clicked column: 3 columns of 100 and 2 gaps make
        // 320, and the 80-wide panel with its 10 spacing gives 410.
        Assert.Equal(410f, Content(tips).sizeDelta.x);
        // Item 5 is in column 3 (220 to 320), so the panel spans 330 to 410, centre 370, and the
        // arrow sits in the gap at 325, level with row 1.
        Assert.Equal(new Vector2(370f, -105f), At(tips, "Tips"));
        Assert.Equal(new Vector2(325f, -50f), At(tips, "Arrow"));
        Click(tips, "4");
        Assert.Equal(new Vector2(260f, -105f), At(tips, "Tips"));
        Assert.Equal(new Vector2(215f, -160f), At(tips, "Arrow"));
        // Clicking item 4 moves the panel behind column 2, so column 3 shifts right by 90, from
        // 270 to 360.
        Assert.Equal(new Vector2(360f, -50f), At(tips, "5"));
        tips.ShowList(5);
        Assert.False(tips.m_ExpandTips.activeSelf);
        Assert.Equal(new Vector2(270f, -50f), At(tips, "5"));
    }
}
