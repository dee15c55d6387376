/// <summary>
/// Parameterless handler with no return value for the end of a drag.
/// </summary>
public delegate void OnDragEnd();
