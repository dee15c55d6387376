/*
 * Exposes RadioButton, registered in Lua with UnityEngine.UI.Selectable as its base, to Lua: its
 * click handler, its IsTrue state, the GameObjects held in TrueOption and FalseOption, and the
 * OnValueChanged callback. Register installs the class; each callback then unwraps the RadioButton
 * from stack slot 1, forwards to the component and pushes any result back, with C# exceptions
 * turned into Lua errors.
 */
using System;
using LuaInterface;

public class RadioButtonWrap
{
	public static void Register(LuaState L)
	{
		// Naming Selectable as the base lets Lua resolve inherited Selectable members that are not
		// registered in this class.
		L.BeginClass(typeof(RadioButton), typeof(UnityEngine.UI.Selectable));
		L.RegFunction("OnPointerClick", OnPointerClick);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsTrue", get_IsTrue, set_IsTrue);
		L.RegVar("TrueOption", get_TrueOption, set_TrueOption);
		L.RegVar("FalseOption", get_FalseOption, set_FalseOption);
		L.RegVar("OnValueChanged", get_OnValueChanged, set_OnValueChanged);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Unlike the property accessors, this uses CheckObject, so a missing or wrongly typed
			// self raises a typed argument error before the call.
			RadioButton obj = (RadioButton)ToLua.CheckObject<RadioButton>(L, 1);
			// Lua must pass a PointerEventData as the second argument; any other value is rejected
			// here.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerClick(arg0);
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
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Because UnityEngine.Object overloads ==, a destroyed RadioButton compares equal to
			// nil.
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
	private static int get_IsTrue(IntPtr L)
	{
		object o = null;

		try
		{
			// o lives outside the try so the catch can pass it to toluaL_exception along with the
			// nil-index message.
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			bool ret = obj.IsTrue;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsTrue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TrueOption(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			UnityEngine.GameObject ret = obj.TrueOption;
			// GameObject is a sealed type, so it is pushed with PushSealed, which takes the Lua
			// type from the declared type.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TrueOption on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FalseOption(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			UnityEngine.GameObject ret = obj.FalseOption;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FalseOption on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnValueChanged(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			UnityEngine.Events.UnityAction<bool> ret = obj.OnValueChanged;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OnValueChanged on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsTrue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			// A non-boolean in slot 2 raises a Lua error and leaves IsTrue unchanged.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsTrue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsTrue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TrueOption(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			// CheckObject with typeof(GameObject) rejects a slot-2 value of any other type before
			// it is stored.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.TrueOption = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TrueOption on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FalseOption(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.FalseOption = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FalseOption on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnValueChanged(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RadioButton obj = (RadioButton)o;
			// CheckDelegate converts the Lua function in slot 2 into a UnityAction<bool>; the
			// assignment replaces any earlier handler rather than adding to it.
			UnityEngine.Events.UnityAction<bool> arg0 = (UnityEngine.Events.UnityAction<bool>)ToLua.CheckDelegate<UnityEngine.Events.UnityAction<bool>>(L, 2);
			obj.OnValueChanged = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OnValueChanged on a nil value");
		}
	}
}
