/*
 * Protobuf-net notification tagged GC_TownBattleDefenseDeckNotify that carries the defense deck as
 * a list of long NPC ids. The list is null unless assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownBattleDefenseDeckNotifyPacket : PacketBase
    {
        public GCTownBattleDefenseDeckNotifyPacket() : base((short)PacketType.GC_TownBattleDefenseDeckNotify)
        {
        }

        public List<long> NpcIdList;
    }
}
