/// <summary>
/// Ad kinds where None is 0, which makes it the default value.
/// </summary>
public enum AdTypeEnum
{
	None,
	Ad_Video,
	Ad_Insert
}
