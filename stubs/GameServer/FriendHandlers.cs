// Server stand-in: the roles each role follows (its friends), added, listed with their online state, removed.
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Role ids this role follows, in the order added.</summary>
        public readonly List<string> Friends = new List<string>();
    }

    public static class FriendHandlers
    {
        const int MaxFriends = 50;

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgFriendAdd>((s, m) => Add(state, s, m));
            server.On<CgFriendDelete>((s, m) => { if (s.Role != null) s.Role.Friends.Remove(m.friendId); });
            server.On<CgFriendMyFocus>((s, m) => List(state, s, m));
        }

        /// <summary>errorCode 1 followed, 2 the list is full, 4 no such role.</summary>
        static void Add(ServerState state, Session s, CgFriendAdd m)
        {
            Role me = s.Role;
            if (me == null) return;
            int code = 1;
            foreach (string id in m.friendIds)
            {
                if (id == me.RoleId || !state.Roles.ContainsKey(id)) code = 4;
                else if (me.Friends.Contains(id)) continue;
                else if (me.Friends.Count >= MaxFriends) code = 2;
                else me.Friends.Add(id);
            }
            s.Send(new GcFriendAdd { errorCode = code });
        }

        /// <summary>Friends start..end (only those online when asked), with their online state and whether they follow back.</summary>
        static void List(ServerState state, Session s, CgFriendMyFocus m)
        {
            Role me = s.Role;
            if (me == null) return;
            var reply = new GcFriendMyFocus();
            int index = 0;
            foreach (string id in me.Friends)
            {
                Role r = state.Roles[id];
                bool online = state.Sessions.ContainsKey(id);
                if (m.online && !online) continue;
                if (index >= m.start && index <= m.end)
                    reply.focuses.Add(new PsFriendInfo { roleId = r.RoleId, name = r.Name, face = r.Face, sex = r.Sex,
                        state = online ? PsStateType.STATE_ONLINE : PsStateType.STATE_OFFLINE,
                        relation = r.Friends.Contains(me.RoleId) ? PsFriendRelationType.FRD_RELATION_MUTUAL : PsFriendRelationType.FRD_RELATION_UNKNOW });
                index++;
            }
            s.Send(reply);
        }
    }
}
