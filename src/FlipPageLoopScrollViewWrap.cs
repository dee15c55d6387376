/*
 * Exposes FlipPageLoopScrollView to Lua through ToLua. Register builds a class table whose
 * function and field names map to the static callbacks below. Each callback reads self and any
 * argument from the Lua stack, calls or reads the C# member, and pushes any result back. Every
 * callback returns the number of values it pushed: 0 for methods and setters, and 1 for getters
 * and equality. Exceptions are caught inside each callback and turned into Lua errors with
 * toluaL_exception instead of leaving the callback. Register has to run against a LuaState before
 * Lua code uses these names.
 */
using System;
using LuaInterface;

public class FlipPageLoopScrollViewWrap
{
	/// <summary>
	/// BeginClass opens a class table with UILoopScrollView as its base, and EndClass closes it, so
	/// every RegFunction and RegVar call must sit between the two. RegVar pairs a getter and a
	/// setter under one field name. __eq and __tostring are installed as metamethods, so Lua's ==
	/// and tostring reach op_Equality and ToLua.op_ToString.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FlipPageLoopScrollView), typeof(UILoopScrollView));
		L.RegFunction("ShowList", new LuaCSFunction(ShowList));
		L.RegFunction("SetToPageIndex", new LuaCSFunction(SetToPageIndex));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(OnBeginDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(OnEndDrag));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("m_OnePageCount", new LuaCSFunction(get_m_OnePageCount), new LuaCSFunction(set_m_OnePageCount));
		L.RegVar("m_SlideSpeed", new LuaCSFunction(get_m_SlideSpeed), new LuaCSFunction(set_m_SlideSpeed));
		L.RegVar("m_IsMaxRange", new LuaCSFunction(get_m_IsMaxRange), new LuaCSFunction(set_m_IsMaxRange));
		L.RegVar("m_IsOpenNavIcon", new LuaCSFunction(get_m_IsOpenNavIcon), new LuaCSFunction(set_m_IsOpenNavIcon));
		L.RegVar("m_IconSize", new LuaCSFunction(get_m_IconSize), new LuaCSFunction(set_m_IconSize));
		L.RegVar("m_IconSpacing", new LuaCSFunction(get_m_IconSpacing), new LuaCSFunction(set_m_IconSpacing));
		L.RegVar("m_SelectIcon", new LuaCSFunction(get_m_SelectIcon), new LuaCSFunction(set_m_SelectIcon));
		L.RegVar("m_NormalIcon", new LuaCSFunction(get_m_NormalIcon), new LuaCSFunction(set_m_NormalIcon));
		L.RegVar("m_ObjNavigation", new LuaCSFunction(get_m_ObjNavigation), new LuaCSFunction(set_m_ObjNavigation));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as a native callback, which ahead-of-time
	/// compiled platforms need before the Lua runtime can call into it; every callback in this
	/// class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowList(IntPtr L)
	{
		try
		{
			// The stack holds self at index 1 and the argument at index 2, so a valid call has a
			// count of exactly 2; any other count falls to the error branch.
			int count = LuaDLL.lua_gettop(L);

			// The int test runs first, so a Lua number is routed to ShowList(int) before the
			// string overload is ever tried.
			if (count == 2 && TypeChecker.CheckTypes<int>(L, 2))
			{
				FlipPageLoopScrollView obj = (FlipPageLoopScrollView)ToLua.CheckObject<FlipPageLoopScrollView>(L, 1);
				// lua_tonumber yields a double and the cast truncates toward zero, so 3.9 becomes
				// 3 and -1.5 becomes -1.
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				obj.ShowList(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				FlipPageLoopScrollView obj = (FlipPageLoopScrollView)ToLua.CheckObject<FlipPageLoopScrollView>(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				obj.ShowList(arg0);
				return 0;
			}
			else
			{
				// Reached when the count is not 2 or the second value matches neither int nor
				// string; luaL_throw raises a Lua error carrying this message.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: FlipPageLoopScrollView.ShowList");
			}
		}
		catch (Exception e)
		{
			// Any C# exception, such as a failed self check or one thrown inside ShowList, is
			// reported to Lua here rather than unwinding into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToPageIndex(IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects any call that does not pass exactly self plus one index.
			ToLua.CheckArgsCount(L, 2);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)ToLua.CheckObject<FlipPageLoopScrollView>(L, 1);
			// luaL_checknumber raises a Lua error for a non-number, and the cast then truncates,
			// so 2.5 requests page index 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetToPageIndex(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)ToLua.CheckObject<FlipPageLoopScrollView>(L, 1);
			// Index 2 must be a PointerEventData object; CheckObject rejects anything else before
			// the drag handler runs.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnBeginDrag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Same shape as OnBeginDrag: self and one PointerEventData, both validated before
			// forwarding to the component.
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)ToLua.CheckObject<FlipPageLoopScrollView>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnEndDrag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both values are cast to UnityEngine.Object so that its overloaded == applies, which
			// also treats a destroyed object as equal to null. A value that is not a Unity object
			// makes the cast throw, and the call ends in the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			// The boolean is the single value left for Lua, hence the return of 1.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_OnePageCount(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception together with
		// the nil-index message. If ToObject yields null, the member access throws and the catch
		// sees o still null.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			int ret = ((FlipPageLoopScrollView)o).m_OnePageCount;
			// The int field goes out with lua_pushinteger; the float fields below use
			// lua_pushnumber instead.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_OnePageCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_SlideSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			float ret = ((FlipPageLoopScrollView)o).m_SlideSpeed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_SlideSpeed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IsMaxRange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			bool ret = ((FlipPageLoopScrollView)o).m_IsMaxRange;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsMaxRange on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IsOpenNavIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			bool ret = ((FlipPageLoopScrollView)o).m_IsOpenNavIcon;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsOpenNavIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IconSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			float ret = ((FlipPageLoopScrollView)o).m_IconSize;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IconSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_IconSpacing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			float ret = ((FlipPageLoopScrollView)o).m_IconSpacing;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IconSpacing on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_SelectIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((FlipPageLoopScrollView)o).m_SelectIcon;
			// Sprite is a sealed Unity type and is pushed with PushSealed, while the Transform
			// getter further down uses the general Push.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_SelectIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_NormalIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((FlipPageLoopScrollView)o).m_NormalIcon;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_NormalIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ObjNavigation(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Transform ret = ((FlipPageLoopScrollView)o).m_ObjNavigation;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ObjNavigation on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_OnePageCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			// Setters read the new value from index 2. luaL_checknumber errors on a non-number and
			// the cast truncates, so 4.8 stores 4.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_OnePageCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_OnePageCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_SlideSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			// The double from Lua is narrowed to float, which can drop precision but not the
			// value's rough magnitude.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_SlideSpeed = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_SlideSpeed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IsMaxRange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			// luaL_checkboolean reads index 2 as a boolean and raises a Lua error when that check
			// fails.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_IsMaxRange = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsMaxRange on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IsOpenNavIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_IsOpenNavIcon = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsOpenNavIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IconSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_IconSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IconSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_IconSpacing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_IconSpacing = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IconSpacing on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_SelectIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			// The non-generic CheckObject validates index 2 against Sprite before the cast, so a
			// wrongly typed value errors instead of being stored.
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.m_SelectIcon = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_SelectIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_NormalIcon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.m_NormalIcon = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_NormalIcon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ObjNavigation(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FlipPageLoopScrollView obj = (FlipPageLoopScrollView)o;
			// The generic CheckObject validates index 2 as a Transform before it is assigned.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.m_ObjNavigation = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ObjNavigation on a nil value");
		}
	}
}
