/*
 * Exposes the static NotifySystem message API to Lua as a static library of the same name. Once
 * Register has run against a LuaState, each entry point reads its arguments off the Lua stack,
 * forwards them to the matching NotifySystem method, and returns how many results it pushed back
 * to Lua.
 */
using System;
using LuaInterface;

public class NotifySystemWrap
{
	public static void Register(LuaState L)
	{
		// Functions are only collected between BeginStaticLibs and EndStaticLibs, so any new entry
		// point must be registered inside this pair.
		L.BeginStaticLibs("NotifySystem");
		L.RegFunction("Send", Send);
		L.RegFunction("Listening", Listening);
		L.RegFunction("HasListening", HasListening);
		L.RegFunction("RemoveListening", RemoveListening);
		L.RegFunction("RemoveMessage", RemoveMessage);
		L.RegFunction("RemoveAll", RemoveAll);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Send(IntPtr L)
	{
		try
		{
			// The argument count picks the form: one argument sends with a null payload, two pass
			// the second value as the payload, and any other count raises a Lua error;
			// NotifySystem.Send(3) in Lua becomes NotifySystem.Send(3, null).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// The int cast truncates, so 3.9 becomes 3.
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				NotifySystem.Send(arg0, null);
				return 0;
			}
			else if (count == 2)
			{
				System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				// ToVarObject accepts any Lua value, so the payload is not type-checked here.
				Object arg1 = ToLua.ToVarObject(L, 2);
				NotifySystem.Send(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: NotifySystem.Send");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Listening(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			// The second argument must convert to Action<Object>, or CheckDelegate raises a Lua
			// error before NotifySystem is reached.
			System.Action<Object> arg1 = (System.Action<Object>)ToLua.CheckDelegate<System.Action<Object>>(L, 2);
			NotifySystem.Listening(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasListening(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			System.Action<Object> arg1 = (System.Action<Object>)ToLua.CheckDelegate<System.Action<Object>>(L, 2);
			bool o = NotifySystem.HasListening(arg0, arg1);
			// HasListening is the only entry point here that returns a value; the others push
			// nothing and return 0.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveListening(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			System.Action<Object> arg1 = (System.Action<Object>)ToLua.CheckDelegate<System.Action<Object>>(L, 2);
			NotifySystem.RemoveListening(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			NotifySystem.RemoveMessage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAll(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			NotifySystem.RemoveAll();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
