/// <summary>A row of the weekly box table: the price of opening a box.</summary>
[System.Serializable]
public class Box
{
    public string id;
    public string value;
}
