/*
 * Passes animation events on to Lua, and adds m_fEndDestroy to the float parameters handed to Lua.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class CEffect : CLuaTableBehaviour
{
    public void OnTriggerEvent(AnimationEvent e)
    {
        // A static table is called through a path built from the Lua file name; an instance table
        // gets its own function with the table as first argument.
        if (m_IsStatic)
        {
            LuaManager.GetInstance().CallFunction(m_strLuaFileName + ".OnTriggerEvent", e);
        }
        else
        {
            LuaFunction luaFunc = m_luaTable.GetLuaFunction("OnTriggerEvent");
            if (luaFunc != null)
            {
                luaFunc.Call(m_luaTable, e);
            }
        }
    }

    public float m_fEndDestroy = 0.0f;

    public override void Awake()
    {
        List<FloatObject> list = new List<FloatObject>(floatParams);
        FloatObject fo = new FloatObject();
        fo.name = "m_fEndDestroy";
        fo.value = m_fEndDestroy;
        list.Add(fo);
        floatParams = list.ToArray();

        base.Awake();
    }
}
