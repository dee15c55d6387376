/*
 * Exposes the ProjectSetting singleton's fields to Lua as readable and writable properties, linked
 * in Lua to its MonoSingleton<ProjectSetting> base. Each getter takes the instance from stack slot
 * 1, reads one field and pushes it as the matching Lua type. Each setter reads the instance the
 * same way, checks the new value in slot 2 and assigns it. Equality and tostring are wired to Lua
 * metamethods, and C# exceptions are turned into Lua errors by toluaL_exception rather than
 * escaping.
 */
using System;
using LuaInterface;

public class ProjectSettingWrap
{
	public static void Register(LuaState L)
	{
		// Passing the base type links this class to MonoSingleton<ProjectSetting> in Lua, so
		// members not registered here are looked up there.
		L.BeginClass(typeof(ProjectSetting), typeof(MonoSingleton<ProjectSetting>));
		// __eq makes Lua's == on two wrapped objects use the UnityEngine.Object comparison in
		// op_Equality instead of raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so a Lua read of setting.showLog calls
		// get_showLog and an assignment such as setting.showLog = true calls set_showLog.
		L.RegVar("localMode", get_localMode, set_localMode);
		L.RegVar("showLog", get_showLog, set_showLog);
		L.RegVar("unpackMode", get_unpackMode, set_unpackMode);
		L.RegVar("androidVersion", get_androidVersion, set_androidVersion);
		L.RegVar("androidBuild", get_androidBuild, set_androidBuild);
		L.RegVar("iosVersion", get_iosVersion, set_iosVersion);
		L.RegVar("iosBuild", get_iosBuild, set_iosBuild);
		L.RegVar("packageVersion", get_packageVersion, set_packageVersion);
		L.RegVar("commonResVer", get_commonResVer, set_commonResVer);
		L.RegVar("debugResHotURL", get_debugResHotURL, set_debugResHotURL);
		L.RegVar("debugConfigURL", get_debugConfigURL, set_debugConfigURL);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of a checked read, so a nil operand becomes null, while a
			// value that is not a UnityEngine.Object fails the cast and is reported through the
			// catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object overloads ==, so a destroyed object compares equal to null, and
			// two nil operands compare equal.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_localMode(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception together with
		// the nil-index message naming this field.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The cast throws if slot 1 holds something other than a ProjectSetting, and a null
			// obj throws on the field read; both cases end in the catch.
			ProjectSetting obj = (ProjectSetting)o;
			bool ret = obj.localMode;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showLog(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			bool ret = obj.showLog;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index showLog on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unpackMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			UnpackMode ret = obj.unpackMode;
			// The enum has no direct Lua primitive, so it goes through ToLua.Push rather than a
			// LuaDLL push call.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index unpackMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_androidVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			string ret = obj.androidVersion;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index androidVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_androidBuild(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			int ret = obj.androidBuild;
			// androidBuild is an int while iosBuild is a string, so the two build fields are
			// pushed and checked differently.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index androidBuild on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iosVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			string ret = obj.iosVersion;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iosVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iosBuild(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			string ret = obj.iosBuild;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iosBuild on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_packageVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			int ret = obj.packageVersion;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index packageVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_commonResVer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			int ret = obj.commonResVer;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index commonResVer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugResHotURL(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			string ret = obj.debugResHotURL;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debugResHotURL on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debugConfigURL(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			string ret = obj.debugConfigURL;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debugConfigURL on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_localMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			// luaL_checkboolean raises a Lua error when slot 2 is not a boolean, so the field is
			// left unchanged on a bad value.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.localMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index localMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showLog(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.showLog = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index showLog on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unpackMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			// CheckObject with the enum type rejects a slot-2 value that is not an UnpackMode
			// before anything is assigned.
			UnpackMode arg0 = (UnpackMode)ToLua.CheckObject(L, 2, typeof(UnpackMode));
			obj.unpackMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index unpackMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_androidVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.androidVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index androidVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_androidBuild(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			// A fractional Lua number is truncated by the int cast, so assigning 7.8 stores 7; the
			// same holds for packageVersion and commonResVer.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.androidBuild = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index androidBuild on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iosVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			// CheckString validates slot 2 as a string before the assignment, as in the other
			// string setters.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.iosVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iosVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iosBuild(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.iosBuild = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iosBuild on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_packageVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.packageVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index packageVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_commonResVer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.commonResVer = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index commonResVer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugResHotURL(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			// Like every setter here, this returns 0 because an assignment hands no values back to
			// Lua.
			obj.debugResHotURL = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debugResHotURL on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debugConfigURL(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ProjectSetting obj = (ProjectSetting)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.debugConfigURL = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debugConfigURL on a nil value");
		}
	}
}
