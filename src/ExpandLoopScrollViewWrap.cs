/*
 * Exposes ExpandLoopScrollView to Lua through ToLua: Register declares the class with
 * UILoopScrollView as its base and binds each Lua-visible method and field to a static callback in
 * this class. Every callback reads its arguments from the Lua stack, with the view itself at index
 * 1, calls the matching member, and returns how many values it pushed back. Init and ShowList
 * accept several call shapes from Lua, resolved by stack size and argument types. Any exception,
 * including one caused by a wrong argument type, is turned into a Lua error instead of escaping
 * into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ExpandLoopScrollViewWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar
		// between them is attached to the class opened here.
		L.BeginClass(typeof(ExpandLoopScrollView), typeof(UILoopScrollView), null);
		L.RegFunction("Init", new LuaCSFunction(ExpandLoopScrollViewWrap.Init));
		L.RegFunction("ShowList", new LuaCSFunction(ExpandLoopScrollViewWrap.ShowList));
		L.RegFunction("OnClickCell", new LuaCSFunction(ExpandLoopScrollViewWrap.OnClickCell));
		L.RegFunction("OnClickExpand", new LuaCSFunction(ExpandLoopScrollViewWrap.OnClickExpand));
		// __eq lets Lua's == operator compare two wrapped views through op_Equality below.
		L.RegFunction("__eq", new LuaCSFunction(ExpandLoopScrollViewWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter and a setter so Lua can both read and assign the field.
		L.RegVar("m_ExpandButton", new LuaCSFunction(ExpandLoopScrollViewWrap.get_m_ExpandButton), new LuaCSFunction(ExpandLoopScrollViewWrap.set_m_ExpandButton));
		L.RegVar("m_BackgroundMargin", new LuaCSFunction(ExpandLoopScrollViewWrap.get_m_BackgroundMargin), new LuaCSFunction(ExpandLoopScrollViewWrap.set_m_BackgroundMargin));
		L.RegVar("m_IsExpand", new LuaCSFunction(ExpandLoopScrollViewWrap.get_m_IsExpand), new LuaCSFunction(ExpandLoopScrollViewWrap.set_m_IsExpand));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, which ahead-of-time compiled platforms
	/// such as iOS need before a static method can be handed to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts the view itself, so count is one more than the Lua arguments:
			// view:Init(f) gives 2 and view:Init(f, g, h) gives 4.
			int count = LuaDLL.lua_gettop(L);
			// Branches are tried in order and the first whose count and argument types match wins;
			// for each count the Action<GameObject, GameObject, int, int> form is tested before
			// the Action<GameObject, int> form.
			if (count == 2 && TypeChecker.CheckTypes<Action<GameObject, GameObject, int, int>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, GameObject, int, int> updateExpandCell = (Action<GameObject, GameObject, int, int>)ToLua.CheckDelegate<Action<GameObject, GameObject, int, int>>(L, 2);
				expandLoopScrollView.Init(updateExpandCell);
				// Init returns nothing, so no values are pushed and 0 is reported to Lua.
				result = 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<Action<GameObject, int>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				expandLoopScrollView.Init(updateCell);
				result = 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<Action<GameObject, GameObject, int, int>, Action<GameObject, GameObject, int, int>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, GameObject, int, int> updateCell = (Action<GameObject, GameObject, int, int>)ToLua.CheckDelegate<Action<GameObject, GameObject, int, int>>(L, 2);
				// The delegate at stack index 3 becomes updateExpandCell, while index 2 is the
				// ordinary cell updater.
				Action<GameObject, GameObject, int, int> updateExpandCell = (Action<GameObject, GameObject, int, int>)ToLua.CheckDelegate<Action<GameObject, GameObject, int, int>>(L, 3);
				expandLoopScrollView.Init(updateCell, updateExpandCell);
				result = 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<Action<GameObject, int>, Action<GameObject, int>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				Action<GameObject, int> updateExpandCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 3);
				expandLoopScrollView.Init(updateCell, updateExpandCell);
				result = 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<Action<GameObject, GameObject, int, int>, Action<GameObject, GameObject, int, int>, Action<int, bool, GameObject>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, GameObject, int, int> updateCell = (Action<GameObject, GameObject, int, int>)ToLua.CheckDelegate<Action<GameObject, GameObject, int, int>>(L, 2);
				Action<GameObject, GameObject, int, int> updateExpandCell = (Action<GameObject, GameObject, int, int>)ToLua.CheckDelegate<Action<GameObject, GameObject, int, int>>(L, 3);
				// The onExpand callback at index 4, taking an int, a bool and a GameObject, has
				// the same type in both four-argument branches.
				Action<int, bool, GameObject> onExpand = (Action<int, bool, GameObject>)ToLua.CheckDelegate<Action<int, bool, GameObject>>(L, 4);
				expandLoopScrollView.Init(updateCell, updateExpandCell, onExpand);
				result = 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<Action<GameObject, int>, Action<GameObject, int>, Action<int, bool, GameObject>>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				Action<GameObject, int> updateExpandCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 3);
				Action<int, bool, GameObject> onExpand = (Action<int, bool, GameObject>)ToLua.CheckDelegate<Action<int, bool, GameObject>>(L, 4);
				expandLoopScrollView.Init(updateCell, updateExpandCell, onExpand);
				result = 0;
			}
			else
			{
				// Reached for any other count or argument combination; luaL_throw raises a Lua
				// error carrying this message.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ExpandLoopScrollView.Init");
			}
		}
		catch (Exception e)
		{
			// Exceptions from the checks or from Init itself are reported as a Lua error rather
			// than crossing back into native code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowList(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// An int is tested before a string, so a numeric argument is handled as a count first.
			if (count == 2 && TypeChecker.CheckTypes<int>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				// lua_tonumber yields a double and the cast to int drops any fractional part, so a
				// value of 3.9 would become 3.
				int datacount = (int)LuaDLL.lua_tonumber(L, 2);
				expandLoopScrollView.ShowList(datacount);
				result = 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
				string prefab = ToLua.ToString(L, 2);
				expandLoopScrollView.ShowList(prefab);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ExpandLoopScrollView.ShowList");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClickCell(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument after the view is required; CheckArgsCount raises an error for
			// any other count.
			ToLua.CheckArgsCount(L, 2);
			ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
			// CheckObject rejects a value of another type before OnClickCell is reached.
			GameObject obj = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			expandLoopScrollView.OnClickCell(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClickExpand(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)ToLua.CheckObject<ExpandLoopScrollView>(L, 1);
			// luaL_checknumber raises an error unless the argument is a number, and the cast drops
			// its fractional part, so 2.5 gives index 2.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			expandLoopScrollView.OnClickExpand(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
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
			// ToObject is used instead of a checked read so either side may be any Unity object; a
			// value of another type makes the cast throw and is reported as an error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, which also treats a destroyed object as
			// equal to null.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so 1 is returned.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ExpandButton(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass whatever was read to
		// toluaL_exception together with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If index 1 held nil, obj is null and the field read throws, which the catch reports;
			// a value of another type makes the cast throw instead.
			GameObject mExpandButton = ((ExpandLoopScrollView)obj).m_ExpandButton;
			ToLua.PushSealed<GameObject>(L, mExpandButton);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ExpandButton on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_BackgroundMargin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			float mBackgroundMargin = ((ExpandLoopScrollView)obj).m_BackgroundMargin;
			// The float field widens to the double that lua_pushnumber takes without losing
			// precision.
			LuaDLL.lua_pushnumber(L, mBackgroundMargin);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_BackgroundMargin on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IsExpand(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			bool mIsExpand = ((ExpandLoopScrollView)obj).m_IsExpand;
			LuaDLL.lua_pushboolean(L, mIsExpand);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_IsExpand on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ExpandButton(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)obj;
			// The new value is checked before the field is touched, so a wrong type leaves
			// m_ExpandButton unchanged.
			GameObject mExpandButton = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			expandLoopScrollView.m_ExpandButton = mExpandButton;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ExpandButton on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_BackgroundMargin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)obj;
			// luaL_checknumber yields a double that is narrowed to float, so a value such as 0.1
			// is stored as the nearest float.
			float mBackgroundMargin = (float)LuaDLL.luaL_checknumber(L, 2);
			expandLoopScrollView.m_BackgroundMargin = mBackgroundMargin;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_BackgroundMargin on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IsExpand(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandLoopScrollView expandLoopScrollView = (ExpandLoopScrollView)obj;
			// The value is read and checked before assignment, so a rejected argument leaves
			// m_IsExpand as it was.
			bool mIsExpand = LuaDLL.luaL_checkboolean(L, 2);
			expandLoopScrollView.m_IsExpand = mIsExpand;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_IsExpand on a nil value");
		}
		return result;
	}
}
