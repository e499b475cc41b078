// Server stand-in: the fight rooms: each role's snake moved by its own moves, AI snakes in a room of one, deaths, rebirths and kill counts, towers and crystals, the circle, the end and its results, the way back into a fight still running.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FrameBase.Sheet;
using LitJson;
using Protocol;

namespace GameServer
{
    public partial class ServerState
    {
        /// <summary>How long a fight lasts, in seconds.</summary>
        public float FightSeconds = float.TryParse(Environment.GetEnvironmentVariable("FIGHT_SECONDS"), out float n) ? n : 60f;
    }

    public partial class Role
    {
        /// <summary>The role's snake in its last fight (its state as the fight server moves it).</summary>
        public PsMapElement Snake;
        /// <summary>The fight the role is in or matched into, null when none.</summary>
        public Fight Fight;
        /// <summary>Records of the fights played to their end.</summary>
        public int Rounds, Mvp, ItemWins;
        public int Kills;
        public long FightScore;
    }

    /// <summary>A room's fight: its roles' snakes (and AI snakes in a room of one), the connections it sends its state to.</summary>
    public class Fight
    {
        public PsRoomType Type;
        public readonly List<Role> Roles = new List<Role>();
        public readonly Dictionary<Session, PsMapElement> Own = new Dictionary<Session, PsMapElement>();
        public readonly List<PsMapElement> Snakes = new List<PsMapElement>();
        public readonly List<PsMapTower> Towers = new List<PsMapTower>();
        public readonly List<PsMapCrystal> Crystals = new List<PsMapCrystal>();
        /// <summary>Each snake's start, its body as the game draws it (its last head positions, head first, as many as its length),
        /// while dead the time it is reborn, and its kills and deaths in the room's counts.</summary>
        public readonly Dictionary<PsMapElement, (float x, float y)> Starts = new Dictionary<PsMapElement, (float x, float y)>();
        public readonly Dictionary<PsMapElement, List<(float x, float y)>> Bodies = new Dictionary<PsMapElement, List<(float x, float y)>>();
        public readonly Dictionary<PsMapElement, float> Rebirths = new Dictionary<PsMapElement, float>();
        public readonly Dictionary<PsMapElement, PsFightCountMember> Members = new Dictionary<PsMapElement, PsFightCountMember>();
        public PsFightCountTeam Counts;
        public float Time, Seconds;
        public Timer Timer;
        public bool Over;
    }

    public static class FightHandlers
    {
        const int StateId = 1207, FightShowId = 1126, CountUpdateId = 1127, PubgJoinId = 1135, CircleMoveId = 1136, BattleOverId = 1140, BattleReplyId = 1232;
        const float Tick = 0.1f, Speed = 60f, MapLength = 1000f, RebirthSeconds = 3f;

