/*
 * Tests the components that bind a GameObject to a Lua table named by m_strLuaFileName. In static
 * mode the global table receives the calls, with the GameObject as Awake's argument. In instance
 * mode the table's New builds a fresh object, and the methods get it as self. Inspector values
 * such as floatParams and CEffect's m_fEndDestroy are copied into the table as fields. A missing
 * table or an error in New is logged rather than thrown.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTableBehaviourTests
{
    const string InstanceEffect = @"
        EffectI = {}
        EffectI.__index = EffectI
        function EffectI.New() return setmetatable({}, EffectI) end
        function EffectI:Awake(go) self.go = go end
        function EffectI:OnTriggerEvent(e) self.got = e end";

    /// <summary>An inactive object with the behaviour, set up, then activated (Awake runs then).</summary>
    static T Add<T>(string file, bool isStatic, GameObject go = null) where T : CLuaTableBehaviour
    {
        // The object is deactivated before AddComponent so the fields can be set before Awake.
        // Activating it afterwards runs Awake with them in place.
        go = go ?? new GameObject(file);
        go.SetActive(false);
        T b = go.AddComponent<T>();
        b.m_strLuaFileName = file;
        b.m_IsStatic = isStatic;
        // speed is 2f here and is read back from Lua as the double 2.0.
        b.floatParams = new[] { new FloatObject { name = "speed", value = 2f } };
        go.SetActive(true);
        return b;
    }

    [Fact]
    public void CEffectEventsReachLuaInStaticAndInstanceMode()
    {
        LuaState lua = LuaTest.Start("function Main() end\nEffectS = {}\nfunction EffectS.Awake(go) EffectS.go = go end\nfunction EffectS.OnTriggerEvent(e) EffectS.got = e end",
            ("EffectI", InstanceEffect));
        var e = new AnimationEvent();
        CEffect s = Add<CEffect>("EffectS", true);
        s.gameObject.SendMessage("OnTriggerEvent", e);
        Assert.Same(e, lua["EffectS.got"]);
        Assert.Same(s.gameObject, lua["EffectS.go"]);
        // Static mode writes the parameters onto the global EffectS table. m_fEndDestroy keeps its
        // default of 0.
        Assert.Equal(new object[] { 2.0, 0.0 }, new[] { lua["EffectS.speed"], lua["EffectS.m_fEndDestroy"] });

        var go = new GameObject("fx");
        go.SetActive(false);
        CEffect i = go.AddComponent<CEffect>();
        i.m_strLuaFileName = "EffectI";
        // Set while the object is inactive so that it reaches the instance table as 1.5.
        i.m_fEndDestroy = 1.5f;
        go.SetActive(true);
        go.SendMessage("OnTriggerEvent", e);
        Assert.Same(e, i.m_luaTable["got"]);
        Assert.Same(go, i.m_luaTable["go"]);
        Assert.Equal(1.5, i.m_luaTable["m_fEndDestroy"]);
        // Instance-mode events touch only the table built by New, so the global EffectI never gets
        // a got field.
        Assert.Null(lua["EffectI.got"]);
        Assert.Empty(LuaTest.Log);
    }

    [Fact]
    public void CButtonSpriteMouseEventsReachLuaAndTint()
    {
        LuaTest.Start("function Main() end", ("Btn", "Btn = {}\nfunction Btn.New() return setmetatable({log = ''}, {__index = Btn}) end\n" +
            "for _, n in ipairs({'OnMouseDown', 'OnMouseUp', 'OnMouseDrag'}) do Btn[n] = function(self) self.log = self.log .. n .. ';' end end"));
        var go = new GameObject("button");
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        CButtonSprite button = go.AddComponent<CButtonSprite>();
        button.normalColor = Color.white;
        button.downColor = Color.red;
        // Passing go puts the Lua behaviour on the button's own object, so SendMessage reaches
        // both components.
        button.luatable = Add<CLuaTableBehaviour>("Btn", false, go);
        go.SendMessage("OnMouseDown");
        // OnMouseDown tints the SpriteRenderer with downColor, and OnMouseUp restores normalColor.
        Assert.Equal(Color.red, sr.color);
        go.SendMessage("OnMouseDrag");
        go.SendMessage("OnMouseUp");
        Assert.Equal(Color.white, sr.color);
        // Calling a function the table lacks adds nothing to log and nothing to the error log.
        button.luatable.CallFunc("OnNothing");
        // Entries appear in the order the messages were sent: Down, Drag, Up.
        Assert.Equal("OnMouseDown;OnMouseDrag;OnMouseUp;", button.luatable.m_luaTable["log"]);
        Assert.Equal(2.0, button.luatable.m_luaTable["speed"]);
        Assert.Empty(LuaTest.Log);
    }

    [Fact]
    public void AMissingLuaTableOrErrorIsLogged()
    {
        LuaTest.Start();
        // No Lua table exists for this name, which gives the first logged error.
        Add<CLuaTableBehaviour>("Nowhere", true);
        LuaTest.WriteLua("Bad", "Bad = {New = function() error('no new') end}");
        // New raises, so the second error ends with the script position and message.
        Add<CLuaTableBehaviour>("Bad", false);
        Assert.Equal(2, LuaTest.Log.Count);
        Assert.Equal("Error: Lua table not found: Nowhere", LuaTest.Log[0]);
        Assert.EndsWith("Bad.lua:1: no new", LuaTest.Log[1]);
    }
}
