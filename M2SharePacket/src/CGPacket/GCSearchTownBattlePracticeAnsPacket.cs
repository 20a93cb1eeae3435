/*
 * Protobuf-net message whose constructor stamps the GC_SearchTownBattlePracticeAns type id into
 * the base packet. With ImplicitFields.AllFields, every field is serialized and tags follow field
 * names in alphabetical order, so renaming or adding a field shifts the wire layout.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSearchTownBattlePracticeAnsPacket : PacketBase
    {
        public GCSearchTownBattlePracticeAnsPacket() : base((short)PacketType.GC_SearchTownBattlePracticeAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public SimplePcData TargetPcData;
        public List<TownBattleObjectBase> SpawnInfoList;
        public short TownSetId;
        public short TargetTownLevel;
        public int lowerPvpTierID;
        public int CombatPowerAverage;
        public List<KeyValuePair<InstageBuffTarget, BaseSkillData>> EnemySkillList;
        public List<BaseSkillData> BuildingSkillList;
    }
}
