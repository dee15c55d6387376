/// <summary>
/// Parameterless handler with no return value, used for a drag notification.
/// </summary>
public delegate void OnDrag();
