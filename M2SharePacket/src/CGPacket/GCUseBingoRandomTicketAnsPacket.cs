/*
 * Protobuf-net answer tagged GC_UseBingoRandomTicketAns with the same fields as the pick ticket
 * answer. The completed-line HashSet is created empty, so a new packet never has it null, and no
 * line can appear twice.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseBingoRandomTicketAnsPacket : PacketBase
    {
        public GCUseBingoRandomTicketAnsPacket() : base((short)PacketType.GC_UseBingoRandomTicketAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int Value;
        public HashSet<BingoLineType> CompleteBingoLineSet = new HashSet<BingoLineType>();
    }
}
