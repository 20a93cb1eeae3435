/*
 * Describes one operation event (mission) as a protobuf message: schedule, requirement, tab,
 * condition parameters, limit, rewards and service market types. Clone gives a shallow copy.
 * Equals compares the event's settings field by field, then the reward and service market lists
 * element by element in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace SytaVia
{  
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class OperationEventInfo : IEquatable<OperationEventInfo>, ICloneable
    {
        //OperationEventInfo
        public int Id;                      // OperationEvent Id
        public int GroupId;                 // 그룹 Id
        public int GroupIndex;              // 그룹 Id 하위 Index
        public string Title;                // 제목
        public OperationEventRecycleType RecycleType;   // 재활용 타입
        public DateTime StartTime;          // 시작시간
        public DateTime EndTime;            // 완료시간
        public OperationEventReqType ReqType;           // 필요조건 타입 
        public int ReqValue;                // 필요조건 값
        public OperationEventCategory EventCategory;     // 이벤트 속할 탭
        public string EventSubCategory;     // 이벤트 속할 순번
        public OperationEventType EventType;            // 이벤트(미션) 타입
        public int Param1;                  // 조건값1        
        public long Param2;                 // 조건값2
        public int Param3;                  // 조건값3
        public int LimitCount;              // 제한 횟수
        public bool Enabled;                // 활성상태

        // 서비스 바구니 Type
        public List<int> ServiceMarketTypeList;
        // 리워드 데이터
        public List<RewardItemData> RewardInfoList;

        /// <summary>
        /// Returns a new info whose RewardInfoList is an empty list rather than null; every other
        /// field keeps its default.
        /// </summary>
        static OperationEventInfo CreateOperationEventInfo()
        {
            OperationEventInfo eventInfo = new OperationEventInfo
                {
                RewardInfoList = new List<RewardItemData>()
                };
            return eventInfo;
        }
        /// <summary>
        /// Returns a MemberwiseClone, a shallow copy. Value fields and string references are
        /// copied, but RewardInfoList and ServiceMarketTypeList are the same list objects as in
        /// this instance, so editing a list through the copy also changes the original.
        /// </summary>
        public object Clone()
        {
            OperationEventInfo info = CreateOperationEventInfo();
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Title, GroupId and EventSubCategory are not compared, so two infos that differ only in
        /// those fields count as equal.
        /// </summary>
        public bool Equals(OperationEventInfo other)
        {
            if (this.Id != other.Id ||
                this.GroupIndex != other.GroupIndex ||
                this.RecycleType != other.RecycleType ||
                this.StartTime != other.StartTime ||
                this.EndTime != other.EndTime ||
                this.ReqType != other.ReqType ||
                this.ReqValue != other.ReqValue ||
                this.EventCategory != other.EventCategory ||
                this.EventType != other.EventType ||
                this.Param1 != other.Param1 ||
                this.Param2 != other.Param2 ||
                this.LimitCount != other.LimitCount ||
                this.Param3 != other.Param3 ||
                this.Enabled != other.Enabled)
            {
                return false;
            }
            // A null list on one side and a non-null list on the other makes the infos unequal;
            // two null lists pass on to the next check.
            if((this.RewardInfoList == null) != (other.RewardInfoList == null))
            {
                return false;
            }
            // Once both lists are known to be non-null, their counts must match, which keeps the
            // indexed reads of other's list below within range.
            if(this.RewardInfoList != null && this.RewardInfoList.Count != other.RewardInfoList.Count)
            {
                return false;
            }
            int beginIndex = 0;
            // Reward entries are compared in order, by RewardItemId and RewardAmount only; when
            // both lists are null, the empty sequence makes the loop run zero times.
            foreach (var item in this.RewardInfoList ?? Enumerable.Empty<RewardItemData>())
            {
                var target = other.RewardInfoList[beginIndex++];
                if (item.RewardItemId != target.RewardItemId ||
                    item.RewardAmount != target.RewardAmount)
                {
                    return false;
                }
            }            
            // ServiceMarketTypeList goes through the same null, count and ordered element checks;
            // for example [1, 2] against [2, 1] fails at the first element.
            if((this.ServiceMarketTypeList == null) != (other.ServiceMarketTypeList == null))
            {
                return false;
            }
            if(this.ServiceMarketTypeList != null && this.ServiceMarketTypeList.Count != other.ServiceMarketTypeList.Count)
            {
                return false;
            }
            beginIndex = 0;
            foreach (var item in this.ServiceMarketTypeList ?? Enumerable.Empty<int>())
            {                
                if (item != other.ServiceMarketTypeList[beginIndex++] )
                {
                    return false;
                }
            }
            return true;
        }
    }
}
