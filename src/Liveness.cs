/// <summary>A row of the liveness table: a daily chest opened at a liveness threshold.</summary>
[System.Serializable]
public class Liveness
{
    public string id;
    public float need;
    public string openSpr;
    public string closeSpr;
}
