/*
 * Uses the field set of the other end-of-battle notices, with EndGuildWarResultData entries, and
 * passes 61. The list arrives null if it was sent null or empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEndGuildWarNotiPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BattleTeamType WinTeam;
        public List<EndGuildWarResultData> EndBattleResultDataList;
        public Byte LastDeadPcRoomObjId;
        public BCEndGuildWarNotiPacket() : base(61) {}
    }
}
