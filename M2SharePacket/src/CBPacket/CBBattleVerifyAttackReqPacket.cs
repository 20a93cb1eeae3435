/*
 * Sends a list of BattleVerifyDamageInfo under number 34. As the only field, the list gets tag 1,
 * and it reads back null when sent empty.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBBattleVerifyAttackReqPacket : PacketBase
    {
        public List<BattleVerifyDamageInfo> BattleVerifyAttackInfoList;
        public CBBattleVerifyAttackReqPacket() : base(34) {}
    }
}
