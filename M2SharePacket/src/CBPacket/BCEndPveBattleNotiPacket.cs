/*
 * Carries an error code, WinTeam, GainRubit, ClearLevel and the last dead room object byte, plus
 * rewards grouped by StageFinishRewardType, and passes 13.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCEndPveBattleNotiPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BattleTeamType WinTeam;
        public Int32 GainRubit;
        public Int32 ClearLevel;
        public Byte LastDeadPcRoomObjId;
        /// <summary>
        /// Starts as an empty dictionary, so readers find it non-null even when no rewards were
        /// sent.
        /// </summary>
        public Dictionary<StageFinishRewardType, List<StageRewardItem>> RewardInfoMap = new Dictionary<StageFinishRewardType, List<StageRewardItem>>();
        public BCEndPveBattleNotiPacket() : base(13) {}
    }
}
