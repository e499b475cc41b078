using Protocol;

/// <summary>
/// One row of the flower rank on the player information screen: a rank row with the flowers sent.
/// </summary>
public class InfoFlowerRankPreProxy : RankPreProxy
{
    public void SetData(PsRoleRankInfo info, int rank)
    {
        SetData(info, rank, RankData.NONE);
    }
}
