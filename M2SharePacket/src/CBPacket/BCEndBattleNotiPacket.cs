/*
 * Reports an error code, a WinTeam, a list of EndPvpBattleResultData and the last dead room object
 * byte, under 11. Renaming any field shifts the alphabetical implicit tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEndBattleNotiPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BattleTeamType WinTeam;
        public List<EndPvpBattleResultData> EndBattleResultDataList;
        public Byte LastDeadPcRoomObjId;
        public BCEndBattleNotiPacket() : base(11) {}
    }
}
