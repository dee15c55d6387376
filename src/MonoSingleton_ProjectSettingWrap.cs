/*
 * Exposes MonoSingleton<ProjectSetting> to Lua as the class MonoSingleton_ProjectSetting,
 * registered with MonoBehaviour as its base. Register must run before Lua uses the class. It binds
 * the instance methods Create and Init, the __eq and __tostring metamethods, and a read-only
 * instance property. Each callback converts stack arguments, calls into the singleton and maps
 * exceptions to Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class MonoSingleton_ProjectSettingWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MonoSingleton<ProjectSetting>), typeof(MonoBehaviour), "MonoSingleton_ProjectSetting");
		L.RegFunction("Create", new LuaCSFunction(MonoSingleton_ProjectSettingWrap.Create));
		L.RegFunction("Init", new LuaCSFunction(MonoSingleton_ProjectSettingWrap.Init));
		L.RegFunction("__eq", new LuaCSFunction(MonoSingleton_ProjectSettingWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("instance", new LuaCSFunction(MonoSingleton_ProjectSettingWrap.get_instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Create(IntPtr L)
	{
		int result;
		try
		{
			// The target object is taken from argument 1, so Lua calls this as obj:Create().
			// Nothing is pushed, hence the return value of 0.
			ToLua.CheckArgsCount(L, 1);
			((MonoSingleton<ProjectSetting>)ToLua.CheckObject<MonoSingleton<ProjectSetting>>(L, 1)).Create();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Same pattern as Create: the object comes from argument 1, and nothing is returned.
			ToLua.CheckArgsCount(L, 1);
			((MonoSingleton<ProjectSetting>)ToLua.CheckObject<MonoSingleton<ProjectSetting>>(L, 1)).Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used rather than CheckObject, so nil becomes null and comparing with nil
			// works. The comparison uses UnityEngine.Object's == operator, under which a destroyed
			// object equals null.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		int result;
		try
		{
			// Registered with a null setter, so Lua can read instance but cannot assign it.
			ToLua.Push(L, (UnityEngine.Object)MonoSingleton<ProjectSetting>.instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
