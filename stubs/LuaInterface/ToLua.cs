// Stand-in for ToLua's value marshalling (ToLua, TypeChecker, StackTraits) between C# and the Lua stack.
using System;
using System.Text;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Reads and pushes values. Objects are full userdata (one per live object); Vector2, Vector3
    /// and Color are tables; byte[] is a string; other structs and enums are userdata of their type.
    /// </summary>
    public static class ToLua
    {
        internal static LuaException ArgError(IntPtr L, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, TypeName(L, pos)));
        }

        static string TypeName(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(pos) == LuaType.UserData)
            {
                object o = ToObject(L, pos);
                if (o != null) { return o.GetType().Name; }
            }
            return lua.TypeName(lua.Type(pos));
        }

        /// <summary>CheckArgsCount counts self, so an instance method with one argument expects 2.</summary>
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) { throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n)); }
        }

        /// <summary>The object of a userdata, null for anything else; no type check.</summary>
        public static object ToObject(IntPtr L, int pos)
        {
            return LuaState.Get(L).GetObject(L, pos);
        }

        /// <summary>Any Lua value as C#: numbers are doubles, tables LuaTable, functions LuaFunction.</summary>
        public static object ToVarObject(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            switch (lua.Type(pos))
            {
                case LuaType.Number: return lua.ToNumber(pos);
                case LuaType.String: return ToString(L, pos);
                case LuaType.Boolean: return lua.ToBoolean(pos);
                case LuaType.Table: return new LuaTable(LuaState.Get(L), L, pos);
                case LuaType.Function: return new LuaFunction(LuaState.Get(L), L, pos);
                default: return ToObject(L, pos);
            }
        }

        public static string ToString(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            if (!lua.IsStringOrNumber(pos)) { return null; }
            return Encoding.UTF8.GetString(lua.ToBuffer(pos, false));
        }

        /// <summary>A string, or nil as null.</summary>
        public static string CheckString(IntPtr L, int pos)
        {
            LuaType t = LuaDLL.Get(L).Type(pos);
            if (t == LuaType.Nil) { return null; }
            if (t != LuaType.String) { throw ArgError(L, pos, "string"); }
            return ToString(L, pos);
        }

        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(pos) == LuaType.Nil) { return null; }
            if (lua.Type(pos) != LuaType.String) { throw ArgError(L, pos, "string"); }
            return lua.ToBuffer(pos, false);
        }

        /// <summary>An object of type t (or derived), or nil as null for reference types.</summary>
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(pos) == LuaType.Nil && !t.IsValueType) { return null; }
            object o = ToObject(L, pos);
            if (!t.IsInstanceOfType(o)) { throw ArgError(L, pos, t.Name); }
            return o;
        }

        public static object CheckObject<T>(IntPtr L, int pos)
        {
            return CheckObject(L, pos, typeof(T));
        }

        /// <summary>
        /// A Lua function as a delegate of type T; the same function always gives the same
        /// delegate. nil is null; a userdata holding a T is that delegate.
        /// </summary>
        public static Delegate CheckDelegate<T>(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            switch (lua.Type(pos))
            {
                case LuaType.Nil: return null;
                case LuaType.Function: return LuaState.Get(L).GetDelegate(typeof(T), L, pos);
                default:
                    if (ToObject(L, pos) is T) { return (Delegate)ToObject(L, pos); }
                    throw ArgError(L, pos, typeof(T).Name);
            }
        }

        public static Vector2 ToVector2(IntPtr L, int pos)
        {
            return new Vector2(Field(L, pos, "x", 0f), Field(L, pos, "y", 0f));
        }

        public static Vector3 ToVector3(IntPtr L, int pos)
        {
            return new Vector3(Field(L, pos, "x", 0f), Field(L, pos, "y", 0f), Field(L, pos, "z", 0f));
        }

        public static Color ToColor(IntPtr L, int pos)
        {
            return new Color(Field(L, pos, "r", 0f), Field(L, pos, "g", 0f), Field(L, pos, "b", 0f), Field(L, pos, "a", 1f));
        }

        static float Field(IntPtr L, int pos, string key, float missing)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(pos) != LuaType.Table) { throw ArgError(L, pos, "table"); }
            pos = lua.AbsIndex(pos);
            LuaDLL.lua_pushstring(L, key);
            lua.RawGet(pos);
            double? n = lua.ToNumberX(-1);
            lua.Pop(1);
            return n == null ? missing : (float)n.Value;
        }

        static void PushTable(IntPtr L, string[] keys, float[] values)
        {
            Lua lua = LuaDLL.Get(L);
            lua.CreateTable(0, keys.Length);
            for (int i = 0; i < keys.Length; i++)
            {
                LuaDLL.lua_pushstring(L, keys[i]);
                LuaDLL.lua_pushnumber(L, values[i]);
                lua.RawSet(-3);
            }
        }

        /// <summary>Pushes any C# value; a destroyed Unity object goes as nil.</summary>
        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Get(L);
            switch (o)
            {
                case null: lua.PushNil(); break;
                case UnityEngine.Object u when u == null: lua.PushNil(); break;
                case string s: LuaDLL.lua_pushstring(L, s); break;
                case bool b: lua.PushBoolean(b); break;
                case byte[] buf: lua.PushBuffer(buf); break;
                case int i: lua.PushInteger(i); break;
                case long l: lua.PushInteger(l); break;
                case float f: LuaDLL.lua_pushnumber(L, f); break;
                case double d: LuaDLL.lua_pushnumber(L, d); break;
                case Vector2 v: PushTable(L, new[] { "x", "y" }, new[] { v.x, v.y }); break;
                case Vector3 v: PushTable(L, new[] { "x", "y", "z" }, new[] { v.x, v.y, v.z }); break;
                case Color c: PushTable(L, new[] { "r", "g", "b", "a" }, new[] { c.r, c.g, c.b, c.a }); break;
                case LuaBaseRef r: r.Push(L); break;
                default: LuaState.Get(L).PushObject(L, o); break;
            }
        }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }
        public static void PushSealed<T>(IntPtr L, T o) { Push(L, o); }
        public static void PushValue<T>(IntPtr L, T o) where T : struct { Push(L, o); }

        /// <summary>__tostring of every class: the object's ToString().</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    /// <summary>Overload selection: whether stack slots hold values of the given types.</summary>
    public static class TypeChecker
    {
        public static bool CheckTypes<T1>(IntPtr L, int pos)
        {
            return CheckType(typeof(T1), L, pos);
        }

        public static bool CheckTypes<T1, T2>(IntPtr L, int pos)
        {
            return CheckType(typeof(T1), L, pos) && CheckType(typeof(T2), L, pos + 1);
        }

        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos)
        {
            return CheckTypes<T1, T2>(L, pos) && CheckType(typeof(T3), L, pos + 2);
        }

        static bool CheckType(Type t, IntPtr L, int pos)
        {
            switch (LuaDLL.Get(L).Type(pos))
            {
                case LuaType.Nil: return !t.IsValueType;
                case LuaType.Number:
                    TypeCode code = Type.GetTypeCode(t);
                    return !t.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Double;
                case LuaType.String: return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table: return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(LuaTable);
                default: return t.IsInstanceOfType(ToLua.ToObject(L, pos));
            }
        }
    }

    /// <summary>Reads a struct that goes to Lua as userdata of its own type (Rect, DateTime).</summary>
    public static class StackTraits<T>
    {
        public static T Check(IntPtr L, int pos)
        {
            return (T)ToLua.CheckObject(L, pos, typeof(T));
        }
    }
}
