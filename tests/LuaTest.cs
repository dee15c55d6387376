using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Starts the game as the Player does, from a fresh data folder: Engine.Reset, Lua/Main.lua
/// written, one GameObject with LuaManager. Log keeps the messages logged since.
/// </summary>
static class LuaTest
{
    public static readonly List<string> Log = new List<string>();
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "lua-tests-" + System.Environment.ProcessId);

    static LuaTest()
    {
        Application.logMessageReceived += (m, s, t) => Log.Add(t == LogType.Log ? m : t + ": " + m);
    }

    /// <summary>Starts with the given Main.lua (null: none) and other Lua files; returns LuaManager's state.</summary>
    public static LuaState Start(string mainLua = "function Main() end", params (string name, string code)[] files)
    {
        Prepare(mainLua, files);
        new GameObject("LuaManager").AddComponent<LuaManager>();
        return LuaManager.GetInstance().luaState;
    }

    /// <summary>Resets the engine and the message bus, and writes a fresh data folder.</summary>
    public static void Prepare(string mainLua, params (string name, string code)[] files)
    {
        Engine.Reset();
        NotifySystem.RemoveAll();
        if (Directory.Exists(DataPath)) { Directory.Delete(DataPath, true); }
        Directory.CreateDirectory(Path.Combine(DataPath, "Lua"));
        if (mainLua != null) { WriteLua("Main", mainLua); }
        foreach (var f in files) { WriteLua(f.name, f.code); }
        Application.dataPath = DataPath;
        Log.Clear();
    }

    /// <summary>Writes Lua/name.lua in the data folder.</summary>
    public static void WriteLua(string name, string code)
    {
        File.WriteAllText(Path.Combine(DataPath, "Lua", name + ".lua"), code);
    }
}
