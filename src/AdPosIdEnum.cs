/// <summary>
/// Video ad positions numbered 1001, 1002 and 1003 by implicit increment from the first.
/// </summary>
public enum AdPosIdEnum
{
	Video_StaminaShopViewGetStamina = 1001,
	Video_FinishAtOneceByAd,
	Video_BridgeGetDiamond
}
