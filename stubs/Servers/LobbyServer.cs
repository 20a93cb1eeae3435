// Stand-in for the game's lobby server (CL/LC packets, CLPacketSerializer): tells the client
// which game server to use (this program), lists the account's one character (none before it
// is created) and lets the client select it.
using M2Share.Packet.CLPacket;
using SytaVia;

namespace M2Servers
{
    public class LobbyServer : PacketServer
    {
        public LobbyServer(ServerHost host) : base(host, new CLPacketSerializer(), false)
        {
        }

        protected override void OnPacket(Peer peer, PacketBase packet)
        {
            var account = Host.Account;
            if (packet is CLRetrieveGameServerReqPacket)
            {
                peer.Send(new LCRetrieveGameServerAnsPacket
                {
                    ErrorCode = ContentsErrorCode.SUCCESS,
                    GameServerIp = Host.Address,
                    GameServerDomain = string.Empty,
                    GameServerPort = Host.Game.Port,
                });
            }
            else if (packet is CLGetRepresentPcServerGroupReqPacket)
            {
                var answer = new LCGetRepresentPcServerGroupAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS };
                if (account.PcId != 0)
                    answer.RoleList.Add(account.RoleInfo());
                peer.Send(answer);
            }
            else if (packet is CLSelectPcReqPacket)
            {
                var request = (CLSelectPcReqPacket)packet;
                var error = request.PcId == 0 || request.PcId == account.PcId ? ContentsErrorCode.SUCCESS : ContentsErrorCode.WRONG_PC_ID;
                peer.Send(new LCSelectPcAnsPacket { ErrorCode = error, Uuid = account.Uuid });
            }
            else
            {
                Host.Log("lobby: no answer for {0}", packet.GetType().Name);
            }
        }
    }
}
