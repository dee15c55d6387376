/*
 * Bridges ad calls to a native Android object through JNI. Every public method first calls
 * initSdk, which finds the native object through a static findSdk lookup, caches it in _sdk and
 * registers a tzAdCallbackAnd listener. If the lookup returns null, the method returns quietly
 * (isAdLoaded returns false), and the lookup is tried again on the next call.
 */
using System;
using UnityEngine;

public class tzAdSdkAnd
{
    public static void Initialize(int appType,bool isDebug)
    {
        if(!initSdk())
        {
            return;
        }
        // appType is sent as a decimal string, so 6001 goes out as "6001".
        _sdk.Call("initSdk",Convert.ToString(appType),isDebug);
    }
   
    //
    // Video Ad API
    //
    private static AndroidJavaObject _sdk = null;

    private static bool initSdk()
    {
        if(_sdk != null)
        {
             return true;
        }
        _sdk = (new AndroidJavaClass("com.renledex.tzbasemod.SdkWrapper")).CallStatic<AndroidJavaObject>("findSdk",_sdkClass);
        if(_sdk == null)
        {
            return false;
        }
         Debug.Log("findADSdk");
        // Runs only on the first successful lookup, so the listener is registered once.
        _sdk.Call("setCallback",new tzAdCallbackAnd() );
        return true;
    }

    public static bool isAdLoaded(int type)
    {
        if(!initSdk())
        {
            return false;
        }
        return _sdk.Call<bool>("isAdLoaded",type);
    }

    public static void preloadAd(int type, int adpos)
    {
        if(!initSdk())
        {
            return;
        }
        Debug.LogError("preloadAd_______adpos___"+adpos);
        _sdk.Call("preloadAd",type,adpos);
    }

    public static void playAd(int type, int adpos)
    {
        if(!initSdk())
        {
            return ;
        }
        _sdk.Call("playAd",type,adpos);
    }

    public static void setTrackUser(bool track)
    {
        if(!initSdk())
        {
            return ;
        }
        _sdk.Call("setTrackUser",track);
    }
    
    public static void loadNative(int type,int pos = 0)
    {
        if(!initSdk())
        {
            return;
        }
        // The native argument order is pos then type, reversed from this method's parameters.
        _sdk.Call("loadNative",pos,type);
    }

    public static void hideNative()
    {
        if(!initSdk())
        {
            return;
        }
        _sdk.Call("hideNative");

    }


    private static string _sdkClass="com.renledex.tzadmod.tzAdSdk";
}
