/*
 * Returns an error code and one long ItemId, passing 2090 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCItemBreakLimitAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long ItemId;

        public GCItemBreakLimitAnsPacket()
            : base(2090)
        {
        }
    }
}
