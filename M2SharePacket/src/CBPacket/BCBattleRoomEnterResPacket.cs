/*
 * Uses 7, one above CBBattleRoomEnterReqPacket's 6, and carries a return code, a stage id and a
 * RealtimeBattlePlayerInfo list. The list reads back null when it was sent empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCBattleRoomEnterResPacket : PacketBase
    {
        public ContentsErrorCode ReturnCode;
        public Int32 StageId;
        public List<RealtimeBattlePlayerInfo> RealtimeBattlePlayerInfoList;
        public BCBattleRoomEnterResPacket() : base(7) {}
    }
}
