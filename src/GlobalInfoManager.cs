/*
 * Copies the player's own role fields from each role-info message (id 1006) into the shared
 * PlayerInfoManager. Messages are handled only between RegistMessageHandler and
 * UnRegistMessageHandler, which add and remove this object for that id at CommunicationCenter.
 */
using FrameBase;
using Protocol;

/// <summary>
/// Keeps the player's own role info (1006, GcRoleInfo) in PlayerInfoManager for the whole session.
/// </summary>
public class GlobalInfoManager : IMessageHandler
{
    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1006, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1006, this);
    }

    public void HandleMessage(object message, int id)
    {
        GcRoleInfo info = message as GcRoleInfo;
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        // Drops the message unless it holds role info whose roleId equals the stored RoleId, so
        // info about other roles leaves the player's data unchanged.
        if (info == null || info.roleInfo == null || info.roleInfo.roleId != player.RoleId)
        {
            return;
        }
        player.Name = info.roleInfo.name;
        player.Level = info.roleInfo.level;
        player.Exp = (int)info.roleInfo.exp;
        player.Money = info.roleInfo.gold;
        player.Diamond = info.roleInfo.diamond;
        player.Crystal = info.roleInfo.crystal;
        player.Essence = info.roleInfo.rune;
        player.Love = info.roleInfo.love;
    }
}
