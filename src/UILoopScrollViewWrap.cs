/*
 * Exposes the UILoopScrollView component to Lua scripts through the ToLua binding layer. Register
 * builds a Lua class table and maps each script-visible name to a static callback. Each callback
 * reads its arguments from the Lua stack, converts them to CLR values and calls the matching
 * member of the component. It then returns how many results it pushed. Register has to run against
 * a LuaState before scripts can use these names. Every callback catches its exceptions and reports
 * them to Lua as errors, so none cross the native boundary.
 */
using System;
using LuaInterface;

public class UILoopScrollViewWrap
{
	/// <summary>
	/// Everything registered between BeginClass and EndClass belongs to the UILoopScrollView table,
	/// so that pair has to bracket all the RegFunction and RegVar calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second argument names UnityEngine.MonoBehaviour as the base type, which links this
		// class table beneath the MonoBehaviour one.
		L.BeginClass(typeof(UILoopScrollView), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("UpdateList", new LuaCSFunction(UpdateList));
		L.RegFunction("UpdateCell", new LuaCSFunction(UpdateCell));
		L.RegFunction("ShowList", new LuaCSFunction(ShowList));
		L.RegFunction("UpdateSize", new LuaCSFunction(UpdateSize));
		L.RegFunction("DisposeAll", new LuaCSFunction(DisposeAll));
		L.RegFunction("OnClickCell", new LuaCSFunction(OnClickCell));
		L.RegFunction("OnClickExpand", new LuaCSFunction(OnClickExpand));
		L.RegFunction("SetToPageIndex", new LuaCSFunction(SetToPageIndex));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(OnBeginDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(OnEndDrag));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		// Binds the Lua == operator to op_Equality and tostring() to ToLua's shared string
		// conversion.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter, so reading or assigning this field in Lua goes
		// straight to the component's field.
		L.RegVar("m_PointingFirstArrow", new LuaCSFunction(get_m_PointingFirstArrow), new LuaCSFunction(set_m_PointingFirstArrow));
		L.RegVar("m_PointingEndArrow", new LuaCSFunction(get_m_PointingEndArrow), new LuaCSFunction(set_m_PointingEndArrow));
		L.RegVar("m_Direction", new LuaCSFunction(get_m_Direction), new LuaCSFunction(set_m_Direction));
		L.RegVar("m_IsShowArrow", new LuaCSFunction(get_m_IsShowArrow), new LuaCSFunction(set_m_IsShowArrow));
		L.RegVar("m_Row", new LuaCSFunction(get_m_Row), new LuaCSFunction(set_m_Row));
		L.RegVar("m_RowSpacing", new LuaCSFunction(get_m_RowSpacing), new LuaCSFunction(set_m_RowSpacing));
		L.RegVar("m_ColSpacing", new LuaCSFunction(get_m_ColSpacing), new LuaCSFunction(set_m_ColSpacing));
		L.RegVar("m_CellGameObject", new LuaCSFunction(get_m_CellGameObject), new LuaCSFunction(set_m_CellGameObject));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method as a LuaCSFunction under
	/// ahead-of-time compilation. Init selects its overload by the number of stack slots, where
	/// slot 1 holds the component. For example, obj:Init(f) gives count 2 and uses the one-delegate
	/// overload. Adding a second Action&lt;GameObject,int&gt; gives count 3. Adding a third
	/// delegate of type Action&lt;int,bool,GameObject&gt; gives count 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
				System.Action<UnityEngine.GameObject,System.Int32> arg0 = (System.Action<UnityEngine.GameObject,System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.Int32>>(L, 2);
				obj.Init(arg0);
				return 0;
			}
			else if (count == 3)
			{
				UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
				System.Action<UnityEngine.GameObject,System.Int32> arg0 = (System.Action<UnityEngine.GameObject,System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.Int32>>(L, 2);
				System.Action<UnityEngine.GameObject,System.Int32> arg1 = (System.Action<UnityEngine.GameObject,System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.Int32>>(L, 3);
				obj.Init(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
				System.Action<UnityEngine.GameObject,System.Int32> arg0 = (System.Action<UnityEngine.GameObject,System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.Int32>>(L, 2);
				System.Action<UnityEngine.GameObject,System.Int32> arg1 = (System.Action<UnityEngine.GameObject,System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.Int32>>(L, 3);
				System.Action<System.Int32,System.Boolean,UnityEngine.GameObject> arg2 = (System.Action<System.Int32,System.Boolean,UnityEngine.GameObject>)ToLua.CheckDelegate<System.Action<System.Int32,System.Boolean,UnityEngine.GameObject>>(L, 4);
				obj.Init(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// When the count is anything other than 2, 3 or 4, no overload matches, and Lua
				// gets an error that names the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UILoopScrollView.Init");
			}
		}
		catch (Exception e)
		{
			// Converts any managed exception from argument checking or from the call into a Lua
			// error. The return value is passed back to the Lua runtime.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// CheckArgsCount requires exactly one slot, the component, so an extra argument also raises a
	/// Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			obj.UpdateList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateCell(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			// luaL_checknumber returns a double, and the int cast truncates toward zero, so an
			// index of 2.7 arrives as 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateCell(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ShowList picks its overload from the Lua type in slot 2. The number test runs before the
	/// string test, so a numeric value always goes to the int overload.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowList(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes<System.Int32>(L, 2))
			{
				UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
				// The condition has already confirmed the type, so the unchecked lua_tonumber read
				// is enough here.
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				obj.ShowList(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<System.String>(L, 2))
			{
				UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
				// Reads the argument as a string for the string overload of ShowList.
				string arg0 = ToLua.ToString(L, 2);
				obj.ShowList(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UILoopScrollView.ShowList");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// UpdateSize takes only the component and forwards the call with no arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateSize(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			obj.UpdateSize();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// DisposeAll takes only the component. Its effect on the component's cells depends on
	/// UILoopScrollView itself.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisposeAll(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			obj.DisposeAll();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnClickCell(IntPtr L)
	{
		try
		{
			// Slot 2 must hold a UnityEngine.GameObject, and CheckObject raises a Lua error for
			// any other type.
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.OnClickCell(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnClickExpand(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			// The argument is truncated to an int in the same way as UpdateCell's index.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.OnClickExpand(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetToPageIndex(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			// The page index is read as a number and truncated toward zero before SetToPageIndex
			// receives it.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetToPageIndex(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnBeginDrag(IntPtr L)
	{
		try
		{
			// The drag callbacks each need a PointerEventData in slot 2, so Lua can forward
			// pointer events to the component.
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnBeginDrag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDrag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnDrag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnEndDrag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILoopScrollView obj = (UILoopScrollView)ToLua.CheckObject<UILoopScrollView>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnEndDrag(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetActive is static, so no component occupies slot 1. Lua calls it as
	/// UILoopScrollView.SetActive(go, flag), with the GameObject in slot 1 and a boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			// luaL_checkboolean raises a Lua error when slot 2 does not hold a boolean.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			UILoopScrollView.SetActive(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// op_Equality reads both operands with ToObject rather than a checked read. It casts them to
	/// UnityEngine.Object, so a value of some other type throws InvalidCastException, and the catch
	/// reports it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is Unity's overloaded == for Object, so a destroyed object compares equal to
			// null here. Plain reference equality would not behave that way.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// Returns 1 because the boolean result is the only value pushed.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each getter declares o before the try so the catch can still reach it. The catch passes the
	/// receiver to toluaL_exception together with a field-specific message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_PointingFirstArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			// When slot 1 is nil, obj is null, and the field read below throws
			// NullReferenceException. A value of the wrong type throws InvalidCastException here
			// instead. The catch handles both cases.
			UILoopScrollView obj = (UILoopScrollView)o;
			UnityEngine.GameObject ret = obj.m_PointingFirstArrow;
			// PushSealed pushes the GameObject value for the sealed GameObject type.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PointingFirstArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_PointingEndArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			UnityEngine.GameObject ret = obj.m_PointingEndArrow;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PointingEndArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_Direction(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			Scroll_Direction ret = obj.m_Direction;
			// m_Direction is a Scroll_Direction value, so the general Push overload is used for
			// it.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Direction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_IsShowArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			bool ret = obj.m_IsShowArrow;
			// Pushes the flag as a Lua boolean.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsShowArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_Row(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			System.Int32 ret = obj.m_Row;
			// Pushes the Int32 row count as a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Row on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_RowSpacing(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			float ret = obj.m_RowSpacing;
			// The float spacing becomes a Lua number, which is stored as a double.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_RowSpacing on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_ColSpacing(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			float ret = obj.m_ColSpacing;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ColSpacing on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_CellGameObject(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			UnityEngine.GameObject ret = obj.m_CellGameObject;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_CellGameObject on a nil value");
		}
	}

	/// <summary>
	/// Each setter reads the receiver from slot 1 and the new value from slot 2. It assigns the
	/// field and returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_PointingFirstArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// CheckObject requires a GameObject in slot 2 and raises a Lua error for any other
			// type.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_PointingFirstArrow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PointingFirstArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_PointingEndArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_PointingEndArrow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PointingEndArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_Direction(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// CheckObject returns the enum boxed as an object, and the cast unboxes it to
			// Scroll_Direction before the assignment.
			Scroll_Direction arg0 = (Scroll_Direction)ToLua.CheckObject(L, 2, typeof(Scroll_Direction));
			obj.m_Direction = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Direction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_IsShowArrow(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// luaL_checkboolean raises a Lua error for any argument that is not a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.m_IsShowArrow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsShowArrow on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_Row(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// The row count is truncated toward zero, so assigning 3.9 from Lua stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_Row = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Row on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_RowSpacing(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// The Lua double is narrowed to float, so any precision beyond float range is lost.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_RowSpacing = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_RowSpacing on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_ColSpacing(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// The column spacing is narrowed to float in the same way as m_RowSpacing.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_ColSpacing = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ColSpacing on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_CellGameObject(IntPtr L)
	{
        object o = null;
		try
		{
            o = ToLua.ToObject(L, 1);
			UILoopScrollView obj = (UILoopScrollView)o;
			// The value must be a GameObject. It is written directly into m_CellGameObject, and
			// nothing in this method acts on the new value.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_CellGameObject = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_CellGameObject on a nil value");
		}
	}
}
