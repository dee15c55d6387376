/*
 * Exposes the static ad API of tzAdSdk to Lua scripts through the ToLua binding layer. Register
 * must run against a LuaState before scripts can reach any of it. It opens a class table for
 * tzAdSdk, binds each Lua-visible name to a static callback here, and adds two read-write
 * properties and a block of numeric constants before closing the table. Each callback reads its
 * arguments off the Lua stack by position, forwards them to the matching tzAdSdk static member,
 * pushes any result back and returns how many values it pushed. Exceptions inside every callback
 * are caught and turned into Lua errors.
 */
using System;
using LuaInterface;

public class tzAdSdkWrap
{
	/// <summary>
	/// Every RegFunction, RegVar and RegConstant call lands in the class opened by BeginClass, so
	/// they must stay between BeginClass and EndClass; object is given as the base type.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(tzAdSdk), typeof(object), null);
		L.RegFunction("AdProviderName", new LuaCSFunction(AdProviderName));
		L.RegFunction("Initialize", new LuaCSFunction(Initialize));
		L.RegFunction("isAdLoaded", new LuaCSFunction(isAdLoaded));
		L.RegFunction("preloadAd", new LuaCSFunction(preloadAd));
		L.RegFunction("playAd", new LuaCSFunction(playAd));
		L.RegFunction("setUserId", new LuaCSFunction(setUserId));
		L.RegFunction("loadNative", new LuaCSFunction(loadNative));
		L.RegFunction("hideNative", new LuaCSFunction(hideNative));
		// Lua's New maps to the private constructor callback below, and __tostring reuses ToLua's
		// generic string conversion.
		L.RegFunction("New", new LuaCSFunction(_CreatetzAdSdk));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua code can both read and assign these two
		// static members.
		L.RegVar("TzAdNeedPlaySwitch", new LuaCSFunction(get_TzAdNeedPlaySwitch), new LuaCSFunction(set_TzAdNeedPlaySwitch));
		L.RegVar("adbranch", new LuaCSFunction(get_adbranch), new LuaCSFunction(set_adbranch));
		// Constants are registered as doubles because that is the Lua number type. Scripts pass
		// them back into isAdLoaded, preloadAd, playAd and loadNative, where they are truncated to
		// int. The values are neither sorted nor contiguous, so scripts should refer to them by
		// name rather than compute them.
		L.RegConstant("AD_PROVIDER_TYPE_NONE", 0.0);
		L.RegConstant("AD_PROVIDER_TYPE_TAPJOY", 1.0);
		L.RegConstant("AD_PROVIDER_TYPE_SPONSORPAY", 2.0);
		L.RegConstant("AD_PROVIDER_TYPE_FLURRY", 3.0);
		L.RegConstant("AD_PROVIDER_TYPE_ADCOLONY", 4.0);
		L.RegConstant("AD_PROVIDER_TYPE_AARKI", 5.0);
		L.RegConstant("AD_PROVIDER_TYPE_SUPERSONIC", 6.0);
		L.RegConstant("AD_PROVIDER_TYPE_KP", 9.0);
		L.RegConstant("AD_PROVIDER_TYPE_WAPS", 11.0);
		L.RegConstant("AD_PROVIDER_TYPE_YOUMI", 12.0);
		L.RegConstant("AD_PROVIDER_TYPE_LIMEI", 13.0);
		L.RegConstant("AD_PROVIDER_TYPE_DUOMEN", 14.0);
		L.RegConstant("AD_PROVIDER_TYPE_DIANLE", 15.0);
		L.RegConstant("AD_PROVIDER_TYPE_MEDIABRIX", 17.0);
		L.RegConstant("AD_PROVIDER_TYPE_GROW", 18.0);
		L.RegConstant("AD_PROVIDER_TYPE_GDT", 20.0);
		L.RegConstant("AD_PROVIDER_TYPE_FLURRY_NATIVE", 22.0);
		L.RegConstant("AD_PROVIDER_TYPE_AMAZON", 26.0);
		L.RegConstant("AD_PROVIDER_TYPE_PUBNATIVE", 27.0);
		L.RegConstant("AD_PROVIDER_TYPE_ADMOB", 28.0);
		L.RegConstant("AD_PROVIDER_TYPE_HYPRMX", 31.0);
		L.RegConstant("AD_PROVIDER_TYPE_TREMOR", 32.0);
		L.RegConstant("AD_PROVIDER_TYPE_FLURRY_NATIVE_VIDEO", 33.0);
		L.RegConstant("AD_PROVIDER_TYPE_ADMOB_NATIVE", 34.0);
		L.RegConstant("AD_PROVIDER_TYPE_APPLOVIN_VIDEO", 36.0);
		L.RegConstant("AD_PROVIDER_TYPE_APP_NEXT", 38.0);
		L.RegConstant("AD_PROVIDER_TYPE_FB_NATIVE", 39.0);
		L.RegConstant("AD_PROVIDER_TYPE_PERS_LY", 40.0);
		L.RegConstant("AD_PROVIDER_TYPE_PEANUTLABS", 41.0);
		L.RegConstant("AD_PROVIDER_TYPE_TAPRESEARCH", 42.0);
		L.RegConstant("AD_PROVIDER_TYPE_POLLFISH", 43.0);
		L.RegConstant("AD_PROVIDER_TYPE_SMAATO", 44.0);
		L.RegConstant("AD_PROVIDER_TYPE_APPNEXT_VIDEO", 45.0);
		L.RegConstant("AD_PROVIDER_TYPE_MOTIVE", 46.0);
		L.RegConstant("AD_PROVIDER_TYPE_MOTIVE_VIDEO", 47.0);
		L.RegConstant("AD_PROVIDER_TYPE_APPOW_MOTIVE", 48.0);
		L.RegConstant("AD_PROVIDER_TYPE_HYPR_VIDEO", 49.0);
		L.RegConstant("AD_PROVIDER_TYPE_APP_OFFER_WALL_NATIVE", 97.0);
		L.RegConstant("AD_PROVIDER_TYPE_INTERSTITIAL", 98.0);
		L.RegConstant("AD_PROVIDER_TYPE_SUPEROFFERWALL", 99.0);
		L.RegConstant("AD_PROVIDER_TYPE_GIANTOFFERWALL", 100.0);
		L.RegConstant("AD_PROVIDER_TYPE_51", 51.0);
		L.RegConstant("AD_PROVIDER_TYPE_52", 52.0);
		L.RegConstant("AD_PROVIDER_TYPE_53", 53.0);
		L.RegConstant("AD_PROVIDER_TYPE_54", 54.0);
		L.RegConstant("AD_PROVIDER_TYPE_55", 55.0);
		L.RegConstant("AD_PROVIDER_TYPE_APPLIFT", 56.0);
		L.RegConstant("AD_PROVIDER_TYPE_INHOUSE", 101.0);
		L.RegConstant("AD_PROVIDER_TYPE_LOCATION", 102.0);
		L.RegConstant("AD_PROVIDER_TYPE_PROMOTION", 103.0);
		L.RegConstant("AD_OFFER_ID_GODAP", 106.0);
		L.RegConstant("AD_OFFER_ID_SKYVPN", 107.0);
		L.RegConstant("AD_OFFER_ID_SKYVPN_NEW_VERSION", 105.0);
		L.RegConstant("AD_PROVIDER_VIDEO_AFTER_INTERSTITIAL", 104.0);
		L.RegConstant("AD_PROVIDER_MOPUBNATIVE_SOW", 106.0);
		L.RegConstant("AD_PROVIDER_TYPE_MOPUB_REWARDEDVIDEO", 110.0);
		L.RegConstant("AD_PROVIDER_TYPE_MOPUB_INTERSTITIAL", 111.0);
		L.RegConstant("AD_PROVIDER_TYPE_MOPUB_NATIVE", 112.0);
		L.RegConstant("AD_PROVIDER_TYPE_ADMOB_REWARDEDVIDEO", 118.0);
		L.RegConstant("AD_PROVIDER_TYPE_VUNGLE_VIDEO", 120.0);
		L.RegConstant("AD_PROVIDER_TYPE_SOW_PN_NATIVE", 122.0);
		L.RegConstant("AD_PROVIDER_TYPE_SOW_MO_NATIVE", 123.0);
		L.RegConstant("AD_PROVIDER_TYPE_VUNGLE_INTERSTITIAL", 130.0);
		L.RegConstant("AD_PROVIDER_TYPE_ADCOLONY_INTERSTITIAL", 1238.0);
		L.RegConstant("AD_PROVIDER_TYPE_UNITY_ADS_VIDEO", 327.0);
		L.RegConstant("AD_PROVIDER_TYPE_UNITY_ADS_INTERSTITIAL", 326.0);
		L.RegConstant("AD_PROVIDER_TYPE_UNITY_ADS_VIDEO_NEW", 325.0);
		L.RegConstant("AD_PROVIDER_TYPE_NEW3", 998.0);
		L.RegConstant("AD_PROVIDER_TYPE_MNATIVEINTERSTITIAL", 999.0);
		L.RegConstant("AD_PROVIDER_TYPE_MSOWTIP", 1001.0);
		L.RegConstant("AD_PROVIDER_TYPE_FYBER", 129.0);
		L.RegConstant("AD_PROVIDER_TYPE_REWARD_ADMOBNATIVE", 5001.0);
		L.RegConstant("AD_PROVIDER_TYPE_REWARD_FLURRYNATIVE", 5002.0);
		L.RegConstant("AD_PROVIDER_TYPE_REWARD_CLICK_NATIVE", 5010.0);
		L.RegConstant("AD_PROVIDER_TYPE_AMAZON_INTERSTITIAL", 1231.0);
		L.RegConstant("AD_PROVIDER_TYPE_FACEBOOK_INTERSTITIAL", 1236.0);
		L.RegConstant("AD_PROVIDER_TYPE_FACEBOOK_VIDEO", 1237.0);
		L.RegConstant("AD_PROVIDER_TYPE_APPLOVIN_INTERSTITIAL", 1239.0);
		L.RegConstant("AD_PROVIDER_TYPE_INMOBI_NATIVE", 1240.0);
		L.RegConstant("AD_PROVIDER_TYPE_INMOBI_INTERSTITIAL", 1241.0);
		L.RegConstant("AD_PROVIDER_TYPE_INMOBI_VIDEO", 1242.0);
		L.RegConstant("AD_PROVIDER_TYPE_SMAATO_NATIVE", 1243.0);
		L.RegConstant("AD_PROVIDER_TYPE_SMAATO_VIDEO", 1245.0);
		L.RegConstant("AD_PROVIDER_TYPE_SMAATO_INTERSTITIAL", 1246.0);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method on ahead-of-time compiled
	/// platforms; every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatetzAdSdk(IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an instance, so tzAdSdk.New() works, while
			// tzAdSdk.New(1) raises the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				tzAdSdk o = new tzAdSdk();
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: tzAdSdk.New");
		}
		catch (Exception e)
		{
			// Converting the exception with toluaL_exception reports the failure to Lua as an
			// error instead of letting it unwind into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AdProviderName(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, and a different count makes CheckArgsCount raise.
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber raises on a non-number, and the int cast truncates toward zero, so
			// 3.9 becomes provider 3.
			int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
			string buff = tzAdSdk.AdProviderName(adProvider);
			// The provider name is left on the stack as a Lua string, so the callback reports one
			// return value.
			LuaDLL.lua_pushstring(L, buff);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Initialize(IntPtr L)
	{
		try
		{
			// Initialize takes no arguments and pushes nothing, so the callback returns 0.
			ToLua.CheckArgsCount(L, 0);
			tzAdSdk.Initialize();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isAdLoaded(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
			bool b = tzAdSdk.isAdLoaded(adProvider);
			// The loaded flag is pushed as a Lua boolean, so scripts receive true or false rather
			// than a number.
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int preloadAd(IntPtr L)
	{
		try
		{
			// Provider and offer id are both mandatory, read in stack order with provider first,
			// and each is truncated to int like the other numeric arguments.
			ToLua.CheckArgsCount(L, 2);
			int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
			int offerId = (int)LuaDLL.luaL_checknumber(L, 2);
			tzAdSdk.preloadAd(adProvider, offerId);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int playAd(IntPtr L)
	{
		try
		{
			// Same argument shape as preloadAd: two numbers, provider then offer id, and nothing
			// is returned to Lua.
			ToLua.CheckArgsCount(L, 2);
			int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
			int offerId = (int)LuaDLL.luaL_checknumber(L, 2);
			tzAdSdk.playAd(adProvider, offerId);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUserId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckString raises a Lua error when the single argument cannot be read as a string.
			string userId = ToLua.CheckString(L, 1);
			tzAdSdk.setUserId(userId);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadNative(IntPtr L)
	{
		try
		{
			// Dispatches on argument count. With one argument the offer id defaults to 0, so
			// loadNative(28) calls tzAdSdk.loadNative(28, 0). With two, both values are passed
			// through, and zero or three or more arguments raise the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
				tzAdSdk.loadNative(adProvider, 0);
				return 0;
			}
			if (count == 2)
			{
				int adProvider = (int)LuaDLL.luaL_checknumber(L, 1);
				int offerId = (int)LuaDLL.luaL_checknumber(L, 2);
				tzAdSdk.loadNative(adProvider, offerId);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: tzAdSdk.loadNative");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int hideNative(IntPtr L)
	{
		try
		{
			// No arguments are accepted, and nothing is pushed back.
			ToLua.CheckArgsCount(L, 0);
			tzAdSdk.hideNative();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TzAdNeedPlaySwitch(IntPtr L)
	{
		try
		{
			// Property getters read no stack arguments; they push the current static value and
			// report one result.
			LuaDLL.lua_pushboolean(L, tzAdSdk.TzAdNeedPlaySwitch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_adbranch(IntPtr L)
	{
		try
		{
			// adbranch is handed to Lua through lua_pushstring as a Lua string.
			LuaDLL.lua_pushstring(L, tzAdSdk.adbranch);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TzAdNeedPlaySwitch(IntPtr L)
	{
		try
		{
			// The assigned value is read from stack slot 2, and slot 1 is not used.
			// luaL_checkboolean checks that value before it is stored in the static flag.
			tzAdSdk.TzAdNeedPlaySwitch = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_adbranch(IntPtr L)
	{
		try
		{
			// Like the other setter, this reads the new value from slot 2, and CheckString raises
			// if it cannot be read as a string.
			tzAdSdk.adbranch = ToLua.CheckString(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
