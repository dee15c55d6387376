/*
 * Starts event tracking once after the first scene loads, unless tzAdSdk.TzAdNeedPlaySwitch is
 * false, and forwards user ids and events to tzEventSdkAnd.
 */
using UnityEngine;

public class tzEventSdk
{
    private static string eventDomain = "https://events.example"; 
    private static bool initd = false;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void Initialize()
    {
        if( tzAdSdk.TzAdNeedPlaySwitch )
        {
            if(initd){
                return ;
            }
            // Set before the call, so a second Initialize returns early even if the bridge could
            // not find the native object.
            initd = true;
            tzEventSdkAnd.Initialize(eventDomain);
        }
    }
    
    //设置 userid
    public static void setUserId(long userId)
    {
        tzEventSdkAnd.setUserId(userId);
    }
    
    // 事件统计
    public static void trackEvent(string c, string a, string l, long v, string m)
    {
        tzEventSdkAnd.trackEvent(c,a,l,v,m);
    }
    
    public static void trackEventNow(string c, string a, string l, long v, string m)
    {
        tzEventSdkAnd.trackEventNow(c,a,l,v,m);
    }

   
    
}
