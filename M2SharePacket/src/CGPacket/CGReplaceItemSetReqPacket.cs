/*
 * Protobuf message carrying a long TargetItemId plus int UseTableId and SelectId, built on
 * TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReplaceItemSetReqPacket : TraceablePacketBase
    {
        public long TargetItemId;
        public int UseTableId;
        public int SelectId;

        public CGReplaceItemSetReqPacket() : base(2073)
        {
        }
    }
}
