/*
 * Protobuf message carrying an int LandIndex and a long array NpcSlot, which starts null;
 * protobuf-net leaves out a null array.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSetLandNpcReqPacket : TraceablePacketBase
    {
        public int LandIndex;
        public long[] NpcSlot;

        public CGSetLandNpcReqPacket() : base(2831)
        {
        }
    }
}
