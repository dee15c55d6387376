/*
 * Exposes ExpandTipsLoopScrollView to Lua through ToLua, registering it with UILoopScrollView as
 * its base and binding its Lua-visible methods, equality, string conversion and fields to static
 * callbacks. Each callback takes the view from stack index 1, reads the remaining arguments, calls
 * the member and returns the number of values it pushed. Init is resolved by argument count alone
 * and ShowList by argument type. Errors and exceptions are reported to Lua rather than escaping
 * into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ExpandTipsLoopScrollViewWrap
{
	public static void Register(LuaState L)
	{
		// Naming UILoopScrollView as the base lets Lua look up members registered for that class
		// on this view as well.
		L.BeginClass(typeof(ExpandTipsLoopScrollView), typeof(UILoopScrollView), null);
		L.RegFunction("Init", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.Init));
		L.RegFunction("ShowList", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.ShowList));
		L.RegFunction("OnClickCell", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.OnClickCell));
		L.RegFunction("__eq", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each field gets a getter and a setter so Lua can both read and assign it.
		L.RegVar("m_ExpandTips", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.get_m_ExpandTips), new LuaCSFunction(ExpandTipsLoopScrollViewWrap.set_m_ExpandTips));
		L.RegVar("m_Arrow", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.get_m_Arrow), new LuaCSFunction(ExpandTipsLoopScrollViewWrap.set_m_Arrow));
		L.RegVar("m_TipsSpacing", new LuaCSFunction(ExpandTipsLoopScrollViewWrap.get_m_TipsSpacing), new LuaCSFunction(ExpandTipsLoopScrollViewWrap.set_m_TipsSpacing));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Only the count selects the overload here: view:Init(f) gives 2, adding
			// onArrowDirChange gives 3, adding onExpand gives 4; CheckDelegate then validates each
			// argument and throws on a mismatch.
			int count = LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				expandTipsLoopScrollView.Init(updateCell);
				result = 0;
			}
			else if (count == 3)
			{
				ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				// The third stack slot is always read as onArrowDirChange, so passing onExpand
				// also requires a value in that slot.
				Action<GameObject, int> onArrowDirChange = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 3);
				expandTipsLoopScrollView.Init(updateCell, onArrowDirChange);
				result = 0;
			}
			else if (count == 4)
			{
				ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
				Action<GameObject, int> updateCell = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 2);
				Action<GameObject, int> onArrowDirChange = (Action<GameObject, int>)ToLua.CheckDelegate<Action<GameObject, int>>(L, 3);
				Action<int, bool, GameObject> onExpand = (Action<int, bool, GameObject>)ToLua.CheckDelegate<Action<int, bool, GameObject>>(L, 4);
				expandTipsLoopScrollView.Init(updateCell, onArrowDirChange, onExpand);
				result = 0;
			}
			else
			{
				// Any other count, including a call with no callback at all, raises this Lua
				// error.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ExpandTipsLoopScrollView.Init");
			}
		}
		catch (Exception e)
		{
			// Exceptions from the delegate checks or from Init itself become a Lua error.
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
			// A number argument is tested first and goes to ShowList(int); the string branch is
			// tried only if that check fails.
			if (count == 2 && TypeChecker.CheckTypes<int>(L, 2))
			{
				ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
				// The cast to int drops any fractional part, so 4.8 would become 4.
				int datacount = (int)LuaDLL.lua_tonumber(L, 2);
				expandTipsLoopScrollView.ShowList(datacount);
				result = 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
				string prefab = ToLua.ToString(L, 2);
				expandTipsLoopScrollView.ShowList(prefab);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ExpandTipsLoopScrollView.ShowList");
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
			// Requires the view plus exactly one GameObject; any other count raises an error
			// before OnClickCell runs.
			ToLua.CheckArgsCount(L, 2);
			ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)ToLua.CheckObject<ExpandTipsLoopScrollView>(L, 1);
			GameObject obj = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			expandTipsLoopScrollView.OnClickCell(obj);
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
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == also treats a destroyed object as equal to null.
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
	private static int get_m_ExpandTips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// If index 1 is nil the field read throws and is reported with the nil-index message;
			// obj is kept outside the try for that report.
			obj = ToLua.ToObject(L, 1);
			GameObject mExpandTips = ((ExpandTipsLoopScrollView)obj).m_ExpandTips;
			ToLua.PushSealed<GameObject>(L, mExpandTips);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ExpandTips on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_Arrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GameObject mArrow = ((ExpandTipsLoopScrollView)obj).m_Arrow;
			ToLua.PushSealed<GameObject>(L, mArrow);
			// One value is pushed, so 1 is returned.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_Arrow on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_TipsSpacing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			float mTipsSpacing = ((ExpandTipsLoopScrollView)obj).m_TipsSpacing;
			// The float field widens to double exactly before being pushed.
			LuaDLL.lua_pushnumber(L, mTipsSpacing);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_TipsSpacing on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ExpandTips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)obj;
			// The value is validated before assignment, so a non-GameObject argument leaves
			// m_ExpandTips unchanged.
			GameObject mExpandTips = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			expandTipsLoopScrollView.m_ExpandTips = mExpandTips;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ExpandTips on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_Arrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)obj;
			// As with m_ExpandTips, a rejected argument leaves m_Arrow unchanged.
			GameObject mArrow = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			expandTipsLoopScrollView.m_Arrow = mArrow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_Arrow on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_TipsSpacing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ExpandTipsLoopScrollView expandTipsLoopScrollView = (ExpandTipsLoopScrollView)obj;
			// The Lua number is narrowed from double to float, keeping about seven significant
			// digits of the spacing.
			float mTipsSpacing = (float)LuaDLL.luaL_checknumber(L, 2);
			expandTipsLoopScrollView.m_TipsSpacing = mTipsSpacing;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_TipsSpacing on a nil value");
		}
		return result;
	}
}
