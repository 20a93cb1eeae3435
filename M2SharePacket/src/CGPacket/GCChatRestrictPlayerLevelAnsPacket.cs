/*
 * PacketBase reply with four short values for player level, town level, interval and count, plus
 * an int BlockSec; the base gets 782.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChatRestrictPlayerLevelAnsPacket : PacketBase
    {
        public short PlayerLevel;
        public short TownLevel;
        public short Interval;
        public short Count;
        public int BlockSec;
        public GCChatRestrictPlayerLevelAnsPacket() : base(782) { }
    }
}
