/*
 * Returns BattleAbuseInfoCln entries under number 35, one above CBBattleVerifyAttackReqPacket's
 * 34. An empty list deserializes as null.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCBattleVerifyAttackAnsPacket : PacketBase
    {
        public List<BattleAbuseInfoCln> AbuseInfoList;
        public BCBattleVerifyAttackAnsPacket() : base(35) {}
    }
}
