/*
 * Passes 2318 to PacketBase and carries three history lists; each starts null and stays null after
 * decoding when it was sent empty.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCHistoryDataAnsPacket : PacketBase
    {
        public List<StageHistory> StageHistoryList;
        public List<TownBattleHistory> DefenseHistoryList;
        public List<BreakInEnemyHistory> BreakInEnemyHistoryList;

        public GCHistoryDataAnsPacket()
            : base(2318)
        {
        }
    }
}
