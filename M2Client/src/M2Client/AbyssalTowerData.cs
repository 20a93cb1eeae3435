/*
 * Keeps the client's copy of the abyssal tower state. A server answer packet fills in the whole
 * snapshot, and the Update methods later change single fields. Callers then ask it for the next
 * level to challenge, the set id and whether the reset time has passed. SetAbyssalTowerData swaps
 * in the packet's dead-NPC list, while UpdateDeadNpcId only appends ids not already listed, so a
 * snapshot should arrive before incremental dead-NPC updates.
 */
using SytaVia;
using M2Share;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

namespace M2Client
{
    /// <summary>
    /// 심연의 탑 정보
    /// </summary>
    public class AbyssalTowerData 
    {
        public M2Int DailyId;
        public M2Int SetId;
        public M2Int CurClearLevel;
        public M2Int MaxClearLevel;
        public M2Int CurrentMopUpCount;
        public DateTime NextResetTime;
        public M2Int ResetMopUpCount;

        public List<long> DeadNpcIdList= new List<long>();

        public AbyssalTowerData()
        {
        }

        /// <summary>
        /// 서버에서 받은 값 세팅
        /// </summary>
        public void SetAbyssalTowerData(GCAbyssalInfoAnsPacket packet)
        {
            // The packet's list is assigned, not copied. A null list is replaced by an empty one
            // so that later Contains and Add calls have a list to work on.
            DeadNpcIdList = packet.DeadNpcIdList;
            if (DeadNpcIdList == null)
                DeadNpcIdList = new List<long>();

            DailyId = packet.DailyId;
            SetId = (int)packet.SetId;

            CurClearLevel = packet.CurLevel;
            CurrentMopUpCount = packet.MopUpCount;
            NextResetTime = packet.NextResetTime;
            MaxClearLevel = packet.MaxLevel;
            ResetMopUpCount = packet.ResetMopUpCount;
        }

        /// <summary>
        /// Notify 쟁탈전으로 남은 회수
        /// </summary>
        public void UpdateResetMopUpCount(int resetCount, int count)
        {
            ResetMopUpCount = resetCount;
            CurrentMopUpCount = count;
        }

        /// <summary>
        /// Notify 쟁탈전으로 1회 감소
        /// </summary>
        public void UpdateMopUpCount(int count)
        {
            CurrentMopUpCount = count;
        }

        /// <summary>
        /// 심연의 탑 레벨 정보 업데이트
        /// </summary>
        public void UpdateLevelData(int curLevel, int maxLevel)
        {
            CurClearLevel = curLevel;
            MaxClearLevel = maxLevel;
        }

        public void UpdateDeadNpcId(List<long> deadNpcList)
        {
            // Each id is added only if it is not already present, so repeats in the input or ids
            // already known are skipped. Every id costs a linear Contains scan.
            for (int i =0; i < deadNpcList.Count; ++i)
            {
                if (!DeadNpcIdList.Contains(deadNpcList[i]))
                {
                    DeadNpcIdList.Add(deadNpcList[i]);
                }
            }
        }

        public bool IsDeadNpc(long npcDbId)
        {
            return DeadNpcIdList != null && DeadNpcIdList.Contains(npcDbId);
        }

        public int GetChallengeLevel()
        {
            // The next level to attempt is one past the cleared level. For example, CurClearLevel
            // 4 gives 5, and 0 gives 1.
            return CurClearLevel + 1;
        }

        public int GetDailyAbyssalSetId()
        {
            // Shifts the stored set id up by one, so a packet SetId of 0 is reported as 1.
            return SetId + 1;
        }

        public bool IsReset()
        {
            // The reset time is read from Player.Instance's tower data, not from this object's
            // field. A reset counts as due only when the server-local time is strictly later.
            DateTime nextTime = Player.Instance.AbyssalTowerData.NextResetTime;
            DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();

            return currentTime > nextTime;
        }
    }
}
