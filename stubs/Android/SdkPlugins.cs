// Stand-in for the Java side of the ad and event SDK plugins; a Java class is the C# class of the same full name.
using System.Collections.Generic;
using UnityEngine;

namespace com.renledex.tzbasemod
{
    public static class SdkWrapper
    {
        /// <summary>The SDK object of that Java class name, null for any other name.</summary>
        public static object findSdk(string name)
        {
            if (name == "com.renledex.tzadmod.tzAdSdk") { return com.renledex.tzadmod.tzAdSdk.instance; }
            if (name == "com.renledex.tzeventmod.tzEventSdk") { return com.renledex.tzeventmod.tzEventSdk.instance; }
            return null;
        }
    }
}

namespace com.renledex.tzadmod
{
    /// <summary>
    /// An ad service that loads and plays at once and reports through the callback proxy. One
    /// object, as on the device; Engine.Reset clears its state but keeps the callback, which the
    /// game sets once.
    /// </summary>
    public class tzAdSdk
    {
        public static readonly tzAdSdk instance = new tzAdSdk();

        const int Provider = 28;
        readonly HashSet<int> m_Loaded = new HashSet<int>();
        AndroidJavaProxy m_Callback;

        public string appType;
        public bool nativeShown;

        tzAdSdk() { Engine.OnReset += () => { m_Loaded.Clear(); appType = null; nativeShown = false; }; }

        public void setCallback(AndroidJavaProxy callback) { m_Callback = callback; }
        public void initSdk(string appType, bool isDebug) { this.appType = appType; }
        public void setTrackUser(bool track) { }
        public bool isAdLoaded(int type) { return m_Loaded.Contains(type); }

        /// <summary>Codes of the type's block: 1000 for video (1), 2000 for interstitial.</summary>
        static int Block(int type) { return type == 1 ? 1000 : 2000; }

        public void preloadAd(int type, int pos)
        {
            Report(3003, type, pos);
            m_Loaded.Add(type);
            Report(3001, type, pos);
            Report(Block(type) + 3, type, pos);
        }

        public void playAd(int type, int pos)
        {
            if (!m_Loaded.Remove(type)) { Report(3004, type, pos); return; }
            Report(Block(type) + 1, type, pos);
            Report(Block(type) + 4, type, pos);
            Report(Block(type) + 2, type, pos);
        }

        public void loadNative(int pos, int type)
        {
            nativeShown = true;
            Report(4001, type, pos);
            Report(4004, type, pos);
        }

        public void hideNative() { nativeShown = false; }

        void Report(int callbackId, int type, int pos)
        {
            m_Callback?.Invoke("onCallback", new object[] { callbackId, type, Provider, pos.ToString() });
        }
    }
}

namespace com.renledex.tzeventmod
{
    /// <summary>The event SDK: prints each call with its arguments, e.g. "tzEventSdk.setUserId(7)".</summary>
    public class tzEventSdk
    {
        public static readonly tzEventSdk instance = new tzEventSdk();

        public void initSdk(string url) { Print("initSdk", url); }
        public void setUserId(long userId) { Print("setUserId", userId); }
        public void trackEvent(string c, string a, string l, long v, string m) { Print("trackEvent", c, a, l, v, m); }
        public void trackEventNow(string c, string a, string l, long v, string m) { Print("trackEventNow", c, a, l, v, m); }

        static void Print(string method, params object[] args)
        {
            Debug.Log("tzEventSdk." + method + "(" + string.Join(", ", args) + ")");
        }
    }
}
