/*
 * Holds the C# side of the ad integration: provider and offer code constants, a code-to-name
 * lookup, a small ad descriptor, and static entry points that forward each request to the Android
 * bridge in tzAdSdkAnd. Unity calls Initialize automatically once the first scene has loaded, and
 * it reaches the native SDK only while TzAdNeedPlaySwitch is true. The other calls do not depend
 * on Initialize having run, because the bridge looks up the native object on first use and quietly
 * returns, or reports false, when it cannot find it. tzEventSdk checks the same switch before its
 * own startup.
 */
using UnityEngine;

/// <summary>
/// Groups an ad type code, a provider code and a placement id; as a struct it is copied on
/// assignment.
/// </summary>
public struct AdInfo
{
    public int adType;
    public int adProviderType;
    public string adPlacementId;

    public AdInfo(int adType, int adProviderType, string adPlacementId)
    {
        this.adType = adType;
        this.adProviderType = adProviderType;
        this.adPlacementId = adPlacementId;
    }

    /// <summary>
    /// Builds a brace-wrapped summary: AdInfo(1, 28, "main") gives
    /// {adType:1,adProviderType:28,adPlacementId:main}, and a null placement id leaves nothing
    /// after "adPlacementId:".
    /// </summary>
    public override string ToString()
    {
        return "{" +
                "adType:" + adType +
                ",adProviderType:" + adProviderType +
                ",adPlacementId:" + adPlacementId +
                "}";
    }
}

public class tzAdCallback : MonoBehaviour
{
}
public class tzAdSdk
{
	/// <summary>
	/// Application id that tzAdSdkAnd.Initialize sends to the native initSdk as the string "6001".
	/// </summary>
	private const int appType = 6001;
	/// <summary>
	/// Forwarded as the native debug flag and fixed at false.
	/// </summary>
	private const bool isDebug = false;
	/// <summary>
	/// Numeric provider codes of the kind AdProviderName looks up; the values are sparse, and a
	/// code without a case there comes back as its own digits.
	/// </summary>
	public const int AD_PROVIDER_TYPE_NONE = 0;
	public const int AD_PROVIDER_TYPE_TAPJOY = 1;
	public const int AD_PROVIDER_TYPE_SPONSORPAY = 2;
	public const int AD_PROVIDER_TYPE_FLURRY = 3;
	public const int AD_PROVIDER_TYPE_ADCOLONY = 4;
	public const int AD_PROVIDER_TYPE_AARKI = 5;
	public const int AD_PROVIDER_TYPE_SUPERSONIC = 6;
	public const int AD_PROVIDER_TYPE_KP = 9;
	public const int AD_PROVIDER_TYPE_WAPS = 11;
	public const int AD_PROVIDER_TYPE_YOUMI = 12;
	public const int AD_PROVIDER_TYPE_LIMEI = 13;
	public const int AD_PROVIDER_TYPE_DUOMEN = 14;
	public const int AD_PROVIDER_TYPE_DIANLE = 15;
	public const int AD_PROVIDER_TYPE_MEDIABRIX = 17;
    public const int AD_PROVIDER_TYPE_GROW = 18;
    public const int AD_PROVIDER_TYPE_GDT = 20;
    public const int AD_PROVIDER_TYPE_FLURRY_NATIVE = 22;
    public const int AD_PROVIDER_TYPE_AMAZON = 26;
    public const int AD_PROVIDER_TYPE_PUBNATIVE = 27;
    public const int AD_PROVIDER_TYPE_ADMOB = 28;
    public const int AD_PROVIDER_TYPE_HYPRMX = 31;
    public const int AD_PROVIDER_TYPE_TREMOR = 32;
    public const int AD_PROVIDER_TYPE_FLURRY_NATIVE_VIDEO = 33;
    public const int AD_PROVIDER_TYPE_ADMOB_NATIVE = 34;
    public const int AD_PROVIDER_TYPE_APPLOVIN_VIDEO = 36;
    public const int AD_PROVIDER_TYPE_APP_NEXT = 38;
    public const int AD_PROVIDER_TYPE_FB_NATIVE = 39;
    public const int AD_PROVIDER_TYPE_PERS_LY = 40;
    public const int AD_PROVIDER_TYPE_PEANUTLABS = 41;
    public const int AD_PROVIDER_TYPE_TAPRESEARCH = 42;
    public const int AD_PROVIDER_TYPE_POLLFISH = 43;
    public const int AD_PROVIDER_TYPE_SMAATO = 44;
    public const int AD_PROVIDER_TYPE_APPNEXT_VIDEO = 45;
    public const int AD_PROVIDER_TYPE_MOTIVE = 46;
    public const int AD_PROVIDER_TYPE_MOTIVE_VIDEO = 47;
    public const int AD_PROVIDER_TYPE_APPOW_MOTIVE = 48;
    public const int AD_PROVIDER_TYPE_HYPR_VIDEO = 49;
    public const int AD_PROVIDER_TYPE_APP_OFFER_WALL_NATIVE = 97;
	//	激励视频插屏
    public const int AD_PROVIDER_TYPE_INTERSTITIAL = 98;
	//	积分墙
    public const int AD_PROVIDER_TYPE_SUPEROFFERWALL = 99;
    public const int AD_PROVIDER_TYPE_GIANTOFFERWALL = 100;
    public const int AD_PROVIDER_TYPE_51 = 51;
    public const int AD_PROVIDER_TYPE_52 = 52;
    public const int AD_PROVIDER_TYPE_53 = 53;
    public const int AD_PROVIDER_TYPE_54 = 54;
    public const int AD_PROVIDER_TYPE_55 = 55;
    public const int AD_PROVIDER_TYPE_APPLIFT = 56;
    //	自有广告
    public const int AD_PROVIDER_TYPE_INHOUSE = 101;
    public const int AD_PROVIDER_TYPE_LOCATION = 102;
	//	全量推广
    public const int AD_PROVIDER_TYPE_PROMOTION = 103;
    /// <summary>
    /// Offer ids share the numeric space with provider codes: 105 and 106 here, and 106 again in
    /// AD_PROVIDER_MOPUBNATIVE_SOW below.
    /// </summary>
    public const int AD_OFFER_ID_GODAP = 106;
    public const int AD_OFFER_ID_SKYVPN = 107;
    public const int AD_OFFER_ID_SKYVPN_NEW_VERSION = 105;
    public const int AD_PROVIDER_VIDEO_AFTER_INTERSTITIAL = 104;
	
