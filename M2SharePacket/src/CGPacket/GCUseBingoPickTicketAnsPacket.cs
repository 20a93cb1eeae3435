/*
 * Protobuf-net answer tagged GC_UseBingoPickTicketAns that returns the error code, an int value
 * and the completed BingoLineType lines. The set starts empty, and as a HashSet it holds each line
 * at most once.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseBingoPickTicketAnsPacket : PacketBase
    {
        public GCUseBingoPickTicketAnsPacket() : base((short)PacketType.GC_UseBingoPickTicketAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int Value;
        public HashSet<BingoLineType> CompleteBingoLineSet = new HashSet<BingoLineType>();
    }
}
