/*
 * Passes 2198 to PacketBase with a sender name and a LandProduceInfo list that starts null and is
 * read back null when empty.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandRecvHelpNotifyPacket : PacketBase
    {
        public string SenderName;
        public List<LandProduceInfo> RecvHelpList;

        public GCLandRecvHelpNotifyPacket()
            : base(2198)
        {
        }
    }
}
