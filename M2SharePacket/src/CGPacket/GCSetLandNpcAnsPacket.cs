/*
 * Protobuf-net answer tagged GC_SetLandNpcAns that returns the error code and the int index of the
 * land that was set.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSetLandNpcAnsPacket : PacketBase
    {
        public GCSetLandNpcAnsPacket() : base((short)PacketType.GC_SetLandNpcAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int LandIndex;
    }
}
