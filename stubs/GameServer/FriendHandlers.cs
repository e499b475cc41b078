// Server stand-in: the roles each role follows (its friends), added, listed with their state (online, busy, offline), removed.
using System.Collections.Generic;
using Protocol;

namespace GameServer
{
    public partial class Role
    {
        /// <summary>Role ids this role follows, in the order added.</summary>
        public readonly List<string> Friends = new List<string>();
        /// <summary>How many roles follow this one.</summary>
        public int Fans;
    }

    public partial class ServerState
    {
        /// <summary>Roles in a fight: role id -> the fight's connection, dropped when it closes.</summary>
        public readonly Dictionary<string, Session> InFight = new Dictionary<string, Session>();
    }

    public static class FriendHandlers
    {
        const int MaxFriends = 50;

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgFriendAdd>((s, m) => Add(state, s, m));
            server.On<CgFriendDelete>((s, m) => { if (s.Role != null && s.Role.Friends.Remove(m.friendId)) state.Roles[m.friendId].Fans--; });
            server.On<CgFriendMyFocus>((s, m) => List(state, s, m));
            server.On<CbEnterBattleRoom>((s, m) => { if (state.Roles.ContainsKey(m.roleId ?? "")) state.InFight[s.FightRoleId = m.roleId] = s; });
            server.On<CgGetUserState>((s, m) => States(state, s, m));
        }

        /// <summary>A role by its id or by its account's user id (the id the info screens show).</summary>
        static Role Find(ServerState state, string id)
        {
            Role r;
            Account a;
            if (state.Roles.TryGetValue(id ?? "", out r)) return r;
            return state.Accounts.TryGetValue(id ?? "", out a) ? a.Role : null;
        }

        /// <summary>errorCode 1 followed, 2 the list is full, 4 no such role.</summary>
        static void Add(ServerState state, Session s, CgFriendAdd m)
        {
            Role me = s.Role;
            if (me == null) return;
            int code = 1;
            foreach (string id in m.friendIds)
            {
                Role r = Find(state, id);
                if (r == null || r == me) code = 4;
                else if (me.Friends.Contains(r.RoleId)) continue;
                else if (me.Friends.Count >= MaxFriends) code = 2;
                else
                {
                    me.Friends.Add(r.RoleId);
                    r.Fans++;
                }
            }
            s.Send(new GcFriendAdd { errorCode = code });
        }

        /// <summary>Offline; in a fight, or busy in a room (a team of more than one, or matching), which the client shows as
        /// in a game; else online.</summary>
        static PsStateType State(ServerState state, Role r)
        {
            if (!state.Sessions.ContainsKey(r.RoleId)) return PsStateType.STATE_OFFLINE;
            if (state.InFight.ContainsKey(r.RoleId) || (r.Team != null && (r.Team.Members.Count > 1 || r.Team.Matching))) return PsStateType.STATE_FIGHTING;
            return PsStateType.STATE_ONLINE;
        }

        /// <summary>Friends start..end (only those online when asked), with their state and whether they follow back.</summary>
        static void List(ServerState state, Session s, CgFriendMyFocus m)
        {
            Role me = s.Role;
            if (me == null) return;
            var reply = new GcFriendMyFocus();
            int index = 0;
            foreach (string id in me.Friends)
            {
                Role r = state.Roles[id];
                PsStateType st = State(state, r);
                if (m.online && st == PsStateType.STATE_OFFLINE) continue;
                if (index >= m.start && index <= m.end)
                    reply.focuses.Add(new PsFriendInfo { roleId = r.RoleId, name = r.Name, face = r.Face, sex = r.Sex, state = st,
                        relation = r.Friends.Contains(me.RoleId) ? PsFriendRelationType.FRD_RELATION_MUTUAL : PsFriendRelationType.FRD_RELATION_UNKNOW });
                index++;
            }
            s.Send(reply);
        }

        /// <summary>The state of each role asked for (the friends list asks every 5 s).</summary>
        static void States(ServerState state, Session s, CgGetUserState m)
        {
            if (s.Role == null) return;
            var reply = new GcUserState();
            foreach (string id in m.userIds)
            {
                Role r;
                if (state.Roles.TryGetValue(id ?? "", out r)) reply.userStageList.Add(new PsUserStage { userId = id, userStage = (int)State(state, r) });
            }
            s.Send(reply);
        }
    }
}
