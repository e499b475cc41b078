// Server stand-in: world chat to every online role, private chat rooms between two roles (team chat: RoomHandlers).
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    public partial class ServerState
    {
        /// <summary>Private chat rooms: room id -> the two role ids.</summary>
        public readonly Dictionary<string, string[]> ChatRooms = new Dictionary<string, string[]>();
    }

    public static class ChatHandlers
    {
        const string WorldRoom = "world";

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgChatRoomCreate>((s, m) => RoomCreate(state, s, m));
            server.On<CgChatSendMessage>((s, m) => Chat(state, s, m));
        }

        /// <summary>At role login: the world room, as the client keeps its id to tell world lines from others.</summary>
        public static void Tell(Session s) { s.Send(new GcChatRoomCreate { room = new PsChatRoom { id = WorldRoom, type = PsChatRoomType.CHAT_WORLD } }); }

        /// <summary>A private room is one per pair of roles; the world has one room.</summary>
        static void RoomCreate(ServerState state, Session s, CgChatRoomCreate m)
        {
            if (s.Role == null) return;
            string id = WorldRoom;
            if (m.type == PsChatRoomType.CHAT_PERSONAL)
            {
                if (m.roleId == s.Role.RoleId || !state.Roles.ContainsKey(m.roleId ?? "")) return;
                string[] pair = string.CompareOrdinal(s.Role.RoleId, m.roleId) < 0 ? new[] { s.Role.RoleId, m.roleId } : new[] { m.roleId, s.Role.RoleId };
                id = "p" + pair[0] + "_" + pair[1];
                state.ChatRooms[id] = pair;
            }
            else if (m.type != PsChatRoomType.CHAT_WORLD) return;
            s.Send(new GcChatRoomCreate { room = new PsChatRoom { id = id, type = m.type } });
        }

        /// <summary>World lines go to every online role, the sender too; a private line to the room's other role only.</summary>
        static void Chat(ServerState state, Session s, CgChatSendMessage m)
        {
            if (s.Role == null) return;
            var msg = new GcChatMessageReceive { type = m.type, roomId = m.roomId, content = m.content, voiceId = m.voiceId, senderInfo = LoginHandlers.Info(s.Role) };
            var to = new List<Session>();
            string[] pair;
            if (m.type == PsChatRoomType.CHAT_WORLD)
            {
                msg.roomId = WorldRoom;
                to.AddRange(state.Sessions.Values);
            }
            else if (m.type == PsChatRoomType.CHAT_PERSONAL && state.ChatRooms.TryGetValue(m.roomId ?? "", out pair) && System.Array.IndexOf(pair, s.Role.RoleId) >= 0)
            {
                Session other;
                if (state.Sessions.TryGetValue(pair[0] == s.Role.RoleId ? pair[1] : pair[0], out other)) to.Add(other);
            }
            else if (m.type == PsChatRoomType.CHAT_TEAM) to.AddRange(RoomHandlers.TeamMates(state, s.Role));
            foreach (Session t in to) t.Send(msg);
        }
    }
}
