using System;

/// <summary>
/// Gives a member (e.g. an enum value) the display name shown for it.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public class AliasNameAttribute : Attribute
{
    private string m_Name;

    public AliasNameAttribute(string name)
    {
        m_Name = name;
    }

    public string Name
    {
        get { return m_Name; }
    }
}
