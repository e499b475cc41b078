/// <summary>A row of the belt table: a grade reached at a ladder score.</summary>
[System.Serializable]
public class Belt
{
    public string id;
    public string name;
    public string icon;
    public string beltBG;
    public float score;
    public float level;
    /// <summary>Building health at this grade: ...3 in the FIGHT room, ...5 in the MATCH room.</summary>
    public float crystalHp3, crystalHp5, hpTower3, hpTower5, shieldMax3, shieldMax5;
}
