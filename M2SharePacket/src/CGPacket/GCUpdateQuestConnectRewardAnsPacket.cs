/*
 * Protobuf-net answer tagged GC_UpdateQuestConnectRewardAnsPacket that carries connected minutes
 * as an int and the last reward index as a byte, which limits it to 0 through 255.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateQuestConnectRewardAnsPacket : PacketBase
    {
        public GCUpdateQuestConnectRewardAnsPacket() : base((short)PacketType.GC_UpdateQuestConnectRewardAnsPacket)
        {
        }

        public int ConnectMinutes;
        public byte LastRewardIndex;
    }
}
