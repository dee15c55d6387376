using UnityEngine;

/// <summary>
/// The ad SDK's Java callback interface. Each event goes to the game as a NotifySystem message
/// whose id is the AdCallbackIdEnum code.
/// </summary>
public class tzAdCallbackAnd : AndroidJavaProxy
{
    public tzAdCallbackAnd() : base("com.renledex.tzadmod.tzAdCallback")
    {
    }

    public void onCallback(int callbackId, int adType, int adProviderType, string adPlacementId)
    {
        NotifySystem.Send(callbackId, new AdInfo(adType, adProviderType, adPlacementId));
    }
}
