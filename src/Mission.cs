/// <summary>A row of the mission table. groupType: 1 daily, 2 growth, 3-5 activity missions.</summary>
[System.Serializable]
public class Mission
{
    public string id;
    public float groupType;
    public string des;
    public float reachNum;
    public string rewards;
    public float target;
    public float hyd;
}
