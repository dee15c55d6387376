// Stand-in for ToLua's LuaDLL: the Lua C API as the wraps call it, on KeraLua, raising no Lua error from C#.
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>A C# function registered into Lua; returns the number of results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr L);

    /// <summary>Marks a method handed to native Lua as a callback (needed by ahead-of-time builds).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>A Lua error seen from C#: a failed check, or an error raised by Lua code.</summary>
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    /// <summary>
    /// The Lua C API for the wraps. Checks throw LuaException instead of raising a Lua error:
    /// a longjmp across .NET frames would crash. luaL_throw and toluaL_exception keep the message
    /// and return ErrorMarker, which the trampoline in LuaState turns into a Lua-side error() call.
    /// </summary>
    public static class LuaDLL
    {
        internal const int ErrorMarker = -1;
        [ThreadStatic] internal static string s_Error;

        internal static Lua Get(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return Get(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { Get(L).PushBoolean(value); }
        public static void lua_pushinteger(IntPtr L, long n) { Get(L).PushInteger(n); }
        /// <summary>An integral value goes as a Lua integer, so it prints as ToLua's LuaJIT does ("28", not "28.0").</summary>
        public static void lua_pushnumber(IntPtr L, double n)
        {
            if (Math.Floor(n) == n && Math.Abs(n) < 9007199254740992.0) { Get(L).PushInteger((long)n); }
            else { Get(L).PushNumber(n); }
        }
        public static void tolua_pushint64(IntPtr L, long n) { Get(L).PushInteger(n); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { Get(L).PushNil(); }
            else { Get(L).PushBuffer(Encoding.UTF8.GetBytes(s)); }
        }

        public static double lua_tonumber(IntPtr L, int idx) { return Get(L).ToNumber(idx); }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            double? n = Get(L).ToNumberX(idx);
            if (n == null) { throw ToLua.ArgError(L, idx, "number"); }
            return n.Value;
        }

        /// <summary>Booleans only: nil, numbers and strings are a Lua error.</summary>
        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (Get(L).Type(idx) != LuaType.Boolean) { throw ToLua.ArgError(L, idx, "boolean"); }
            return Get(L).ToBoolean(idx);
        }

        /// <summary>A Lua integer, or a float with an integral value.</summary>
        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua lua = Get(L);
            if (lua.IsInteger(idx)) { return lua.ToInteger(idx); }
            double? n = lua.ToNumberX(idx);
            if (n == null || Math.Floor(n.Value) != n.Value) { throw ToLua.ArgError(L, idx, "int64"); }
            return (long)n.Value;
        }

        /// <summary>Keeps msg as the pending Lua error; the caller returns the result.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            s_Error = msg;
            return ErrorMarker;
        }

        /// <summary>
        /// Turns a C# exception into the pending Lua error. With a null receiver o and a message,
        /// the message is used ("attempt to index x on a nil value").
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }
}
