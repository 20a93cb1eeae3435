/*
 * Wraps server quest records in client objects and fills in the values the server does not send by
 * looking them up from the Id. QuestAccumulateData gets its type, subtype and both maximums
 * through GQuestHelper, so those four values always follow the Id that was last assigned.
 */
using SytaVia;
using System;
using UnityEngine;
using M2;

namespace M2Client
{
    public class Quest7DayData : QuestData
    {
        public string QuestName = string.Empty;
        public int EventDay = 0;
        public Quest7DayEventTabType TabType;

        public Quest7DayData(SytaVia.QuestData questData, string questName, int day, Quest7DayEventTabType tabType) : base(questData)
        {
            QuestName = questName;
            EventDay = day;
            TabType = tabType;
        }
    }
    public class QuestAccumulateData : System.ICloneable
    {
        public M2Int Id;                // 누적 퀘스트 Id
        public M2Int LastReceivedIndex; // 마지막으로 받은 오브젝티브 아이디
        public M2Int ObjectiveCount;    // 현재 하고 있는 누적 퀘스트 카운트
        public M2Int MaxObjectiveCount; // 이 누적 퀘스트에 대한 최대(다음) 카운트
        public int MaxReceivedIndex; // 최대 오브젝티브 아이디(Id)
        public QuestType Type;
        public QuestSubType SubType;

        public QuestAccumulateData(SytaVia.QuestAccumulateData data)
        {
            Id = data.Id;
            LastReceivedIndex = data.LastReceivedCount;
            ObjectiveCount = data.ObjectiveCount;

            // These four lookups depend only on Id, so they must run after Id is assigned. The
            // other constructor and UpdateQuestAccumulateData repeat the same order.
            Type = GQuestHelper.GetQuestTypeByAccumulateId(Id);
            SubType = GQuestHelper.GetQuestSubTypeByAccumulateId(Id);
            MaxObjectiveCount = GQuestHelper.GetMaxAccumulateCount(Id);
            MaxReceivedIndex = GQuestHelper.GetMaxAccumulateReceivedCount(Id);
        }

        public QuestAccumulateData(Quest_Accumulate_Data data)
        {
            Id = data.ID;
            // A table row carries no progress, so an entry built this way starts with nothing
            // received and a count of zero.
            LastReceivedIndex = 0;
            ObjectiveCount = 0;

            Type = GQuestHelper.GetQuestTypeByAccumulateId(Id);
            SubType = GQuestHelper.GetQuestSubTypeByAccumulateId(Id);
            MaxObjectiveCount = GQuestHelper.GetMaxAccumulateCount(Id);
            MaxReceivedIndex = GQuestHelper.GetMaxAccumulateReceivedCount(Id);
        }


        /// <summary>
        /// True only once the last received index has moved past the maximum. With MaxReceivedIndex
        /// 5, a LastReceivedIndex of 5 gives false and 6 gives true.
        /// </summary>
        public bool    CompleteRewards { get { return LastReceivedIndex > MaxReceivedIndex; } }

        /// <summary>
        /// Overwrites every field from a fresh server record and recomputes the derived values from
        /// the new Id.
        /// </summary>
        public void UpdateQuestAccumulateData(SytaVia.QuestAccumulateData data)
        {
            Id = data.Id;
            LastReceivedIndex = data.LastReceivedCount;
            ObjectiveCount = data.ObjectiveCount;

            Type = GQuestHelper.GetQuestTypeByAccumulateId(Id);
            SubType = GQuestHelper.GetQuestSubTypeByAccumulateId(Id);
            MaxObjectiveCount = GQuestHelper.GetMaxAccumulateCount(Id);
            MaxReceivedIndex = GQuestHelper.GetMaxAccumulateReceivedCount(Id);
        }

        public object Clone()
        {
            // Shallow copy: any reference-typed field is shared between the original and the copy.
            return MemberwiseClone();
        }
    }
}
