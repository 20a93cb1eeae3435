/*
 * Protobuf-net answer tagged GC_StartTownBattlePracticeAns with the same fields as the real town
 * battle start answer. Because tags come from field names, both packets share one wire layout as
 * long as their field names stay identical.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartTownBattlePracticeAnsPacket : PacketBase
    {
        public GCStartTownBattlePracticeAnsPacket() : base((short)PacketType.GC_StartTownBattlePracticeAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public List<SimpleBattleObjInfo> SimpleBattleObjInfoList;
        public BaseCustomizeData CustomizeData;
        public byte[] GuildSkillLv;
        public List<BaseSkillData> FriendSkillList;
    }
}
