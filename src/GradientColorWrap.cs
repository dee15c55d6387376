/*
 * Exposes GradientColor, a BaseMeshEffect subclass, to Lua through ToLua, with Register mapping
 * Lua names to the static callbacks below. Method callbacks validate self and arguments on the Lua
 * stack and forward them to the component. ModifyMesh picks between its VertexHelper and Mesh
 * overloads by testing the type of the second value. Field callbacks read or write Direction, four
 * edge colors and two flags, returning 1 after pushing a value or 0 after storing one. Each
 * callback catches exceptions and reports them as Lua errors.
 */
using System;
using LuaInterface;

public class GradientColorWrap
{
	/// <summary>
	/// Opened with BaseMeshEffect as base and closed by EndClass; every registration must fall
	/// between those two calls, and RegVar pairs each field's getter with its setter.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GradientColor), typeof(UnityEngine.UI.BaseMeshEffect));
		L.RegFunction("ModifyMesh", new LuaCSFunction(ModifyMesh));
		L.RegFunction("ModifyVertices", new LuaCSFunction(ModifyVertices));
		L.RegFunction("Refresh", new LuaCSFunction(Refresh));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Direction", new LuaCSFunction(get_Direction), new LuaCSFunction(set_Direction));
		L.RegVar("ColorTop", new LuaCSFunction(get_ColorTop), new LuaCSFunction(set_ColorTop));
		L.RegVar("ColorBottom", new LuaCSFunction(get_ColorBottom), new LuaCSFunction(set_ColorBottom));
		L.RegVar("ColorLeft", new LuaCSFunction(get_ColorLeft), new LuaCSFunction(set_ColorLeft));
		L.RegVar("ColorRight", new LuaCSFunction(get_ColorRight), new LuaCSFunction(set_ColorRight));
		L.RegVar("IsBeAffectedBySelfColor", new LuaCSFunction(get_IsBeAffectedBySelfColor), new LuaCSFunction(set_IsBeAffectedBySelfColor));
		L.RegVar("IsGradientAlpha", new LuaCSFunction(get_IsGradientAlpha), new LuaCSFunction(set_IsGradientAlpha));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ModifyMesh(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// VertexHelper is tested before Mesh, and the type of the second value selects the
			// overload. A wrong type with two arguments, or any other count, falls to luaL_throw.
			if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.VertexHelper>(L, 2))
			{
				GradientColor obj = (GradientColor)ToLua.CheckObject<GradientColor>(L, 1);
				// A plain ToObject is enough here because CheckTypes has already confirmed the
				// type at index 2.
				UnityEngine.UI.VertexHelper arg0 = (UnityEngine.UI.VertexHelper)ToLua.ToObject(L, 2);
				obj.ModifyMesh(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.Mesh>(L, 2))
			{
				GradientColor obj = (GradientColor)ToLua.CheckObject<GradientColor>(L, 1);
				UnityEngine.Mesh arg0 = (UnityEngine.Mesh)ToLua.ToObject(L, 2);
				obj.ModifyMesh(arg0);
				return 0;
			}
			else
			{
				// Raised as a Lua error naming the method, so the caller sees which call had
				// unusable arguments.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: GradientColor.ModifyMesh");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ModifyVertices(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GradientColor obj = (GradientColor)ToLua.CheckObject<GradientColor>(L, 1);
			// Index 2 must hold a C# List<UIVertex> object; CheckObject validates it against that
			// exact type, and ModifyVertices receives that same list.
			System.Collections.Generic.List<UnityEngine.UIVertex> arg0 = (System.Collections.Generic.List<UnityEngine.UIVertex>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.UIVertex>));
			obj.ModifyVertices(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Refresh(IntPtr L)
	{
		try
		{
			// Refresh takes nothing beyond self, so the expected count is 1.
			ToLua.CheckArgsCount(L, 1);
			GradientColor obj = (GradientColor)ToLua.CheckObject<GradientColor>(L, 1);
			obj.Refresh();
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
			// Cast to UnityEngine.Object so Unity's == applies, which counts a destroyed component
			// as equal to null; a non-Unity value makes the cast throw into the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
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
	private static int get_Direction(IntPtr L)
	{
		object o = null;

		try
		{
			// As in every getter, a null self makes the member access throw, and o stays null for
			// the catch.
			o = ToLua.ToObject(L, 1);
			// The DIRECTION enum is pushed with the general Push, and set_Direction reads it back
			// through CheckObject.
			GradientColor.DIRECTION ret = ((GradientColor)o).Direction;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Direction on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ColorTop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Color is a struct, so Lua receives the value at the time of the call. Changing that
			// copy does not change the component until a setter assigns it back.
			UnityEngine.Color ret = ((GradientColor)o).ColorTop;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorTop on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ColorBottom(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Color ret = ((GradientColor)o).ColorBottom;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorBottom on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ColorLeft(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Color ret = ((GradientColor)o).ColorLeft;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorLeft on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ColorRight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.Color ret = ((GradientColor)o).ColorRight;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorRight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsBeAffectedBySelfColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			bool ret = ((GradientColor)o).IsBeAffectedBySelfColor;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBeAffectedBySelfColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsGradientAlpha(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			bool ret = ((GradientColor)o).IsGradientAlpha;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsGradientAlpha on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Direction(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			// CheckObject validates index 2 against the DIRECTION type, and the cast unboxes the
			// result into the enum.
			GradientColor.DIRECTION arg0 = (GradientColor.DIRECTION)ToLua.CheckObject(L, 2, typeof(GradientColor.DIRECTION));
			obj.Direction = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Direction on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ColorTop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			// ToColor converts the Lua value at index 2 into a Color. Unlike the boolean setters,
			// no separate check call comes before it.
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.ColorTop = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorTop on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ColorBottom(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.ColorBottom = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorBottom on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ColorLeft(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.ColorLeft = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorLeft on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ColorRight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.ColorRight = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ColorRight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsBeAffectedBySelfColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			// luaL_checkboolean raises a Lua error when index 2 fails its boolean check, so the
			// flag is only assigned after a successful read.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBeAffectedBySelfColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBeAffectedBySelfColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsGradientAlpha(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			GradientColor obj = (GradientColor)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsGradientAlpha = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsGradientAlpha on a nil value");
		}
	}
}
