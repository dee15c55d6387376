/*
 * Exercises UIUtils, mostly from Lua through the LuaState that LuaTest.Start returns, and some
 * directly from C# to pin down numeric rules. The Lua helper wraps each snippet in a global
 * function Test(a, b, c, d), so C# objects arrive as those four arguments and the values the
 * snippet returns come back as an object array. Lua tables such as {x = 1, y = 2} are passed where
 * UIUtils takes vectors. The C#-only tests check bilinear sampling and edge clamping, the
 * direction of rotation, signed angles, and canvas-space points and rects, using worked pixel and
 * coordinate values.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Issue 6: UIUtils, from Lua through the start.</summary>
public class UIUtilsTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own LuaState from the
    /// constructor.
    /// </summary>
    readonly LuaState m_Lua;

    public UIUtilsTests() { m_Lua = LuaTest.Start(); }

    /// <summary>Runs body as a Lua function of (a, b, c, d).</summary>
    object[] Lua(string body, params object[] args)
    {
        // Each call redefines the global Test, replacing the previous snippet.
        m_Lua.DoString("function Test(a, b, c, d) " + body + " end");
        return m_Lua.GetFunction("Test").Call(args);
    }

    static RectTransform UI(Transform parent, float w, float h)
    {
        // Adding a RectTransform to a new GameObject replaces its plain Transform.
        var rt = new GameObject("R").AddComponent<RectTransform>();
        rt.SetParent(parent, false);
        rt.sizeDelta = new Vector2(w, h);
        return rt;
    }

    static Vector2 Size(object t) { return new Vector2(((Texture)t).width, ((Texture)t).height); }

    static Texture2D Tex(int w, int h, System.Func<int, int, Color> color)
    {
        var t = new Texture2D(w, h);
        // Pixels are filled row by row: with w 4, i 5 is x 1, y 1.
        for (int i = 0; i < w * h; i++) { t.SetPixel(i % w, i / w, color(i % w, i / w)); }
        return t;
    }

    [Fact]
    public void ObjectsFromLua()
    {
        RectTransform panel = UI(null, 200f, 100f);
        panel.localScale = new Vector3(2f, 2f, 1f);
        RectTransform item = UI(null, 30f, 30f), other = UI(null, 30f, 30f), prefab = UI(null, 40f, 20f);
        item.anchorMin = Vector2.zero;
        item.anchorMax = Vector2.one;
        item.pivot = Vector2.zero;
        item.localScale = new Vector3(3f, 3f, 1f);
        prefab.localPosition = new Vector3(7f, 8f, 0f);
        RectTransform centred = UI(null, 30f, 30f);
        Lua("UIUtils.AttachAndReset(b, a)", panel, centred.gameObject);
        // AttachAndReset with no prefab gives the child the parent's full size.
        Assert.Equal(panel.rect.size, centred.rect.size);
        // Call order matters: the children are attached before SetAllChildrenActive and
        // SetAllChildrenLayer run over them, and the named object is given a position, an Euler
        // rotation and a scale of one.
        object[] r = Lua(@"
            local named = UIUtils.CreateGameObject(a, 'Named', {x = 1, y = 2, z = 3}, {x = 0, y = 0, z = 90})
            local plain = UIUtils.CreateGameObject(a)
            UIUtils.AttachAndReset(b, a)
            UIUtils.AttachAndReset(c, a, d)
            UIUtils.SetAllChildrenActive(a, false)
            UIUtils.SetAllChildrenLayer(a, 5)
            return named, plain", panel, item.gameObject, other.gameObject, prefab.gameObject);
        var named = (GameObject)r[0];
        Assert.Equal("Named GameObject", named.name + " " + ((GameObject)r[1]).name);
        Assert.Same(panel, named.transform.parent);
        Assert.Equal(new Vector3(1f, 2f, 3f), named.transform.localPosition);
        Assert.Equal(90f, named.transform.localEulerAngles.z, 3);
        Assert.Equal(Vector3.one, named.transform.localScale);
        // The item's rect, moved by its local position, equals the panel's rect, so it covers the
        // panel exactly even though it had scale 3.
        Assert.Equal(panel.rect, new Rect((Vector2)item.localPosition + item.rect.position, item.rect.size));
        Assert.Equal(Vector3.one, item.localScale);
        // With a prefab argument, the attached object takes the prefab's sizeDelta and local
        // position.
        Assert.Equal(new Vector2(40f, 20f), other.sizeDelta);
        Assert.Equal(new Vector3(7f, 8f, 0f), other.localPosition);
        // The panel itself stays active but takes the layer; only its children are deactivated.
        Assert.True(panel.gameObject.activeSelf && panel.gameObject.layer == 5);
        foreach (Transform child in panel) { Assert.True(!child.gameObject.activeSelf && child.gameObject.layer == 5); }
        Lua("UIUtils.DestroyChildren(a)", panel);
        // The child count is read only after a frame has run.
        Engine.Step();
        Assert.Equal(0, panel.childCount);
    }

    [Fact]
    public void TexturesFromLua()
    {
        var tex = new Texture2D(2, 2);
        var go = new GameObject("Icon", typeof(RectTransform));
        object[] r = Lua(@"
            local sprite = UIUtils.TextureToSprite(a)
            return UIUtils.ScaleTextureBilinear(a, 1.25), UIUtils.SizeTextureBilinear(a, {x = 2.5, y = 1}),
                UIUtils.RotateTexture(a, 45), sprite, UIUtils.AddImage(b, sprite)", tex, go);
        // 2 x 1.25 = 2.5 gives 3 pixels, as does the explicit size 2.5; rotating by 45 keeps the
        // 2x2 size.
        Assert.Equal(new[] { new Vector2(3f, 3f), new Vector2(3f, 1f), new Vector2(2f, 2f) }, new[] { Size(r[0]), Size(r[1]), Size(r[2]) });
        var sprite = (Sprite)r[3];
        Assert.True(sprite.texture == tex && sprite.rect == new Rect(0f, 0f, 2f, 2f) && sprite.pivot == Vector2.zero);
        var img = (Image)r[4];
        Assert.True(img == go.GetComponent<Image>() && img.sprite == sprite);
        Assert.Equal(new Vector2(2f, 2f), img.rectTransform.rect.size);
        // A second AddImage on the same object returns the existing Image.
        Assert.Same(img, Lua("return UIUtils.AddImage(a, b)", go, sprite)[0]);
    }

    [Fact]
    public void BilinearSamplingBlendsNeighboursAndClampsEdges()
    {
        // Red grows rightwards, green upwards; samples at x -0.25, 0.25, 0.75, 1.25 and y -1/6, 0.5, 7/6.
        Texture2D big = UIUtils.SizeTextureBilinear(Tex(2, 2, (x, y) => new Color(x, y, 0f)), new Vector2(4f, 3f));
        float[] xs = { 0f, 0.25f, 0.75f, 1f }, ys = { 0f, 0.5f, 1f };
        // Destination column j samples x = (j + 0.5) x 2 / 4 - 0.5; samples outside 0..1 are
        // clamped to the edge texel, so -0.25 reads 0 and 1.25 reads 1.
        for (int i = 0; i < 12; i++) { Assert.Equal(new Color(xs[i % 4], ys[i / 4], 0f), big.GetPixel(i % 4, i / 4)); }
    }

    [Fact]
    public void RotationTurnsCounterClockwiseAndClearsUncoveredPixels()
    {
        Texture2D tex = Tex(4, 2, (x, y) => new Color(x & 1, x >> 1, y));
        Texture2D turned = UIUtils.RotateTexture(tex, 90f);
        // Source (1, 1) lies 0.5 right and 0.5 above the centre (1.5, 0.5); a quarter turn
        // counterclockwise moves it to 0.5 left and 0.5 below, which is (1, 0).
        Assert.Equal(tex.GetPixel(1, 1), turned.GetPixel(1, 0));
        Assert.Equal(tex.GetPixel(2, 1), turned.GetPixel(1, 1));
        Assert.Equal(tex.GetPixel(2, 0), turned.GetPixel(2, 1));
        // Corners that no source pixel turns onto are left clear.
        Assert.True(turned.GetPixel(0, 0) == Color.clear && turned.GetPixel(3, 1) == Color.clear);
    }

    [Fact]
    public void ScreenCaptureFromLua()
    {
        new GameObject("Cam") { tag = "MainCamera" }.AddComponent<Camera>().backgroundColor = Color.red;
        Engine.Step();
        object[] r = Lua(@"
            UIUtils.PrintScreenNextFrame(a, function(t) Shot = t end)
            return UIUtils.PrintScreen(b), UIUtils.PrintScreen(c, {x = 1, y = 0})",
            LuaManager.GetInstance(), new Rect(), new Rect(0f, 0f, 3f, 2f));
        // An empty Rect captures the whole 320x240 screen.
        Assert.Equal(new Vector2(320f, 240f), Size(r[0]));
        Assert.Equal(Color.red, ((Texture2D)r[0]).GetPixel(319, 239));
        var part = (Texture2D)r[1];
        Assert.Equal(new Vector2(3f, 2f), Size(part));
        // With the offset {x = 1, y = 0} the capture is written one column in, so column 0 is not
        // the camera's red.
        Assert.NotEqual(Color.red, part.GetPixel(0, 0));
        Assert.Equal(Color.red, part.GetPixel(1, 0));
        Engine.Step();
        // The next-frame capture is handed to the Lua callback, which stores it in the global
        // Shot.
        Assert.Equal(Color.red, ((Texture2D)m_Lua["Shot"]).GetPixel(0, 0));
    }

    [Fact]
    public void CaptureNextFrameReadsThatFrameAndCallsBackOnce()
    {
        Camera cam = new GameObject("Cam") { tag = "MainCamera" }.AddComponent<Camera>();
        var shots = new System.Collections.Generic.List<Texture2D>();
        UIUtils.PrintScreenNextFrame(LuaManager.GetInstance(), shots.Add, new Rect(10f, 10f, 4f, 4f), new Vector2(0f, 2f));
        cam.backgroundColor = Color.green;
        // Nothing is captured at request time, and the green set afterwards is what ends up in the
        // capture.
        Assert.Empty(shots);
        Engine.Step();
        Engine.Step();
        Texture2D shot = Assert.Single(shots);
        // The offset (0, 2) places the captured rows from y 2 up, so row 1 is not green.
        Assert.Equal(Color.green, shot.GetPixel(0, 2));
        Assert.NotEqual(Color.green, shot.GetPixel(0, 1));
    }

    [Fact]
    public void GeometryFromLua()
    {
        Canvas canvas = UI(null, 320f, 240f).gameObject.AddComponent<Canvas>();
        RectTransform el = UI(canvas.transform, 40f, 20f);
        el.anchoredPosition = new Vector2(30f, 10f);
        object[] r = Lua(@"
            local v, p = UIUtils.AngleToVector2D(90), UIUtils.ScreenPointToLocalPoint(a, {x = 5, y = -7, z = 0})
            assert(math.abs(v.x) < 1e-6 and v.y == 1 and p.x == 5 and p.y == -7)
            return UIUtils.VectorAngle({x = 1, y = 0}, {x = 0, y = 1}), UIUtils.GetRectInCanvas(a, b)", canvas, el);
        // Turning from +x to +y is counterclockwise and comes out as -90.
        Assert.Equal(-90.0, (double)r[0], 3);
        // The 40x20 element centred at (30, 10) spans x 10 to 50 and y 0 to 20 around the canvas
        // centre.
        Assert.Equal(new Rect(10f, 0f, 40f, 20f), r[1]);
    }

    [Fact]
    public void SignedAngleIsNegativeCounterClockwise()
    {
        Assert.Equal(90f, UIUtils.VectorAngle(new Vector2(0f, 2f), new Vector2(3f, 0f)), 3);
        // In these four cases a counterclockwise turn is negative, a clockwise one positive, and
        // opposite vectors give +180.
        Assert.Equal(-45f, UIUtils.VectorAngle(new Vector2(1f, 0f), new Vector2(1f, 1f)), 3);
        Assert.Equal(45f, UIUtils.VectorAngle(new Vector2(-1f, -1f), new Vector2(-1f, 0f)), 3);
        Assert.Equal(180f, UIUtils.VectorAngle(new Vector2(1f, 0f), new Vector2(-1f, 0f)), 3);
    }

    [Fact]
    public void CanvasLocalPointAndRectFollowTheCanvasTransform()
    {
        // A camera canvas centred on the screen, two pixels a unit; the element is in a moved holder.
        RectTransform root = UI(null, 160f, 120f);
        root.localPosition = new Vector3(160f, 120f, 0f);
        root.localScale = new Vector3(2f, 2f, 1f);
        Canvas canvas = root.gameObject.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = new GameObject("Cam").AddComponent<Camera>();
        RectTransform holder = UI(root, 100f, 100f);
        holder.anchoredPosition = new Vector2(50f, 0f);
        RectTransform el = UI(holder, 40f, 20f);
        el.pivot = new Vector2(0f, 1f);
        el.anchoredPosition = new Vector2(10f, 20f);
        // The screen point (180, 100) is (20, -20) from the canvas at (160, 120); dividing by the
        // scale of 2 gives (10, -10).
        Assert.Equal(new Vector2(10f, -10f), UIUtils.ScreenPointToLocalPoint(canvas, new Vector3(180f, 100f, 0f)));
        // The holder's 50 plus the element's 10 puts its left edge at 60, and the top pivot at y
        // 20 puts its bottom at 0.
        Assert.Equal(new Rect(60f, 0f, 40f, 20f), UIUtils.GetRectInCanvas(canvas, el));
        RectTransform scaled = UI(root, 100f, 100f), inner = UI(scaled, 40f, 20f);
        scaled.localScale = new Vector3(2f, 2f, 1f);
        inner.pivot = Vector2.zero;
        inner.anchoredPosition = new Vector2(5f, 5f);
        // The holder's scale of 2 doubles both the (5, 5) offset and the 40x20 size.
        Assert.Equal(new Rect(10f, 10f, 80f, 40f), UIUtils.GetRectInCanvas(canvas, inner));
    }

    [Fact]
    public void CameraRawImageFromLua()
    {
        RawImage a = UI(null, 64f, 32f).gameObject.AddComponent<RawImage>(), b = UI(null, 8f, 4f).gameObject.AddComponent<RawImage>();
        Camera cam = new GameObject("Cam").AddComponent<Camera>();
        object[] r = Lua("return UIUtils.GetCameraRawImage(a, b), UIUtils.GetCameraRawImage(c, b, 16, d)", a, cam, b, RenderTextureFormat.ARGB32);
        Assert.Same(a, r[0]);
        var rt = (RenderTexture)a.texture;
        // Without a depth argument the render texture takes the RawImage's 64x32 size and a depth
        // of 24.
        Assert.Equal(new Vector3(64f, 32f, 24f), new Vector3(rt.width, rt.height, rt.depth));
        Assert.Same(b, r[1]);
        Assert.Equal(16, ((RenderTexture)b.texture).depth);
        // The second call leaves the camera rendering into b's texture.
        Assert.Same(b.texture, cam.targetTexture);
    }

    [Fact]
    public void WrongArgumentCountIsALuaError()
    {
        object[] r = Lua(@"
            local ok1, e1 = pcall(UIUtils.CreateGameObject)
            local ok2, e2 = pcall(UIUtils.VectorAngle, {x = 1, y = 0})
            return ok1, e1, ok2, e2");
        Assert.False((bool)r[0] || (bool)r[2]);
        Assert.Contains("invalid arguments to method: UIUtils.CreateGameObject", (string)r[1]);
        // A call with no arguments and a call with too few both raise Lua errors that pcall
        // catches, each with its own message.
        Assert.Contains("no overload for method takes '1' arguments", (string)r[3]);
    }
}
