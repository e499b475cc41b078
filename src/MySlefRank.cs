using Protocol;

/// <summary>The player's own place in a rank list.</summary>
public struct MySlefRank
{
    public PsRoleRankInfo selfInfo;
    public int rank;
}
