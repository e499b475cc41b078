// Server stand-in: the role's setting switches (invites, friends, chat), changed by CgRoleSettingChange and sent as GcRoleSettingInfo.
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public readonly Dictionary<PsSwitchType, bool> Switches = new Dictionary<PsSwitchType, bool>();
    }

    public static class SettingHandlers
    {
        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRoleSettingChange>((s, m) =>
            {
                if (s.Role == null) return;
                s.Role.Switches[m.type] = m.status;
                Push(s);
            });
        }

        /// <summary>The role's switches, as the client keeps them; sent at login and after each change.</summary>
        public static void Push(Session s)
        {
            var info = new GcRoleSettingInfo();
            foreach (var pair in s.Role.Switches) info.switches.Add(new PsSwitch { type = pair.Key, status = pair.Value });
            s.Send(info);
        }
    }
}
