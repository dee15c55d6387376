/*
 * Exercises the game's base services on the engine stubs: SoundManager's music and effect playback
 * with timed fades, JsonUtil's Unity-style field rules, CScreenShot's end-of-frame capture,
 * tzAdSdk and tzEventSdk start-up and callbacks, and NotifySystem's message dispatch. Most tests
 * begin with Engine.Reset and advance time only through Engine.Step, so every fade and deferred
 * callback is driven by a counted number of steps. Static state (NotifySystem listeners, the event
 * SDK's private init flag, tzAdSdk.TzAdNeedPlaySwitch) outlives a test, so the tests clear or
 * restore it themselves.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using AdSdkJava = com.renledex.tzadmod.tzAdSdk;

public class BaseJobsTests
{
    /// <summary>
    /// The two AudioSources SoundManager adds to its GameObject, in component order: the first
    /// carries music, PlaySound one-shots and the pitch and volume fades, the second the
    /// source-bound effects.
    /// </summary>
    AudioSource m_Bgm, m_Fx;
    AudioClip m_A = AudioClip.Create("a", 100, 1, 100, false), m_B = AudioClip.Create("b", 100, 1, 100, false);

    /// <summary>
    /// The fade tests count on two steps staying inside a 0.1 s fade and five going past it.
    /// </summary>
    static void Steps(int n) { for (int i = 0; i < n; i++) { Engine.Step(); } }

    void StartSound()
    {
        Engine.Reset();
        var go = new GameObject("Sound");
        go.AddComponent<SoundManager>();
        AudioSource[] s = go.GetComponents<AudioSource>();
        m_Bgm = s[0];
        m_Fx = s[1];
        // Music volume is a base: SetAudioVolume scales it by a percent, and finished or cancelled
        // fades come back to it.
        SoundManager.BgmVolume = 0.8f;
    }

    [Fact]
    public void SoundManagerPlaysMusicAndEffects()
    {
        StartSound();
        var cam = new GameObject("Cam", typeof(Camera)) { tag = "MainCamera" };
        cam.transform.position = new Vector3(1, 2, 3);
        // A fade of 0 starts the clip at once, and the last argument is the start time in seconds.
        SoundManager.PlayMusic(m_A, true, 0f, 1.5f);
        Assert.True(m_Bgm.isPlaying && m_Bgm.loop && m_Bgm.clip == m_A && m_Bgm.time == 1.5f);
        // With a fade the old clip first fades down while still playing; only once the fade ends
        // does m_B start, at the full 0.8.
        SoundManager.PlayMusic(m_B, false, 0.1f, 0f);
        Steps(2);
        Assert.Equal(m_A, m_Bgm.clip);
        Assert.InRange(m_Bgm.volume, 0.1f, 0.7f);
        Steps(3);
        Assert.True(m_Bgm.isPlaying && !m_Bgm.loop && m_Bgm.clip == m_B && m_Bgm.volume == 0.8f);
        m_Bgm.time = 2f;
        SoundManager.StopMusic();
        Assert.False(m_Bgm.isPlaying);
        // Replaying the clip already set resumes it where it stopped: the start time 9 is not
        // applied and time stays 2.
        SoundManager.PlayMusic(m_B, false, 0.1f, 9f);
        Assert.True(m_Bgm.isPlaying && m_Bgm.time == 2f);
        SoundManager.PauseBgm();
        Assert.False(m_Bgm.isPlaying);
        SoundManager.ContinuePlayBgm();
        Assert.True(m_Bgm.isPlaying);
        // PlaySound plays a one-shot on the music source; PlaySoundEffect with true uses the
        // effect source, with false it plays at the main camera's position (1, 2, 3).
        SoundManager.PlaySound(m_A, 0.5f);
        SoundManager.PlaySoundEffect(m_B, true, 0.3f);
        SoundManager.PlaySoundEffect(m_A, false, 0.7f);
        Assert.Equal((m_A, 0.5f), m_Bgm.oneShots[0]);
        Assert.Equal((m_B, 0.3f), m_Fx.oneShots[0]);
        Assert.Equal((m_A, new Vector3(1, 2, 3), 0.7f), AudioSource.playedAtPoint[0]);
        SoundManager.SoundEffectVolume = 0.4f;
        Assert.Equal(0.4f, m_Fx.volume);
        Assert.Equal(0.4f, SoundManager.SoundEffectVolume);
        int done = 0;
        // With duration 0 both changes and both callbacks happen at once; the volume percent 0.5
        // gives 0.5 * 0.8 = 0.4 without changing BgmVolume itself.
        SoundManager.SetAudioPitch(1.5f, 0f, () => done++);
        SoundManager.SetAudioVolume(0.5f, 0f, () => done++);
        Assert.True(done == 2 && m_Bgm.pitch == 1.5f && m_Bgm.volume == 0.4f && SoundManager.BgmVolume == 0.8f);
        // Timed over 0.1 s: two steps in, the pitch is between 1.5 and the target 1; after five
        // both callbacks have run and percent 1 gives the full 0.8.
        SoundManager.SetAudioPitch(1f, 0.1f, () => done++);
        SoundManager.SetAudioVolume(1f, 0.1f, () => done++);
        Steps(2);
        Assert.InRange(m_Bgm.pitch, 1.1f, 1.4f);
        Steps(3);
        Assert.True(done == 4 && m_Bgm.pitch == 1f && m_Bgm.volume == 0.8f);
    }

    [Fact]
    public void PauseOrStopDropsPendingFadesAndCallbacks()
    {
        StartSound();
        SoundManager.PlayMusic(m_A, true, 0f, 0f);
        // Starts a fade toward m_B and a pitch fade with a callback, so there is pending work for
        // pausing to cancel.
        SoundManager.PlayMusic(m_B, true, 0.1f, 0f);
        int done = 0;
        SoundManager.SetAudioPitch(2f, 0.1f, () => done++);
        Steps(2);
        // Pausing mid-fade puts the full 0.8 back at once instead of leaving the faded value.
        SoundManager.PauseBgm();
        Assert.Equal(0.8f, m_Bgm.volume);
        SoundManager.SetAudioVolume(0f, 0.1f, () => done++);
        // StopMusic drops the volume fade started just before it, so after ten steps no callback
        // has run and m_B never replaced m_A.
        SoundManager.StopMusic();
        Steps(10);
        Assert.True(m_Bgm.clip == m_A && done == 0 && m_Bgm.volume == 0.8f);
        // The same clip while playing only changes loop; a negative volume percent is zero.
        SoundManager.PlayMusic(m_A, true, 0f, 0f);
        m_Bgm.time = 3f;
        SoundManager.PlayMusic(m_A, false, 0f, 0f);
        Assert.True(m_Bgm.time == 3f && !m_Bgm.loop);
        SoundManager.SetAudioVolume(-1f, 0f, null);
        Assert.Equal(0f, m_Bgm.volume);
        // A new fade drops a running one: no switch to its clip, and the volume comes back whole.
        SoundManager.BgmVolume = 0.8f;
        AudioClip c = AudioClip.Create("c", 100, 1, 100, false);
        SoundManager.PlayMusic(m_B, true, 0.1f, 0f);
        Steps(2);
        // The new fade restarts the timing from its own call: four steps later m_A is still
        // playing, and c takes over only within the next six.
        SoundManager.PlayMusic(c, true, 0.1f, 0f);
        Steps(4);
        Assert.Equal(m_A, m_Bgm.clip);
        Steps(6);
        Assert.True(m_Bgm.clip == c && m_Bgm.volume == 0.8f);
    }

    /// <summary>
    /// Mixes the member kinds Unity's serializer treats differently: public fields, a
    /// [SerializeField] private field, a plain private field, an auto-property and a Dictionary.
    /// </summary>
    public class Data
    {
        public int n;
        public string s;
        public List<float> list = new List<float>();
        [SerializeField] private int m_Kept = 5;
        private int m_Hidden = 6;
        public int Prop { get; set; } = 7;
        public Dictionary<string, int> map = new Dictionary<string, int> { { "k", 1 } };
        public int Kept { get { return m_Kept; } }
        public int Hidden { get { return m_Hidden; } }
    }

    [Fact]
    public void JsonUtilRoundTripsPublicFields()
    {
        // list = { 1.5f } adds to the list the field initializer already created rather than
        // replacing it.
        var d = JsonUtil.parse<Data>(JsonUtil.toJson(new Data { n = 3, s = "x", list = { 1.5f } }));
        Assert.True(d.n == 3 && d.s == "x" && d.list[0] == 1.5f);
    }

    [Fact]
    public void JsonKeepsUnitysFieldRulesAndNeedsAnObject()
    {
        // Only public fields and [SerializeField] private fields are written, in declaration
        // order; Prop, m_Hidden and map are left out, and a null string is written as null.
        Assert.Equal("{\"n\":0,\"s\":null,\"list\":[],\"m_Kept\":5}", JsonUtil.toJson(new Data()));
        // Reading follows the same rule: m_Kept takes 1, while m_Hidden, Prop and map keep their
        // initial 6, 7 and single "k" entry.
        var d = JsonUtil.parse<Data>("{\"m_Kept\":1,\"m_Hidden\":1,\"Prop\":1,\"map\":{\"a\":2}}");
        Assert.True(d.Kept == 1 && d.Hidden == 6 && d.Prop == 7 && d.map.Count == 1);
        // The top level must be an object: an array is rejected with ArgumentException, and a
        // number serializes to an empty object.
        Assert.Throws<ArgumentException>(() => JsonUtil.parse<int[]>("[1]"));
        Assert.Equal("{}", JsonUtil.toJson(5));
    }

    [Fact]
    public void ScreenShotReadsTheRenderedRectAfterTheFrame()
    {
        Engine.Reset();
        var cam = new GameObject("Cam", typeof(Camera)) { tag = "MainCamera" };
        cam.GetComponent<Camera>().backgroundColor = new Color(1f, 0.5f, 0f, 0f);
        Texture2D shot = null;
        // The capture waits for the end of the frame, so the callback has not run yet.
        new GameObject("Shot").AddComponent<CScreenShot>().ScreenShot(new Rect(10, 20, 30, 40), t => shot = t);
        Assert.Null(shot);
        Engine.Step();
        Assert.True(shot.width == 30 && shot.height == 40 && shot.format == TextureFormat.RGB24);
        // The camera clears with alpha 0, but the RGB24 texture keeps every pixel opaque, so the
        // top-right pixel (29, 39) reads alpha 1.
        Assert.Equal(new Color(1f, 0.5f, 0f, 1f), shot.GetPixel(29, 39));
    }

    List<(int, AdInfo)> ListenAds()
    {
        NotifySystem.RemoveAll();
        var got = new List<(int, AdInfo)>();
        // foreach gives each lambda its own id, so every entry records which callback id fired.
        foreach (int id in Enum.GetValues(typeof(AdCallbackIdEnum))) { NotifySystem.Listening(id, o => got.Add((id, (AdInfo)o))); }
        return got;
    }

    [Fact]
    public void AdsStartAfterSceneLoadAndCallBackThroughNotifySystem()
    {
        Engine.Reset();
        var got = ListenAds();
        // Ads start only on this after-scene-load hook; AdSdkJava.instance records the app type it
        // was started with.
        Engine.AfterSceneLoad();
        Assert.Equal("6001", AdSdkJava.instance.appType);
        tzAdSdk.preloadAd(1, 1001);
        // Only the preloaded ad type 1 counts as loaded, and playing it uses it up, as the later
        // isAdLoaded(1) check shows.
        Assert.True(tzAdSdk.isAdLoaded(1) && !tzAdSdk.isAdLoaded(2));
        tzAdSdk.playAd(1, 1001);
        tzAdSdk.playAd(2, 7);
        tzAdSdk.loadNative(1, 5);
        Assert.True(AdSdkJava.instance.nativeShown && !tzAdSdk.isAdLoaded(1));
        tzAdSdk.hideNative();
        Assert.False(AdSdkJava.instance.nativeShown);
        // The callback ids arrive through NotifySystem in this order; the first carries the
        // placement given to preloadAd (1001), the last the one given to loadNative (5).
        Assert.Equal(new[] { 3003, 3001, 1003, 1001, 1004, 1002, 3004, 4001, 4004 }, got.ConvertAll(g => g.Item1));
        Assert.Equal("{adType:1,adProviderType:28,adPlacementId:1001}", got[0].Item2.ToString());
        Assert.Equal("{adType:1,adProviderType:28,adPlacementId:5}", got[8].Item2.ToString());
        // A known provider id maps to its name, an unknown one to its number as text.
        Assert.Equal("Admob", tzAdSdk.AdProviderName(28));
        Assert.Equal("110", tzAdSdk.AdProviderName(110));
    }

    static List<string> CaptureLog()
    {
        var log = new List<string>();
        // Every message sent through Application.logMessageReceived from here on is added to the
        // returned list.
        Application.logMessageReceived += (m, s, t) => log.Add(m);
        return log;
    }

    /// <summary>
    /// Clears tzEventSdk's private static initd flag by reflection, so initialization can run again
    /// after an earlier test already ran it.
    /// </summary>
    static void ResetEventInit() { typeof(tzEventSdk).GetField("initd", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false); }

    [Fact]
    public void EventsReachTheEventSdk()
    {
        Engine.Reset();
        ResetEventInit();
        var log = CaptureLog();
        // The event SDK starts on this hook too, and each call below is logged with its arguments
        // in call order.
        Engine.AfterSceneLoad();
        tzEventSdk.setUserId(42);
        tzEventSdk.trackEvent("c", "a", "l", 5, "m");
        tzEventSdk.trackEventNow("c", "a", "l", 6, "m");
        Assert.Equal(new[] { "tzEventSdk.initSdk(https://events.example)", "tzEventSdk.setUserId(42)",
            "tzEventSdk.trackEvent(c, a, l, 5, m)", "tzEventSdk.trackEventNow(c, a, l, 6, m)" }, log.FindAll(m => m.StartsWith("tzEventSdk.")));
    }

    [Fact]
    public void PlaySwitchGatesBothPluginsAndEventsStartOnce()
    {
        Engine.Reset();
        ResetEventInit();
        var log = CaptureLog();
        // With the switch off, AfterSceneLoad starts neither plugin; finally turns it back on even
        // if the call throws, so later tests still see it on.
        tzAdSdk.TzAdNeedPlaySwitch = false;
        try { Engine.AfterSceneLoad(); }
        finally { tzAdSdk.TzAdNeedPlaySwitch = true; }
        Assert.True(AdSdkJava.instance.appType == null && !log.Exists(m => m.StartsWith("tzEventSdk")));
        // Once initd is set a second Initialize does nothing, so initSdk is logged only once.
        tzEventSdk.Initialize();
        tzEventSdk.Initialize();
        Assert.Single(log, m => m.StartsWith("tzEventSdk.initSdk"));
    }

    [Fact]
    public void NotifySystemDeliversToListeners()
    {
        NotifySystem.RemoveAll();
        var got = new List<object>();
        Action<object> h = got.Add, h2 = o => got.Add("2");
        NotifySystem.Listening(1, h);
        NotifySystem.Listening(1, h2);
        NotifySystem.Listening(2, h);
        NotifySystem.Send(1, "x");
        Assert.Equal(new object[] { "x", "2" }, got);
        // got.Add here is a new delegate, yet it matches h because delegates compare by target and
        // method.
        Assert.True(NotifySystem.HasListening(1, got.Add) && !NotifySystem.HasListening(3, h));
        // Removes only that handler for id 1; h2 stays until RemoveMessage clears the whole id.
        NotifySystem.RemoveListening(1, got.Add);
        Assert.False(NotifySystem.HasListening(1, h));
        NotifySystem.RemoveMessage(1);
        Assert.False(NotifySystem.HasListening(1, h2));
        // RemoveAll also clears id 2, so the later Send adds nothing and the list keeps its 2
        // entries.
        NotifySystem.RemoveAll();
        NotifySystem.Send(2, "y");
        Assert.Equal(2, got.Count);
    }

    [Fact]
    public void HandlerRemovedDuringSendStillLetsTheOthersRun()
    {
        NotifySystem.RemoveAll();
        int calls = 0;
        Action<object> self = null;
        // The handler removes itself while Send is still running through id 1's handlers.
        self = o => { calls++; NotifySystem.RemoveListening(1, self); };
        NotifySystem.Listening(1, self);
        NotifySystem.Listening(1, o => calls += 10);
        NotifySystem.Send(1, null);
        NotifySystem.Send(1, null);
        // First Send: 1 + 10 = 11, as the other handler still runs; second Send: only the +10
        // handler is left, giving 21.
        Assert.Equal(21, calls);
    }
}
