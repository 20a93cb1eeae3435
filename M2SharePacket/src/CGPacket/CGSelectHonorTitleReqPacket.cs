/*
 * Protobuf message carrying one int ItemTableId; its constructor hands TraceablePacketBase a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSelectHonorTitleReqPacket : TraceablePacketBase
    {
        public int ItemTableId;

        public CGSelectHonorTitleReqPacket() : base(2120)
        {
        }
    }
}
