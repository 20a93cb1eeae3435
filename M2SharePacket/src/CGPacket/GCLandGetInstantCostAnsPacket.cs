/*
 * Error code and a short remaining count, passing 2187 to PacketBase; the count fits -32768 to
 * 32767.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCLandGetInstantCostAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public short RemainInstantHarvestCount;

        public GCLandGetInstantCostAnsPacket()
            : base(2187)
        {
        }
    }
}
