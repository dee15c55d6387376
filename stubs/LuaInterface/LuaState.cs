// Stand-in for ToLua's LuaState: a Lua 5.4 state (KeraLua) with class registration, files and calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// A Lua state. C# enters Lua only through lua_pcall. Every registered C# function runs
    /// through one trampoline which returns a marker and the message on error; a small Lua
    /// wrapper then calls error(), so no Lua error is ever raised from managed code.
    /// </summary>
    public class LuaState : IDisposable
    {
        // The Lua side: the error wrapper, class tables with lookup up the base chain, print.
        const string Runtime = @"
local marker, log = ...
local rawget, rawequal, error, tostring, select = rawget, rawequal, error, tostring, select
local function check(a, ...)
  if rawequal(a, marker) then error((...), 2) end
  return a, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
log = wrap(log)
print = function(...)
  local n, t = select('#', ...), {...}
  for i = 1, n do t[i] = tostring(t[i]) end
  log(table.concat(t, '\t', 1, n))
end
local function find(mt, k)
  while mt do
    local v = rawget(mt.cls, k)
    if v ~= nil then return v end
    local g = mt.get[k]
    if g then return nil, g end
    mt = mt.base
  end
end
local function assign(mt, o, k, v)
  while mt do
    local s = mt.set[k]
    if s then return s(o, v) end
    mt = mt.base
  end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local function newclass()
  local mt = {get = {}, set = {}}
  local function index(o, k) local v, g = find(mt, k) if g then return g(o) end return v end
  local function newindex(o, k, v) return assign(mt, o, k, v) end
  mt.cls = setmetatable({}, {__index = index, __newindex = newindex})
  mt.__index, mt.__newindex = index, newindex
  return mt.cls, mt
end
local function getpath(path)
  local v = _G
  for k in string.gmatch(path, '[^%.]+') do
    if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
    v = v[k]
  end
  return v
end
return wrap, newclass, function(t, k) return t[k] end, function(t, k, v) t[k] = v end, getpath
";

        class ClassInfo
        {
            public Type baseType;
            public int mt;
        }

        /// <summary>Value types by value, reference types by identity.</summary>
        class IdentityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is ValueType ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is ValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        static readonly Dictionary<IntPtr, LuaState> s_States = new Dictionary<IntPtr, LuaState>();
        static readonly List<LuaCSFunction> s_Functions = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> s_FunctionIds = new Dictionary<LuaCSFunction, int>();
        static readonly KeraLua.LuaFunction s_Trampoline = Trampoline;

        Lua m_Lua;
        readonly IntPtr m_L;
        readonly int m_Marker, m_Wrap, m_NewClass, m_DefaultMeta;
        internal readonly LuaFunction m_Get, m_Set;
        readonly LuaFunction m_GetPath;
        readonly List<string> m_SearchPaths = new List<string>();
        readonly Dictionary<object, int> m_Refs = new Dictionary<object, int>(new IdentityComparer());
        readonly Dictionary<IntPtr, object> m_Objects = new Dictionary<IntPtr, object>();
        readonly Dictionary<Type, ClassInfo> m_Classes = new Dictionary<Type, ClassInfo>();
        readonly Dictionary<Type, int> m_MetaOfType = new Dictionary<Type, int>();
        readonly Dictionary<KeyValuePair<IntPtr, Type>, Delegate> m_Delegates = new Dictionary<KeyValuePair<IntPtr, Type>, Delegate>();
        readonly Dictionary<Delegate, LuaFunction> m_DelegateFunctions = new Dictionary<Delegate, LuaFunction>();
        ClassInfo m_Class;
        int m_Table;

        public LuaState()
        {
            m_Lua = new Lua(true);
            m_L = m_Lua.Handle;
            s_States[m_L] = this;
            m_Lua.NewTable();
            m_Marker = m_Lua.Ref(LuaRegistry.Index);
            Load(Encoding.UTF8.GetBytes(Runtime), "tolua");
            m_Lua.RawGetInteger(LuaRegistry.Index, m_Marker);
            PushCFunction(Print);
            PCall(2, 5);
            m_GetPath = new LuaFunction(this, m_L, -1);
            m_Set = new LuaFunction(this, m_L, -2);
            m_Get = new LuaFunction(this, m_L, -3);
            m_Lua.Pop(3);
            m_NewClass = m_Lua.Ref(LuaRegistry.Index);
            m_Wrap = m_Lua.Ref(LuaRegistry.Index);
            m_DefaultMeta = NewClass("object");
            m_Lua.Pop(1);
        }

        internal static LuaState Get(IntPtr L)
        {
            if (s_States.TryGetValue(L, out LuaState state)) { return state; }
            return s_States[Lua.FromIntPtr(L).MainThread.Handle];
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Print(IntPtr L)
        {
            Debug.Log(ToLua.ToString(L, 1));
            return 0;
        }

        /// <summary>Runs a registered C# function; on error returns (marker, message) for the Lua wrapper.</summary>
        static int Trampoline(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            LuaCSFunction fn = s_Functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
            int n;
            try
            {
                n = fn(L);
            }
            catch (Exception e)
            {
                n = LuaDLL.toluaL_exception(L, e);
            }
            if (n != LuaDLL.ErrorMarker) { return n; }
            lua.SetTop(0);
            lua.PushCopy(Lua.UpValueIndex(2));
            LuaDLL.lua_pushstring(L, LuaDLL.s_Error);
            return 2;
        }

        void PushCFunction(LuaCSFunction fn)
        {
            if (!s_FunctionIds.TryGetValue(fn, out int id))
            {
                id = s_Functions.Count;
                s_Functions.Add(fn);
                s_FunctionIds[fn] = id;
            }
            m_Lua.PushInteger(id);
            m_Lua.RawGetInteger(LuaRegistry.Index, m_Marker);
            m_Lua.PushCClosure(s_Trampoline, 2);
        }

        /// <summary>Pushes fn wrapped by the Lua function that raises its errors.</summary>
        void PushFunction(LuaCSFunction fn)
        {
            m_Lua.RawGetInteger(LuaRegistry.Index, m_Wrap);
            PushCFunction(fn);
            PCall(1, 1);
        }

        void Load(byte[] chunk, string name)
        {
            if (m_Lua.LoadBuffer(chunk, name) != LuaStatus.OK) { Fail(m_Lua.GetTop() - 1); }
        }

        void PCall(int nargs, int nresults)
        {
            int top = m_Lua.GetTop() - nargs - 1;
            if (m_Lua.PCall(nargs, nresults, 0) != LuaStatus.OK) { Fail(top); }
        }

        void Fail(int top)
        {
            string msg = ToLua.ToString(m_L, -1) ?? "(error object is a " + m_Lua.TypeName(-1) + " value)";
            m_Lua.SetTop(top);
            throw new LuaException(msg);
        }

        internal object[] Call(LuaBaseRef func, object[] args)
        {
            if (m_Lua == null) { throw new LuaException("the Lua state is closed"); }
            int top = m_Lua.GetTop();
            func.Push(m_L);
            foreach (object arg in args) { ToLua.Push(m_L, arg); }
            PCall(args.Length, -1);
            object[] results = new object[m_Lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++) { results[i] = ToLua.ToVarObject(m_L, top + 1 + i); }
            m_Lua.SetTop(top);
            return results;
        }

        /// <summary>Adds a folder where DoFile and require look for Lua files.</summary>
        public void AddSearchPath(string path)
        {
            m_SearchPaths.Add(path);
            GetTable("package")["path"] = string.Join(";", m_SearchPaths.Select(p => Path.Combine(p, "?.lua")));
        }

        /// <summary>Runs a Lua file from the search paths; a Lua error is thrown as LuaException.</summary>
        public void DoFile(string fileName)
        {
            string file = m_SearchPaths.Select(p => Path.Combine(p, fileName)).FirstOrDefault(File.Exists);
            if (file == null) { throw new LuaException("cannot open " + fileName); }
            Load(File.ReadAllBytes(file), "@" + fileName);
            PCall(0, 0);
        }

        /// <summary>Lua's require.</summary>
        public void Require(string name)
        {
            GetFunction("require").Call(name);
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Load(Encoding.UTF8.GetBytes(chunk), chunkName);
            PCall(0, 0);
        }

        /// <summary>The value at a dotted path from the globals ("Module.field"), or null.</summary>
        public object this[string path]
        {
            // This indexer only reads, unlike ToLua's LuaState indexer, which also has a setter
            // that assigns a value at a dotted path.
            get { return m_GetPath.Call(path)[0]; }
        }

        /// <summary>
        /// Unlike ToLua's GetFunction and GetTable, these take no beLogMiss argument and log
        /// nothing when the name is missing; both just give null.
        /// </summary>
        public LuaFunction GetFunction(string name) { return this[name] as LuaFunction; }
        public LuaTable GetTable(string name) { return this[name] as LuaTable; }

        public void Dispose()
        {
            if (m_Lua == null) { return; }
            s_States.Remove(m_L);
            m_Lua.Close();
            m_Lua = null;
        }

        // Class registration, as the wraps call it.

        /// <summary>Creates a class table and metatable; leaves the class table on the stack and returns the metatable's ref.</summary>
        int NewClass(string name)
        {
            m_Lua.RawGetInteger(LuaRegistry.Index, m_NewClass);
            PCall(0, 2);
            int mt = m_Lua.Ref(LuaRegistry.Index);
            SetField(mt, "__name", () => LuaDLL.lua_pushstring(m_L, name));
            SetField(mt, "__tostring", () => PushFunction(ToLua.op_ToString));
            return mt;
        }

        /// <summary>Sets table[key] (or table[sub][key]) to the value pushed by push, raw.</summary>
        void SetField(int table, string key, Action push, string sub = null)
        {
            m_Lua.RawGetInteger(LuaRegistry.Index, table);
            if (sub != null)
            {
                LuaDLL.lua_pushstring(m_L, sub);
                m_Lua.RawGet(-2);
            }
            LuaDLL.lua_pushstring(m_L, key);
            push();
            m_Lua.RawSet(-3);
            m_Lua.Pop(sub != null ? 2 : 1);
        }

        void SetGlobal(string name)
        {
            m_Lua.PushGlobalTable();
            LuaDLL.lua_pushstring(m_L, name);
            m_Lua.PushCopy(-3);
            m_Lua.RawSet(-3);
            m_Lua.Pop(1);
            m_Table = m_Lua.Ref(LuaRegistry.Index);
        }

        /// <summary>Starts a class: a global table (name, else the type's name) and a metatable for its objects.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            m_Class = new ClassInfo { baseType = baseType };
            m_Class.mt = NewClass(name ?? t.Name);
            SetGlobal(name ?? t.Name);
            m_Classes[t] = m_Class;
        }

        /// <summary>Links every class to its nearest registered base class.</summary>
        public void EndClass()
        {
            foreach (ClassInfo c in m_Classes.Values)
            {
                Type b = c.baseType;
                while (b != null && !m_Classes.ContainsKey(b)) { b = b.BaseType; }
                SetField(c.mt, "base", () =>
                {
                    if (b == null) { m_Lua.PushNil(); }
                    else { m_Lua.RawGetInteger(LuaRegistry.Index, m_Classes[b].mt); }
                });
            }
            m_MetaOfType.Clear();
            m_Class = null;
        }

        /// <summary>Starts a plain global table of functions.</summary>
        public void BeginStaticLibs(string name)
        {
            m_Lua.NewTable();
            SetGlobal(name);
        }

        /// <summary>
        /// The body is empty because SetGlobal in BeginStaticLibs has already taken the table off
        /// the stack, the pop that ToLua's EndStaticLibs does itself.
        /// </summary>
        public void EndStaticLibs() { }

        /// <summary>A function of the table; __eq, __tostring and the like go to the objects' metatable.</summary>
        public void RegFunction(string name, LuaCSFunction fn)
        {
            int table = m_Class != null && name.StartsWith("__") ? m_Class.mt : m_Table;
            SetField(table, name, () => PushFunction(fn));
        }

        /// <summary>A field or property: the getter gets (obj), the setter (obj, value).</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) { SetField(m_Class.mt, name, () => PushFunction(get), "get"); }
            if (set != null) { SetField(m_Class.mt, name, () => PushFunction(set), "set"); }
        }

        public void RegConstant(string name, double value)
        {
            SetField(m_Table, name, () => LuaDLL.lua_pushnumber(m_L, value));
        }

        // Objects and delegates.

        internal object GetObject(IntPtr L, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(pos) != LuaType.UserData) { return null; }
            m_Objects.TryGetValue(lua.ToUserData(pos), out object o);
            return o;
        }

        /// <summary>Pushes the one userdata of o, made with the metatable of its nearest registered class.</summary>
        internal void PushObject(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Get(L);
            if (o is Delegate d && m_DelegateFunctions.TryGetValue(d, out LuaFunction f))
            {
                f.Push(L);
                return;
            }
            if (m_Refs.TryGetValue(o, out int r))
            {
                lua.RawGetInteger(LuaRegistry.Index, r);
                return;
            }
            m_Objects[lua.NewUserData(IntPtr.Size)] = o;
            lua.RawGetInteger(LuaRegistry.Index, MetaOf(o.GetType()));
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            m_Refs[o] = lua.Ref(LuaRegistry.Index);
        }

        int MetaOf(Type type)
        {
            if (m_MetaOfType.TryGetValue(type, out int mt)) { return mt; }
            mt = m_DefaultMeta;
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (m_Classes.TryGetValue(t, out ClassInfo c)) { mt = c.mt; break; }
            }
            m_MetaOfType[type] = mt;
            return mt;
        }

        /// <summary>The delegate of type for the Lua function at pos, made once per function and type.</summary>
        internal Delegate GetDelegate(Type type, IntPtr L, int pos)
        {
            var key = new KeyValuePair<IntPtr, Type>(LuaDLL.Get(L).ToPointer(pos), type);
            if (m_Delegates.TryGetValue(key, out Delegate d)) { return d; }
            LuaFunction func = new LuaFunction(this, L, pos);
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
            Expression body = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("DelegateCall", BindingFlags.Instance | BindingFlags.NonPublic), args);
            if (invoke.ReturnType != typeof(void)) { body = Expression.Convert(body, invoke.ReturnType); }
            d = Expression.Lambda(type, body, ps).Compile();
            m_Delegates[key] = d;
            m_DelegateFunctions[d] = func;
            return d;
        }
    }
}
