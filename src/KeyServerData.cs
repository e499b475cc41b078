/// <summary>A row of the server text table: a text with {0}, {1}, ... places, by key.</summary>
[System.Serializable]
public class KeyServerData
{
    public string id;
    public string content;
}
