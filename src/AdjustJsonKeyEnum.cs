/// <summary>
/// Ten key names numbered 0 to 9 by declaration order, so inserting a member shifts every later
/// value.
/// </summary>
public enum AdjustJsonKeyEnum
{
	AdClickInterva,
	AdPositionId,
	TrackTime,
	Deviceid,
	DeviceType,
	CreateTime,
	ClientEnvironment,
	BuildVersion,
	RoleLevel,
	CityLevel
}
