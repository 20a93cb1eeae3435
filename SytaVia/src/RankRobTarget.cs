using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// PcData applies when IsUser is true; MonsterPresetId applies otherwise.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RankRobTarget
    {
        // 순위
        public int Rank;
        // true: 유저, false: NPC
        public bool IsUser;
        // MonsterPreset 테이블의 Id 값
        public int MonsterPresetId;
        // 유저 정보
        public SimplePcData PcData;
    }
}
