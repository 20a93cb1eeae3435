/*
 * Protobuf-net answer tagged GC_StartTownBattleAns that carries the battle object list, customize
 * data, friend skills and guild skill levels. GuildSkillLv is a raw byte array, so protobuf-net
 * sends it as one bytes field rather than as repeated values.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartTownBattleAnsPacket : PacketBase
    {
        public GCStartTownBattleAnsPacket() : base((short)PacketType.GC_StartTownBattleAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public List<SimpleBattleObjInfo> SimpleBattleObjInfoList;
        public BaseCustomizeData CustomizeData;
        public byte[] GuildSkillLv;
        public List<BaseSkillData> FriendSkillList;
    }
}
