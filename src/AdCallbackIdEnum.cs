/// <summary>
/// Callback identifiers grouped by thousands: video callbacks run 1001 to 1005 and insert callbacks
/// run 2001 to 2005 by implicit increment, then load and play callbacks from 3001 and native
/// callbacks from 4001 are numbered explicitly.
/// </summary>
public enum AdCallbackIdEnum
{
	AdVideoShowCallBack = 1001,
	AdVideoCloseCallBack,
	AdVideoAdCachedCallBack,
	AdVideoCompleteCallBack,
	AdVideoClickCallBack,
	AdInsertShowCallBack = 2001,
	AdInsertCloseCallBack,
	AdInsertAdCachedCallback,
	AdInsertCompleteCallBack,
	AdInsertClickCallBack,
	AdLoadSuccessCallBack = 3001,
	AdLoadErrorCallBack = 3002,
	AdStartLoadCallBack = 3003,
	AdPlayErrorCallBack = 3004,
	AdNativeLoadSuccessCallBack = 4001,
	AdNativeLoadFailCallBack = 4002,
	AdNativeClickCallBack = 4003,
	AdNativeShowSuccessCallBack = 4004
}
