// Server stand-in: the role's tutorial progress ("type:step;..."), kept as the client reports it and sent back at login.
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        public string Guide = "";
    }

    public static class GuideHandlers
    {
        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgNoviceBootUpdata>((s, m) => { if (s.Role != null) s.Role.Guide = m.content ?? ""; });
        }
    }
}
