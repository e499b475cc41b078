/// <summary>A row of the goods table.</summary>
[System.Serializable]
public class Goods
{
    public string id;
    public string name;
    public string des;
    public string Icon;
    /// <summary>
    /// Numeric columns are floats, and GoodsDataManager casts them to int when it reads them.
    /// </summary>
    public float type;
    public float subType;
    public float itemLevel;
    public float rareLevel;
    /// <summary>
    /// The meaning of param0 to param5 depends on the goods type, and GoodsDataManager splits the
    /// packed ones.
    /// </summary>
    public string param0;
    public string param1;
    public string param2;
    public string param3;
    public string param4;
    public string param5;
}
