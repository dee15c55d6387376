/*
 * Bridges event tracking to a native Android object. initSdk looks the object up through the
 * wrapper's findSdk and caches it, and each public method does nothing while the lookup yields
 * null, trying it again on the next call.
 */
using UnityEngine;

public class tzEventSdkAnd
{
    public static void Initialize(string url)
    {
        if(!initSdk())
        {
            return;
        }
        _sdk.Call("initSdk",url);
    }

    private static AndroidJavaObject _sdk = null;
    private static string _sdkClass="com.renledex.tzeventmod.tzEventSdk";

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
        return true;
    }
     
    public static void setUserId(long userId)
    {
        if(!initSdk())
        {
            return ;
        }
        _sdk.Call("setUserId",userId);
    }
    
    // 事件统计
    //c:category,
    //a:action,
    //l:label,
    //v:value,
    //m:data
    public static void trackEvent(string c, string a, string l, long v, string m)
    {
        if(!initSdk())
        {
            return ;
        }
        // v goes to the native side as a Java long; trackEventNow passes the same five arguments
        // to the native trackEventNow.
        _sdk.Call("trackEvent",c,a,l,v,m);
    }
    
    public static void trackEventNow(string c, string a, string l, long v, string m)
    {
        if(!initSdk())
        {
            return ;
        }
        _sdk.Call("trackEventNow",c,a,l,v,m);
    }

   
    
}
