/*
 * Keeps the player's quest state in mPcData and answers queries about it for random quests, daily,
 * weekly, map and achievement quests, main and sub story quests, the seven-day event, accumulated
 * quests and stage missions. Server lists come in through the Set methods, which rebuild
 * ListableDictionary maps keyed by quest table id. The Update methods patch single entries. The
 * Get, Has and Is methods scan those maps, mostly for the first entry that is complete but
 * unrewarded, or simply unrewarded. Story quest maps are built from the quest table rather than
 * from server lists, using the current story quest's table INDEX, so the current story quest must
 * be known before UpdateStoryQuest runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2;
using QuestData = M2Client.QuestData;

// 테이블데이터로만 초기화할수 있는 정책의 플레이어 동기화 정보
public partial class BasePlayer
{
	/// <summary>
	/// Returns the key of the first random quest, in enumeration order, whose reward is not yet
	/// received, whether it is complete or not. It scans only when HasProgressRandomQuest reports
	/// true, and returns 0 when there is no such quest.
	/// </summary>
	public int GetPossibleRandomQuestId()
	{
		if (HasProgressRandomQuest())
		{
			var it = mPcData.RandomQuestDic.GetEnumerator();
			while (it.MoveNext())
			{
				if(!it.Current.Value.ReceiveReward)
					return it.Current.Key;
			}
		}
		return 0;
	}

    /// <summary>
    /// Without an entry for the id, the level falls back to the player's highest class level rather
    /// than failing.
    /// </summary>
    public int GetRandomQuestLevel(int questTableId)
    {
        if (mPcData.RandomQuestDic.ContainsKey(questTableId))
            return mPcData.RandomQuestDic[questTableId].FirstLevel;

        return GetHighestPcClassLevel();
    }

    /// <summary>
    /// A quest with no random-quest entry reports RandomQuestRankType.NONE.
    /// </summary>
    public RandomQuestRankType GetRandomQuestRankType(int questTableId)
    {
        if (mPcData.RandomQuestDic.ContainsKey(questTableId))
            return mPcData.RandomQuestDic[questTableId].Rank;

        return RandomQuestRankType.NONE;
    }

	#region Quest Daily Data
	/// <summary>
	/// A null list leaves the existing maps untouched. Otherwise all four buckets are rebuilt, so a
	/// type absent from the list ends up with an empty map, not a missing one. Quests whose type is
	/// none of the four are dropped.
	/// </summary>
	public void SetFullDailyQuestDic(List<SimpleQuestData> dailyQuestList)
	{
		if (dailyQuestList != null)
		{
			// Clearing also discards any other type buckets stored earlier through
			// SetDailyQuestDic.
			mPcData.DailyQuestsDic.Clear();

			ListableDictionary<M2Int, QuestData> mainDic = new ListableDictionary<M2Int, QuestData>();
			ListableDictionary<M2Int, QuestData> subDic = new ListableDictionary<M2Int, QuestData>();
			ListableDictionary<M2Int, QuestData> mapDic = new ListableDictionary<M2Int, QuestData>();
			ListableDictionary<M2Int, QuestData> achievementDic = new ListableDictionary<M2Int, QuestData>();

			for (int i = 0; i < dailyQuestList.Count; i++)
			{
				QuestData questData = new QuestData(dailyQuestList[i]);
				QuestType type = GQuestHelper.GetQuestType(questData.Id);
				if (type == QuestType.Daily)
				{
					mainDic.Add(questData.Id, questData);
				}
				else if (type == QuestType.Weekly)
				{
					subDic.Add(questData.Id, questData);
				}
				else if (type == QuestType.Map)
				{
					mapDic.Add(questData.Id, questData);
				}
				else if (type == QuestType.ACHIEVEMENT)
				{
					achievementDic.Add(questData.Id, questData);
				}
				
			}

			mPcData.DailyQuestsDic[QuestType.Daily] = mainDic;
			mPcData.DailyQuestsDic[QuestType.Weekly] = subDic;
			mPcData.DailyQuestsDic[QuestType.Map] = mapDic;
			mPcData.DailyQuestsDic[QuestType.ACHIEVEMENT] = achievementDic;
		}
	}

	/// <summary>
	/// Replaces only the bucket for the given type and does not check that each quest id belongs to
	/// that type. A null list keeps the old bucket, while an empty list stores an empty map.
	/// </summary>
	public void SetDailyQuestDic(QuestType type, List<SimpleQuestData> questList)
	{
		if (questList == null)
			return;

		ListableDictionary<M2Int, QuestData> dic = new ListableDictionary<M2Int, QuestData>();
		for (int i = 0; i < questList.Count; i++)
		{
			QuestData data = new QuestData(questList[i]);
			dic.Add(data.Id, data);
		}
		mPcData.DailyQuestsDic[type] = dic;
	}

	/// <summary>
	/// Returns null, not an empty list, when the type has no bucket, so callers must handle both.
	/// Items keep the map's List order.
	/// </summary>
	public List<ISortableQuestData> GetDailyQuestDataList(QuestType questType)
	{
		List<ISortableQuestData> list = new List<ISortableQuestData>();
		ListableDictionary<M2Int, QuestData> dailyQuestList = GetDailyQuestDic(questType);
		if (dailyQuestList == null)
			return null;

		List<QuestData> questList = dailyQuestList.List;
		for (int i = 0; i < dailyQuestList.List.Count; i++)
		{
			list.Add(questList[i]);
		}
		return list;
	}

	/// <summary>
	/// Gives 0 both for a missing bucket and for an empty one.
	/// </summary>
	public int GetDailyQuestCount(QuestType questType)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null)
			return 0;

		return dic.Count;
	}

	/// <summary>
	/// Completed but unrewarded quests from all requested types come first, followed by unfinished
	/// ones; rewarded quests are left out. For example, with Daily A complete, Weekly B complete
	/// and Daily C unfinished, the types {Daily, Weekly} give [A, B, C]. An empty params array
	/// gives an empty list.
	/// </summary>
	public List<QuestData> GetCompleteAndPossibleDailyQuestDataList(params QuestType[] questType)
	{
		List<QuestData> list = new List<QuestData>();
		for (int i = 0; i < questType.Length; i++)
		{
			ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType[i]);
			if (dic == null)
				continue;

			List<QuestData> listData = dic.List;
			if (listData.Count > 0)
			{
				for (int j = 0; j < listData.Count; j++)
				{
					var data = listData[j];
					if (IsCompleteDailyQuest(data) && !IsReceivedRewardDailyQuest(data))
					{
						list.Add(data);
					}
				}
			}
		}

		for (int i = 0; i < questType.Length; i++)
		{
			ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType[i]);
			if (dic == null)
				continue;
			
			List<QuestData> listData = dic.List;
			if (listData.Count > 0)
			{
				for (int j = 0; j < listData.Count; j++)
				{
					var data = listData[j];
					if (!IsCompleteDailyQuest(data) && !IsReceivedRewardDailyQuest(data))
					{
						list.Add(data);
					}
				}
			}
		}

		return list;
	}

	public ListableDictionary<M2Int, QuestData> GetDailyQuestDic(QuestType questType)
	{
		if (mPcData.DailyQuestsDic.Count > 0 && mPcData.DailyQuestsDic.ContainsKey(questType))
		{
			return mPcData.DailyQuestsDic[questType];
		}
		return null;
	}

	public QuestData GetDailyQuestData(QuestType questType, int id)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic != null && dic.ContainsKey(id))
		{
			return dic[id];
		}
		return null;
	}

	/// <summary>
	/// Only a missing bucket is handled here; questTableId is expected to be present in the bucket,
	/// because it is read through the indexer without a ContainsKey check.
	/// </summary>
	public bool IsCompleteDailyQuest(QuestType questType, int questTableId)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null) return false;
		QuestData data = dic[questTableId];
		return IsCompleteDailyQuest(data);
	}

	public bool IsCompleteDailyQuest(QuestData data)
	{
		return data.Complete;
	}

	public bool IsReceivedRewardDailyQuest(QuestType questType, int questTableId)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null) return false;
		QuestData data = dic[questTableId];
		return IsReceivedRewardDailyQuest(data);
	}

	public bool IsReceivedRewardDailyQuest(QuestData data)
	{
		return data.ReceiveReward;
	}

	/// <summary>
	/// True as soon as any quest in the bucket is complete and unrewarded. SetCompleteDailyQuest
	/// and GetCompleteDailyQuestIdList apply the same test.
	/// </summary>
	public bool HasCompleteDailyQuest(QuestType questType)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null) return false;
		var it = dic.GetEnumerator();
		while (it.MoveNext())
		{
			if (IsCompleteDailyQuest(questType, it.Current.Key))
			{
				if (!it.Current.Value.ReceiveReward)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only Daily, Weekly and ACHIEVEMENT are accepted; any other type, Map included, gets null,
	/// while an accepted type with no bucket gets an empty list.
	/// </summary>
	public List<QuestType, int> GetCompleteDailyQuestIdList(QuestType type)
	{
		if (QuestType.Daily != type
			&& QuestType.Weekly != type
			&& QuestType.ACHIEVEMENT != type)
		{
			return null;
		}

		List<QuestType, int> result = new List<QuestType, int>();

		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(type);
		if (dic == null)
			return result;

		
		var it = dic.GetEnumerator();
		while (it.MoveNext())
		{
			if (IsCompleteDailyQuest(type, it.Current.Key))
			{
				if (!it.Current.Value.ReceiveReward)
				{
					result.Add(type, it.Current.Key);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Changes no state. It writes the key of the first complete, unrewarded quest to id and
	/// returns true, or leaves id at 0 and returns false.
	/// </summary>
	public bool SetCompleteDailyQuest(QuestType questType, out int id)
	{
		id = 0;
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null) return false;
		var it = dic.GetEnumerator();
		while (it.MoveNext())
		{
			if (IsCompleteDailyQuest(questType, it.Current.Key))
			{
				if (!it.Current.Value.ReceiveReward)
				{
					id = it.Current.Key;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns 0 when nothing is found, because id is only set on success.
	/// </summary>
	public int GetCompleteDailyQuestId(QuestType questType)
	{
		int id = 0;
		if (SetCompleteDailyQuest(questType, out id))
		{
			return id;
		}
		return id;
	}

	/// <summary>
	/// Picks the first unrewarded quest whether it is complete or not. HasProgressDailyQuest lets
	/// the scan run only for a non-empty bucket.
	/// </summary>
	public int GetPossibleDailyQuestId(QuestType questType)
	{
		if (HasProgressDailyQuest(questType))
		{
			ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
			if (dic == null)
				return 0;
			var it = dic.GetEnumerator();
			while (it.MoveNext())
			{
				if (it.Current.Value.ReceiveReward)
					continue;

				return it.Current.Key;
			}
		}
		return 0;
	}

	public bool HasProgressDailyQuest(QuestType questType)
	{
		ListableDictionary<M2Int, QuestData> dic = GetDailyQuestDic(questType);
		if (dic == null)
			return false;

		return (dic.Count > 0);
	}
	#endregion

	#region Quest Story Data
	/// <summary>
	/// Fills the current-quest slot lazily from the last entry of the story map. If that map is
	/// missing or empty, the slot stays null and the fill is tried again on the next call.
	/// </summary>
	public QuestData GetCurrentStoryQuest(QuestType storyType)
	{
		if (mPcData.CurrentStoryQuestData[storyType] == null)
		{
			mPcData.CurrentStoryQuestData[storyType] = GetLastStoryQuestData(storyType);
		}
		return mPcData.CurrentStoryQuestData[storyType];
	}

	public ListableDictionary<M2Int, QuestData> GetStoryQuestDic(QuestType questType)
	{
		if (mPcData.StoryQuestsDic.Count > 0 && mPcData.StoryQuestsDic.ContainsKey(questType))
		{
			return mPcData.StoryQuestsDic[questType];
		}
		return null;
	}

	public List<ISortableQuestData> GetStoryQuestList(QuestType type, QuestSubType SubType)
	{
		List<ISortableQuestData> ListQuestInfo = new List<ISortableQuestData>();

		ListableDictionary<M2Int, QuestData> dict = GetStoryQuestDic(type);

		if (dict == null)
			return null;
		
		foreach (var data in dict)
		{
			if (SubType == data.Value.SubType)
			{
				ListQuestInfo.Add(data.Value);
			}
		}

		return ListQuestInfo;
	}

	/// <summary>
	/// A type with no current quest counts as fully cleared. Otherwise the current quest must be
	/// the last entry of the map and its reward must have been received.
	/// </summary>
	public bool IsAllClearStoryQuest(QuestType type)
	{
		QuestData data = GetCurrentStoryQuest(type);
		if (data == null)
			return true;

		return (data.Id == GetLastStoryQuestData(type).Id && data.ReceiveReward);
	}

	public QuestData GetStoryQuestData(QuestType type, int tableId)
	{
		ListableDictionary<M2Int, QuestData> dic = GetStoryQuestDic(type);
		if (dic != null && dic.ContainsKey(tableId))
		{
			return dic[tableId];
		}
		return null;
	}

	/// <summary>
	/// The last entry follows List order; after UpdateStoryQuest, this is the last table row of
	/// that type in Rows order.
	/// </summary>
	public QuestData GetLastStoryQuestData(QuestType type)
	{
		ListableDictionary<M2Int, QuestData> dic = GetStoryQuestDic(type);
		if (dic != null && dic.List.Count > 0)
		{
			return dic.List[dic.List.Count - 1];
		}
		return null;
	}

	/// <summary>
	/// Both maps are emptied before the rebuild. While they are empty, GetCurrentStoryQuest inside
	/// UpdateStoryQuest cannot fill an unset current slot from them, so that slot stays null.
	/// </summary>
	public void SetStoryQuestData()
	{
		mPcData.StoryQuestsDic[QuestType.MainStoryQuest] = new ListableDictionary<M2Int, QuestData>();
		mPcData.StoryQuestsDic[QuestType.SubStoryQuest] = new ListableDictionary<M2Int, QuestData>();
		UpdateStoryQuest(QuestType.MainStoryQuest);
		UpdateStoryQuest(QuestType.SubStoryQuest);
	}

	/// <summary>
	/// Each table row gets a flag telling whether its INDEX lies before the current quest's. For
	/// example, with the current quest at INDEX 5, rows 1 to 4 get true, row 5 reuses the current
	/// QuestData object and rows 6 and up get false. With no current quest, currentQuestIndex stays
	/// int.MaxValue and every row gets true.
	/// </summary>
	public void UpdateStoryQuest(QuestType type)
	{
		ListableDictionary<M2Int, QuestData> dic = new ListableDictionary<M2Int, QuestData>();

		int currentQuestIndex = int.MaxValue;
		QuestData currentQuestData = GetCurrentStoryQuest(type);
		if(currentQuestData != null)
		{
			// The Quest table lookup is used without a null check, so the current quest id must
			// exist in that table.
			Quest_Data currentQuest = M2TableDB.Quest.GetDataByID(currentQuestData.Id);
			currentQuestIndex = (int)currentQuest.INDEX;
		}

		// 스토리 퀘스트 플레이어 진척상황에 따라 정리
		// The rows whose TYPE names this type (the type's ToString is only one of its names).
		List<Quest_Data> list = new List<Quest_Data>(M2TableDB.Quest.Rows).FindAll(row => GQuestHelper.GetQuestType(row.TYPE) == type);
		for (int i = 0; i < list.Count; i++)
		{
			QuestData data = null;
			if(currentQuestIndex == (int)list[i].INDEX)
			{
				// The same object is shared with CurrentStoryQuestData, so later changes to the
				// current quest's count also show in the map.
				data = currentQuestData;
			}
			else
			{
				data = new QuestData(list[i], currentQuestIndex > (int)list[i].INDEX);
			}

			if(data != null)
			{
				dic.Add(data.Id, data);
			}
		}
		mPcData.StoryQuestsDic[type] = dic;
	}

	// update 해주고 보상을 받으면 current 퀘스트ID가 다음 퀘스트ID와 같은 현상 발생
	public void UpdateNextStoryQuestData(QuestType type, SimpleQuestData questData)
	{
		// Nothing happens while no current quest is set. The new QuestData replaces only the
		// current slot; the story map keeps its old entries until UpdateStoryQuest rebuilds it.
		QuestData oldData = mPcData.CurrentStoryQuestData[type];
		if (oldData == null)
			return;

		if (questData == null)
		{
			Debug.LogError("스토리퀘스트 정보가 없습니다.");
			return;
		}

		if (oldData.Id == questData.Id)
		{
			Debug.LogErrorFormat("다음 스토리퀘스트ID가 현재ID와 동일합니다. currentQuestId : {0}, nextQuestId {1}", oldData.Id, questData.Id);
			return;
		}

		mPcData.CurrentStoryQuestData[type] = new QuestData(questData);
	}

	/// <summary>
	/// Reports only whether the id is in the type's story map, whatever its progress.
	/// </summary>
	public bool IsStoryQuestData(QuestType type, int questTableId)
	{
		ListableDictionary<M2Int, QuestData> dic = GetStoryQuestDic(type);
		if (dic == null) return false;
		return dic.ContainsKey(questTableId);
	}

	/// <summary>
	/// The count is written only when the id matches the current quest; a mismatch is logged and
	/// ignored.
	/// </summary>
	public void UpdateCurrentStoryQuestObjectiveCount(QuestType type, int questTableId, int count)
	{
		QuestData currentQuestData = GetCurrentStoryQuest(type);
		if (currentQuestData == null)
			return;

		if (currentQuestData.Id != questTableId)
		{
			Debug.LogErrorFormat("스토리퀘스트 테이블Id가 다릅니다. CurrentId : {0} Id : {1} Count : {2}",
				currentQuestData.Id, questTableId, count);
			return;
		}

		mPcData.CurrentStoryQuestData[type].CurrentCount = count;
	}

	/// <summary>
	/// This null-safe check is used by both overloads below.
	/// </summary>
	public bool HasCompleteStoryQuest(QuestData data)
	{
		return data != null && data.Complete && !data.ReceiveReward;
	}

	public bool HasCompleteStoryQuest(QuestType type)
	{
		QuestData data = GetCurrentStoryQuest(type);
		return HasCompleteStoryQuest(data);
	}

	public bool HasCompleteStoryQuest(QuestType type, QuestSubType subType)
	{
		QuestData data = GetCurrentStoryQuest(type);
		// The subtype is compared only after the null-safe completion test succeeds, so a null
		// current quest never reaches data.SubType.
		return HasCompleteStoryQuest(data) && data.SubType == subType;
	}

	/// <summary>
	/// Changes no state. It reports the current story quest's id only when it is complete and
	/// unrewarded, and otherwise leaves id at 0.
	/// </summary>
	public bool SetCompleteStoryQuest(QuestType type, out int id)
	{
		id = 0;
		QuestData data = GetCurrentStoryQuest(type);
		if (data != null && data.Complete && !data.ReceiveReward)
		{
			id = data.Id;
			return true;
		}
		return false;
	}

	public bool HasProgressStoryQuest(QuestType type)
	{
		return GetCurrentStoryQuest(type) != null;
	}

	public int GetCompleteStoryQuestId(QuestType type)
	{
		int id = 0;
		if (SetCompleteStoryQuest(type, out id))
		{
			return id;
		}
		return 0;
	}

	/// <summary>
	/// Returns the current quest's id until its reward is received, whether it is complete or not,
	/// and 0 afterwards.
	/// </summary>
	public int GetPossibleStoryQuestId(QuestType type)
	{
		if (HasProgressStoryQuest(type))
		{
			QuestData data = GetCurrentStoryQuest(type);
			if (!data.ReceiveReward)
				return data.Id;
		}
		return 0;
	}
	#endregion

	#region Quest Event 7Day Data

	/// <summary>
	/// Gives null for an id with no seven-day entry.
	/// </summary>
	public Quest7DayData GetQuestEventData(int questTableId)
	{
		if (mPcData.QuestEventDic.ContainsKey(questTableId))
		{
			return mPcData.QuestEventDic[questTableId];
		}
		return null;
	}

    /// <summary>
    /// Steps back one day from the next 03:00 reset after account creation. For example, if that
    /// reset falls at 03:00 on the day after a 10:00 creation, the start is 03:00 on the creation
    /// day.
    /// </summary>
    public DateTime GetQuestEvent7StartedDate()
    {
        DateTime createTimeUtc = Player.Instance.CreationTime;

        // 해당 계정이 생성된 이후 첫 03:00 이후의 시간을 UTC로 변환하여 계산
        DateTime resultDate = TimeUtil.GetNextResetTime03HourUtc(createTimeUtc).AddDays(-1.0);

        return resultDate;
    }

    // 7일 출석 퀘스트 정책
    public int GetQuestEvent7PlayDay()
    {
		DateTime startTime = GetQuestEvent7StartedDate();
        // The cast truncates the elapsed days. For example, 30 hours after the start is 1.25 days,
        // which truncates to 1 and gives day 2.
        return (int)TimeUtil.GetDiffPastTime(startTime).TotalDays + 1; // * 퀘스트 종료 후의 초기화를 대비하여 무조건적으로 1를 더해줌
    }

	/// <summary>
	/// True for every day up to and including the current play day, so past event days count too,
	/// not only today.
	/// </summary>
	public bool IsInQuestEvent7Day(int today)
	{
		int playDay = GetQuestEvent7PlayDay();
		if (today <= playDay)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 미션 탭 출석 이벤트 버튼 비쥬얼 체크
	/// </summary>
	public bool Quest7DayEventVisible()
	{
		// The event button shows only while the content is unlocked and the play day is 21 or
		// less.
		bool isEventLock = GContentLockHelper.GetContentsLockType(ContentsLock.QuestEvent7) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK;
		if(!isEventLock)
		{
			int playDay = GetQuestEvent7PlayDay();
			if (playDay <= 21)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same lock and 21-day gate as Quest7DayEventVisible, then looks for any quest whose
	/// day has arrived that is complete and unrewarded.
	/// </summary>
	public bool HasNewQuest7DayEventInEventDay()
	{
		bool isEventLock = GContentLockHelper.GetContentsLockType(ContentsLock.QuestEvent7) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK;
		if (isEventLock)
			return false;

		int playDay = GetQuestEvent7PlayDay();
		if (playDay > 21)
			return false;
			
		var it = mPcData.QuestEventDic.GetEnumerator();
		while (it.MoveNext())
		{
			Quest7DayData data = it.Current.Value;
			if (data.EventDay <= playDay && !data.ReceiveReward && data.Complete)
			{
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// Collects complete, unrewarded quests whose event day has been reached. The check goes
    /// through Player.Instance rather than this object.
    /// </summary>
    public List<QuestType, int> GetCompleteQuest7DayClassIdList()
    {
        List<QuestType, int> result = new List<QuestType, int>();
		var it = mPcData.QuestEventDic.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.ReceiveReward)
                continue;

			if(!it.Current.Value.Complete)
				continue;

            bool IsToday = Player.Instance.IsInQuestEvent7Day(it.Current.Value.EventDay);
            if (IsToday)
			    result.Add(QuestType.Event7Day, it.Current.Key);
        }

        return result;
    }
	#endregion // 7Day

	#region Quest Accumulate Data

	/// <summary>
	/// 퀘스트 누적 정보
	/// </summary>
	public void SetQuestAccumulateData(Dictionary<int, SytaVia.QuestAccumulateData> questAccumulateMap)
	{
		// Clearing first means that a null map still leaves table-default entries, built by the
		// loop below.
		mPcData.QuestAccumulateDataDic.Clear();

		if(questAccumulateMap != null)
		{
			mPcData.QuestAccumulateDataDic.Clear();
			var it = questAccumulateMap.GetEnumerator();
			while (it.MoveNext())
			{
				if (mPcData.QuestAccumulateDataDic.ContainsKey(it.Current.Key) == false)
				{
					mPcData.QuestAccumulateDataDic.Add(it.Current.Key, new M2Client.QuestAccumulateData(it.Current.Value));
				}
			}
		}

		// 누적 퀘스트 동기화 시점에서는 미존재하는 퀘스트 항목에번 대해 강제 생성
		var iteratorQuestAccumulateDatas = M2TableDB.Quest_Accumulate.rowsByID.GetEnumerator();
		// Every table row without an entry gets a default one. Afterwards the map holds every
		// table id, plus any server ids that are not in the table.
		while(iteratorQuestAccumulateDatas.MoveNext())
		{
			Quest_Accumulate_Data tableData = iteratorQuestAccumulateDatas.Current.Value;
			if (mPcData.QuestAccumulateDataDic.ContainsKey(tableData.ID) == false)
			{
				// 생성 방법1 : 누적 이벤트 세이브데이터 신규 삽입
				mPcData.QuestAccumulateDataDic.Add(tableData.ID, new M2Client.QuestAccumulateData(tableData));
			}
		}
	}

	/// <summary>
	/// Only ids already present are reset, each to a fresh entry built from its table row. The
	/// table lookup is not null-checked.
	/// </summary>
	public void UpdateResetAccumulateData(List<int> accumulateIdList)
	{
		if (accumulateIdList == null) return;

		for(int i=0; i<accumulateIdList.Count; ++i)
		{
			if (mPcData.QuestAccumulateDataDic.ContainsKey(accumulateIdList[i]))
			{
				Quest_Accumulate_Data data = M2TableDB.Quest_Accumulate.GetDataByID(accumulateIdList[i]);
				mPcData.QuestAccumulateDataDic[accumulateIdList[i]] = new M2Client.QuestAccumulateData(data);
			}
		}
	}

	/// <summary>
	/// Updates an existing entry in place, or adds a new one built from the server data.
	/// </summary>
	public void UpdateQuestAccumulateData(SytaVia.QuestAccumulateData data)
	{
		if (mPcData.QuestAccumulateDataDic.ContainsKey(data.Id))
		{
			mPcData.QuestAccumulateDataDic[data.Id].UpdateQuestAccumulateData(data);
		}
		else
		{
			mPcData.QuestAccumulateDataDic.Add(data.Id, new M2Client.QuestAccumulateData(data));
		}
	}	

	/// <summary>
	/// Returns the first entry in enumeration order whose Type matches. QuestSubType.NONE accepts
	/// any subtype; when nothing matches, an error is logged and null is returned.
	/// </summary>
	public M2Client.QuestAccumulateData GetQuestAccumulateData(QuestType questType, QuestSubType questSubType)
	{
		var it = mPcData.QuestAccumulateDataDic.GetEnumerator();
		while (it.MoveNext())
		{
			M2Client.QuestAccumulateData data = it.Current.Value;
			if (data.Type == questType)
			{
				if (questSubType == QuestSubType.NONE || data.SubType == questSubType)
					return data;
			}
		}

		Debug.LogErrorFormat("관련 Accumulate 타입이 테이블에 정의되지 않았습니다. questType - {0}, questSubType - {1}", questType, questSubType);
		return null;
	}
	#endregion // Accumulate

	/// <summary>
	/// 하나의 퀘스트 누적 테이블ID에 대해 전체 보상 리스트 중 받지 않은 것이 존재하면 true
	/// </summary>
	public bool IsRewardQuestAccumulate(Quest_Accumulate_Data data, M2Client.QuestAccumulateData clientData)
	{
		// Without client data, no reward is treated as pending.
		if (clientData == null)
			return false;

		// 기존의 선행보상작 인덱스 이상이거나 목표달성수 미만인 경우
		for (int i = 0; i < data.REWARD_.Length; ++i)
		{
			// REWARD_ and OBJECTIVE_COUNT_ are read at the same index. Empty reward slots and
			// slots below LastReceivedIndex are skipped. For example, with LastReceivedIndex 2,
			// objectives [10,20,30,40] and an ObjectiveCount of 25, slot 2 needs 30 and slot 3
			// needs 40, so the result is false; at 35 it is true.
			if (StringExt.IsNullOrEmtpyOrZero(data.REWARD_[i]) || (int)clientData.LastReceivedIndex > i)
				continue;

			if (clientData.ObjectiveCount >= (int)data.OBJECTIVE_COUNT_[i])
				return true;
		}
		return false;
	}

	public bool IsRewardQuestAccumulate(string questType, string subType)
	{			
        // Gives false when no table row matches the type and subtype pair; a missing client entry
        // also gives false through the overload above.
        Quest_Accumulate_Data data = M2TableDB.Quest_Accumulate.GetDataByTYPESUB_TYPEPair(questType, subType);
		if (data != null)
		{
			M2Client.QuestAccumulateData clientData = GetClientQuestAccumulateData((int)data.ID);
			return IsRewardQuestAccumulate(data, clientData);
		}
		return false;
	}

	public bool IsRewardQuestAccumulate(QuestType questType)
	{
		// 하나의 퀘스트타입에 대해 여러 TableId 쌍이 존재함
		List<Quest_Accumulate_Data> questAccumulates = M2TableDB.Quest_Accumulate.SelectByTYPE(questType.ToString());
		// True if any row selected by the type's string form has a pending reward.
		if (questAccumulates.Count > 0)
		{
			for (int i = 0; i < questAccumulates.Count; ++i)
			{
				Quest_Accumulate_Data data = questAccumulates[i];
				M2Client.QuestAccumulateData clientData = GetClientQuestAccumulateData((int)data.ID);
				if(IsRewardQuestAccumulate(data, clientData))
					return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The subtype is matched against the client entry's SubType, not against a table column.
	/// </summary>
	public bool IsRewardQuestAccumulate(QuestType questType, QuestSubType subType)
	{
		var accumulates = M2TableDB.Quest_Accumulate.SelectByTYPE(questType.ToString());
		if (accumulates.Count > 0)
		{
			for (int i = 0; i < accumulates.Count; ++i)
			{
				Quest_Accumulate_Data data = accumulates[i];
				M2Client.QuestAccumulateData clientData = GetClientQuestAccumulateData((int)data.ID);
				// GetClientQuestAccumulateData can return null for an id with no entry, which this
				// line skips.
				if (clientData != null && clientData.SubType == subType && IsRewardQuestAccumulate(data, clientData))
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Logs an error and returns null for an id with no entry.
	/// </summary>
	public M2Client.QuestAccumulateData GetClientQuestAccumulateData(int id)
	{
		if(!mPcData.QuestAccumulateDataDic.ContainsKey(id))
		{
            Debug.LogErrorFormat("관련 Accumulate 데이터가 없습니다. id : {0}", id);
			return null;
		}
		return mPcData.QuestAccumulateDataDic[id];
	}

	/// <summary>
	/// 미션 초기 동기화 및 누적에 대한 보상 받는 즉시 시간값 갱신
	/// </summary>
	public void UpdateTotalConnectMinute(int minute)
	{
		// Overwrites the stored minutes; nothing is added to the old value.
		mPcData.TotalConnectMinute = minute;
	}

	/// <summary>
	/// 서버 아이템 지급 후 마지막 인덱스값 갱신
	/// </summary>
	public void UpdateTotalConnectLastRewardIndex(int index)
	{
		// Overwrites the stored reward index with the one given.
		mPcData.TotalConnectLastRewardIndex = index;
	}

	#region Quest Mission Data
	/// <summary>
	/// Returns the stored map itself, so callers see later updates and can change it.
	/// </summary>
	public ListableDictionary<M2Int, M2Client.QuestMissionData> QuestMissionDic
	{
		get
		{
			return mPcData.QuestMissionDataDic;
		}
	}

	/// <summary>
	/// A null map keeps the current missions. Otherwise the map is cleared and every mission is
	/// re-added through UpdateQuestMission.
	/// </summary>
	public void SetQuestMissions(Dictionary<int, SytaVia.QuestMissionData> QuestMissionDataMap)
	{
		if (QuestMissionDataMap == null) return;
		mPcData.QuestMissionDataDic.Clear();
		var it = QuestMissionDataMap.GetEnumerator();
		while (it.MoveNext())
			UpdateQuestMission(it.Current.Value);
	}

	/// <summary>
	/// For each stage, the missions whose objective stage is the stage's NAME are looked up, and
	/// only the first is marked complete. The stage lookup is not null-checked, and missions not
	/// yet in the map are skipped by UpdateQuestMissionComplete.
	/// </summary>
	public void SetQuestMissionComplete(List<int> stageIdList)
	{
		if (stageIdList == null || stageIdList.Count <= 0)
			return;

		for (int i = 0; i < stageIdList.Count; ++i)
		{
			Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageIdList[i]);
			List<Quest_Mission_Data> mission = M2TableDB.Quest_Mission.SelectByOBJECTIVE_STAGE(stageData.NAME);
			if (mission != null && mission.Count > 0)
				UpdateQuestMissionComplete((int)mission[0].ID, true);
		}
	}

	/// <summary>
	/// Replaces any existing entry, discarding its local complete and reward flags.
	/// </summary>
	public void UpdateQuestMission(SytaVia.QuestMissionData data)
	{
		mPcData.QuestMissionDataDic[data.Id] = new M2Client.QuestMissionData(data);
	}

	public void UpdateQuestMissionComplete(int missionTableId, bool isComplete)
	{
		if (mPcData.QuestMissionDataDic.ContainsKey(missionTableId))
			mPcData.QuestMissionDataDic[missionTableId].SetComplete(isComplete);
	}

	public void UpdateQuestMissionRecveidReward(int missionTableId, bool isReward)
	{
		if (mPcData.QuestMissionDataDic.ContainsKey(missionTableId))
			mPcData.QuestMissionDataDic[missionTableId].SetReceiveReward(isReward);
	}

	public bool IsCompleteQuestMission(int id)
	{
		return mPcData.QuestMissionDataDic.ContainsKey(id) && mPcData.QuestMissionDataDic[id].Complete;
	}

	public M2Client.QuestMissionData GetQuestMissionData(int id)
	{
		if (mPcData.QuestMissionDataDic.ContainsKey(id))
		{
			return mPcData.QuestMissionDataDic[id];
		}
		return null;
	}

	/// <summary>
	/// Returns the mission objects themselves, not ids, filtered by StageDifficultyId.
	/// </summary>
	public List<ISortableQuestData> GetQuestMissionIdList(int stageDifficultyId)
	{
		List<ISortableQuestData> ListQuestInfo = new List<ISortableQuestData>();

		var it = mPcData.QuestMissionDataDic.GetEnumerator();
		while (it.MoveNext())
		{
			if (it.Current.Value.StageDifficultyId == stageDifficultyId)
			{
				ListQuestInfo.Add(it.Current.Value);
			}
		}

		return ListQuestInfo;
	}

	public bool HasCompleteMission()
	{
		var it = mPcData.QuestMissionDataDic.GetEnumerator();
		while (it.MoveNext())
		{
			if (it.Current.Value.Complete)
			{
				if (!it.Current.Value.ReceiveReward)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Converts subType to a stage difficulty id through GQuestHelper, then applies the same
	/// complete and unrewarded test as HasCompleteMission, limited to that id.
	/// </summary>
	public bool HasCompleteMissionBySubType(string subType)
	{
		var it = mPcData.QuestMissionDataDic.GetEnumerator();
		int missionId = GQuestHelper.GetMissionStageDifficultyId(subType);
		while (it.MoveNext())
		{
			if (it.Current.Value.StageDifficultyId == missionId)
			{
				if (it.Current.Value.Complete)
				{
					if (!it.Current.Value.ReceiveReward)
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Changes no state. It writes the key of the first complete, unrewarded mission to id, or
	/// leaves id at 0.
	/// </summary>
	public bool SetCompleteMissionId(out int id)
	{
		id = 0;
		var it = mPcData.QuestMissionDataDic.GetEnumerator();
		while (it.MoveNext())
		{
			if (it.Current.Value.Complete)
			{
				if (!it.Current.Value.ReceiveReward)
				{
					id = it.Current.Key;
					return true;
				}
			}
		}
		return false;
	}

	public bool HasProgressMission()
	{
		return (mPcData.QuestMissionDataDic.Count > 0);
	}

	public int GetCompleteMissionId()
	{
		int id = 0;
		if (SetCompleteMissionId(out id))
		{
			return id;
		}
		return id;
	}
	/// <summary>
	/// Returns the key of the first mission whose reward is not received, complete or not, and 0
	/// when every mission is rewarded or the map is empty.
	/// </summary>
	public int IsNotRewardMissionId()
	{
		if (HasProgressMission())
		{
			var it = mPcData.QuestMissionDataDic.GetEnumerator();
			while (it.MoveNext())
			{
				if (it.Current.Value.ReceiveReward)
					continue;

				return it.Current.Key;
			}
		}
		return 0;
	}

	#endregion
}
