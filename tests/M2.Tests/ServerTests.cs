using System;
using System.Collections;
using System.Threading;
using M2Network;
using M2Servers;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using SytaVia;
using Xunit;

// The client's own session controllers (M2Network) against the server stand-ins (stubs/Servers)
// on loopback: the lobby sequence of LoginSubStart, then the game login and the requests queued
// behind it, each answer read through the controller's receive path (frames, fragments, the
// FootPrint match of traceable answers) and its handlers or answer callbacks. The controllers are
// ticked here by hand (CheckConnectionState, HandleRecvedPacket) as SessionOwner ticks them.
public class ServerTests
{
    static readonly object Gate = new object();

    static void LoadSharedConfig()
    {
        lock (Gate)
        {
            if (M2SharedConfig.Instance != null)
                return;
            IEnumerator load = M2TableDB.LoadTables();
            while (load.MoveNext())
            {
            }
            M2SharedConfig.CreateInstance();
        }
    }

    static void Pump(Func<bool> done, Action tick)
    {
        DateTime until = DateTime.UtcNow.AddSeconds(15);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < until, "no answer from the stand-in");
            tick();
            Thread.Sleep(10);
        }
    }

    static ConnectArg NewConnect()
    {
        return new ConnectArg { Sequence = ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS };
    }

    [Fact]
    public void LobbyThenGameLogin()
    {
        LoadSharedConfig();
        ServerHost server = ServerHost.Start();
        try
        {
            Account account = server.Account;
            SessionOwner owner = new SessionOwner();

            // Lobby: retrieve the game server, the represented character, select it.
            LobbyServerSessionController lobby = new LobbyServerSessionController(owner);
            LCRetrieveGameServerAnsPacket retrieve = null;
            LCGetRepresentPcServerGroupAnsPacket group = null;
            LCSelectPcAnsPacket select = null;
            lobby.AddPacketHandler(CLPacketId.LC_RetrieveGameServerAnsPacketId, p =>
            {
                retrieve = (LCRetrieveGameServerAnsPacket)p;
                lobby.Send(new CLGetRepresentPcServerGroupReqPacket { MachineIdOrAccessToken = "test", VendorType = "Guest" });
            });
            lobby.AddPacketHandler(CLPacketId.LC_GetRepresentPcServerGroupAnsPacketId, p =>
            {
                group = (LCGetRepresentPcServerGroupAnsPacket)p;
                lobby.Send(new CLSelectPcReqPacket { PcId = group.RoleList[0].PcId, MachineIdOrAccessToken = "test" });
            });
            lobby.AddPacketHandler(CLPacketId.LC_SelectPcAnsPacketId, p => select = (LCSelectPcAnsPacket)p);
            lobby.SetConnectNotify((session, ok) =>
            {
                if (ok)
                    lobby.Send(new CLRetrieveGameServerReqPacket { MachineId = "test", Key = 1 });
            });
            lobby.Connect(ConnectMethod.Ip, server.Address, server.Lobby.Port, NewConnect());
            Pump(() => select != null, () => { lobby.CheckConnectionState(); lobby.HandleRecvedPacket(); });

            Assert.Equal(ContentsErrorCode.SUCCESS, retrieve.ErrorCode);
            Assert.Equal(server.Game.Port, retrieve.GameServerPort);
            Assert.Equal(account.Name, group.RoleList[0].Name);
            Assert.Equal(ContentsErrorCode.SUCCESS, select.ErrorCode);
            Assert.Equal(account.Uuid, select.Uuid);
            lobby.Disconnect(false);

            // Game: the login and the requests behind it are queued, then sent one by one as the
            // answers come back. The owner's default handlers that reach the whole client are
            // taken off, so the answers are read here.
            GameServerSessionController game = new GameServerSessionController(owner);
            game.RemovePacketHandler(CGPacketId.GC_RequestAnsPacketId, (Action<PacketBase>)Delegate.CreateDelegate(typeof(Action<PacketBase>), owner, "RequestAnsPacketHandler"));
            game.RemovePacketHandler(CGPacketId.GC_LoginAnsNotifyPacketId, (Action<PacketBase>)Delegate.CreateDelegate(typeof(Action<PacketBase>), owner, "LoginAnsNotifyPacketHandler"));

            GCLoginAnsNotifyPacket chat = null;
            game.AddPacketHandler(CGPacketId.GC_LoginAnsNotifyPacketId, p => chat = (GCLoginAnsNotifyPacket)p);

            GCRequestAnsPacket login = null, loginData = null, mail = null, sell = null;
            game.Send(new CGLoginReqPacket { Uuid = select.Uuid, DevelopmentVersion = 211 }, m => login = (GCRequestAnsPacket)m.RecvedPacket, processImmediately: false, _forceSend: true);
            game.Send(new CGLoginDataReqPacket { Revision = 1 }, m => loginData = (GCRequestAnsPacket)m.RecvedPacket, processImmediately: false, _forceSend: true);
            game.Send(new CGLoadMailReqPacket { Category = account.MailList[0].Category }, m => mail = (GCRequestAnsPacket)m.RecvedPacket, processImmediately: false, _forceSend: true);
            game.Send(new CGSellAssetReqPacket { ItemTableId = 2, SellCount = int.MaxValue }, m => sell = (GCRequestAnsPacket)m.RecvedPacket, processImmediately: false, _forceSend: true);

            game.Connect(ConnectMethod.Ip, server.Address, retrieve.GameServerPort, NewConnect());
            Pump(() => sell != null && chat != null, () => { game.CheckConnectionState(); game.HandleRecvedPacket(); });

            GCLoginAnsPacket loginAns = Assert.IsType<GCLoginAnsPacket>(Assert.Single(login.ResultList));
            Assert.Equal(ContentsErrorCode.SUCCESS, loginAns.ErrorCode);
            Assert.Equal(account.Name, loginAns.UserData.PcData.Name);
            Assert.Equal(account.Key, loginAns.Key);

            // The login data's answer, after what comes with it (the account's dispatch teams, lands).
            GCLoginDataAnsPacket data = Assert.IsType<GCLoginDataAnsPacket>(loginData.ResultList[loginData.ResultList.Count - 1]);
            Assert.Equal(1, data.TotalNpcPage);

            GCLoadMailAnsPacket mailAns = Assert.IsType<GCLoadMailAnsPacket>(Assert.Single(mail.ResultList));
            Assert.Equal(account.MailList[0].MailId, mailAns.MailList[0].MailId);

            GCSellAssetAnsPacket sellAns = Assert.IsType<GCSellAssetAnsPacket>(Assert.Single(sell.ResultList));
            Assert.Equal(ContentsErrorCode.NOT_ENOUGH_ITEM, sellAns.ErrorCode);

            Assert.Equal(server.Chat.Port, chat.Port);
            Assert.Equal(account.Key, chat.AuthKey);
            game.Disconnect(false);
        }
        finally
        {
            server.Stop();
        }
    }
}
