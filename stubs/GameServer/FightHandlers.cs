// Server stand-in: the fight rooms: each role's snake moved by its own moves, AI snakes in a room of one, towers and crystals, the circle, the end and its results.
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
        public float Time, Seconds;
        public Timer Timer;
        public bool Over;
    }

    public static class FightHandlers
    {
        const int StateId = 1207, FightShowId = 1126, PubgJoinId = 1135, CircleMoveId = 1136, BattleOverId = 1140;
        const float Tick = 0.1f, Speed = 60f, MapLength = 1000f;

        static readonly Dictionary<Session, Fight> Fights = new Dictionary<Session, Fight>();
        static readonly Random Rand = new Random();
        static readonly List<Level> Levels = JsonMapper.ToObject<List<Level>>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Level).Assembly.Location), "Resources", "Data", "Level.json")));

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CbEnterBattleRoom>((s, m) => Enter(state, s, m));
            server.On<CgMapElementMove>((s, m) => Own(s, e => e.angle = m.angle));
            server.On<CgMapElementSpeedup>((s, m) => Own(s, e => e.speedUp = m.isSpeedup));
        }

        /// <summary>Changes the snake of the role that sent the request.</summary>
        static void Own(Session s, Action<PsMapElement> change)
        {
            Fight f;
            lock (Fights) Fights.TryGetValue(s, out f);
            PsMapElement e;
            if (f != null) lock (f) if (f.Own.TryGetValue(s, out e)) change(e);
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

        /// <summary>A connection enters its role's fight (a fight of its own when the role was matched into none of this type); the first one starts it.</summary>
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
            if (m.type == PsRoomType.MATCH) s.Send(FightShowId, new GcRoomFightShow { team = Team(f) });
            if (m.type == PsRoomType.PUBG)
                s.Send(PubgJoinId, new GcPubgJoin { x = 500, y = 500, r = 500, newX = 500, newY = 500, newR = 300, nextR = 150, isMove = false, time = ServerState.NowMs() + 5000 });
            if (f.Timer == null) f.Timer = new Timer(_ => Step(state, f), null, 0, (int)(Tick * 1000));
        }

        static PsFightCountTeam Team(Fight f)
        {
            PsFightCountTeam team = new PsFightCountTeam();
            foreach (PsMapElement e in f.Snakes)
                (e.camp == PsCampType.CAMP_RED ? team.reds : team.blues).Add(new PsFightCountMember { roleInfo = new PsRoleInfo { roleId = e.roleId, name = e.name } });
            return team;
        }

        /// <summary>A tick: snakes go forward (AIs turn now and then, all turn back at the map's edge), the first blue tower loses health,
        /// the state goes to every connection still there; at the end the roles get their results and the connections the end.</summary>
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
                    if (e.roleId.Length == 0 && Rand.Next(20) == 0) e.angle = (e.angle + Rand.Next(-60, 61) + 360) % 360;
                    double rad = e.angle * Math.PI / 180;
                    float x = e.x + (float)Math.Cos(rad) * Speed * (e.speedUp ? 2 : 1) * Tick;
                    float y = e.y + (float)Math.Sin(rad) * Speed * (e.speedUp ? 2 : 1) * Tick;
                    if (x < 10 || y < 10 || x > MapLength - 10 || y > MapLength - 10) e.angle = (e.angle + 180) % 360;
                    else { e.x = x; e.y = y; }
                }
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
                }
                f.Over = f.Time >= f.Seconds || to.Count == 0;
                if (!f.Over) return;
                f.Timer.Dispose();
            }
            lock (Fights) foreach (Session s in to) Fights.Remove(s);
            lock (state)
            {
                foreach (Role r in f.Roles) if (r.Fight == f) r.Fight = null;
                if (to.Count > 0) Results(f);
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
        /// by +30 or -10 (not below 0); the records count the round, an item room's win and the mvp (the winning camp's longest snake).</summary>
        static void Results(Fight f)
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
                if (won && f.Type == PsRoomType.ITEM) r.ItemWins++;
                if (won && f.Snakes.First(x => x.camp == e.camp && !f.Snakes.Any(y => y.camp == e.camp && y.length > x.length)) == e) r.Mvp++;
                SeasonHandlers.Fought(r, won && team);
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
