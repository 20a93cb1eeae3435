/*
 * Has the same layout as BCEndBattleNotiPacket, but with EndBattleFieldResultData entries and
 * number 12. The name-ordered tags are EndBattleResultDataList 1, ErrorCode 2, LastDeadPcRoomObjId
 * 3, WinTeam 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEndBattleFieldNotiPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BattleTeamType WinTeam;
        public List<EndBattleFieldResultData> EndBattleResultDataList;
        public Byte LastDeadPcRoomObjId;
        public BCEndBattleFieldNotiPacket() : base(12) {}
    }
}
