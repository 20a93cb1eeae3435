/*
 * Protobuf message carrying one ClassId; unlike most requests here it derives from PacketBase, not
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeCurrentClassReqPacket : PacketBase
    {
        public int ClassId;

        public CGChangeCurrentClassReqPacket() : base((int) GC.Code.CGChangeCurrentClassReq)
        {
        }
    }
}
