/*
 * Protobuf-net notification tagged GC_SelectBattleFieldNoti with only a byte spot index. It is the
 * answer packet without its error code.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSelectBattleFieldNotiPacket : PacketBase
    {
        public GCSelectBattleFieldNotiPacket() : base((short)PacketType.GC_SelectBattleFieldNoti)
        {
        }

        public byte SpotIndex;
    }
}
