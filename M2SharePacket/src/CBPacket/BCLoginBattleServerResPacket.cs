/*
 * Holds one ContentsErrorCode under number 5. The login request, CBLoginBattleServerReqPacket,
 * uses 2.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCLoginBattleServerResPacket : PacketBase
    {
        public ContentsErrorCode ReturnCode;
        public BCLoginBattleServerResPacket() : base(5) {}
    }
}
