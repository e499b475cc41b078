using Protocol;

/// <summary>Asks the chat screen to open a tab (type), for a private chat with a friend or a role.</summary>
public class SiLiaoInfoMsg
{
    public int type;
    public PsFriendInfo friendInfo;
    public PsRoleInfo roleInfo;
}