    /// <summary>
    /// Equal to AD_OFFER_ID_GODAP (106), so only one of the two could be a case label in a single
    /// switch.
    /// </summary>
    public const int AD_PROVIDER_MOPUBNATIVE_SOW = 106;
    public const int AD_PROVIDER_TYPE_MOPUB_REWARDEDVIDEO = 110;
    public const int AD_PROVIDER_TYPE_MOPUB_INTERSTITIAL = 111;
    public const int AD_PROVIDER_TYPE_MOPUB_NATIVE = 112;
    public const int AD_PROVIDER_TYPE_ADMOB_REWARDEDVIDEO = 118;
	public const int AD_PROVIDER_TYPE_VUNGLE_VIDEO = 120;
    public const int AD_PROVIDER_TYPE_SOW_PN_NATIVE = 122;
    public const int AD_PROVIDER_TYPE_SOW_MO_NATIVE = 123;
    public const int AD_PROVIDER_TYPE_VUNGLE_INTERSTITIAL = 130;
	public const int AD_PROVIDER_TYPE_ADCOLONY_INTERSTITIAL = 1238;
    public const int AD_PROVIDER_TYPE_UNITY_ADS_VIDEO = 327;
    public const int AD_PROVIDER_TYPE_UNITY_ADS_INTERSTITIAL = 326;
    public const int AD_PROVIDER_TYPE_UNITY_ADS_VIDEO_NEW = 325;
    public const int AD_PROVIDER_TYPE_NEW3 = 998;
    public const int AD_PROVIDER_TYPE_MNATIVEINTERSTITIAL = 999;
    public const int AD_PROVIDER_TYPE_MSOWTIP = 1001;
    public const int AD_PROVIDER_TYPE_FYBER = 129;
	 public const int AD_PROVIDER_TYPE_REWARD_ADMOBNATIVE = 5001;
    public const int AD_PROVIDER_TYPE_REWARD_FLURRYNATIVE = 5002;
    public const int AD_PROVIDER_TYPE_REWARD_CLICK_NATIVE = 5010;
	public const int AD_PROVIDER_TYPE_AMAZON_INTERSTITIAL = 1231;
    public const int AD_PROVIDER_TYPE_FACEBOOK_INTERSTITIAL = 1236;
    public const int AD_PROVIDER_TYPE_FACEBOOK_VIDEO = 1237;
    public const int AD_PROVIDER_TYPE_APPLOVIN_INTERSTITIAL = 1239;
    public const int AD_PROVIDER_TYPE_INMOBI_NATIVE = 1240;
    public const int AD_PROVIDER_TYPE_INMOBI_INTERSTITIAL = 1241;
    public const int AD_PROVIDER_TYPE_INMOBI_VIDEO = 1242;
    public const int AD_PROVIDER_TYPE_SMAATO_NATIVE = 1243;
    public const int AD_PROVIDER_TYPE_SMAATO_VIDEO = 1245;
    public const int AD_PROVIDER_TYPE_SMAATO_INTERSTITIAL = 1246;
	/// <summary>
	/// Maps a code to a display name; any code without a case returns the number as text, so
	/// AD_PROVIDER_TYPE_KP (9) gives "9" and an unknown 777 gives "777".
	/// </summary>
	public static string AdProviderName(int type) {
        switch(type) 
        {
            case AD_PROVIDER_TYPE_NONE       :// = 0;
                return "none" ; 
            case AD_PROVIDER_TYPE_TAPJOY     :// = 1;
                return "Tapjoy"; 
            case AD_PROVIDER_TYPE_SPONSORPAY :// = 2;
                return "Sponsorpay"; 
            case AD_PROVIDER_TYPE_FLURRY     :// = 3;
                return "Flurry"; 
            case AD_PROVIDER_TYPE_ADCOLONY   :// = 4;
                return "Adcolony"; 
            case AD_PROVIDER_TYPE_AARKI      :// = 5;
                return "Aarki"; 
            case AD_PROVIDER_TYPE_SUPERSONIC :// = 6;
                return "Supersonic"; 
            case AD_PROVIDER_TYPE_YOUMI      :// = 12;
                return "Youmi"; 
            case AD_PROVIDER_TYPE_MEDIABRIX  :// = 17;
                return "Mediabrix"; 
            case AD_PROVIDER_TYPE_GDT       :// = 20;
                return "Gdt"; 
            case AD_PROVIDER_TYPE_FLURRY_NATIVE      :// 22
                return "Flurry native"; 
            case AD_PROVIDER_TYPE_AMAZON            :// = 26
                return "Amazon"; 
            case AD_PROVIDER_TYPE_PUBNATIVE         :// 27 
                return "Pubnative"; 
            case AD_PROVIDER_TYPE_ADMOB             :// = 28
                return "Admob"; 
            case AD_PROVIDER_TYPE_HYPRMX            :// = 31
                return "HyprMX"; 
            case AD_PROVIDER_TYPE_HYPR_VIDEO            :// = 49
                return "HyprMXVideo"; 
            case AD_PROVIDER_TYPE_TREMOR                  :// = 32
                return "Tremor"; 
            case AD_PROVIDER_TYPE_FLURRY_NATIVE_VIDEO     :// 33
                return "Flurry Native Video"; 
            case AD_PROVIDER_TYPE_ADMOB_NATIVE            :// 34 
                return "Admob Native";
             case AD_PROVIDER_TYPE_APPLOVIN_VIDEO     :// 36
                return "Applovin"; 
            // Codes 51 to 54 return the same text the default case would give; 55 and 56 reach the
            // default.
            case AD_PROVIDER_TYPE_51                  :
                return "51";
            case AD_PROVIDER_TYPE_52                  :
                return "52";
            case AD_PROVIDER_TYPE_53                  :
                return "53";
            case AD_PROVIDER_TYPE_54                  :
                return "54";
            case AD_PROVIDER_TYPE_INTERSTITIAL        :// 98
                return "INTERSTITIAL";
            case AD_PROVIDER_TYPE_SUPEROFFERWALL      :// 99
                return "SUPEROFFERWALL"; 
            case AD_PROVIDER_TYPE_GIANTOFFERWALL      :// 100
                return "GIANTOFFERWALL"; 
            case AD_PROVIDER_TYPE_FB_NATIVE    :// = 39;
                return "FacebookNative"; 
            case AD_PROVIDER_TYPE_SMAATO             :// = 44;
                return "Smaato"; 
            case AD_PROVIDER_TYPE_APP_NEXT :// = 38;
                return "AppNext"; 
            case AD_PROVIDER_TYPE_APPNEXT_VIDEO :// = 45;
                return "AppNextVideo"; 
            // Code 48 is the one named "Motive"; AD_PROVIDER_TYPE_MOTIVE (46) has no case and
            // returns "46".
            case AD_PROVIDER_TYPE_APPOW_MOTIVE :// = 48;
                return "Motive"; 
            
            case AD_PROVIDER_TYPE_MOPUB_NATIVE :// = 112;
                return "MopubNative"; 
            default:
                return "" + type;
        }
    }
	 
