// Server stand-in: the battle check (the countdown, or the offer of the role's fight still running), teams per room type, invitations, matching that fills a room (and makes its fight), cancel, member removal, team mates for team chat.
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol;

namespace GameServer
{
    public class Team
    {
        public string Id;
        public PsRoomType Type;
        public readonly List<Role> Members = new List<Role>();
        public bool Matching;
    }

    public partial class Role { public Team Team; }

    public partial class ServerState
    {
        public readonly List<Team> Teams = new List<Team>();
        /// <summary>Players a room starts with; 0 means full rooms (the stand-in's only shortcut, from ROOM_PLAYERS).</summary>
        public int RoomPlayers = int.TryParse(Environment.GetEnvironmentVariable("ROOM_PLAYERS"), out int n) ? n : 0;
    }

    public static class RoomHandlers
    {
        const int CheckId = 1122, CountdownId = 1116, MatchStartId = 1104, MatchCancelId = 1141, MatchCanceledId = 1112;

        static int TeamSize(PsRoomType t) { return t == PsRoomType.MATCH ? 5 : t == PsRoomType.FIGHT ? 3 : 1; }

        static int RoomSize(ServerState state, PsRoomType t) { return state.RoomPlayers > 0 ? state.RoomPlayers : t == PsRoomType.PUBG ? 10 : 2 * TeamSize(t); }

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CgRoomCancel>(CheckId, (s, m) => { if (s.Role != null && !FightHandlers.Offer(state, s)) s.Send(CountdownId, null); });
            server.On<CgRoomTeamCreate>((s, m) => Create(state, s, m.type));
            server.On<CgRoomInvite>((s, m) => Invite(state, s, m.roleId));
            server.On<CgRoomInviteAgree>((s, m) => Agree(state, s, m.teamId));
            server.On<CgRoomTeamMemerRemove>((s, m) => Remove(state, s, m.memberId));
            server.On<CgRoomMatch>((s, m) => Match(state, s));
            server.On<CgMatchCancel>(MatchCancelId, (s, m) => Cancel(state, s.Role?.Team));
        }

        static void Create(ServerState state, Session s, PsRoomType type)
        {
            if (s.Role == null) return;
            Leave(state, s.Role);
            Team team = new Team { Id = Guid.NewGuid().ToString("N"), Type = type };
            team.Members.Add(s.Role);
            s.Role.Team = team;
            state.Teams.Add(team);
            s.Send(new GcRoomTeamCreate { teamInfo = Info(team) });
        }

        /// <summary>GcRoomInvite status: 0 sent, 1 not online, 3 already in a team, 4 team full.</summary>
        static void Invite(ServerState state, Session s, string roleId)
        {
            Team team = s.Role?.Team;
            if (team == null) return;
            int status = 0;
            if (!state.Sessions.TryGetValue(roleId ?? "", out Session to)) status = 1;
            else if (to.Role.Team != null && to.Role.Team.Members.Count > 1) status = 3;
            else if (team.Members.Count >= TeamSize(team.Type)) status = 4;
            else to.Send(new GcRoomInviteNotice { inviterInfo = LoginHandlers.Info(s.Role), teamId = team.Id, roomType = (int)team.Type });
            s.Send(new GcRoomInvite { status = status });
        }

        /// <summary>GcRoomInvite status: -2 the team is gone, 4 team full; else the team's update to all.</summary>
        static void Agree(ServerState state, Session s, string teamId)
        {
            Team team = state.Teams.FirstOrDefault(t => t.Id == teamId);
            int status = team == null ? -2 : team.Members.Count >= TeamSize(team.Type) || team.Matching ? 4 : 0;
            if (s.Role == null || status != 0) { s.Send(new GcRoomInvite { status = status }); return; }
            Leave(state, s.Role);
            team.Members.Add(s.Role);
            s.Role.Team = team;
            Update(state, team);
        }

        /// <summary>A member leaves or the leader (the first member) removes one; the team stops matching.</summary>
        static void Remove(ServerState state, Session s, string memberId)
        {
            Team team = s.Role?.Team;
            Role member = team?.Members.FirstOrDefault(r => r.RoleId == memberId);
            if (member == null || (member != s.Role && team.Members[0] != s.Role)) return;
            if (member != s.Role) Send(state, member, new GcRoomTeamMemberRemove { errorCode = 1, memberId = memberId });
            Leave(state, member);
        }

        static void Leave(ServerState state, Role role)
        {
            Team team = role.Team;
            if (team == null) return;
            role.Team = null;
            team.Members.Remove(role);
            team.Matching = false;
            if (team.Members.Count == 0) state.Teams.Remove(team);
            else Update(state, team);
        }

        /// <summary>The leader's team starts matching; a room forms when the matching teams of its type fill it.</summary>
        static void Match(ServerState state, Session s)
        {
            Team team = s.Role?.Team;
            if (team == null || team.Members[0] != s.Role || team.Matching) return;
            team.Matching = true;
            foreach (Role r in team.Members) Send(state, r, MatchStartId, null);
            List<Team> room = new List<Team>();
            int players = 0, size = RoomSize(state, team.Type);
            foreach (Team t in state.Teams)
                if (t.Matching && t.Type == team.Type && players + t.Members.Count <= size) { room.Add(t); players += t.Members.Count; }
            if (players < size) return;
            FightHandlers.Room(state, team.Type, room);
            foreach (Team t in room)
            {
                t.Matching = false;
                foreach (Role r in t.Members)
                {
                    Send(state, r, new GcRoomMatchSuccess());
                    Send(state, r, new GcRoomMatchSuccessChangeServer { serverIp = state.GameHost, serverPort = state.GamePort });
                }
            }
        }

        static void Cancel(ServerState state, Team team)
        {
            if (team == null || !team.Matching) return;
            team.Matching = false;
            foreach (Role r in team.Members) Send(state, r, MatchCanceledId, null);
        }

        /// <summary>The sessions of the role's team mates (team chat goes to them; the sender shows its own line).</summary>
        public static List<Session> TeamMates(ServerState state, Role role)
        {
            List<Session> to = new List<Session>();
            if (role.Team != null)
                foreach (Role r in role.Team.Members)
                    if (r != role && state.Sessions.TryGetValue(r.RoleId, out Session s)) to.Add(s);
            return to;
        }

        static void Update(ServerState state, Team team)
        {
            GcRoomTeamUpdate msg = new GcRoomTeamUpdate { teamInfo = Info(team) };
            foreach (Role r in team.Members) Send(state, r, msg);
        }

        static PsTeamInfo Info(Team team)
        {
            PsTeamInfo info = new PsTeamInfo { id = team.Id, leaderId = team.Members[0].RoleId };
            foreach (Role r in team.Members) info.members.Add(new PsTeamMemberInfo { roleId = r.RoleId, name = r.Name, face = r.Face, sex = r.Sex });
            return info;
        }

        static void Send(ServerState state, Role r, object msg)
        {
            if (state.Sessions.TryGetValue(r.RoleId, out Session s)) s.Send(msg);
        }

        static void Send(ServerState state, Role r, int id, object msg)
        {
            if (state.Sessions.TryGetValue(r.RoleId, out Session s)) s.Send(id, msg);
        }
    }
}
