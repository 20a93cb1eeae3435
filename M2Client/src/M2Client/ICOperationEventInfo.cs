/*
 * Builds a client-side view of an operation event group from a server packet. It copies the header
 * fields, rewrites color markup, and keeps only child events that are enabled, offered in the
 * given market and not NoUse. From the kept children it derives the overall event window, a
 * web-vote flag and a category, then sorts them by group index, event type and id. A stage-guide
 * subclass decides visibility from the player's stage progress and reward state. It keeps each
 * group's first-shown time in a static list cached from PlayerPrefs JSON, keyed by user id, so the
 * "new" badge window outlasts a restart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;
using SytaVia;
using System.Linq;

namespace M2Client
{
    public class ICOperationEventInfo
    {
        public int Id;
        public string Title;
        public string Contents;
        public OperationEventLabelType Label;
        public OperationEventCategory EventCategory;
        public string BgImage;
        public int ImageHeight;
        public string LinkUrl;
        public byte SortIndex;

        public DateTime StartTime;
        public DateTime EndTime;
        public DateTime EventStartTime;
        public DateTime EventEndTime;
        /// <summary>
        /// Holds only children that passed the filters, re-sorted with SortEventInfo after every
        /// change.
        /// </summary>
        public List<OperationEventInfo> EventInfoList = new List<OperationEventInfo>();
        public bool HasWebVote;
        public OperationEventMenuType EventMenuType;

        public ICOperationEventInfo(SytaVia.ICOperationEventInfo packetData, int marketType)
        {
            SetSeverData(packetData, marketType);
        }

        /// <summary>
        /// Lets derived types exist without a packet; every field then keeps its default value and
        /// the list stays empty.
        /// </summary>
        protected ICOperationEventInfo() { }

        /// <summary>
        /// Safe to call again on the same instance: the child list is cleared and rebuilt, and the
        /// event window is reset before the loop.
        /// </summary>
        public void SetSeverData(SytaVia.ICOperationEventInfo packetData, int marketType)
        {
            StartTime = packetData.StartTime;
            EndTime = packetData.EndTime;
            Id = packetData.Id;
            ImageHeight = packetData.ImageHeight;
            Title = packetData.Title;
            Contents = packetData.Contents;
            SortIndex = packetData.SortIndex;

            // Converts BBCode-style colors to bracket tags: "[color=#ff0000]Hi[/color]" becomes
            // "[ff0000]Hi[-]". The pattern takes only letters and digits after the hash.
            Contents = Contents.Replace("[/color]", "[-]");
            Regex rx = new Regex(@"\[color=#([a-zA-Z0-9]*)\]");
            Contents = rx.Replace(Contents, match => string.Format("[{0}]", match.Groups[1].Value));

            Label = packetData.Label;
            BgImage = packetData.BgImage;
            LinkUrl = packetData.LinkUrl;
            HasWebVote = false;

            // These start inverted so the first kept entry overwrites both. If every entry is
            // dropped they stay at MaxValue/MinValue, and IsNewEvent then shows no badge.
            EventStartTime = DateTime.MaxValue;
            EventEndTime = DateTime.MinValue;

            EventMenuType = packetData.EventMenuType;

            EventInfoList.Clear();
            for (int i = 0; i < packetData.EventInfoList.Count; i++)
            {
                OperationEventInfo info = EventInfoConverter(packetData.EventInfoList[i], marketType);
                if (info == null)
                {
                    continue;
                }
                if(info.EventType == OperationEventType.NoUse)
                {
                    continue;
                }

                // Becomes true once any kept child is a web event, and nothing in this method sets
                // it back to false.
                if (!HasWebVote && GOperationEventHelper.IsWebEvent(info.EventType))
                {
                    HasWebVote = true;
                }

                EventInfoList.Add(info);

                // The window is read from the raw packet entry, so it spans only children that
                // survived the filters above.
                if (EventStartTime > packetData.EventInfoList[i].StartTime)
                    EventStartTime = packetData.EventInfoList[i].StartTime;
                if (EventEndTime < packetData.EventInfoList[i].EndTime)
                    EventEndTime = packetData.EventInfoList[i].EndTime;

                // The first kept child's category is adopted. A later child with a different
                // category is only logged, so the first one wins.
                if (EventCategory == OperationEventCategory.NONE)
                    EventCategory = packetData.EventInfoList[i].EventCategory;
                else if (EventCategory != packetData.EventInfoList[i].EventCategory)
                {
                    Debug.LogErrorFormat("EventCategory is difference. Title = {0}, {1} != {2}", packetData.Title, EventCategory, packetData.EventInfoList[i].EventCategory);
                }
            }

            EventInfoList.Sort(SortEventInfo);
        }

        /// <summary>
        /// Appends one child after all existing groups. Its GroupIndex is offset by the current
        /// maximum plus one: with a maximum of 3, an incoming GroupIndex of 2 becomes 6. With an
        /// empty list the maximum starts at 0, so the offset is 1. Only the list changes here; the
        /// window, web-vote flag and category keep their values.
        /// </summary>
        public void AddEventInfo(SytaVia.OperationEventInfo eventInfo, int marketType)
        {
            OperationEventInfo info = EventInfoConverter(eventInfo, marketType);
            if (info == null)
            {
                return;
            }

            int sortIndex = 0;
            for (int i = 0; i < EventInfoList.Count; i++)
            {
                sortIndex = Mathf.Max(EventInfoList[i].GroupIndex, sortIndex);
            }
            info.GroupIndex = info.GroupIndex + (sortIndex + 1);


            EventInfoList.Add(info);
            EventInfoList.Sort(SortEventInfo);
        }

        /// <summary>
        /// Returns null when the child is disabled or its market list does not accept marketType. A
        /// -1 entry accepts every market, and an empty list accepts none.
        /// </summary>
        OperationEventInfo EventInfoConverter(SytaVia.OperationEventInfo eventInfo, int marketType)
        {
            if (eventInfo.Enabled == false)
            {
                return null;
            }

            bool acceptMarketType = false;
            for (int j = 0; j < eventInfo.ServiceMarketTypeList.Count; j++)
            {
                int accecptId = eventInfo.ServiceMarketTypeList[j];
                if (accecptId == -1 || accecptId == marketType)
                {
                    acceptMarketType = true;
                    break;
                }
            }
            if (acceptMarketType == false)
            {
                return null;
            }

            return new OperationEventInfo(eventInfo);
        }

        /// <summary>
        /// Ascending order by GroupIndex, then EventType, then Id. Entries equal in all three
        /// compare as 0, and List.Sort does not keep their input order.
        /// </summary>
        int SortEventInfo(OperationEventInfo xData, OperationEventInfo yData)
        {
            if (xData.GroupIndex != yData.GroupIndex)
                return xData.GroupIndex.CompareTo(yData.GroupIndex);

            if (xData.EventType != yData.EventType)
                return xData.EventType.CompareTo(yData.EventType);

            return xData.Id.CompareTo(yData.Id);
        }
        
        /// <summary>
        /// 종료여부.
        /// </summary>
        /// <returns>True = 이벤트 진행중.</returns>
        public virtual bool IsUsing()
        {
            DateTime now = TimeUtil.GetCurrentDateTime();
            // The window is half-open: the event is active from StartTime and has ended exactly at
            // EndTime.
            if (StartTime <= now && EndTime > now)
                return true;
            return false;
        }
        
        /// <summary>
        /// New 뱃지를 표시할지 여부.
        /// </summary>
        /// <returns>True = 새이벤트.</returns>
        public virtual bool IsNewEvent()
        {
            if (EventStartTime == DateTime.MaxValue)
                return false;
            // EventStartTime is converted to local time before subtracting. A start 23 hours ago
            // gives true and 25 hours gives false. A start still in the future yields a negative
            // span, which is under 24, so it also gives true.
            var span = TimeUtil.GetCurrentDateTime() - EventStartTime.ToLocalTime();
            if (span.TotalHours < 24)
                return true;
            return false;
        }
    }
    
    public class ICOperationEventStageGuideInfo : ICOperationEventInfo
    {
        public int BeginStageId;
        public int EndStageId;
        /// <summary>
        /// mUsingGuide tracks whether this player currently sees the guide. mRealEventStartTime is
        /// when it first became visible to them, not the packet's start.
        /// </summary>
        private bool mUsingGuide;
        private DateTime mRealEventStartTime;
        
        public ICOperationEventStageGuideInfo(SytaVia.ICOperationEventInfo packetData, int marketType)
            : base(packetData, marketType)
        {
            BeginStageId = packetData.BeginStageId;
            EndStageId = packetData.EndStageId;

            // Restores a guide already shown in an earlier session. The stored ticks are read back
            // as UTC.
            HistoryData history = FindHistory(Id);
            if (history != null)
            {
                mUsingGuide = true;
                mRealEventStartTime = new DateTime(history.StartTime, DateTimeKind.Utc);
            }
        }
        
        /// <summary>
        /// Drops the shared cache so the next load rereads PlayerPrefs. Without this, a different
        /// User.Instance.Id would keep seeing the previous user's list.
        /// </summary>
        public static void ClearHistoryList()
        {
            mHistoryList = null;
        }

        /// <summary>
        /// Has side effects despite its name. A visible guide ends when the window closes or all
        /// rewards are received, and its history entry is then removed. A hidden guide starts while
        /// the window is active with rewards outstanding, provided the player's stage is in range
        /// or progress exists; its start is then recorded.
        /// </summary>
        public override bool IsUsing()
        {
            if (mUsingGuide)
            {
                if (base.IsUsing())
                {
                    if (IsAllRecvReward())
                    {
                        mUsingGuide = false;
                        RemoveHistory(Id);
                    }
                }
                else
                {
                    mUsingGuide = false;
                    RemoveHistory(Id);
                }
            }
            else if (base.IsUsing() && IsAllRecvReward() == false)
            {
                // With BeginStageId 10, EndStageId 20 and HighestNormalStageId 15, the player
                // stage is 14, which lies in [10, 20) and so is in range.
                int clientStageId = Player.Instance.HighestNormalStageId - 1;
                bool isRange = clientStageId >= BeginStageId && clientStageId < EndStageId;
                if (isRange || Player.Instance.HasOperationEventProgressInfo(Id))
                {
                    mUsingGuide = true;
                    mRealEventStartTime = TimeUtil.GetCurrentDateTime();
                    AddHistory(Id, mRealEventStartTime.Ticks);
                }
            }
            return mUsingGuide;
        }
        
        public override bool IsNewEvent()
        {
            // Measures the 24 hours from when the guide first became visible to this player,
            // rather than from EventStartTime as the base class does.
            return (TimeUtil.GetDiffPastTime(mRealEventStartTime).TotalHours < 24);
        }

        /// <summary>
        /// An empty list counts as all received, so a group with no kept children never starts its
        /// guide.
        /// </summary>
        private bool IsAllRecvReward()
        {
            for (int i = 0; i < EventInfoList.Count; i++)
            {
                OperationEventInfo eventInfo = EventInfoList[i] ;
                if (eventInfo.IsRecvReward == false)
                {
                    return false;
                }
            }
            return true;
        }

        #region History
        /// <summary>
        /// Shared by all instances. Null means PlayerPrefs has not been read yet; after loading it
        /// holds the list even when that list is empty.
        /// </summary>
        static List<HistoryData> mHistoryList;

        private HistoryData FindHistory(int groupId)
        {
            List<HistoryData> historyList = LoadHistory();
            return historyList.Find(x => x.GroupId == groupId);
        }

        /// <summary>
        /// Parses a JSON array of objects, each with "Id" and "StartTime". A missing or empty key
        /// leaves the list empty, and that list is cached like any other.
        /// </summary>
        List<HistoryData> LoadHistory()
        {
            if (mHistoryList == null)
            {
                mHistoryList = new List<HistoryData>();

                string key = string.Format("stageguide{0}", User.Instance.Id);
                string stringJson = PlayerPrefs.GetString(key, string.Empty);
                if (string.IsNullOrEmpty(stringJson) == false)
                {
                    var json = SimpleJSON.JSON.Parse(stringJson);
                    if(json != null)
                    {
                        var jsonArray = json.AsArray;
                        for(int i = 0; i < jsonArray.Count; i++)
                        {
                            SimpleJSON.JSONClass sub = jsonArray[i].AsObject;
                            HistoryData history = new HistoryData();
                            history.GroupId = sub["Id"].AsInt;
                            history.StartTime = sub["StartTime"].AsLong;
                            mHistoryList.Add(history);
                        }
                    }
                }
            }
            return mHistoryList;
        }

        /// <summary>
        /// Keeps at most one entry per group. A group already present is neither updated nor saved
        /// again.
        /// </summary>
        void AddHistory(int groupId, long startTimeTicks)
        {
            List<HistoryData> historyList = LoadHistory();
            if (historyList.Exists(x => x.GroupId == groupId) == false)
            {
                HistoryData history = new HistoryData();
                history.GroupId = groupId;
                history.StartTime = startTimeTicks;

                historyList.Add(history);
                SaveHistory(historyList);
            }
        }

        /// <summary>
        /// Removes the first matching entry and saves. When no entry matches, PlayerPrefs is left
        /// untouched.
        /// </summary>
        void RemoveHistory(int groupId)
        {
            List<HistoryData> historyList = LoadHistory();
            int index = historyList.FindIndex(x => x.GroupId == groupId);
            if (index > -1)
            {
                historyList.RemoveAt(index);
                SaveHistory(historyList);
            }
        }

        /// <summary>
        /// Rewrites the whole list under the same key format LoadHistory reads. Numbers are stored
        /// as strings, which AsInt and AsLong read back.
        /// </summary>
        void SaveHistory(List<HistoryData> history)
        {
            SimpleJSON.JSONArray jsonArray = new SimpleJSON.JSONArray();
            SimpleJSON.JSONClass jsonSub;

            for (int i = 0; i < history.Count; i++)
            {
                jsonSub = new SimpleJSON.JSONClass();
                jsonSub["Id"] = history[i].GroupId.ToString();
                jsonSub["StartTime"] = history[i].StartTime.ToString();
                jsonArray.Add(jsonSub);
            }
            string key = string.Format("stageguide{0}", User.Instance.Id);
            PlayerPrefs.SetString(key, jsonArray.ToString());
        }

        public class HistoryData
        {
            public int GroupId;
            /// <summary>
            /// Holds DateTime ticks, which are restored with DateTimeKind.Utc.
            /// </summary>
            public long StartTime;
        }
        #endregion
    }
}
