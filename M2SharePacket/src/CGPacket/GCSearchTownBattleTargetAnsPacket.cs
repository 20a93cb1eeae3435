/*
 * Protobuf-net message tagged with GC_SearchTownBattleTargetAns. It shares most fields with the
 * practice search answer, adds a revenge target id and a tutorial flag, and has no enemy skill
 * list. Tags follow field names.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSearchTownBattleTargetAnsPacket : PacketBase
    {
        public GCSearchTownBattleTargetAnsPacket() : base((short)PacketType.GC_SearchTownBattleTargetAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public SimplePcData TargetPcData;
        public List<TownBattleObjectBase> SpawnInfoList;
        public short TownSetId;
        public short TargetTownLevel;
        public int lowerPvpTierID;
        public long RevengeTargetID;
        public bool IsTutorial;
        public int CombatPowerAverage;
        public List<BaseSkillData> BuildingSkillList;
    }
}
