// Server stand-in: the fight rooms: the player's snake moved by its moves, AI snakes, towers and crystals, the circle, the end.
using System;
using System.Collections.Generic;
using System.Threading;
using Protocol;

namespace GameServer
{
    public partial class ServerState
    {
        /// <summary>How long a fight lasts, in seconds.</summary>
        public float FightSeconds = 60f;
    }

    /// <summary>The role's snake in its last fight (its state as the fight server moves it).</summary>
    public partial class Role { public PsMapElement Snake; }

    public static class FightHandlers
    {
        const int StateId = 1207, FightShowId = 1126, PubgJoinId = 1135, CircleMoveId = 1136, BattleOverId = 1140;
        const float Tick = 0.1f, Speed = 60f, MapLength = 1000f;

        class Fight
        {
            public Session Session;
            public PsRoomType Type;
            public readonly List<PsMapElement> Snakes = new List<PsMapElement>();
            public readonly List<PsMapTower> Towers = new List<PsMapTower>();
            public readonly List<PsMapCrystal> Crystals = new List<PsMapCrystal>();
            public float Time, Seconds;
            public Timer Timer;
        }

        static readonly Dictionary<Session, Fight> Fights = new Dictionary<Session, Fight>();
        static readonly Random Rand = new Random();

        public static void Register(GameTcpServer server, ServerState state)
        {
            server.On<CbEnterBattleRoom>((s, m) => Start(state, s, m));
            server.On<CgMapElementMove>((s, m) => Self(s, e => e.angle = m.angle));
            server.On<CgMapElementSpeedup>((s, m) => Self(s, e => e.speedUp = m.isSpeedup));
        }

        static void Self(Session s, Action<PsMapElement> change)
        {
            Fight f;
            lock (Fights) Fights.TryGetValue(s, out f);
            if (f != null) lock (f) change(f.Snakes[0]);
        }

        static PsMapElement Snake(int id, string roleId, string name, PsCampType camp, float x, float y)
        {
            return new PsMapElement { elementId = id, type = roleId.Length > 0 ? PsElementType.SNAKE : PsElementType.MONSTER, roleId = roleId, name = name, camp = camp, x = x, y = y, angle = Rand.Next(360), length = 20, r = 3, skinId = "101014" };
        }

        /// <summary>The player's room: its snake first, two AI snakes, and in FIGHT and MATCH two towers and a crystal a camp.</summary>
        static void Start(ServerState state, Session s, CbEnterBattleRoom m)
        {
            Role role;
            if (!state.Roles.TryGetValue(m.roleId ?? "", out role)) return;
            Fight f = new Fight { Session = s, Type = m.type, Seconds = state.FightSeconds };
            f.Snakes.Add(Snake(1, role.RoleId, role.Name, PsCampType.CAMP_RED, 200, 200));
            f.Snakes[0].angle = 0;
            role.Snake = f.Snakes[0];
            f.Snakes.Add(Snake(2, "", "电脑甲", PsCampType.CAMP_BLUE, 700, 300));
            f.Snakes.Add(Snake(3, "", "电脑乙", PsCampType.CAMP_BLUE, 400, 700));
            if (m.type == PsRoomType.FIGHT || m.type == PsRoomType.MATCH)
            {
                int tower = m.type == PsRoomType.MATCH ? 2500 : 1500, crystal = m.type == PsRoomType.MATCH ? 5000 : 3000, shield = m.type == PsRoomType.MATCH ? 1500 : 1000;
                foreach (PsCampType camp in new[] { PsCampType.CAMP_RED, PsCampType.CAMP_BLUE })
                {
                    int b = camp == PsCampType.CAMP_RED ? 100 : 200;
                    f.Towers.Add(new PsMapTower { element = new PsMapElement { elementId = b + 1 }, camp = camp, hp = tower });
                    f.Towers.Add(new PsMapTower { element = new PsMapElement { elementId = b + 2 }, camp = camp, hp = tower });
                    f.Crystals.Add(new PsMapCrystal { element = new PsMapElement { elementId = b + 10 }, camp = camp, hp = crystal, shield = shield });
                }
            }
            lock (Fights) Fights[s] = f;
            if (m.type == PsRoomType.MATCH) s.Send(FightShowId, new GcRoomFightShow { team = Team(f) });
            if (m.type == PsRoomType.PUBG)
                s.Send(PubgJoinId, new GcPubgJoin { x = 500, y = 500, r = 500, newX = 500, newY = 500, newR = 300, nextR = 150, isMove = false, time = ServerState.NowMs() + 5000 });
            f.Timer = new Timer(_ => Step(f), null, 0, (int)(Tick * 1000));
        }

        static PsFightCountTeam Team(Fight f)
        {
            PsFightCountTeam team = new PsFightCountTeam();
            foreach (PsMapElement e in f.Snakes)
                (e.camp == PsCampType.CAMP_RED ? team.reds : team.blues).Add(new PsFightCountMember { roleInfo = new PsRoleInfo { roleId = e.roleId, name = e.name } });
            return team;
        }

        /// <summary>A tick: snakes go forward (AIs turn now and then, all turn back at the map's edge), the first blue tower loses health, the state goes out.</summary>
        static void Step(Fight f)
        {
            GcMapElementStateUpdate msg = new GcMapElementStateUpdate();
            bool over;
            lock (f)
            {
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
                over = f.Time >= f.Seconds;
                if (f.Type == PsRoomType.PUBG && Math.Abs(f.Time - 5f) < Tick / 2)
                    f.Session.Send(CircleMoveId, new GcCircleMove { x = 500, y = 500, r = 150, time = 10, stopTime = 10 });
                f.Session.Send(StateId, msg);
            }
            bool connected;
            try { connected = f.Session.Client.Connected; } catch (Exception) { connected = false; }
            if (over || !connected)
            {
                f.Timer.Dispose();
                lock (Fights) Fights.Remove(f.Session);
                if (over) f.Session.Send(BattleOverId, null);
            }
        }
    }
}