    /// <summary>
    /// Unity runs this automatically after the first scene loads; nothing here guards against a
    /// repeat call, so calling it again reaches the native initSdk again.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void Initialize()
    {
		// When the switch is false nothing is sent; the native object is then looked up only by
		// the first ad call, and its initSdk is never invoked from here.
		if(TzAdNeedPlaySwitch)
		{
			Debug.Log("初始化");
        	Debug.Log("UNITY_ANDROID  TZSDK init begin ");
        	tzAdSdkAnd.Initialize(appType, isDebug);
		}
    }
    //
    // Video Ad API
    //

    public static bool isAdLoaded(int type)
    {
        // Also returns false when the bridge cannot find the native object, so false alone does
        // not tell "not loaded" apart from "no SDK".
        return tzAdSdkAnd.isAdLoaded(type);
    }

    public static void preloadAd(int type, int adpos)
    {
        // adpos is passed through unchanged; the bridge logs it at error level before preloading.
        tzAdSdkAnd.preloadAd(type, adpos);
    }

    public static void playAd(int type, int adpos)
    {
       tzAdSdkAnd.playAd(type, adpos);
    }

    public static void setUserId(string userId)
    {
    }

    public static void loadNative(int type, int pos = 0)
    {
        // pos defaults to 0; the bridge sends it before type in the native call, the reverse of
        // this signature.
        tzAdSdkAnd.loadNative(type, pos);
    }

    public static void hideNative()
    {
        tzAdSdkAnd.hideNative();
    }

    /// <summary>
    /// Read by both this class's Initialize and tzEventSdk.Initialize; it must be set false before
    /// they run after scene load to keep both from starting.
    /// </summary>
    public static bool TzAdNeedPlaySwitch = true ;
     public static string adbranch = "CN_AD";//default   
}
