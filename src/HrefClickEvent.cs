/// <summary>
/// Handler that takes one string argument and returns nothing.
/// </summary>
public delegate void HrefClickEvent(string str);
