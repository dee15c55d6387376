/// <summary>
/// Two scroll axes, with Horizontal as 0 and therefore the default value.
/// </summary>
public enum Scroll_Direction
{
	Horizontal,
	Vertical
}
