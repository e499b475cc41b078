using Protocol;

/// <summary>A friend row of the private chat list, handed on when picked.</summary>
public struct SiLiaoPreInfo
{
    public PsFriendInfo friendInfo;
    public PsRoleInfo roleInfo;
    public string roomID;
}
