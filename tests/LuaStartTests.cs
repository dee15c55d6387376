/*
 * Tests the game's Lua start-up path. Program.Main, given a data folder, runs the global Main
 * defined in Main.lua, and Main.lua may require sibling modules from the same folder. Failures
 * while loading or running Main are not thrown: each becomes a single "Error: " log line. Wrapped
 * C# members report wrong argument counts, wrong types and unknown names as Lua errors that pcall
 * can catch. An error in one Lua listener is logged, and the listeners after it still run.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaStartTests
{
    [Fact]
    public void StartRunsMainLuaMainFromTheDataFolder()
    {
        // Lua's print joins its arguments with tabs and writes nil as the text "nil", so the run
        // produces exactly one expected log line.
        LuaTest.Prepare("require 'Greet'\nfunction Main() print('Main', Greet.who, 1, nil) end", ("Greet", "Greet = {who = 'here'}"));
        Assert.Equal(0, Program.Main(new[] { LuaTest.DataPath }));
        Assert.Equal("Main\there\t1\tnil", LuaTest.Log[0]);
    }

    [Fact]
    public void LuaErrorsAreLoggedWithTheirMessage()
    {
        LuaTest.Start("function Main()\n  error('boom')\nend");
        Assert.Equal(new[] { "Error: Main.lua:2: boom" }, LuaTest.Log);
        LuaTest.Start("function Main(");
        Assert.Single(LuaTest.Log, m => m.StartsWith("Error: Main.lua:1:"));
        // A null script writes no Main.lua, so the file cannot be opened. The empty script just
        // after it loads but defines no Main.
        LuaTest.Start(null);
        Assert.Equal(new[] { "Error: cannot open Main.lua" }, LuaTest.Log);
        LuaTest.Start("");
        Assert.Equal(new[] { "Error: Lua function not found: Main" }, LuaTest.Log);
        // A direct DoString has no such logging around it, so the Lua error reaches C# as a
        // LuaException.
        Assert.Throws<LuaException>(() => LuaManager.GetInstance().luaState.DoString("error({})"));
    }

    [Fact]
    public void WrapChecksFailAsLuaErrorsThatPcallCatches()
    {
        LuaState lua = LuaTest.Start();
        // The fails helper runs f under pcall and checks that err contains msg as plain text (find
        // with plain set to true). Assigning -7.9 to androidBuild truncates toward zero, giving
        // -7. Assigning nil clears iosVersion. Reading an unknown member gives nil, while writing
        // one is an error.
        lua.DoString(@"
            local function fails(msg, f, ...)
              local ok, err = pcall(f, ...)
              assert(not ok and err:find(msg, 1, true), err)
            end
            local ps = ProjectSetting.instance
            fails('no overload for method takes \'0\' arguments', ps.Create)
            fails('no overload for method takes \'2\' arguments', ps.Init, ps, 1)
            fails('attempt to index localMode on a nil value', function() return ProjectSetting.localMode end)
            fails('bad argument #2 (boolean expected, got number)', function() tzAdSdk.TzAdNeedPlaySwitch = 1 end)
            fails('bad argument #2 (boolean expected, got nil)', function() ps.showLog = nil end)
            fails('bad argument #1 (number expected, got string)', tzAdSdk.isAdLoaded, 'x')
            fails('field or property nothing does not exist', function() ps.nothing = 1 end)
            fails('LuaState.cs', function() tzAdSdk.preloadAd(1) end)
            ps.androidBuild = -7.9
            assert(ps.androidBuild == -7)
            ps.iosVersion = nil
            assert(ps.iosVersion == nil and ps.nothing == nil)
        ");
    }

    [Fact]
    public void AnErrorInALuaDelegateIsLoggedAndTheCallerGoesOn()
    {
        LuaState lua = LuaTest.Start();
        // The first listener raises and the second, registered later for the same id, records the
        // data.
        lua.DoString("got = {}\nNotifySystem.Listening(1, function(d) error('bad ' .. d) end)\nNotifySystem.Listening(1, function(d) got.last = d end)");
        NotifySystem.Send(1, "x");
        Assert.Equal(new[] { "Error: [string \"LuaState.cs\"]:2: bad x" }, LuaTest.Log);
        Assert.Equal("x", lua["got.last"]);
    }
}
