/*
 * Exposes a set of static MiscUtils helpers to Lua as a global library table named MiscUtils.
 * Register must run against a LuaState before any Lua script calls these names. It opens the
 * static library, binds each Lua name to a private callback and closes the library again. Every
 * callback follows the same path: check or branch on the argument count, read and convert
 * arguments from the Lua stack, call the matching MiscUtils method, push any result and return how
 * many values it left on the stack. A managed exception is caught and turned into a Lua error
 * through toluaL_exception, so it does not escape into the native caller.
 */
using System;
using System.Text;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;

public class MiscUtilsWrap
{
	public static void Register(LuaState L)
	{
		// The registration must be bracketed by BeginStaticLibs and EndStaticLibs, and every
		// RegFunction call must sit between them so that the name lands in the MiscUtils table.
		L.BeginStaticLibs("MiscUtils");
		// The string given to each RegFunction is the name Lua scripts use, and the delegate
		// points at a private static callback below. Adding a helper therefore means writing a
		// callback and adding one line here.
		L.RegFunction("TimestampInMillisecondsToDateTime", new LuaCSFunction(MiscUtilsWrap.TimestampInMillisecondsToDateTime));
		L.RegFunction("TimestampInSecondsToDateTime", new LuaCSFunction(MiscUtilsWrap.TimestampInSecondsToDateTime));
		L.RegFunction("DateTimeToTimestampInMilliseconds", new LuaCSFunction(MiscUtilsWrap.DateTimeToTimestampInMilliseconds));
		L.RegFunction("DateTimeToTimestampInSeconds", new LuaCSFunction(MiscUtilsWrap.DateTimeToTimestampInSeconds));
		L.RegFunction("GetTimeStamp", new LuaCSFunction(MiscUtilsWrap.GetTimeStamp));
		L.RegFunction("NumToString", new LuaCSFunction(MiscUtilsWrap.NumToString));
		L.RegFunction("GetRandomString", new LuaCSFunction(MiscUtilsWrap.GetRandomString));
		L.RegFunction("ReduceStringToLength", new LuaCSFunction(MiscUtilsWrap.ReduceStringToLength));
		L.RegFunction("GetStringLengthByGBK", new LuaCSFunction(MiscUtilsWrap.GetStringLengthByGBK));
		L.RegFunction("GetMD5HashFromFile", new LuaCSFunction(MiscUtilsWrap.GetMD5HashFromFile));
		L.RegFunction("GetSha1Hash", new LuaCSFunction(MiscUtilsWrap.GetSha1Hash));
		L.RegFunction("GetMd5Hash", new LuaCSFunction(MiscUtilsWrap.GetMd5Hash));
		L.RegFunction("EncodeBase64", new LuaCSFunction(MiscUtilsWrap.EncodeBase64));
		L.RegFunction("DecodeBase64", new LuaCSFunction(MiscUtilsWrap.DecodeBase64));
		L.RegFunction("DecodeBase64ToBytes", new LuaCSFunction(MiscUtilsWrap.DecodeBase64ToBytes));
		L.RegFunction("AesEncrypt", new LuaCSFunction(MiscUtilsWrap.AesEncrypt));
		L.RegFunction("RSAEncrypt", new LuaCSFunction(MiscUtilsWrap.RSAEncrypt));
		L.RegFunction("CopyDirectory", new LuaCSFunction(MiscUtilsWrap.CopyDirectory));
		L.RegFunction("CreateTextFile", new LuaCSFunction(MiscUtilsWrap.CreateTextFile));
		L.RegFunction("CreateBytesFile", new LuaCSFunction(MiscUtilsWrap.CreateBytesFile));
		L.RegFunction("GetDeviceMacAddress", new LuaCSFunction(MiscUtilsWrap.GetDeviceMacAddress));
		L.RegFunction("GetDeviceIMEI_IDFA", new LuaCSFunction(MiscUtilsWrap.GetDeviceIMEI_IDFA));
		L.RegFunction("GetIP", new LuaCSFunction(MiscUtilsWrap.GetIP));
		L.RegFunction("GetAndroidDeviceId", new LuaCSFunction(MiscUtilsWrap.GetAndroidDeviceId));
		L.RegFunction("GetAndroidDeviceType", new LuaCSFunction(MiscUtilsWrap.GetAndroidDeviceType));
		L.RegFunction("InvokeForRealTime", new LuaCSFunction(MiscUtilsWrap.InvokeForRealTime));
		L.RegFunction("InvokeForUnrealTime", new LuaCSFunction(MiscUtilsWrap.InvokeForUnrealTime));
		L.RegFunction("GetCurrentPlatform", new LuaCSFunction(MiscUtilsWrap.GetCurrentPlatform));
		L.RegFunction("GetBuildVersion", new LuaCSFunction(MiscUtilsWrap.GetBuildVersion));
		L.RegFunction("GetMillionFromByte", new LuaCSFunction(MiscUtilsWrap.GetMillionFromByte));
		L.RegFunction("IsNetworkConnecting", new LuaCSFunction(MiscUtilsWrap.IsNetworkConnecting));
		L.RegFunction("SetParticleSystemStartColor", new LuaCSFunction(MiscUtilsWrap.SetParticleSystemStartColor));
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// platforms such as IL2CPP require for methods handed over as function pointers.
	/// CheckArgsCount raises a Lua error unless exactly one argument is passed, and the method
	/// returns 1 because it pushes one DateTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TimestampInMillisecondsToDateTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// tolua_checkint64 reads the argument as a 64-bit integer rather than a double, so the
			// timestamp keeps its full range on the way in.
			DateTime value = MiscUtils.TimestampInMillisecondsToDateTime(LuaDLL.tolua_checkint64(L, 1));
			ToLua.PushValue(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, and its return
			// value becomes the callback's result. Every callback in this class ends the same way.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TimestampInSecondsToDateTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DateTime value = MiscUtils.TimestampInSecondsToDateTime(LuaDLL.tolua_checkint64(L, 1));
			ToLua.PushValue(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DateTimeToTimestampInMilliseconds(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// StackTraits<DateTime>.Check converts argument 1 back to a DateTime and raises a Lua
			// error if it is not one. A value returned by the TimestampIn...ToDateTime functions
			// can therefore be passed straight back in.
			DateTime time = StackTraits<DateTime>.Check(L, 1);
			long value = MiscUtils.DateTimeToTimestampInMilliseconds(time);
			// The result is pushed as a 64-bit integer rather than a Lua number, matching how the
			// two inverse functions read their input.
			LuaDLL.tolua_pushint64(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DateTimeToTimestampInSeconds(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DateTime time = StackTraits<DateTime>.Check(L, 1);
			long value = MiscUtils.DateTimeToTimestampInSeconds(time);
			LuaDLL.tolua_pushint64(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTimeStamp(IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments, and passing any raises an error. The timestamp comes back as a
			// string, not a number.
			ToLua.CheckArgsCount(L, 0);
			string timeStamp = MiscUtils.GetTimeStamp();
			LuaDLL.lua_pushstring(L, timeStamp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NumToString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero before
			// MiscUtils sees the value. For example, 3.9 becomes 3 and -2.5 becomes -2.
			int num = (int)LuaDLL.luaL_checknumber(L, 1);
			string value = MiscUtils.NumToString(num);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRandomString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The same truncation applies to the requested length, so a Lua value of 8.7 asks for
			// 8 characters.
			int num = (int)LuaDLL.luaL_checknumber(L, 1);
			string randomString = MiscUtils.GetRandomString(num);
			LuaDLL.lua_pushstring(L, randomString);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReduceStringToLength(IntPtr L)
	{
		int result;
		try
		{
			// Dispatches on the argument count instead of calling CheckArgsCount, which lets the
			// third parameter be optional from Lua.
			int count = LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				string s = ToLua.CheckString(L, 1);
				int stringLen = (int)LuaDLL.luaL_checknumber(L, 2);
				// With two arguments the suffix defaults to "...". ReduceStringToLength(s, 10)
				// therefore behaves exactly like ReduceStringToLength(s, 10, "...").
				string value = MiscUtils.ReduceStringToLength(s, stringLen, "...");
				LuaDLL.lua_pushstring(L, value);
				result = 1;
			}
			else if (count == 3)
			{
				string s = ToLua.CheckString(L, 1);
				int stringLen = (int)LuaDLL.luaL_checknumber(L, 2);
				string endChar = ToLua.CheckString(L, 3);
				string value = MiscUtils.ReduceStringToLength(s, stringLen, endChar);
				LuaDLL.lua_pushstring(L, value);
				result = 1;
			}
			else
			{
				// Any other count, such as one or four arguments, raises a Lua error that names
				// the method. The value luaL_throw returns is passed back as the callback's
				// result.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MiscUtils.ReduceStringToLength");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStringLengthByGBK(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string s = ToLua.CheckString(L, 1);
			// Pushed with lua_pushinteger, so Lua receives an integer count rather than a float.
			int stringLengthByGBK = MiscUtils.GetStringLengthByGBK(s);
			LuaDLL.lua_pushinteger(L, stringLengthByGBK);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMD5HashFromFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			// The string argument reaches MiscUtils unchanged, and the hash comes back as a Lua
			// string.
			string mD5HashFromFile = MiscUtils.GetMD5HashFromFile(name);
			LuaDLL.lua_pushstring(L, mD5HashFromFile);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSha1Hash(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string filePath = ToLua.CheckString(L, 1);
			string sha1Hash = MiscUtils.GetSha1Hash(filePath);
			LuaDLL.lua_pushstring(L, sha1Hash);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMd5Hash(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string filePath = ToLua.CheckString(L, 1);
			string md5Hash = MiscUtils.GetMd5Hash(filePath);
			LuaDLL.lua_pushstring(L, md5Hash);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EncodeBase64(IntPtr L)
	{
		int result;
		try
		{
			// MiscUtils.EncodeBase64 has two overloads, chosen here by argument count. One
			// argument is read as a byte buffer; two are read as an Encoding object followed by a
			// string.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				byte[] bytes = ToLua.CheckByteBuffer(L, 1);
				string value = MiscUtils.EncodeBase64(bytes);
				LuaDLL.lua_pushstring(L, value);
				result = 1;
			}
			else if (count == 2)
			{
				// Argument 1 must be a C# Encoding object. A plain Lua string in this position is
				// rejected by CheckObject and raises an error.
				Encoding encoding = (Encoding)ToLua.CheckObject(L, 1, typeof(Encoding));
				string source = ToLua.CheckString(L, 2);
				string value = MiscUtils.EncodeBase64(encoding, source);
				LuaDLL.lua_pushstring(L, value);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MiscUtils.EncodeBase64");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DecodeBase64(IntPtr L)
	{
		int result;
		try
		{
			// Unlike EncodeBase64, decoding to text has no byte-only form, so exactly two
			// arguments, an Encoding and then a string, are required.
			ToLua.CheckArgsCount(L, 2);
			Encoding encoding = (Encoding)ToLua.CheckObject(L, 1, typeof(Encoding));
			string s = ToLua.CheckString(L, 2);
			string value = MiscUtils.DecodeBase64(encoding, s);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DecodeBase64ToBytes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string s = ToLua.CheckString(L, 1);
			// No Encoding is needed here. The decoded byte array is pushed back to Lua with
			// ToLua.Push.
			byte[] array = MiscUtils.DecodeBase64ToBytes(s);
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AesEncrypt(IntPtr L)
	{
		int result;
		try
		{
			// The content and the key both arrive as Lua strings, and the encrypted result is
			// returned as a string.
			ToLua.CheckArgsCount(L, 2);
			string content = ToLua.CheckString(L, 1);
			string encryptKey = ToLua.CheckString(L, 2);
			string value = MiscUtils.AesEncrypt(content, encryptKey);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RSAEncrypt(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as AesEncrypt: two strings in, one string out, with the key text passed
			// to MiscUtils unchanged.
			ToLua.CheckArgsCount(L, 2);
			string content = ToLua.CheckString(L, 1);
			string publicKey = ToLua.CheckString(L, 2);
			string value = MiscUtils.RSAEncrypt(content, publicKey);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyDirectory(IntPtr L)
	{
		int result;
		try
		{
			// Three arities map onto one five-parameter call. Missing trailing arguments are
			// filled in as false for isDeleteIniFileIfExist and "*.*" for searchMode, so a call
			// with three arguments equals one with (src, dest, overWrite, false, "*.*").
			int count = LuaDLL.lua_gettop(L);
			if (count == 3)
			{
				string srcDir = ToLua.CheckString(L, 1);
				string destDir = ToLua.CheckString(L, 2);
				bool overWrite = LuaDLL.luaL_checkboolean(L, 3);
				MiscUtils.CopyDirectory(srcDir, destDir, overWrite, false, "*.*");
				// Returns 0 because nothing is pushed. Lua gets no return value, so a failure
				// shows up only as a raised error.
				result = 0;
			}
			else if (count == 4)
			{
				string srcDir = ToLua.CheckString(L, 1);
				string destDir = ToLua.CheckString(L, 2);
				bool overWrite = LuaDLL.luaL_checkboolean(L, 3);
				bool isDeleteIniFileIfExist = LuaDLL.luaL_checkboolean(L, 4);
				MiscUtils.CopyDirectory(srcDir, destDir, overWrite, isDeleteIniFileIfExist, "*.*");
				result = 0;
			}
			else if (count == 5)
			{
				string srcDir = ToLua.CheckString(L, 1);
				string destDir = ToLua.CheckString(L, 2);
				bool overWrite = LuaDLL.luaL_checkboolean(L, 3);
				bool isDeleteIniFileIfExist = LuaDLL.luaL_checkboolean(L, 4);
				string searchMode = ToLua.CheckString(L, 5);
				MiscUtils.CopyDirectory(srcDir, destDir, overWrite, isDeleteIniFileIfExist, searchMode);
				result = 0;
			}
			else
			{
				// Fewer than three or more than five arguments raise a Lua error that names the
				// method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: MiscUtils.CopyDirectory");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateTextFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string path = ToLua.CheckString(L, 1);
			string text = ToLua.CheckString(L, 2);
			// The bool from MiscUtils is passed through to Lua unchanged as a boolean.
			bool value = MiscUtils.CreateTextFile(path, text);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateBytesFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string filePath = ToLua.CheckString(L, 1);
			// Unlike CreateTextFile, the contents are read as a byte buffer, so the data written
			// is not limited to text.
			byte[] bytes = ToLua.CheckByteBuffer(L, 2);
			bool value = MiscUtils.CreateBytesFile(filePath, bytes);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDeviceMacAddress(IntPtr L)
	{
		int result;
		try
		{
			// Like the other device and platform queries below, this takes no arguments and
			// returns a single string.
			ToLua.CheckArgsCount(L, 0);
			string deviceMacAddress = MiscUtils.GetDeviceMacAddress();
			LuaDLL.lua_pushstring(L, deviceMacAddress);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDeviceIMEI_IDFA(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string deviceIMEI_IDFA = MiscUtils.GetDeviceIMEI_IDFA();
			LuaDLL.lua_pushstring(L, deviceIMEI_IDFA);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIP(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The selector is a Lua number truncated to int before MiscUtils.GetIP receives it;
			// its meaning is decided inside that method.
			int type = (int)LuaDLL.luaL_checknumber(L, 1);
			string ip = MiscUtils.GetIP(type);
			LuaDLL.lua_pushstring(L, ip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAndroidDeviceId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string androidDeviceId = MiscUtils.GetAndroidDeviceId();
			LuaDLL.lua_pushstring(L, androidDeviceId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAndroidDeviceType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string androidDeviceType = MiscUtils.GetAndroidDeviceType();
			LuaDLL.lua_pushstring(L, androidDeviceType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InvokeForRealTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// Takes a MonoBehaviour, a Lua function converted to a UnityAction by CheckDelegate,
			// and a delay narrowed from double to float. All three are passed on to
			// MiscUtils.InvokeForRealTime.
			MonoBehaviour mono = (MonoBehaviour)ToLua.CheckObject(L, 1, typeof(MonoBehaviour));
			UnityAction act = (UnityAction)ToLua.CheckDelegate<UnityAction>(L, 2);
			float waitTime = (float)LuaDLL.luaL_checknumber(L, 3);
			Coroutine obj = MiscUtils.InvokeForRealTime(mono, act, waitTime);
			// The returned Coroutine is pushed back to Lua, so the caller receives a handle to it.
			ToLua.PushSealed<Coroutine>(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InvokeForUnrealTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// Takes the same three arguments as InvokeForRealTime; only the MiscUtils method
			// called differs.
			MonoBehaviour mono = (MonoBehaviour)ToLua.CheckObject(L, 1, typeof(MonoBehaviour));
			UnityAction act = (UnityAction)ToLua.CheckDelegate<UnityAction>(L, 2);
			float waitTime = (float)LuaDLL.luaL_checknumber(L, 3);
			Coroutine obj = MiscUtils.InvokeForUnrealTime(mono, act, waitTime);
			ToLua.PushSealed<Coroutine>(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentPlatform(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string currentPlatform = MiscUtils.GetCurrentPlatform();
			LuaDLL.lua_pushstring(L, currentPlatform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuildVersion(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string buildVersion = MiscUtils.GetBuildVersion();
			LuaDLL.lua_pushstring(L, buildVersion);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMillionFromByte(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The byte count is read as a 64-bit integer. The float result is widened to a Lua
			// number when it is pushed.
			long totalByteCount = LuaDLL.tolua_checkint64(L, 1);
			float millionFromByte = MiscUtils.GetMillionFromByte(totalByteCount);
			LuaDLL.lua_pushnumber(L, millionFromByte);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsNetworkConnecting(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool b = MiscUtils.IsNetworkConnecting();
			// The boolean from MiscUtils is handed to Lua as is; this wrapper does no caching or
			// retrying.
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
	private static int SetParticleSystemStartColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameObject go = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			// ToLua.ToColor reads argument 2 without the type check that CheckObject applies to
			// the GameObject. The method pushes nothing and returns 0.
			Color col = ToLua.ToColor(L, 2);
			MiscUtils.SetParticleSystemStartColor(go, col);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
