/*
 * Drives C# types exposed to Lua from Lua code and checks the results on both sides. The types are
 * NotifySystem listeners, the static tzAdSdk wrapper and its callbacks, the ProjectSetting
 * singleton, tzAdCallback components, and the GradientColor and RadioButton UI components. Each
 * test starts a fresh Lua state and runs a script whose assert calls raise a Lua error on failure.
 * It then inspects the C# state or the globals the script left behind. Static values changed from
 * Lua are put back afterwards, because statics outlive a single test.
 */
using LuaInterface;
using UnityEngine;
using Xunit;
using AdSdkJava = com.renledex.tzadmod.tzAdSdk;

public class LuaWrapTests
{
    [Fact]
    public void NotifySystemFromLua()
    {
        // Listeners are keyed by message id and function, so f can listen on 7 and 8 while
        // HasListening(7, g) stays false. Send without data passes nil, giving the collected text
        // 'nil,a', and a table arrives as the very same table. RemoveListening drops one pair,
        // RemoveMessage drops every listener of one id, and RemoveAll clears all ids. Calls
        // missing a required argument fail under pcall.
        LuaTest.Start().DoString(@"
            local calls, t, seen = {}, {}, nil
            local f = function(d) calls[#calls + 1] = tostring(d) end
            local g = function(d) seen = d end
            NotifySystem.Listening(7, f)
            NotifySystem.Listening(8, f)
            NotifySystem.Listening(9, g)
            assert(NotifySystem.HasListening(7, f) and not NotifySystem.HasListening(7, g))
            NotifySystem.Send(7)
            NotifySystem.Send(7, 'a')
            NotifySystem.Send(9, t)
            assert(table.concat(calls, ',') == 'nil,a' and seen == t)
            NotifySystem.RemoveListening(7, f)
            NotifySystem.Send(7, 'b')
            assert(#calls == 2 and not NotifySystem.HasListening(7, f) and NotifySystem.HasListening(8, f))
            NotifySystem.RemoveMessage(8)
            assert(not NotifySystem.HasListening(8, f) and NotifySystem.HasListening(9, g))
            NotifySystem.RemoveAll()
            assert(not NotifySystem.HasListening(9, g))
            assert(not pcall(NotifySystem.Listening, 7) and not pcall(NotifySystem.Send))
        ");
    }

    [Fact]
    public void TzAdSdkFromLuaWithCallbacksToALuaListener()
    {
        LuaState lua = LuaTest.Start();
        try
        {
            // AdProviderName maps known ids to names and otherwise returns the number as text, as
            // 110 shows. preloadAd marks an ad type loaded until playAd uses it up. Each
            // loadNative sends an AdInfo to listeners of 4001. The first call, with no placement,
            // reports adPlacementId 0, and the second reports "5". TzAdNeedPlaySwitch and adbranch
            // are static and can be read and written from Lua. New with an argument fails.
            lua.DoString(@"
                natives = {}
                NotifySystem.Listening(4001, function(info) natives[#natives + 1] = tostring(info); last = info end)
                assert(tostring(tzAdSdk.AD_PROVIDER_TYPE_ADMOB) == '28' and tzAdSdk.AD_PROVIDER_TYPE_SMAATO_INTERSTITIAL == 1246)
                assert(tzAdSdk.AdProviderName(28) == 'Admob' and tzAdSdk.AdProviderName(110) == '110')
                tzAdSdk.Initialize()
                tzAdSdk.preloadAd(1, 1001)
                assert(tzAdSdk.isAdLoaded(1) and not tzAdSdk.isAdLoaded(2))
                tzAdSdk.playAd(1, 1001)
                assert(not tzAdSdk.isAdLoaded(1))
                tzAdSdk.loadNative(1)
                tzAdSdk.loadNative(1, 5)
                assert(natives[1] == '{adType:1,adProviderType:28,adPlacementId:0}' and #natives == 2)
                assert(not pcall(tzAdSdk.loadNative))
                tzAdSdk.hideNative()
                tzAdSdk.setUserId('u1')
                assert(tzAdSdk.TzAdNeedPlaySwitch == true and tzAdSdk.adbranch == 'CN_AD')
                tzAdSdk.TzAdNeedPlaySwitch = false
                tzAdSdk.adbranch = 'GP'
                assert(tzAdSdk.TzAdNeedPlaySwitch == false and tzAdSdk.adbranch == 'GP')
                sdk = tzAdSdk.New()
                assert(tostring(sdk) == 'tzAdSdk' and not pcall(tzAdSdk.New, 1))
            ");
            // After Initialize the namespaced instance holds appType "6001", and hideNative leaves
            // nativeShown false.
            Assert.Equal("6001", AdSdkJava.instance.appType);
            Assert.False(AdSdkJava.instance.nativeShown);
            // last holds the AdInfo from the second loadNative. It equals a freshly built AdInfo,
            // so AdInfo is compared by value here.
            Assert.Equal(new AdInfo(1, 28, "5"), lua["last"]);
            Assert.False(tzAdSdk.TzAdNeedPlaySwitch);
            Assert.Equal("GP", tzAdSdk.adbranch);
            Assert.IsType<tzAdSdk>(lua["sdk"]);
        }
        finally
        {
            // Restores the starting values the script asserts, so a later run sees true and
            // "CN_AD" again.
            tzAdSdk.TzAdNeedPlaySwitch = true;
            tzAdSdk.adbranch = "CN_AD";
        }
    }

    [Fact]
    public void ProjectSettingFromLua()
    {
        LuaState lua = LuaTest.Start();
        // Set from C# before the script, so the script reads Release and keeps that enum value in
        // the global release.
        ProjectSetting.instance.unpackMode = UnpackMode.Release;
        // Both singleton accessors return the same object, and Create and Init leave the defaults
        // checked next. The enum field rejects a plain number, the string iosBuild rejects a
        // number, and instance cannot be assigned.
        lua.DoString(@"
            local ps = MonoSingleton_ProjectSetting.instance
            A = ps
            assert(ps == ProjectSetting.instance and tostring(ps) == 'ProjectSetting (ProjectSetting)')
            ps:Create()
            ps:Init()
            assert(ps.localMode == false and ps.showLog == false and ps.androidBuild == 0 and ps.iosVersion == nil)
            ps.localMode, ps.showLog = true, true
            ps.androidVersion, ps.androidBuild, ps.iosVersion, ps.iosBuild = '1.2', 12, '1.3', '13'
            ps.packageVersion, ps.commonResVer = 4, 5
            ps.debugResHotURL, ps.debugConfigURL = 'http://res', 'http://cfg'
            assert(ps.localMode and ps.showLog and ps.androidVersion == '1.2' and ps.androidBuild == 12)
            assert(ps.iosVersion == '1.3' and ps.iosBuild == '13' and ps.packageVersion == 4 and ps.commonResVer == 5)
            assert(ps.debugResHotURL == 'http://res' and ps.debugConfigURL == 'http://cfg')
            release = ps.unpackMode
            assert(tostring(release) == 'Release')
            assert(not pcall(function() ps.unpackMode = 0 end))
            assert(not pcall(function() ps.iosBuild = 13 end))
            assert(not pcall(function() MonoSingleton_ProjectSetting.instance = ps end))
        ");
        ProjectSetting ps = ProjectSetting.instance;
        ps.unpackMode = UnpackMode.Debug;
        // The enum value kept in Lua can be assigned back, turning the Debug set from C# into
        // Release again.
        lua.DoString("ProjectSetting.instance.unpackMode = release");
        Assert.True(ps.localMode && ps.showLog && ps.androidBuild == 12 && ps.debugConfigURL == "http://cfg");
        Assert.Equal(UnpackMode.Release, ps.unpackMode);
        Assert.Equal("ProjectSetting", ps.gameObject.name);
        // Destroying the singleton's object makes the next instance read build a new one, so A ~=
        // B holds.
        Object.DestroyImmediate(ps.gameObject);
        lua.DoString("B = ProjectSetting.instance assert(A ~= B and B ~= nil)");
        Object.DestroyImmediate(ProjectSetting.instance.gameObject);
        // Once B's object is destroyed too, A and B compare equal in Lua.
        lua.DoString("assert(A == B)");
    }

    [Fact]
    public void TzAdCallbackEqualityAndTostringFromLua()
    {
        LuaState lua = LuaTest.Start();
        // keep stores both components as globals and returns a == a, a == b and tostring(a). eq
        // later compares the stored pair and echoes its argument.
        lua.DoString("function keep(a, b) A, B = a, b return a == a, a == b, tostring(a) end\nfunction eq(x) return A == B, x end");
        var a = new GameObject("a").AddComponent<tzAdCallback>();
        var b = new GameObject("b").AddComponent<tzAdCallback>();
        Assert.Equal(new object[] { true, false, "a (tzAdCallback)" }, lua.GetFunction("keep").Call(a, b));
        Object.DestroyImmediate(a);
        Object.DestroyImmediate(b);
        // After destruction the stored pair compares equal, and the destroyed component passed in
        // arrives in Lua as nil, so x comes back null.
        Assert.Equal(new object[] { true, null }, lua.GetFunction("eq").Call(a));
    }

    [Fact]
    public void GradientColorAndRadioButtonFromLua()
    {
        LuaState lua = LuaTest.Start();
        var image = new GameObject("Bar", typeof(RectTransform)).AddComponent<UnityEngine.UI.Image>();
        var gradient = image.gameObject.AddComponent<GradientColor>();
        var radio = new GameObject("Radio", typeof(RectTransform)).AddComponent<RadioButton>();
        var vh = new UnityEngine.UI.VertexHelper();
        // The triangle's vertices sit at y 0, 10 and 10, all white, so ModifyMesh has both a
        // bottom vertex and top vertices to colour.
        foreach (float y in new[] { 0f, 10f, 10f }) { vh.AddVert(new UIVertex { position = new Vector3(y, y, 0f), color = Color.white }); }
        vh.AddTriangle(0, 1, 2);
        // The script checks the gradient defaults, then sets every property, with colours passed
        // as Lua tables. It calls both ModifyMesh overloads and Refresh, and confirms that a wrong
        // argument type fails. For the radio button, each OnPointerClick flips IsTrue and calls
        // OnValueChanged, and setting IsTrue from Lua calls it too, giving the sequence true,
        // false, true.
        lua.DoString(@"
            function Test(g, r, on, off, both, vh, mesh, click)
                assert(g.IsBeAffectedBySelfColor and g.IsGradientAlpha and g.ColorTop.r == 1 and g.ColorBottom.r == 0)
                g.Direction = both
                g.ColorTop = {r = 1, g = 0, b = 0, a = 1}
                g.ColorBottom = {r = 0, g = 0, b = 1, a = 1}
                g.ColorLeft = {r = 1, g = 1, b = 1, a = 1}
                g.ColorRight = {r = 1, g = 1, b = 1, a = 1}
                g.IsBeAffectedBySelfColor = false
                g.IsGradientAlpha = false
                assert(g.Direction ~= nil and g.ColorTop.r == 1 and g.ColorBottom.b == 1 and g.ColorLeft.g == 1 and g.ColorRight.b == 1)
                assert(not g.IsBeAffectedBySelfColor and not g.IsGradientAlpha and g == g and g ~= r)
                g:ModifyMesh(vh)
                g:ModifyMesh(mesh)
                g:Refresh()
                assert(not pcall(g.ModifyMesh, g, 1) and not pcall(function() g.IsGradientAlpha = 1 end))
                r.TrueOption = on
                r.FalseOption = off
                assert(r.TrueOption == on and r.FalseOption == off and not r.IsTrue)
                seen = {}
                function OnChange(v) seen[#seen + 1] = v end
                r.OnValueChanged = OnChange
                r:OnPointerClick(click)
                r:OnPointerClick(click)
                r.IsTrue = true
                assert(seen[1] == true and seen[2] == false and seen[3] == true and r.IsTrue and r.OnValueChanged == OnChange)
            end");
        var on = new GameObject("On");
        var off = new GameObject("Off");
        Engine.Step(); // first draw: the gradient set from Lua is redrawn only by Refresh
        lua.GetFunction("Test").Call(gradient, radio, on, off, GradientColor.DIRECTION.Both, vh, new Mesh(),
            new UnityEngine.EventSystems.PointerEventData());
        Assert.Equal(GradientColor.DIRECTION.Both, gradient.Direction);
        var stream = new System.Collections.Generic.List<UIVertex>();
        vh.GetUIVertexStream(stream);
        // Vertex 0, at the lowest y, is expected to take the bottom colour, and vertex 1, at the
        // top, the top colour. The white left and right colours do not change them.
        Assert.Equal(new Color32(0, 0, 255, 255).ToString(), stream[0].color.ToString());
        Assert.Equal(new Color32(255, 0, 0, 255).ToString(), stream[1].color.ToString());
        Engine.Step();
        // Only after the next step does the image's renderer show the colours set from Lua.
        Assert.Equal(new Color32(255, 0, 0, 255).ToString(), image.canvasRenderer.vertices[1].color.ToString());
        // IsTrue ends true, so TrueOption is active and FalseOption is hidden.
        Assert.True(on.activeSelf && !off.activeSelf);
    }
}
