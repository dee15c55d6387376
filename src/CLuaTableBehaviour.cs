using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// A named float handed to the Lua table on Awake.
/// </summary>
[Serializable]
public class FloatObject
{
    public string name;
    public float value;
}

/// <summary>
/// Ties a GameObject to a Lua file that defines a global table of the same name. In static mode
/// the table itself gets the calls; otherwise an instance made by the table's New() does.
/// </summary>
public class CLuaTableBehaviour : MonoBehaviour
{
    public string m_strLuaFileName;
    public bool m_IsStatic;
    public LuaTable m_luaTable;
    public FloatObject[] floatParams = new FloatObject[0];

    /// <summary>
    /// Static mode: sets the float params on the global table and calls name.Awake(gameObject).
    /// Otherwise requires the file, makes the instance with New(), sets the params on it and
    /// calls instance:Awake(gameObject). m_luaTable is the table that gets the calls.
    /// </summary>
    public virtual void Awake()
    {
        LuaState lua = LuaManager.GetInstance().luaState;
        try
        {
            if (!m_IsStatic)
            {
                lua.Require(m_strLuaFileName);
            }
            m_luaTable = lua.GetTable(m_strLuaFileName);
            if (m_luaTable == null)
            {
                Debug.LogError("Lua table not found: " + m_strLuaFileName);
                return;
            }
            if (!m_IsStatic)
            {
                m_luaTable = (LuaTable)m_luaTable.GetLuaFunction("New").Call()[0];
            }
            foreach (FloatObject fo in floatParams)
            {
                m_luaTable[fo.name] = fo.value;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
            return;
        }
        CallLua("Awake", gameObject);
    }

    /// <summary>
    /// Calls the Lua function of that name (name.func() or instance:func()) if the table has one.
    /// </summary>
    public void CallFunc(string func)
    {
        CallLua(func);
    }

    void CallLua(string func, params object[] args)
    {
        LuaFunction f = m_luaTable.GetLuaFunction(func);
        if (f == null)
        {
            return;
        }
        if (!m_IsStatic)
        {
            object[] withSelf = new object[args.Length + 1];
            withSelf[0] = m_luaTable;
            args.CopyTo(withSelf, 1);
            args = withSelf;
        }
        try
        {
            f.Call(args);
        }
        catch (LuaException e)
        {
            Debug.LogError(e.Message);
        }
    }
}
