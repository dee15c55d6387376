using System;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The game's start: creates the Lua state, registers the wraps, runs Lua/Main.lua under
/// Application.dataPath and calls its Main(). A Lua error is logged with its message.
/// </summary>
public class LuaManager : MonoBehaviour
{
    static LuaManager m_instance;

    LuaState m_luaState;

    public static LuaManager GetInstance()
    {
        return m_instance;
    }

    /// <summary>
    /// The Lua state that runs the game's scripts.
    /// </summary>
    public LuaState luaState
    {
        get { return m_luaState; }
    }

    void Awake()
    {
        // The state of a manager destroyed with its scene is closed; a second live manager is dropped.
        if (m_instance != null)
        {
            Destroy(this);
            return;
        }
        if (!ReferenceEquals(m_instance, null))
        {
            m_instance.Close();
        }
        m_instance = this;

        m_luaState = new LuaState();
        m_luaState.AddSearchPath(Path.Combine(Application.dataPath, "Lua"));
        LuaBinder.Bind(m_luaState);
        try
        {
            m_luaState.DoFile("Main.lua");
        }
        catch (LuaException e)
        {
            Debug.LogError(e.Message);
            return;
        }
        CallFunction("Main");
    }

    /// <summary>
    /// Calls a global Lua function by dotted name ("Module.Func") with the given arguments.
    /// </summary>
    public void CallFunction(string funcName, params object[] args)
    {
        LuaFunction func = m_luaState.GetFunction(funcName);
        if (func == null)
        {
            Debug.LogError("Lua function not found: " + funcName);
            return;
        }
        try
        {
            func.Call(args);
        }
        catch (LuaException e)
        {
            Debug.LogError(e.Message);
        }
    }

    void OnDestroy()
    {
        if (m_instance == this)
        {
            Close();
        }
    }

    void Close()
    {
        if (m_luaState != null)
        {
            m_luaState.Dispose();
            m_luaState = null;
        }
    }
}
