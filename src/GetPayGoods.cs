using System.Collections.Generic;
using Protocol;

/// <summary>One entry of the "you got" pop-up: Type says which of des/Num, mgoods or mdress it shows.</summary>
public class GetPayGoods
{
    public int Type;
    public string des;
    public string Num;
    public List<PsSimpleGoods> mgoods;
    public List<PsDressInfo> mdress;
}
