/// <summary>A row of the dress table: skins, wings, speed trails, bullets, pendants, bodies (by type) and runes (type 0).</summary>
[System.Serializable]
public class Dress
{
    public string id;
    public string name;
    public string icon;
    public float type;
    public float level;
    public string assert;
    public string getDes;
    public float obtainType;
    public string obtainParam;
    public string skillId;
    public string universalChip;
    public float limit;
}
