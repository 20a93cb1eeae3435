/*
 * Reply message built on PacketBase rather than TraceablePacketBase, bundling an error code, a
 * stage id, spawn data, and skill and break-in lists.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// ImplicitFields.AllFields numbers fields alphabetically by name, so adding or renaming one
    /// can shift the wire tags of the others.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAbyssalEnterStageAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int StageId;
        public string SpawnName;
        public SpawnEventType SpawnEventType;
        public List<SpawnPoint> SpawnList;
        public List<BaseSkillData> FriendStageSkillList;
        public List<KeyValuePair<InstageBuffTarget, BaseSkillData>> EnemyStageSkillList;
        public List<BreakInNpcData> BreakInMyNpcList;
        public BreakInType BreakInType;
        public List<BreakInPcData> BreakInList;
        public bool AutoPlay;
        public byte[] GuildSkillLv;
        public GCAbyssalEnterStageAnsPacket() : base(3) { }
    }
}
