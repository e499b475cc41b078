/// <summary>A row of the buff table.</summary>
[System.Serializable]
public class BuffData
{
    public string id;
    public string name;
    public string assert;
}
