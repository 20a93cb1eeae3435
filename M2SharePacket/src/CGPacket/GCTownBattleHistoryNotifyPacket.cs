/*
 * Wraps one town battle history entry in a notice that is identified only by its type code.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Notice of a single history entry.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownBattleHistoryNotifyPacket : PacketBase
    {
        public GCTownBattleHistoryNotifyPacket() : base((short)PacketType.GC_TownBattleHistoryNotify)
        {
        }

        /// <summary>
        /// The only field, so it takes the first implicit tag.
        /// </summary>
        public TownBattleHistory History;
    }
}
