/*
 * Protobuf-net answer tagged GC_UseItemAns that returns the error code, an int item id, and two
 * result strings, Result0 and Result1, which are null unless set.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseItemAnsPacket : PacketBase
    {
        public GCUseItemAnsPacket() : base((short)PacketType.GC_UseItemAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int ItemId;
        public string Result0;
        public string Result1;
    }
}
