// Stand-in for the game's chat front server (CF/FC packets, CFPacketSerializer): login (in the
// account's public channel, one of the PublicChannels it runs), then channel messages relayed to
// every connected client and whispers to the client of the target character (and back to the
// sender); the other requests get the answer class of their name.
using System;
using M2Share.Packet.CFPacket;
using SytaVia;

namespace M2Servers
{
    public class ChatServer : PacketServer
    {
        /// <summary>The public channels it runs: 1 to PublicChannels.</summary>
        public const int PublicChannels = 2;

        public ChatServer(ServerHost host) : base(host, new CFPacketSerializer(), false)
        {
        }

        protected override void OnPacket(Peer peer, PacketBase packet)
        {
            var account = Host.Account;
            if (packet is CFLoginReqPacket || packet is CFReconnectReqPacket)
            {
                peer.PcId = (long)Packets.Get(packet, "PcId");
                if (packet is CFLoginReqPacket)
                {
                    peer.Send(new FCLoginAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS });
                    peer.Send(new FCLoginAnsNotifyPacket { ErrorCode = ContentsErrorCode.SUCCESS, PublicChannel = account.PublicChannel, GuildChannel = account.Guild != null ? account.Guild.GuildId : 0 });
                }
                else
                {
                    peer.Send(new FCReconnectAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS });
                }
            }
            else if (packet is CFSendMessageReqPacket)
            {
                var request = (CFSendMessageReqPacket)packet;
                peer.Send(new FCSendMessageAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS });

                var info = new ChatInfo
                {
                    Sender = NameOf(peer.PcId),
                    SenderPcId = peer.PcId,
                    Faction = account.UserData.PcData.Faction,
                    LastChatUtcTime = DateTime.UtcNow,
                };
                Packets.Fill(info, request);
                foreach (var other in Peers)
                    other.Send(new FCSendMessageArrayNotifyPacket { ChatUserInfo = info });
            }
            else if (packet is CFSendMessageToUserReqPacket)
            {
                var request = (CFSendMessageToUserReqPacket)packet;
                peer.Send(new FCSendMessageToUserAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS });

                // Each side's copy names the other side (its whisper partner).
                foreach (var other in Peers)
                {
                    if (other != peer && other.PcId != request.TargetPcId)
                        continue;
                    long partner = other == peer ? request.TargetPcId : peer.PcId;
                    other.Send(new FCSendMessageToUserNotifyPacket
                    {
                        SenderPcId = peer.PcId,
                        TargetPcId = request.TargetPcId,
                        Message = request.Message,
                        LastChatUtcTime = DateTime.UtcNow,
                        WhisperChatUserInfo = new WhisperChatUserInfo { Sender = NameOf(partner), SenderPcId = partner },
                    });
                }
            }
            else
            {
                var type = Packets.AnswerTypeOf(packet.GetType(), "FC");
                if (type == null)
                {
                    Host.Log("chat: no answer class for {0}", packet.GetType().Name);
                    return;
                }

                var answer = Packets.Answer(type, account, packet);
                Packets.Set(answer, "PcId", peer.PcId);
                // Outpost moves and motions are seen by every client; other answers go back.
                bool relay = packet is CFOutpostPositionReqPacket || packet is CFOutpostSocialMotionReqPacket;
                foreach (var other in relay ? Peers : new System.Collections.Generic.List<Peer> { peer })
                    other.Send(answer);
            }
        }

        string NameOf(long pcId)
        {
            var other = Host.Account.OtherPcList.Find(p => p.Id == pcId);
            return pcId == Host.Account.PcId ? Host.Account.Name : other != null ? other.Name : "Player " + pcId;
        }
    }
}
