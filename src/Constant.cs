/// <summary>A row of the client constant table.</summary>
[System.Serializable]
public class Constant
{
    public string id;
    public string value;
}
