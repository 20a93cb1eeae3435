/*
 * Carries only a ContentsErrorCode, ErrorCode, and passes 37 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEndBattleAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BCEndBattleAnsPacket() : base(37) {}
    }
}
