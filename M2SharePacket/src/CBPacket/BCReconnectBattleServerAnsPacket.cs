/*
 * Holds one ContentsErrorCode and passes 4, one above CBReconnectBattleServerReqPacket's 3.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCReconnectBattleServerAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BCReconnectBattleServerAnsPacket() : base(4) {}
    }
}
