/*
 * Carries only a ContentsErrorCode and passes 9, one above
 * CBBattleRoomPlayerStateUpdateNotiPacket's 8.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCBattleRoomStateUpdateResPacket : PacketBase
    {
        public ContentsErrorCode ReturnCode;
        public BCBattleRoomStateUpdateResPacket() : base(9) {}
    }
}
