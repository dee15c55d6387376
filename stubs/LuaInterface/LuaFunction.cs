// Stand-in for ToLua's references to Lua values: LuaBaseRef, LuaFunction and LuaTable.
using System;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>A Lua value kept in the registry so that C# can push it back.</summary>
    public abstract class LuaBaseRef
    {
        internal readonly LuaState m_State;
        readonly int m_Ref;

        internal LuaBaseRef(LuaState state, IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            m_State = state;
            lua.PushCopy(pos);
            m_Ref = lua.Ref(LuaRegistry.Index);
        }

        internal void Push(IntPtr L) { LuaDLL.Get(L).RawGetInteger(LuaRegistry.Index, m_Ref); }
    }

    /// <summary>A Lua function callable from C#.</summary>
    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, IntPtr L, int pos) : base(state, L, pos) { }

        /// <summary>Calls the function; a Lua error is thrown as LuaException.</summary>
        public object[] Call(params object[] args)
        {
            return m_State.Call(this, args);
        }

        /// <summary>
        /// The body of a delegate made from this function: a Lua error is logged with
        /// Debug.LogError and the C# caller goes on.
        /// </summary>
        internal object DelegateCall(object[] args)
        {
            try
            {
                object[] results = Call(args);
                return results.Length > 0 ? results[0] : null;
            }
            catch (LuaException e)
            {
                Debug.LogError(e.Message);
                return null;
            }
        }
    }

    /// <summary>A Lua table; gets and sets go through Lua, so metatables apply.</summary>
    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, IntPtr L, int pos) : base(state, L, pos) { }

        public object this[string key]
        {
            get { return m_State.m_Get.Call(this, key)[0]; }
            set { m_State.m_Set.Call(this, key, value); }
        }

        /// <summary>The function stored under name, or null.</summary>
        public LuaFunction GetLuaFunction(string name)
        {
            return this[name] as LuaFunction;
        }
    }
}
