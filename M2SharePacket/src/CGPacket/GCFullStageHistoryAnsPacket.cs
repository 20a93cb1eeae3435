/*
 * Declares only an error code field and passes 3850 to PacketBase; the StageHistory list is in the
 * 3851 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFullStageHistoryAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCFullStageHistoryAnsPacket()
            : base(3850)
        {
        }
    }
}
