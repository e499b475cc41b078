using System.Collections.Concurrent;
using Communication;
using FrameBase;
using GameServer;
using Protocol;
using Xunit;

// The fight server stand-in: a room's state, the player's moves in it, and its end.
public class FightServerTests
{
    [Fact]
    public void MatchRoomMovesThePlayersSnakeByItsMovesAndEnds()
    {
        ServerHost host = ServerHost.Start("127.0.0.1", 0, 0);
        Role role;
        lock (host.State)
        {
            Account account = new Account { UserId = "fighter" };
            host.State.Accounts[account.UserId] = account;
            role = host.State.CreateRole(account);
        }
        host.State.FightSeconds = 2f;
        BlockingCollection<MessageObject> got = new BlockingCollection<MessageObject>();
        BlockingCollection<ConnectStateMsg> connected = new BlockingCollection<ConnectStateMsg>();
        GameSocket socket = new GameSocket(got.Add, GameSocketType.Fight, connected.Add, s => { });
        socket.TryConnect("127.0.0.1", host.GamePort.ToString(), GameSocketType.Fight);
        Assert.True(connected.TryTake(out ConnectStateMsg state, 5000));
        socket.SendMessage(new MessageObject { CmdID = 1129, Obj = new CbEnterBattleRoom { roleId = role.RoleId, type = PsRoomType.MATCH } });

        GcMapElementStateUpdate first = Next(got, 1207);
        Assert.Equal((3, 4, 2), (first.elements.Count, first.towers.Count, first.crystals.Count));
        Assert.Equal((role.RoleId, 2500), (first.elements[0].roleId, first.towers[0].hp));
        float y = first.elements[0].y;
        socket.SendMessage(new MessageObject { CmdID = 1205, Obj = new CgMapElementMove { angle = 90 } });
        GcMapElementStateUpdate later = first;
        while (later.elements[0].angle != 90) later = Next(got, 1207);
        Assert.True(Next(got, 1207).elements[0].y > y);
        Assert.Null(Next<object>(got, 1140));
        socket.Close();
        host.Stop();
    }

    static T Next<T>(BlockingCollection<MessageObject> got, int id) where T : class
    {
        while (true)
        {
            Assert.True(got.TryTake(out MessageObject m, 5000));
            if (m.CmdID == id) return m.Obj as T;
        }
    }

    static GcMapElementStateUpdate Next(BlockingCollection<MessageObject> got, int id)
    {
        return Next<GcMapElementStateUpdate>(got, id);
    }
}
