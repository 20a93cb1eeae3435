/*
 * Error code and a SimplePcData list, passing 1677 to PacketBase; the 1182 message uses the same
 * element type.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinRequestListAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public List<SimplePcData> RequestList;

        public GCGuildJoinRequestListAnsPacket()
            : base(1677)
        {
        }
    }
}
