/*
 * Protobuf message carrying a TownBattleRevengeType value, a long RevengeTargetID and a DateTime
 * RevengeTargetHistoryTime; the System import is there for DateTime.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSearchTownBattleTargetReqPacket : TraceablePacketBase
    {

        public TownBattleRevengeType TownBattleRevengeType;
        public long RevengeTargetID;
        public DateTime RevengeTargetHistoryTime;

        public CGSearchTownBattleTargetReqPacket() : base(3970)
        {
        }
    }
}
