/// <summary>
/// Twelve tracking event names numbered 0 to 11 by declaration order, so reordering changes stored
/// values.
/// </summary>
public enum AdjustTrackEventEnum
{
	AdClickIntervalEvent,
	AdPlayEvent,
	AdCompleteEvent,
	GameLaunchEvent,
	GameLoadingEvent,
	GameEnterSceneEvent,
	LockFieldOfViewClickEvent,
	AddStaminaClickEvent,
	AddDiamondClickEvent,
	AddGoldClickEvent,
	AddMinionsClickEvent,
	BottomSwitchClickEvent
}
