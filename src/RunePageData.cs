using System.Collections.Generic;

/// <summary>One rune page of the role's rune setup: its name and its open slots ("1".."15") to rune ids ("" when empty).</summary>
public class RunePageData
{
    public string name;
    public Dictionary<string, string> data = new Dictionary<string, string>();
}
