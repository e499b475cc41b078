using Protocol;

/// <summary>A box opened and what it gave, handed to the opening screen.</summary>
public class OpenBoxInfo
{
    public string boxid;
    public GcBoxOpenReward reward;
}
