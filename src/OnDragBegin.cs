/// <summary>
/// Parameterless handler with no return value for the start of a drag.
/// </summary>
public delegate void OnDragBegin();
