/// <summary>
/// Exposes a set of static UIUtils helpers to Lua as a table named UIUtils. Register installs one
/// entry point per helper. Each entry point reads its arguments off the Lua stack, converts them to
/// Unity types, calls the matching UIUtils method and pushes any result back. Helpers with several
/// C# overloads are resolved by argument count alone, with each count mapping to one parameter
/// list. Every entry point returns the number of values it pushed, and an exception raised while
/// converting arguments or running the helper becomes a Lua error instead of escaping into native
/// code.
/// </summary>
public class UIUtilsWrap
{
	/// <summary>
	/// Must run on a LuaState before Lua scripts call any UIUtils function; registrations land in
	/// the UIUtils table only because they sit between BeginStaticLibs and EndStaticLibs, so a new
	/// helper's RegFunction line belongs inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("UIUtils");
		// The string is the name Lua scripts call and is bound to the wrapper of the same name
		// below, so renaming the string breaks scripts even though the C# side still compiles.
		L.RegFunction("CreateGameObject", new LuaInterface.LuaCSFunction(CreateGameObject));
		L.RegFunction("AttachAndReset", new LuaInterface.LuaCSFunction(AttachAndReset));
		L.RegFunction("ScaleTextureBilinear", new LuaInterface.LuaCSFunction(ScaleTextureBilinear));
		L.RegFunction("SizeTextureBilinear", new LuaInterface.LuaCSFunction(SizeTextureBilinear));
		L.RegFunction("GetCameraRawImage", new LuaInterface.LuaCSFunction(GetCameraRawImage));
		L.RegFunction("GetRectInCanvas", new LuaInterface.LuaCSFunction(GetRectInCanvas));
		L.RegFunction("DestroyChildren", new LuaInterface.LuaCSFunction(DestroyChildren));
		L.RegFunction("SetAllChildrenActive", new LuaInterface.LuaCSFunction(SetAllChildrenActive));
		L.RegFunction("SetAllChildrenLayer", new LuaInterface.LuaCSFunction(SetAllChildrenLayer));
		L.RegFunction("TextureToSprite", new LuaInterface.LuaCSFunction(TextureToSprite));
		L.RegFunction("RotateTexture", new LuaInterface.LuaCSFunction(RotateTexture));
		L.RegFunction("AddImage", new LuaInterface.LuaCSFunction(AddImage));
		L.RegFunction("AngleToVector2D", new LuaInterface.LuaCSFunction(AngleToVector2D));
		L.RegFunction("VectorAngle", new LuaInterface.LuaCSFunction(VectorAngle));
		L.RegFunction("PrintScreenNextFrame", new LuaInterface.LuaCSFunction(PrintScreenNextFrame));
		L.RegFunction("PrintScreen", new LuaInterface.LuaCSFunction(PrintScreen));
		L.RegFunction("ScreenPointToLocalPoint", new LuaInterface.LuaCSFunction(ScreenPointToLocalPoint));
		L.EndStaticLibs();
	}

	/// <summary>
	/// The callback attribute lets native Lua call this static method under AOT builds such as
	/// IL2CPP; every entry point here carries it and keeps the LuaCSFunction shape of taking the
	/// state pointer and returning an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateGameObject(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, explicit nils included, so
			// UIUtils.CreateGameObject(parent, nil) takes the two-argument branch, not the
			// one-argument one.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// One argument selects the one-parameter UIUtils overload, which takes just the
				// parent Transform.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				UnityEngine.GameObject o = UIUtils.CreateGameObject(arg0);
				// The 1 returned tells Lua that one result, the new GameObject, is on the stack.
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 2)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.GameObject o = UIUtils.CreateGameObject(arg0, arg1);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 3)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
				// The third and fourth arguments are both read as Vector3 values; what each vector
				// means is decided inside UIUtils.CreateGameObject.
				UnityEngine.Vector3 arg2 = LuaInterface.ToLua.ToVector3(L, 3);
				UnityEngine.GameObject o = UIUtils.CreateGameObject(arg0, arg1, arg2);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 4)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.Vector3 arg2 = LuaInterface.ToLua.ToVector3(L, 3);
				UnityEngine.Vector3 arg3 = LuaInterface.ToLua.ToVector3(L, 4);
				UnityEngine.GameObject o = UIUtils.CreateGameObject(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				// Zero arguments, or five or more, match no overload and raise a Lua error that
				// names the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIUtils.CreateGameObject");
			}
		}
		catch(System.Exception e)
		{
			// Covers both failed argument checks and exceptions thrown by UIUtils, turning them
			// into a Lua error rather than letting them unwind through the native Lua call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AttachAndReset(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With two arguments the two-parameter overload runs; a third GameObject selects the
			// three-parameter one.
			if (count == 2)
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
				UIUtils.AttachAndReset(arg0, arg1);
				// Returning 0 means the Lua caller receives no values.
				return 0;
			}
			else if (count == 3)
			{
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
				UnityEngine.GameObject arg2 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.GameObject));
				UIUtils.AttachAndReset(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIUtils.AttachAndReset");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScaleTextureBilinear(System.IntPtr L)
	{
		try
		{
			// Any call whose argument count is not exactly 2 is rejected, so from Lua this helper
			// has a single form.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Texture2D));
			// The Lua number, a double, is narrowed to float; a value such as 0.5 is unchanged,
			// but digits beyond float precision are lost.
			System.Single arg1 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Texture2D o = UIUtils.ScaleTextureBilinear(arg0,arg1);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SizeTextureBilinear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Texture2D));
			// Unlike ScaleTextureBilinear, the second argument is a Vector2 rather than a single
			// number.
			UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 2);
			UnityEngine.Texture2D o = UIUtils.SizeTextureBilinear(arg0,arg1);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCameraRawImage(System.IntPtr L)
	{
		try
		{
			// The RawImage and Camera are required in every branch; an int in argument 3 and a
			// RenderTextureFormat in argument 4 select the longer overloads.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)LuaInterface.ToLua.CheckObject<UnityEngine.UI.RawImage>(L, 1);
				UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
				// arg0 is passed by ref, so UIUtils may replace the RawImage held in this local
				// variable.
				UIUtils.GetCameraRawImage(ref arg0, arg1);
				// Pushing arg0 after the call returns whichever RawImage the helper left in the
				// variable, which may differ from the one Lua passed; Lua code should use this
				// return value, not its original argument.
				LuaInterface.ToLua.Push(L, arg0);
				return 1;
			}
			else if (count == 3)
			{
				UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)LuaInterface.ToLua.CheckObject<UnityEngine.UI.RawImage>(L, 1);
				UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
				// The number is truncated toward zero when cast, so 512.7 becomes 512 and -3.9
				// becomes -3.
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				UIUtils.GetCameraRawImage(ref arg0, arg1, arg2);
				LuaInterface.ToLua.Push(L, arg0);
				return 1;
			}
			else if (count == 4)
			{
				UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)LuaInterface.ToLua.CheckObject<UnityEngine.UI.RawImage>(L, 1);
				UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Camera));
				System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
				// The format comes from CheckObject with the enum's type and is unboxed by the
				// cast.
				UnityEngine.RenderTextureFormat arg3 = (UnityEngine.RenderTextureFormat)LuaInterface.ToLua.CheckObject(L, 4, typeof(UnityEngine.RenderTextureFormat));
				UIUtils.GetCameraRawImage(ref arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.Push(L, arg0);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIUtils.GetCameraRawImage");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRectInCanvas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Canvas arg0 = (UnityEngine.Canvas)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Canvas));
			UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
			UnityEngine.Rect o = UIUtils.GetRectInCanvas(arg0,arg1);
			// PushValue is used because Rect is a value type rather than a UnityEngine.Object.
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DestroyChildren(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// Only the Transform is passed; the helper gives Lua no result.
			UIUtils.DestroyChildren(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAllChildrenActive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// The active flag comes from argument 2 through luaL_checkboolean and is applied
			// through SetAllChildrenActive.
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			UIUtils.SetAllChildrenActive(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAllChildrenLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// The layer number is truncated to int, so 5.9 becomes layer 5.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UIUtils.SetAllChildrenLayer(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TextureToSprite(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The check is on the base Texture type, so any Texture is accepted, not only a
			// Texture2D.
			UnityEngine.Texture arg0 = (UnityEngine.Texture)LuaInterface.ToLua.CheckObject<UnityEngine.Texture>(L, 1);
			UnityEngine.Sprite o = UIUtils.TextureToSprite(arg0);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RotateTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Texture2D));
			// The angle arrives as a double and is narrowed to float before RotateTexture receives
			// it.
			System.Single arg1 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Texture2D o = UIUtils.RotateTexture(arg0,arg1);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddImage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			UnityEngine.UI.Image o = UIUtils.AddImage(arg0,arg1);
			// Push is used instead of PushSealed because UI.Image is not a sealed type, unlike the
			// GameObject, Texture2D and Sprite results pushed elsewhere in this class.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AngleToVector2D(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// A single Lua number is read and narrowed to float.
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UnityEngine.Vector2 o = UIUtils.AngleToVector2D(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int VectorAngle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 1);
			UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 2);
			System.Single o = UIUtils.VectorAngle(arg0,arg1);
			// The float result is widened to a Lua number; this is the only wrapper in the class
			// whose result is a plain number.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintScreenNextFrame(System.IntPtr L)
	{
		try
		{
			// The MonoBehaviour is required in every branch; further arguments add, in order, a
			// Texture2D callback, a Rect and a Vector2, so a Rect cannot be given without a
			// callback.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.CheckObject<UnityEngine.MonoBehaviour>(L, 1);
				UIUtils.PrintScreenNextFrame(arg0);
				// Nothing is returned to Lua; when a callback is given, a texture can reach Lua
				// only through that delegate.
				return 0;
			}
			else if (count == 2)
			{
				UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.CheckObject<UnityEngine.MonoBehaviour>(L, 1);
				// CheckDelegate yields a UnityAction<Texture2D> from argument 2, so the Lua caller
				// passes a function that takes one Texture2D.
				UnityEngine.Events.UnityAction<UnityEngine.Texture2D> arg1 = (UnityEngine.Events.UnityAction<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckDelegate<UnityEngine.Events.UnityAction<UnityEngine.Texture2D>>(L, 2);
				UIUtils.PrintScreenNextFrame(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.CheckObject<UnityEngine.MonoBehaviour>(L, 1);
				UnityEngine.Events.UnityAction<UnityEngine.Texture2D> arg1 = (UnityEngine.Events.UnityAction<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckDelegate<UnityEngine.Events.UnityAction<UnityEngine.Texture2D>>(L, 2);
				// The Rect in argument 3 is read through StackTraits<Rect>.Check.
				UnityEngine.Rect arg2 = LuaInterface.StackTraits<UnityEngine.Rect>.Check(L, 3);
				UIUtils.PrintScreenNextFrame(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4)
			{
				UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.CheckObject<UnityEngine.MonoBehaviour>(L, 1);
				UnityEngine.Events.UnityAction<UnityEngine.Texture2D> arg1 = (UnityEngine.Events.UnityAction<UnityEngine.Texture2D>)LuaInterface.ToLua.CheckDelegate<UnityEngine.Events.UnityAction<UnityEngine.Texture2D>>(L, 2);
				UnityEngine.Rect arg2 = LuaInterface.StackTraits<UnityEngine.Rect>.Check(L, 3);
				UnityEngine.Vector2 arg3 = LuaInterface.ToLua.ToVector2(L, 4);
				UIUtils.PrintScreenNextFrame(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIUtils.PrintScreenNextFrame");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintScreen(System.IntPtr L)
	{
		try
		{
			// Unlike PrintScreenNextFrame, this returns the texture directly; the Rect is required
			// and an optional Vector2 selects the two-parameter overload.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				UnityEngine.Rect arg0 = LuaInterface.StackTraits<UnityEngine.Rect>.Check(L, 1);
				UnityEngine.Texture2D o = UIUtils.PrintScreen(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 2)
			{
				UnityEngine.Rect arg0 = LuaInterface.StackTraits<UnityEngine.Rect>.Check(L, 1);
				UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 2);
				UnityEngine.Texture2D o = UIUtils.PrintScreen(arg0, arg1);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIUtils.PrintScreen");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScreenPointToLocalPoint(System.IntPtr L)
	{
		try
		{
			// The point is read as a Vector3 while the result is a Vector2, and the Canvas is
			// checked against its exact type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Canvas arg0 = (UnityEngine.Canvas)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Canvas));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			UnityEngine.Vector2 o = UIUtils.ScreenPointToLocalPoint(arg0,arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