        static readonly Dictionary<Session, Fight> Fights = new Dictionary<Session, Fight>();
        static readonly Random Rand = new Random();
        static readonly List<Level> Levels = JsonMapper.ToObject<List<Level>>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Level).Assembly.Location), "Resources", "Data", "Level.json")));

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CbEnterBattleRoom>((s, m) => Enter(state, s, m));
            server.On<CgMapElementMove>((s, m) => Own(s, e => e.angle = m.angle));
            server.On<CgMapElementSpeedup>((s, m) => Own(s, e => e.speedUp = m.isSpeedup));
            server.On<CgRoomFightShow>((s, m) => Show(s));
        }

        /// <summary>Changes the snake of the role that sent the request.</summary>
        static void Own(Session s, Action<PsMapElement> change)
        {
            Fight f;
            lock (Fights) Fights.TryGetValue(s, out f);
            PsMapElement e;
            if (f != null) lock (f) if (f.Own.TryGetValue(s, out e)) change(e);
        }

        /// <summary>The room's kills and deaths, to the connection that asks (the team fight's scoreboard opening).</summary>
        static void Show(Session s)
        {
            Fight f;
            lock (Fights) Fights.TryGetValue(s, out f);
            if (f != null) lock (f) s.Send(FightShowId, new GcRoomFightShow { team = Team(f) });
        }

        /// <summary>The fight of a room the matching filled: the first team red, then teams red while red holds half the players at most, the rest blue.</summary>
        public static void Room(ServerState state, PsRoomType type, List<Team> teams)
        {
            Fight f = new Fight { Type = type, Seconds = state.FightSeconds };
            int players = teams.Sum(t => t.Members.Count), red = 0;
            foreach (Team t in teams)
            {
                bool isRed = red == 0 || red + t.Members.Count <= players / 2;
                foreach (Role r in t.Members) Join(f, r, isRed ? PsCampType.CAMP_RED : PsCampType.CAMP_BLUE);
                if (isRed) red += t.Members.Count;
            }
            Build(f);
        }

        /// <summary>A role's snake, red from near (200, 200) going right, blue from near (800, 800) going left, in the skin the role wears.</summary>
        static void Join(Fight f, Role r, PsCampType camp)
        {
            int n = f.Snakes.Count(e => e.camp == camp), side = camp == PsCampType.CAMP_RED ? 1 : -1;
            PsDressInfo worn = r.Dresses.Find(d => d.dressing == 1 && Tables.Dress(d.dressId)?.type == 1);
            Dress dress = Tables.Dress(worn != null ? worn.dressId : "") ?? Tables.Dresses.First(d => d.type == 1 && d.obtainType == 3);
            string[] skins = dress.assert.Split(';');
            PsMapElement e = Snake(f.Snakes.Count + 1, r.RoleId, r.Name, camp, 500 - side * 300, 500 - side * (300 - 40 * n));
            e.angle = camp == PsCampType.CAMP_RED ? 0 : 180;
            e.skinId = skins[Math.Min(skins.Length, Math.Max(1, worn != null ? worn.level : 1)) - 1];
            f.Snakes.Add(e);
            f.Roles.Add(r);
            r.Snake = e;
            r.Fight = f;
        }

        static PsMapElement Snake(int id, string roleId, string name, PsCampType camp, float x, float y)
        {
            return new PsMapElement { elementId = id, type = roleId.Length > 0 ? PsElementType.SNAKE : PsElementType.MONSTER, roleId = roleId, name = name, camp = camp, x = x, y = y, angle = Rand.Next(360), length = 20, r = 3, skinId = "101014" };
        }

        /// <summary>Two AI snakes in a room of one role; in FIGHT and MATCH two towers and a crystal a camp.</summary>
        static void Build(Fight f)
        {
            if (f.Roles.Count == 1)
            {
                f.Snakes.Add(Snake(f.Snakes.Count + 1, "", "电脑甲", PsCampType.CAMP_BLUE, 700, 300));
                f.Snakes.Add(Snake(f.Snakes.Count + 1, "", "电脑乙", PsCampType.CAMP_BLUE, 400, 700));
            }
            if (f.Type != PsRoomType.FIGHT && f.Type != PsRoomType.MATCH) return;
            int tower = f.Type == PsRoomType.MATCH ? 2500 : 1500, crystal = f.Type == PsRoomType.MATCH ? 5000 : 3000, shield = f.Type == PsRoomType.MATCH ? 1500 : 1000;
            foreach (PsCampType camp in new[] { PsCampType.CAMP_RED, PsCampType.CAMP_BLUE })
            {
                int b = camp == PsCampType.CAMP_RED ? 100 : 200;
                f.Towers.Add(new PsMapTower { element = new PsMapElement { elementId = b + 1 }, camp = camp, hp = tower });
                f.Towers.Add(new PsMapTower { element = new PsMapElement { elementId = b + 2 }, camp = camp, hp = tower });
                f.Crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = b + 10 }, camp = camp, hp = crystal, shield = shield });
            }
        }

        /// <summary>Offers the role's fight that still runs (GcBattleReply: its type, this game server as "host:port"); false when none runs.</summary>
        public static bool Offer(ServerState state, Session s)
        {
            Fight f = s.Role?.Fight;
            if (f == null || f.Timer == null || f.Over) return false;
            s.Send(BattleReplyId, new GcBattleReply { type = f.Type, serverInfo = state.GameHost + ":" + state.GamePort });
            return true;
        }

        /// <summary>A connection enters its role's fight (a fight of its own when the role was matched into none of this type, or back into
        /// the one it left while that still runs); the first one starts it.</summary>
        static void Enter(ServerState state, Session s, CbEnterBattleRoom m)
        {
            Role role;
            if (!state.Roles.TryGetValue(m.roleId ?? "", out role)) return;
            Fight f = role.Fight;
            if (f == null || f.Over || f.Type != m.type)
            {
                f = new Fight { Type = m.type, Seconds = state.FightSeconds };
                Join(f, role, PsCampType.CAMP_RED);
                Build(f);
            }
            lock (f) f.Own[s] = role.Snake;
            lock (Fights) Fights[s] = f;
            if (m.type == PsRoomType.MATCH) lock (f) s.Send(FightShowId, new GcRoomFightShow { team = Team(f) });
            if (m.type == PsRoomType.PUBG)
                s.Send(PubgJoinId, new GcPubgJoin { x = 500, y = 500, r = 500, newX = 500, newY = 500, newR = 300, nextR = 150, isMove = false, time = ServerState.NowMs() + 5000 });
            if (f.Timer == null) f.Timer = new Timer(_ => Step(state, f), null, 0, (int)(Tick * 1000));
        }

        /// <summary>The room's kill and death counts, a member a snake, made the first time they are asked for.</summary>
        static PsFightCountTeam Team(Fight f)
        {
            if (f.Counts != null) return f.Counts;
            f.Counts = new PsFightCountTeam();
            foreach (PsMapElement e in f.Snakes)
            {
                f.Members[e] = new PsFightCountMember { roleInfo = new PsRoleInfo { roleId = e.roleId, name = e.name } };
                (e.camp == PsCampType.CAMP_RED ? f.Counts.reds : f.Counts.blues).Add(f.Members[e]);
            }
            return f.Counts;
        }

        /// <summary>Each living snake whose head meets another camp's snake (in a room of one camp any other snake), its head within
        /// both radii of the other's body, dies: the other's owner gets the kill and its camp the kill count. True when one died.</summary>
        static bool Collide(Fight f)
        {
            bool died = false;
            foreach (PsMapElement e in f.Snakes.Where(e => !e.dead))
            {
                bool oneCamp = f.Snakes.All(o => o.camp == e.camp);
                PsMapElement killer = f.Snakes.FirstOrDefault(o => o != e && !o.dead && (oneCamp || o.camp != e.camp) && Meets(e, o, f.Bodies[o]));
                if (killer == null) continue;
                e.dead = true;
                f.Rebirths[e] = f.Time + RebirthSeconds;
                PsFightCountTeam team = Team(f);
                if (killer.camp == PsCampType.CAMP_RED) team.redKillCount++;
                else team.blueKillCount++;
                f.Members[killer].koCount++;
                f.Members[e].deathCount++;
                died = true;
            }
            return died;
        }

        /// <summary>Whether e's head is within both radii of the line through the other's body points.</summary>
        static bool Meets(PsMapElement e, PsMapElement other, List<(float x, float y)> body)
        {
            for (int i = 0; i < body.Count; i++)
            {
                (float x, float y) a = body[i], b = body[Math.Min(i + 1, body.Count - 1)];
                float dx = b.x - a.x, dy = b.y - a.y, lengthSquared = dx * dx + dy * dy;
                float t = lengthSquared == 0 ? 0 : Math.Clamp(((e.x - a.x) * dx + (e.y - a.y) * dy) / lengthSquared, 0, 1);
                float px = a.x + t * dx - e.x, py = a.y + t * dy - e.y;
                if (px * px + py * py <= (e.r + other.r) * (e.r + other.r)) return true;
            }
            return false;
        }

        /// <summary>A tick: snakes go forward (AIs turn now and then, all turn back at the map's edge), a head meeting another snake dies
        /// (the room is sent its counts) and is reborn at its start after a few seconds, the first blue tower loses health,
        /// the state goes to every connection still there; the fight runs its length whether its roles' games are there or not; at the end
        /// all its roles get their results and the connections the end.</summary>
        static void Step(ServerState state, Fight f)
        {
            GcMapElementStateUpdate msg = new GcMapElementStateUpdate();
            List<Session> to;
            lock (f)
            {
                if (f.Over) return;
                f.Time += Tick;
                foreach (PsMapElement e in f.Snakes)
                {
                    if (!f.Starts.ContainsKey(e))
                    {
                        f.Starts[e] = (e.x, e.y);
                        f.Bodies[e] = new List<(float x, float y)>();
                    }
                    if (e.dead && f.Time < f.Rebirths[e]) continue;
                    if (e.dead)
                    {
                        e.dead = false;
                        (e.x, e.y) = f.Starts[e];
                        f.Bodies[e].Clear();
                    }
                    if (e.roleId.Length == 0 && Rand.Next(20) == 0) e.angle = (e.angle + Rand.Next(-60, 61) + 360) % 360;
                    double rad = e.angle * Math.PI / 180;
                    float x = e.x + (float)Math.Cos(rad) * Speed * (e.speedUp ? 2 : 1) * Tick;
                    float y = e.y + (float)Math.Sin(rad) * Speed * (e.speedUp ? 2 : 1) * Tick;
                    if (x < 10 || y < 10 || x > MapLength - 10 || y > MapLength - 10) e.angle = (e.angle + 180) % 360;
                    else { e.x = x; e.y = y; }
                    f.Bodies[e].Insert(0, (e.x, e.y));
                    if (f.Bodies[e].Count > e.length) f.Bodies[e].RemoveAt(e.length);
                }
                bool died = Collide(f);
                foreach (PsMapTower t in f.Towers)
                    if (t.camp == PsCampType.CAMP_BLUE && t.hp > 0 && (int)(f.Time * 10) % 10 == 0) { t.hp = Math.Max(0, t.hp - 100); break; }
                msg.elements.AddRange(f.Snakes);
                msg.towers.AddRange(f.Towers);
                msg.crystals.AddRange(f.Crystals);
                foreach (Session s in f.Own.Keys.Where(s => !Connected(s)).ToList())
                {
                    f.Own.Remove(s);
                    lock (Fights) Fights.Remove(s);
                }
                to = f.Own.Keys.ToList();
                foreach (Session s in to)
                {
                    if (f.Type == PsRoomType.PUBG && Math.Abs(f.Time - 5f) < Tick / 2)
                        s.Send(CircleMoveId, new GcCircleMove { x = 500, y = 500, r = 150, time = 10, stopTime = 10 });
                    s.Send(StateId, msg);
                    if (died) s.Send(CountUpdateId, new GcRoomFightCountUpdate { team = Team(f) });
                }
                f.Over = f.Time >= f.Seconds;
                if (!f.Over) return;
                f.Timer.Dispose();
            }
            lock (Fights) foreach (Session s in to) Fights.Remove(s);
            lock (state)
            {
                foreach (Role r in f.Roles) if (r.Fight == f) r.Fight = null;
                Results(state, f);
            }
            foreach (Session s in to) s.Send(BattleOverId, null);
        }

        static bool Connected(Session s)
        {
            try { return s.Client.Connected; } catch (Exception) { return false; }
        }

        static int Health(Fight f, PsCampType camp)
        {
            return f.Towers.Where(t => t.camp == camp).Sum(t => t.hp) + f.Crystals.Where(c => c.camp == camp).Sum(c => c.hp);
        }

        /// <summary>Each role's result: in FIGHT and MATCH the camp with more tower and crystal health left wins, elsewhere the longest snakes;
        /// a win gives 80 experience (60 else) and 50 gold (20 else), in a team room 10 experience more; FIGHT, MATCH and PUBG move the score
        /// by +30 or -10 (not below 0); the records count the round, the kills, an item room's win and the mvp (the winning camp's longest snake).</summary>
        static void Results(ServerState state, Fight f)
        {
            bool team = f.Type == PsRoomType.FIGHT || f.Type == PsRoomType.MATCH;
            foreach (Role r in f.Roles)
            {
                PsMapElement e = r.Snake;
                PsCampType other = e.camp == PsCampType.CAMP_RED ? PsCampType.CAMP_BLUE : PsCampType.CAMP_RED;
                bool won = team ? Health(f, e.camp) > Health(f, other) : !f.Snakes.Any(x => x.length > e.length);
                r.Exp += (won ? 80 : 60) + (team ? 10 : 0);
                r.Gold += won ? 50 : 20;
                if (team || f.Type == PsRoomType.PUBG) r.Score = Math.Max(0, r.Score + (won ? 30 : -10));
                r.Rounds++;
                r.Kills += f.Members.Values.Where(m => m.roleInfo.roleId == r.RoleId).Sum(m => m.koCount);
                if (won && f.Type == PsRoomType.ITEM) r.ItemWins++;
                if (won && f.Snakes.First(x => x.camp == e.camp && !f.Snakes.Any(y => y.camp == e.camp && y.length > x.length)) == e) r.Mvp++;
                SeasonHandlers.Fought(state, r, won && team);
                r.FightScore = Math.Max(r.FightScore, r.Score);
                Level row;
                while ((row = Levels.Find(x => x.id == r.Level.ToString())) != null && r.Exp >= row.exp && Levels.Exists(x => x.id == (r.Level + 1).ToString()))
                {
                    r.Exp -= (int)row.exp;
                    r.Level++;
                }
            }
        }
    }
}
