/// <summary>
/// The clicked rune slot as handed to the equip screen. A struct, so a holder's field can be
/// filled in place without being created first.
/// </summary>
public struct RunePre
{
    public string id;
    public int type;
    public int loacl;
    public string name;
    public string dressid;
    public int Lv;
}
