/*
 * Drives the page-snapping scroll view, the line chart, the gradient colour effect and the radio
 * button through Engine frames. Each test calls Engine.Reset, builds a RectTransform hierarchy,
 * adds the component and calls Engine.Step between actions, then asserts on content positions,
 * canvas-renderer vertices and indices, vertex colours or which option objects are active. Swipe
 * sends one PointerEventData through begin drag, drag and end drag, so the scroll view sees a
 * complete gesture whose movement is that single delta.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Issue 3: page-snapping scroll view, line chart, gradient colour and radio button.</summary>
public class UITests
{
    static RectTransform Rect(string name, Transform parent, Vector2 size)
    {
        var rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        // worldPositionStays false keeps the local layout; a null parent leaves the object at the
        // root.
        rt.SetParent(parent, false);
        rt.sizeDelta = size;
        return rt;
    }

    /// <summary>An 800x400 scroll view whose 2400x400 content starts at the viewport's left edge.</summary>
    static ScrollRectExtend PageView(List<string> log)
    {
        RectTransform root = Rect("Scroll", null, new Vector2(800f, 400f));
        RectTransform viewport = Rect("Viewport", root, Vector2.zero);
        viewport.anchorMin = Vector2.zero;
        viewport.anchorMax = Vector2.one;
        RectTransform content = Rect("Content", viewport, new Vector2(2400f, 400f));
        // Anchoring and pivoting the content at its left middle makes anchoredPosition x 0 put its
        // left edge on the viewport's left edge, so scrolling right means negative x.
        content.anchorMin = content.anchorMax = content.pivot = new Vector2(0f, 0.5f);
        var view = root.gameObject.AddComponent<ScrollRectExtend>();
        view.content = content;
        view.viewport = viewport;
        view.SetDragBeginCallBack(() => log.Add("begin"));
        view.SetDragCallBack(() => log.Add("drag"));
        view.SetDragEndCallBack(() => log.Add("end"));
        view.onAutoMoveEnd.AddListener(() => log.Add("snapped"));
        // One frame runs before the view is returned, so the tests start from a view that has
        // already been through an Engine.Step.
        Engine.Step();
        return view;
    }

    static void Swipe(ScrollRect view, float dx, float dy)
    {
        // The same event goes to all three handlers, so the whole gesture moves by exactly this
        // delta.
        var e = new PointerEventData { delta = new Vector2(dx, dy) };
        view.OnBeginDrag(e);
        view.OnDrag(e);
        view.OnEndDrag(e);
    }

    [Fact]
    public void ScrollViewSnapsOnePagePerSwipe()
    {
        Engine.Reset();
        var log = new List<string>();
        ScrollRectExtend view = PageView(log);
        view.vertical = false;
        var values = new List<Vector2>();
        view.onValueChanged.AddListener(values.Add);
        // 200 is a quarter of the 800-wide viewport, the threshold a swipe must pass to turn a
        // page.
        Assert.Equal(200, view.effectLength);

        // 250 passes the 200 threshold, so one page is turned; the 40 along y is dropped because
        // vertical scrolling is off.
        Swipe(view, -250f, 40f);
        // Straight after the drag the content sits where the drag left it; the snap only moves it
        // on later frames.
        Assert.Equal(new Vector2(-250f, 0f), view.content.anchoredPosition);
        for (int i = 0; i < 18; i++) { Engine.Step(); }
        Assert.Equal(new Vector2(-790f, 0f), view.content.anchoredPosition);
        Assert.DoesNotContain("snapped", log);
        Engine.Step();
        Assert.Equal(new Vector2(-800f, 0f), view.content.anchoredPosition);
        Assert.Equal(new[] { "begin", "drag", "end", "snapped" }, log);
        // The last reported position is 0.5 because 800 has been scrolled out of a range of 1600
        // (2400 content minus 800 viewport).
        Assert.Equal(new Vector2(0.5f, 0f), values[values.Count - 1]);
        Assert.Equal(19, values.Count);
    }

    [Fact]
    public void ScrollViewSnapRules()
    {
        Engine.Reset();
        var log = new List<string>();
        ScrollRectExtend view = PageView(log);
        RectTransform content = view.content;

        // Not past a quarter page: back to where the drag began.
        Swipe(view, -200f, 0f);
        // Exactly 200 does not pass the threshold, so the content returns to 0.
        for (int i = 0; i < 8; i++) { Engine.Step(); }
        Assert.Equal(Vector2.zero, content.anchoredPosition);

        // x is checked first: a diagonal swipe turns a page along x only.
        Swipe(view, -300f, -300f);
        // Here vertical is still on, so y moves during the drag, but the snap only turns a page
        // along x and brings y back to 0.
        for (int i = 0; i < 30; i++) { Engine.Step(); }
        Assert.Equal(new Vector2(-800f, 0f), content.anchoredPosition);

        // With no move along x, y decides, and a page is the view's height.
        Swipe(view, 0f, 250f);
        // 250 passes a quarter of the 400-high page, so y snaps to 400.
        for (int i = 0; i < 30; i++) { Engine.Step(); }
        Assert.Equal(new Vector2(-800f, 400f), content.anchoredPosition);

        // A drag stops a running snap, and is measured from before it: +300 from y 160 is +60 from y 400.
        Swipe(view, 0f, -210f);
        Engine.Step();
        // The drag left y at 190 (400 minus 210), a page turn toward 0, and one frame of snapping
        // moved it to 160.
        Assert.Equal(160f, content.anchoredPosition.y);
        var e = new PointerEventData { delta = new Vector2(0f, 300f) };
        view.OnBeginDrag(e);
        // A frame after OnBeginDrag, y is still 160, which shows the running snap has stopped.
        Engine.Step();
        Assert.Equal(160f, content.anchoredPosition.y);
        view.OnDrag(e);
        view.OnEndDrag(e);
        for (int i = 0; i < 40; i++) { Engine.Step(); }
        Assert.Equal(new Vector2(-800f, 400f), content.anchoredPosition);
    }

    static string Positions(Graphic g)
    {
        // Adding 0f turns a negative zero into positive zero, so coordinates print as 0 rather
        // than -0.
        return string.Concat(g.canvasRenderer.vertices.ConvertAll(v => "(" + (v.position.x + 0f) + "," + (v.position.y + 0f) + ")"));
    }

    [Fact]
    public void LineChartMeshIsRebuiltFromItsPoints()
    {
        Engine.Reset();
        RectTransform rt = Rect("Chart", null, new Vector2(200f, 100f));
        rt.pivot = Vector2.zero;
        // Width and Height are data units: on this 200x100 rect one x unit is 20 and one y unit is
        // 10, so the point (2, 5) lands at (40, 50).
        var chart = rt.gameObject.AddComponent<BrokenLineImage>();
        chart.Width = 10f;
        chart.Height = 10f;
        chart.color = Color.red;
        chart.AllPoints.AddRange(new[] { new Vector2(0f, 0f), new Vector2(2f, 5f), new Vector2(4f, 3f), new Vector2(6f, 8f), new Vector2(8f, 2f), new Vector2(10f, 0f) });
        Engine.Step();
        CanvasRenderer cr = chart.canvasRenderer;
        // The six line points come first, then baseline vertices at x 120 and 80; the 18 indices
        // make six triangles over that outline.
        Assert.Equal("(0,0)(40,50)(80,30)(120,80)(160,20)(200,0)(120,0)(80,0)",
            Positions(chart));
        Assert.Equal(new[] { 4, 5, 6, 4, 6, 3, 3, 6, 7, 3, 7, 2, 2, 7, 0, 2, 0, 1 }, cr.indices);
        Assert.Equal("RGBA(255, 0, 0, 255)", cr.vertices[3].color.ToString());

        // Changing the data redraws only once the vertices are marked dirty.
        chart.AllPoints.Clear();
        // Clearing the points without marking the vertices dirty leaves the old eight-vertex mesh
        // in place.
        Engine.Step();
        Assert.Equal(8, cr.vertices.Count);
        chart.SetVerticesDirty();
        Engine.Step();
        cr = chart.canvasRenderer;
        // With no points the mesh is the whole 200x100 rect as one quad of two triangles.
        Assert.Equal("(0,0)(0,100)(200,100)(200,0)", Positions(chart));
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 0 }, cr.indices);
    }

    [Fact]
    public void LineChartPointsAreRelativeToThePivotAndTooFewMakeNoTriangles()
    {
        Engine.Reset();
        RectTransform rt = Rect("Chart", null, new Vector2(200f, 100f));
        var chart = rt.gameObject.AddComponent<BrokenLineImage>();
        chart.Width = chart.Height = 10f;
        chart.AllPoints.AddRange(new[] { new Vector2(0f, 0f), new Vector2(5f, 10f), new Vector2(10f, 0f) });
        Engine.Step();
        // The default centre pivot shifts every point by (-100, -50): (5, 10) becomes (100 - 100,
        // 100 - 50) = (0, 50).
        Assert.Equal("(-100,-50)(0,50)(100,-50)",
            Positions(chart));
        Assert.Empty(chart.canvasRenderer.indices);
    }

    /// <summary>
    /// Returns the colours of the first n vertices, separated by spaces.
    /// </summary>
    static string Colors(Graphic g, int n = 6) { return string.Join(" ", g.canvasRenderer.vertices.GetRange(0, n).ConvertAll(v => v.color.ToString())); }

    [Fact]
    public void GradientTintsTheMeshBottomToTop()
    {
        Engine.Reset();
        var image = Rect("Bar", null, new Vector2(100f, 50f)).gameObject.AddComponent<Image>();
        image.color = new Color(1f, 1f, 1f, 0.5f);
        var gradient = image.gameObject.AddComponent<GradientColor>();
        gradient.ColorTop = Color.red;
        gradient.ColorBottom = Color.blue;
        Engine.Step();
        // The quad as a triangle stream: (bl, tl, tr), (tr, br, bl).
        string red = "RGBA(255, 0, 0, 128)", blue = "RGBA(0, 0, 255, 128)";
        // Each gradient colour is multiplied by the image's own colour, so alpha 0.5 gives 128.
        Assert.Equal(string.Join(" ", blue, red, red, red, blue, blue), Colors(image));
    }

    [Fact]
    public void GradientBothWaysWithoutSelfColourOrGradientAlpha()
    {
        Engine.Reset();
        var image = Rect("Bar", null, new Vector2(100f, 50f)).gameObject.AddComponent<Image>();
        image.color = new Color(0.5f, 0.5f, 0.5f, 0.4f);
        var gradient = image.gameObject.AddComponent<GradientColor>();
        gradient.Direction = GradientColor.DIRECTION.Both;
        gradient.ColorTop = new Color(1f, 1f, 0f, 0f);
        gradient.ColorBottom = Color.white;
        gradient.ColorLeft = new Color(0f, 1f, 1f, 1f);
        gradient.ColorRight = Color.white;
        Engine.Step();
        // With Both, the bottom-left vertex is bottom white times left cyan times the half-grey
        // image, giving (0, 128, 128), and alpha 1 x 1 x 0.4 gives 102. The top-left vertex takes
        // alpha 0 from the top colour.
        Assert.Equal("RGBA(0, 128, 128, 102) RGBA(0, 128, 0, 0)", Colors(image, 2));

        // Settings apply on Refresh: the vertex's own colour then counts as white and its alpha stays.
        gradient.IsBeAffectedBySelfColor = false;
        gradient.IsGradientAlpha = false;
        Engine.Step();
        Assert.Equal("RGBA(0, 128, 128, 102) RGBA(0, 128, 0, 0)", Colors(image, 2));
        gradient.Refresh();
        Engine.Step();
        // Once refreshed, the image colour counts as white, so the values are 255 rather than 128,
        // and every vertex keeps its own alpha of 102, including the top-left one.
        Assert.Equal("RGBA(0, 255, 255, 102) RGBA(0, 255, 0, 102) RGBA(255, 255, 0, 102)", Colors(image, 3));
    }

    [Fact]
    public void RadioButtonFlipsOnClick()
    {
        Engine.Reset();
        var go = new GameObject("Radio", typeof(RectTransform));
        var on = new GameObject("On");
        var off = new GameObject("Off");
        on.transform.SetParent(go.transform, false);
        off.transform.SetParent(go.transform, false);
        var radio = go.AddComponent<RadioButton>();
        radio.TrueOption = on;
        radio.FalseOption = off;
        var changes = new List<bool>();
        radio.OnValueChanged = changes.Add;
        Engine.Step();
        // The radio starts false, with only the Off option shown.
        Assert.False(on.activeSelf);
        Assert.True(off.activeSelf);

        // The click goes to every IPointerClickHandler on the object, the way a pointer click
        // would reach them.
        foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>()) { h.OnPointerClick(new PointerEventData()); }
        Assert.True(radio.IsTrue);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        radio.OnPointerClick(new PointerEventData());
        Assert.False(on.activeSelf);
        Assert.True(off.activeSelf);
        // OnValueChanged fired once per click, with the new value each time.
        Assert.Equal(new[] { true, false }, changes);
    }
}
