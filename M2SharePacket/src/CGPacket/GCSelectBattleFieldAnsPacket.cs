/*
 * Protobuf-net answer tagged GC_SelectBattleFieldAns that carries an error code and the chosen
 * spot as a byte, so spot indexes range from 0 to 255.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSelectBattleFieldAnsPacket : PacketBase
    {
        public GCSelectBattleFieldAnsPacket() : base((short)PacketType.GC_SelectBattleFieldAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public byte SpotIndex;
    }
}
