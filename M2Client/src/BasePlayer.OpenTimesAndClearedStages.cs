/*
 * Persists a few per-user client settings (a camera group index, the auto-play flag and the last
 * played normal spot id) as small files under the user save path, decides from per-weekday hour
 * tables whether PVP and raid content is open, and answers stage-clear and spot-unlock questions
 * from ClearStageHistoryDic. UpdateClearStage replaces the whole clear history and recomputes
 * HighestNormalStageId, while UpdateStageClearLevel applies one stage result at a time. Event spot
 * queries read mEventSpotList, so InitEventStageData must have filled it first; until then they
 * return false or empty results. All open-time checks work on whole server-local hours, using
 * index-paired open and close hour arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using SytaVia;
using M2Client;
using UnityEngine;
using EventData = M2Client.EventData;

public partial class BasePlayer
{
    // ========================================================================================================
    #region Variables
    // ========================================================================================================

    /// <summary>
    /// 전투화면 카메라의 마지막 종료시의 시점을 기억해놔서
    /// 다음 스테이지 진입시 시점을 유지하는 변수
    /// </summary>
    public int LoadBattleLastCameraGroupIndex(string cameraGroup)
    {
        // Each camera group gets its own file because the group name goes into the file name. A
        // missing file, or any read or deserialization failure, leaves the result at 0.
        string filePath = GetSaveUserFilePath(GetFileName(BATTLE_LAST_CAMERA_GROUP_FORMAT, cameraGroup));
        int lastCameraGroupIndex = 0;

        if (File.Exists(filePath))
        {
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
            {
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // If the stored object is not a boxed int, the cast throws and is caught
                    // below, so the method still returns 0.
                    lastCameraGroupIndex = (int)formatter.Deserialize(fileStream);
                }
                catch (Exception)
                {
                    // skip it.
                }
                finally
                {
                    fileStream.Close();
                }
            }
        }
        return lastCameraGroupIndex;
    }

    public bool GetLastAutoPlayStatus()
    {
        return mLastAutoPlayStatus;
    }

    public void SaveAutoPlayStatus(bool autoPlay)
    {
        // Compares against the in-memory value, so the file is rewritten only when the flag
        // actually changes.
        if (mLastAutoPlayStatus == autoPlay)
            return;

        // Memory is updated before the write. If the write then fails, memory keeps the new flag
        // while the file may be left truncated, because FileMode.Create empties it first.
        mLastAutoPlayStatus = autoPlay;

        string filePath = GetSaveUserFilePath(AUTO_PLAY_SAVE_FILE_NAME);

        // BinaryWriter stores a bool as one byte, which matches the sizeof(bool) length check in
        // LoadAutoPlayStatus.
        using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
        {
            try
            {
                BinaryWriter writer = new BinaryWriter(fileStream);

                writer.Write(autoPlay);
                writer.Flush();
                fileStream.Flush();
            }
            catch (Exception)
            {
                // skip it.
            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    protected void LoadAutoPlayStatus()
    {
        // The config default is set first, so a missing, wrongly sized or unreadable file leaves
        // the default in place.
        mLastAutoPlayStatus = M2SharedConfig.Instance.DEFAULT_ACTIVATE_AUTO; // default.

        string filePath = GetSaveUserFilePath(AUTO_PLAY_SAVE_FILE_NAME);

        if (File.Exists(filePath))
        {
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
            {
                try
                {
                    BinaryReader reader = new BinaryReader(fileStream);

                    // Only a file of exactly one byte is trusted; any other length is ignored and
                    // the default stays.
                    if (fileStream.Length == sizeof(bool))
                        mLastAutoPlayStatus = reader.ReadBoolean();
                }
                catch (Exception)
                {
                    // skip it.
                }
                finally
                {
                    fileStream.Close();
                }
            }
        }
    }

    /// <summary>
    /// 스테이지 입장 이력을 기억해놔서
    /// 다음 스테이지 진입시 사용자 편의성 제공
    /// </summary>
    public int LastPlayedSpotId { get { return mLastPlayedSpotId; } }

    public void LoadLastPlayedSpotId()
    {
        // Resetting to 0 first means an absent or bad file reads as no last spot, since
        // GetLastPlayedNormalSpot treats values of 0 or less as none.
        mLastPlayedSpotId = 0;

        string filePath = GetSaveUserFilePath("LastPlayedSpotId");
        if (File.Exists(filePath) == false)
        {
            return;
        }

        using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
        {
            try
            {
                BinaryReader reader = new BinaryReader(fileStream);
                // Only a file of exactly four bytes, one Int32, is read; any other length leaves
                // 0.
                if (fileStream.Length == sizeof(int))
                    mLastPlayedSpotId = reader.ReadInt32();
            }
            catch (Exception)
            {
                // skip it.
            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    public void SaveLastPlayedSpotId(int spotID)
    {
        // Ids that are not positive, spots that TryGetOpenSpotData does not return, and spots
        // whose SPOT_TYPE is not "NORMAL" are all ignored. In those cases neither memory nor the
        // file is touched.
        if (spotID <= 0)
            return;

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotID, out spotData) == false)
        {
            return;
        }

        if (spotData.SPOT_TYPE != "NORMAL")
            return;

        // Unlike SaveAutoPlayStatus, there is no unchanged-value check, so the file is rewritten
        // on every accepted call.
        mLastPlayedSpotId = spotID;

        string filePath = GetSaveUserFilePath("LastPlayedSpotId");

        using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
        {
            try
            {
                BinaryWriter writer = new BinaryWriter(fileStream);

                writer.Write(mLastPlayedSpotId);
                writer.Flush();
                fileStream.Flush();
            }
            catch (Exception)
            {
                // skip it.
            }
            finally
            {
                fileStream.Close();
            }
        }
    }

    /// <summary>
    /// PLAY 버튼을 누르면 팝업을 거칠 필요 없이
    /// 최대 클리어 난이도가 더 높은 경우 또는 같은 경우,
    /// 일반 스테이지에 대해서,
    /// 최대 클리어 스테이지 아이디에 해당하는 스테이지로 이동한다.
    /// </summary>
    public int HighestNormalStageId
    {
        get
        {
            // Any value of 0 or less is clamped to 1 and stored back, so reading this before
            // UpdateClearStage has run yields stage id 1.
            if (mHighestNormalStageId <= 0)
            {
                mHighestNormalStageId = 1;
            }
            return mHighestNormalStageId;
        }
        private set
        {
            mHighestNormalStageId = value;
        }
    }

    /// <summary>
    /// Checks that table data exists for today before checking the hour. Because the method returns
    /// early, at most one dialog is shown: the missing-data one or the not-open one.
    /// </summary>
    public bool CheckPvpEventTimeDataAndOpenTime(StageType stageType, bool showDialog = true)
    {
        if (CheckPvpEventOpenData(stageType, showDialog) == false)
        {
            return false;
        }

        if (IsPvpEventOpenTime(stageType, showDialog) == false)
        {
            return false;
        }

        return true;
    }

    public bool IsPvpEventOpenTime(StageType stageType, bool showDialog)
    {
        // The day comes from the server-local clock. IsEventOpenTime reads that clock again for
        // the hour, so the day and the hour come from two separate reads.
        System.DayOfWeek dayOfWeek = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        return IsPvpEventOpenTime(dayOfWeek, stageType, showDialog);
    }

    /// <summary>
    /// The day argument only selects the table row. The hour tested is always the current
    /// server-local hour, not an hour of that day.
    /// </summary>
    public bool IsPvpEventOpenTime(System.DayOfWeek day, StageType stageType, bool showDialog)
    {
        // Key holds open hours and Value holds close hours, paired by index. A default pair, with
        // both arrays null, means there is no data for that day.
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetPvpOpenAndCloseHours(day, stageType);
        if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
        {
            bool isCheckOpenTime = IsEventOpenTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value);
            if (showDialog)
            {
                // The not-open dialog appears only when data exists. Missing data returns false
                // silently here, because CheckPvpEventOpenData reports that case.
                if (!isCheckOpenTime)
                {
                    StringExt.Clear(mErrorDialogStringBuilder);
                    string eventName = GStageHelper.GetEventOpenName(stageType);
                    string message = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_PVP_EVENT_BY_NOT_OPEN_TIME, eventName);
                    SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON).Show(true);
                }
            }
            return isCheckOpenTime;
        }

        return false;
    }

    public System.DateTime GetPvpEventOpenTime(StageType stageType, bool isClose)
    {
        System.DateTime currentServerLocalDateTime = TimeUtil.GetCurrentServerLocalDateTime();
        return GetPvpEventOpenTime(currentServerLocalDateTime, stageType, isClose);
    }

    /// <summary>
    /// Finds the next open hour (or close hour, when isClose is true) strictly after localTime's
    /// hour, first today and then tomorrow. Example: open {12,20}, close {14,22}, 13:30, isClose
    /// false gives 20, so the result is today at 20 via GetCurrentDayResetTime. At 21:00 nothing is
    /// left today, so tomorrow's table is searched.
    /// </summary>
    public System.DateTime GetPvpEventOpenTime(System.DateTime localTime, StageType stageType, bool isClose)
    {
        int findHour;
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetPvpOpenAndCloseHours(localTime.DayOfWeek, stageType);
        if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
        {
            findHour = GetEventOpenMinHourTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value, localTime, isClose);
            if (findHour != int.MaxValue)
            {
                return TimeUtil.GetCurrentDayResetTime(localTime, findHour);
            }
            else
            {
                // 다음날에 대해서 조회해본다.
                System.DateTime nextDay = localTime.AddDays(1).AddHours(-localTime.Hour);
                open_area_close_area_time_array = GetPvpOpenAndCloseHours(nextDay.DayOfWeek, stageType);
                if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
                {
                    findHour = GetEventOpenMinHourTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value, nextDay, isClose);
                }
                // If tomorrow has no table data, findHour is still int.MaxValue from today's
                // search, so the method falls through to DateTime.MinValue.
                if (findHour != int.MaxValue)
                {
                    return TimeUtil.GetCurrentDayResetTime(nextDay, findHour);
                }
                else
                {
                    return System.DateTime.MinValue;
                }
            }
        }
        // When today has no data at all, no next-day search is made and DateTime.MinValue is
        // returned. The raid variant returns MaxValue instead.
        return System.DateTime.MinValue;
    }

    /// <summary>
    /// Only PVP1 and PVP3 have tables; every other stage type gets an empty pair. Rows are keyed by
    /// (int)DayOfWeek, where Sunday is 0.
    /// </summary>
    public KeyValuePair<int[], int[]> GetPvpOpenAndCloseHours(System.DayOfWeek day, StageType stageType)
    {
        PVPTimeData pvpTimeData = null;
        if (stageType == StageType.PVP1)
        {
            TableDataMgr.Instance.PVP1TimeTable.TryGetValue((int)day, out pvpTimeData);
        }
        else if (stageType == StageType.PVP3)
        {
            TableDataMgr.Instance.PVP3TimeTable.TryGetValue((int)day, out pvpTimeData);
        }

        if (pvpTimeData == null)
        {
            return new KeyValuePair<int[], int[]>();
        }
        else
        {
            return pvpTimeData.Value;
        }
    }

    public bool CheckPvpEventOpenData(StageType stageType, bool showDialog)
    {
        System.DayOfWeek day = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        return CheckPvpEventOpenData(day, stageType, showDialog);
    }

    private bool CheckPvpEventOpenData(System.DayOfWeek day, StageType stageType, bool showDialog)
    {
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetPvpOpenAndCloseHours(day, stageType);
        // Valid only requires both arrays to be non-null. Their lengths are not compared.
        bool isDataValie = (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null);

        if (isDataValie == false)
        {
            if (showDialog)
            {
                SystemDialogData.Create(M2StrID.ERROR_NONE_OPEN_EVENT_DATA, DialogButtonType.ONE_BUTTON).Show(true);
            }
        }

        return isDataValie;
    }
    #endregion Variables

    // ========================================================================================================
    #region Functions
    // ========================================================================================================
	
    public bool CheckRaidTimeDataAndOpenTime(int raidSpotId, bool showDialog = true)
    {
        // Short-circuit && means the hour check, and its dialog, run only when raid data exists
        // for today.
        return CheckRaidOpenData(raidSpotId, showDialog) && IsRaidOpenTime(raidSpotId, showDialog);
    }

    public bool IsRaidOpenTime(int raidSpotId, bool showDialog)
    {
        System.DayOfWeek dayOfWeek = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        return IsRaidOpenTime(dayOfWeek, raidSpotId, showDialog);
    }

    public bool IsRaidOpenTime(System.DayOfWeek day, int raidSpotId, bool showDialog)
    {
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetRaidOpenAndCloseHours(day, raidSpotId);
        if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
        {
            bool isCheckOpenTime = IsEventOpenTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value);
            if (showDialog)
            {
                if (!isCheckOpenTime)
                {
                    StringExt.Clear(mErrorDialogStringBuilder);
                    string spotName = GStageHelper.GetSpotName(raidSpotId);
                    string message = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_RAID_EVENT_BY_NOT_OPEN_TIME, spotName);
                    SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON).Show(true);
                }
            }
            return isCheckOpenTime;
        }

        return false;
    }

    public System.DateTime GetRaidOpenTime(int raidSpotId, bool isClose)
    {
        System.DateTime currentServerLocalDateTime = TimeUtil.GetCurrentServerLocalDateTime();
        return GetRaidOpenTime(currentServerLocalDateTime, raidSpotId, isClose);
    }

    /// <summary>
    /// Same next-boundary search as GetPvpEventOpenTime. When neither today nor tomorrow yields an
    /// hour, this returns DateTime.MaxValue, not MinValue, so callers must compare against
    /// MaxValue.
    /// </summary>
    public System.DateTime GetRaidOpenTime(System.DateTime localTime, int raidSpotId, bool isClose)
    {
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetRaidOpenAndCloseHours(localTime.DayOfWeek, raidSpotId);

        // Starting at int.MaxValue lets a day with no data fall through to the next-day search
        // instead of returning early, which the PVP version does.
        int findHour = int.MaxValue;

        if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
        {
            findHour = GetEventOpenMinHourTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value, localTime, isClose);
        }

        if (findHour != int.MaxValue)
        {
            return TimeUtil.GetCurrentDayResetTime(localTime, findHour);
        }

        System.DateTime nextDay = localTime.AddDays(1).AddHours(-localTime.Hour);

        open_area_close_area_time_array = GetRaidOpenAndCloseHours(nextDay.DayOfWeek, raidSpotId);

        if (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null)
        {
            findHour = GetEventOpenMinHourTime(open_area_close_area_time_array.Key, open_area_close_area_time_array.Value, nextDay, isClose);
        }

        if (findHour != int.MaxValue)
        {
            return TimeUtil.GetCurrentDayResetTime(nextDay, findHour);
        }

        return System.DateTime.MaxValue;
    }

    /// <summary>
    /// RaidTimeTable holds one row per weekday, tied to one raid spot through Key.Value. Any other
    /// spot id gets an empty pair, which callers treat as no data, so each weekday serves at most
    /// one raid spot.
    /// </summary>
    public KeyValuePair<int[], int[]> GetRaidOpenAndCloseHours(System.DayOfWeek day, int spotId)
    {
        RaidTimeData raidTimeData = null;

        TableDataMgr.Instance.RaidTimeTable.TryGetValue((int)day, out raidTimeData);

        if(raidTimeData == null || raidTimeData.Key.Value != spotId)
        {
            return new KeyValuePair<int[], int[]>();
        }
        else
        {
            return raidTimeData.Value;
        }
    }
    
    public bool CheckRaidOpenData(int raidSpotId, bool showDialog)
    {
        System.DayOfWeek day = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        return CheckRaidOpenData(day, raidSpotId, showDialog);
    }

    private bool CheckRaidOpenData(System.DayOfWeek day, int raidSpotId, bool showDialog)
    {
        KeyValuePair<int[], int[]> open_area_close_area_time_array = GetRaidOpenAndCloseHours(day, raidSpotId);
        bool isDataValie = (open_area_close_area_time_array.Key != null && open_area_close_area_time_array.Value != null);

        if (isDataValie == false)
        {
            if (showDialog)
            {
                SystemDialogData.Create(M2StrID.ERROR_NONE_OPEN_EVENT_DATA, DialogButtonType.ONE_BUTTON).Show(true);
            }
        }

        return isDataValie;
    }

    /// <summary>
    /// Returns the smallest hour in the chosen array that is strictly greater than localTime.Hour,
    /// or int.MaxValue when none is. Example: openTimes {9,18} at 9:10 gives 18, because 9 itself
    /// is excluded. Minutes are ignored.
    /// </summary>
    private int GetEventOpenMinHourTime(int[] openTimes, int[] closeTimes, System.DateTime localTime, bool isClose)
    {
        int localTimeValue = localTime.Hour;

        int findTimeValue = int.MaxValue;
        int[] findTimes = isClose ? closeTimes : openTimes;
        int findTimeLength = findTimes.Length;
        int findTime;

        for (int i = 0; i < findTimeLength; ++i)
        {
            findTime = findTimes[i];

            if (localTimeValue < findTime && findTimeValue > findTime)
            {
                findTimeValue = findTime;
            }
        }

        return findTimeValue;
    }

    /// <summary>
    /// Open when the current hour is at or after an open hour and before the paired close hour.
    /// Example: open 12, close 14 is open from 12:00 to 13:59 and closed at 14:00. A pair whose
    /// close hour is not above its open hour never matches. closeTimes must be at least as long as
    /// openTimes, since it is indexed by the openTimes loop.
    /// </summary>
    public bool IsEventOpenTime(int[] openTimes, int[] closeTimes)
    {
        int localTimeValue = TimeUtil.GetCurrentServerLocalDateTime().Hour;

        int openTime;
        int closeTime;

        int timeSetLength = openTimes.Length;
        for (int i = 0; i < timeSetLength; ++i)
        {
            openTime = openTimes[i];
            closeTime = closeTimes[i];
            if (localTimeValue >= openTime && localTimeValue < closeTime)
            {
                return true;
            }
        }

        return false;
    }
    
    #endregion Functions

    // ========================================================================================================
    #region Cleared information
    // ========================================================================================================

    public void InitEventStageData()
    {
        // Clearing first keeps repeated calls from adding duplicates. The list is rebuilt from
        // every Event table row whose SPOT is returned by TryGetOpenSpotData; other rows are
        // skipped.
        mEventSpotList.Clear();

        foreach (var eventData in M2TableDB.Event.rowsByID)
        {
            Event_Data data = eventData.Value;

            Spot_Data spotData;
            if (GStageHelper.TryGetOpenSpotData(data.SPOT, out spotData) == false)
            {
                continue;
            }
            
            var eventDataClient = new EventData(data, spotData);
            mEventSpotList.Add(eventDataClient);
        }
    }

    /// <summary>
    /// Any entry counts as entered, including one with clear level 0.
    /// </summary>
    public bool IsEnteredStage(int stageId)
    {
        // 스테이지 도전한 경우 ClearedStageIDDic에 클리어 한 정보를 집어 넣는다
        return ClearStageHistoryDic.ContainsKey(stageId);
    }

    public bool IsClearStage(string stageName)
    {
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);
        return IsClearStage((int)stageData.ID);
    }

    public bool IsClearStage(int stageId)
    {
        return IsClearStage(stageId, 1);
    }

    /// <summary>
    /// A missing stage reads as level 0 through TryGetValue's default, so minClearLevel 1 means
    /// cleared at least once. Example: stored 2 with minimum 3 is false. A minimum of 0 or less is
    /// always true.
    /// </summary>
    public bool IsClearStage(int stageId, int minClearLevel)
    {
        int clearLevel = 0;
        ClearStageHistoryDic.TryGetValue(stageId, out clearLevel);
        return (clearLevel >= minClearLevel);
    }

    public bool IsClearStageBySpot(int spotId)
    {
        Spot_Data spotData;
        return GStageHelper.TryGetOpenSpotData(spotId, out spotData) && IsClearStageBySpot(spotData);
    }

    public bool IsClearStageBySpot(string spotName)
    {
        Spot_Data spotData;
        return GStageHelper.TryGetOpenSpotData(spotName, out spotData) && IsClearStageBySpot(spotData);
    }

    /// <summary>
    /// Every non-empty STAGE_ slot must have clear level 1 or more; empty slots are skipped. A spot
    /// with no stages at all returns true.
    /// </summary>
    public bool IsClearStageBySpot(Spot_Data spotData)
    {
        for (int i = 0; i < spotData.STAGE_.Length; ++i)
        {
            if (spotData.STAGE_[i].IsNullOrEmtpyOrZero())
                continue;

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);
            int clearLevel = 0;
            ClearStageHistoryDic.TryGetValue((int)stageData.ID, out clearLevel);

            if (clearLevel < 1)
            {
                // 여러 스테이지중 하나라도 클리어 하지 못한 경우
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true as soon as one NORMAL spot has an uncleared stage, and stops scanning there.
    /// isClearSpot starts false for each spot, so a spot whose STAGE_ slots are all empty also
    /// counts as not cleared. When no normal spot list is returned, the result is false.
    /// </summary>
    public bool IsNormalStagePlayEnable()
    {
        bool isGuideTag = false;

        List<Spot_Data> spotDataList;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_TYPE, "NORMAL", out spotDataList))
        {
            for (int j = 0; j < spotDataList.Count; ++j)
            {
                var spotData = spotDataList[j];
                bool isClearSpot = false;

                for (int i = 0; i < spotData.STAGE_.Length; ++i)
                {
                    if (spotData.STAGE_[i].IsNullOrEmtpyOrZero())
                        continue;

                    Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);

                    isClearSpot = IsClearStage((int)stageData.ID);

                    if (isClearSpot == false)
                    {
                        break;
                    }
                }

                isGuideTag = !isClearSpot;

                if (isGuideTag)
                {
                    break;
                }
            }
        }

        return isGuideTag;
    }
    
    public bool IsSpotRewardReadyEnable()
    {
        List<Spot_Data> spotDataList;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_TYPE, "NORMAL", out spotDataList))
        {
            for (int j = 0; j < spotDataList.Count; ++j)
            {
                if (IsSpotRewardReadyEnable((int)spotDataList[j].ID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Tries each reward index from 0 up to the length of SPOT_STAR_REWARD_COUNT. Whether a reward
    /// is receivable is decided by GStageHelper.HasAvailableReceiveSpotReward.
    /// </summary>
    public bool IsSpotRewardReadyEnable(int spotId)
    {
        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            var rewardCountList = M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT;
            for (int i = 0; i < rewardCountList.Count; ++i)
            {
                if (GStageHelper.HasAvailableReceiveSpotReward(spotData.NAME, i))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Reads mEventSpotList, so this returns false until InitEventStageData has added entries.
    /// </summary>
    public bool IsEventSpotPlayEnable()
    {
        for (int i = 0; i < mEventSpotList.Count; ++i)
        {
            if (IsEventSpotPlayEnable((int)mEventSpotList[i].SpotTableId))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsEventSpotIndexPlayEnable(int spotIndex)
    {
        List<Spot_Data> spotDataList;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotDataList))
        {
            for (int i = 0; i < spotDataList.Count; ++i)
            {
                if (IsEventSpotPlayEnable((int)spotDataList[i].ID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Requires a spot returned by TryGetOpenSpotData, a true result from IsOpenEventSpotShowDialog
    /// with no dialog, and at least one event key for every listed stage's COST_NAME.
    /// </summary>
    public bool IsEventSpotPlayEnable(int spotId)
    {
        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData) == false)
        {
            return false;
        }

        if (IsOpenEventSpotShowDialog(spotId, false) == false)
        {
            return false;
        }

        for (int i = 0; i < spotData.STAGE_.Length; ++i)
        {
            // Unlike the clear checks, which skip empty slots, the first empty slot ends the scan,
            // so stages after it are not checked for keys.
            if (spotData.STAGE_[i].IsNullOrEmtpyOrZero())
            {
                break;
            }

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);
            if (stageData == null)
            {
                continue;
            }

            if (Player.Instance.CheckEventKey(stageData.COST_NAME, false, 1) == false)
            {
                // 필요한 키가 없으면 플레이 불가
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Runs its checks in this order: spot unlocked by its required stage, keys left, event open
    /// now, stage exists, stage's own required stage cleared, guild level. The first failure
    /// returns false.
    /// </summary>
    public bool IsEventStagePlayEnable(int stageId)
    {
        int spotId = GStageHelper.GetSpotTableId(stageId);

        if (IsOpenSpotShowDialog(spotId) == false)
        {
            return false;
        }

        // With ||, the event-time lookup is skipped when no keys remain.
        if ((GetCurrentEventDungeonCount(spotId) <= 0) || (IsEventSpotOpenTimeBySpotId(spotId) == false))
        {
            return false;
        }

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);
        if (stageData == null)
        {
            return false;
        }

        // 요구스테이지 체크
        if (!stageData.REQUIRE_STAGE.IsNullOrEmtpyOrZero())
        {
            Stage_Data requireStageData = M2TableDB.Stage.GetDataByNAME(stageData.REQUIRE_STAGE);
            if (requireStageData == null)
            {
                return false;
            }
            if (IsClearStage((int)requireStageData.ID) == false)
            {
                return false;
            }
        }

        if (CheckGuildLevel(stageData) == false)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Replaces the whole history. The unlock lists are cleared first so that they end up holding
    /// only stages from this list with a level above 0. A duplicate StageId makes Dictionary.Add
    /// throw. A null list leaves the history empty, and the highest stage is then computed from the
    /// default id 1.
    /// </summary>
    public void UpdateClearStage(List<StageHistory> stageHistoryList)
    {
        ClearStageHistoryDic.Clear();
        GContentLockHelper.ClearAleadyContenUnlockStageIdList();
        GQuestHelper.ClearAleadyQuestMissionUnlockStageIdList();

        if (stageHistoryList != null)
        {
            int count = stageHistoryList.Count;
            for (int i = 0; i < count; ++i)
            {
                ClearStageHistoryDic.Add(stageHistoryList[i].StageId, stageHistoryList[i].HighestStageClearLevel);

                if (stageHistoryList[i].HighestStageClearLevel > 0)
                {
                    GContentLockHelper.AddAleadyContenUnlockStageIdList(stageHistoryList[i].StageId);
                    GQuestHelper.AddAleadyQuestMissionUnlockStageIdList(stageHistoryList[i].StageId);
                }
            }
        }
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);

        // HighestNormalStageId is the stage after the highest cleared one, as returned by
        // GStageHelper.GetNextStageIdByNormalStage, not the cleared stage itself.
        HighestNormalStageId = GStageHelper.GetNextStageIdByNormalStage(GetHighestClearNormalStageId());
    }

    /// <summary>
    /// 클리어한 일반 스테이지 중에서, 가장 난이도가 높은 스테이지를 반환한다.
    /// </summary>
    public int GetHighestClearNormalStageId()
    {
        // Picks the cleared entry (level above 0) with the largest STAGE_INDEX, whatever its stage
        // type. Ties keep the first one enumerated. A stage with STAGE_INDEX 0 is never chosen,
        // and when nothing is cleared the result is 1.
        int highestClearLevelStageId = 1;
        int highestClearLevel = 0;

        var enumerator = ClearStageHistoryDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value > 0)
            {
                Stage_Data stageData = M2TableDB.Stage.GetDataByID(enumerator.Current.Key);

                if (highestClearLevel < stageData.STAGE_INDEX)
                {
                    highestClearLevelStageId = enumerator.Current.Key;
                    highestClearLevel = (int)stageData.STAGE_INDEX;
                }
            }
        }

        return highestClearLevelStageId;
    }

    /// <summary>
    /// 현재 스팟 중, Enterance UI 에 출력될 스팟을 정하기위해 규칙을 사전에 정의.
    /// 규칙 순서 :
    /// 가장 최근 진입 일반 Spot.
    /// 최대 클리어 난이도가 속한 godmode 가 아닌, 유저가 가장 쉽게 조우가능한 Spot.
    /// </summary>
    /// <returns> 위의 규칙에 속하는 Spot. </returns>
    public Spot_Data GetProperNormalSpot()
    {
        // 가장 최근 진입 스팟의 우선권이 최고 높다.
        Spot_Data ret = GetLastPlayedNormalSpot();

        /// <summary>
        /// OR의 경우 조건식 판별 시간을 아껴준다. 
        /// < https://technet.microsoft.com/ko-kr/library/dd296305(v=office.12).aspx >
        /// 서버가 null을 보내오면 0 인상태로 존재.
        /// </summary>
        if (ret == null || (int) ret.ID <= 0 || ret.SPOT_TYPE != "NORMAL")
        {
            // Falls back to the highest normal spot when no last spot was saved, the saved spot is
            // not returned by TryGetOpenSpotData, its ID is 0 or less, or it is not a NORMAL spot.
            ret = GetHighestNormalSpot();
        }

        return ret;
    }

    public Spot_Data GetHighestNormalSpot()
    {
        // HighestNormalStageId is at least 1. Null is returned when that stage's SPOT is not
        // returned by TryGetOpenSpotData.
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(HighestNormalStageId);

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(stageData.SPOT, out spotData))
        {
            return spotData;
        }

        return null;
    }

    public Spot_Data GetLastPlayedNormalSpot()
    {
        // Reloads from the file on every call, overwriting mLastPlayedSpotId, so the in-memory
        // value always mirrors the saved file here.
        LoadLastPlayedSpotId();

        if (mLastPlayedSpotId <= 0)
        {
            return null;
        }

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(mLastPlayedSpotId, out spotData))
        {
            return spotData;
        }

        return null;
    }

    public int GetHighestNormalSpotId()
    {
        // Same lookup as GetHighestNormalSpot, but it reports a missing spot as -1 rather than
        // null.
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(HighestNormalStageId);

        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(stageData.SPOT, out spotData))
        {
            return (int)spotData.ID;
        }

        return -1;
    }
    public int GetCurrentEventDungeonCount(int spotId)
    {
        // The key item is found by name through the spot's cost name, and its current count comes
        // from the Player singleton.
        Item_Data item_Data = M2TableDB.Item.GetDataByNAME(GStageHelper.GetCostNameBySpotId(spotId));

        return Player.Instance.GetEventKeyCurrentCount((int)item_Data.ID);
    }

    public int GetEventSpotIdBySpotIndex(int spotIndex)
    {
        List<Spot_Data> spotDataList;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotDataList))
        {
            // Only the first spot in the returned list is used; 0 means none was found.
            return (int)spotDataList[0].ID;
        }

        return 0;
    }

    public bool IsEventSpotOpenTimeBySpotIndex(int spotIndex, bool showOpenTimeErrorMsg = false)
    {
        List<Spot_Data> spotDataList;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotDataList))
        {
            for (int i = 0; i < spotDataList.Count; ++i)
            {
                if (IsEventSpotOpenTimeBySpotId((int)spotDataList[i].ID))
                {
                    return true;
                }
            }
        }

        // The error display runs only when no spot with this index is open and the flag was
        // passed.
        if (showOpenTimeErrorMsg)
        {
            ShowEventSpotOpenTimeWeekOfDay(spotIndex);
        }

        return false;
    }

    /// <summary>
    /// Several events may share one spot id. The spot counts as open if any of them is open at the
    /// current server-local time.
    /// </summary>
    public bool IsEventSpotOpenTimeBySpotId(int spotId)
    {
        if (mEventSpotList.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < mEventSpotList.Count; ++i)
        {
            if ((int)mEventSpotList[i].SpotTableId == spotId
                && GStageHelper.IsOpenEvent(TimeUtil.GetCurrentServerLocalDateTime(),mEventSpotList[i].EventTableData))
            {
                return true;
            }
        }

        return false;
    }

    public void ShowEventSpotOpenTimeWeekOfDay(int spotIndex)
    {

        for (int i = 0; i < mEventSpotList.Count; ++i)
        {
            // Every event entry with a matching index shows its own open-day message, so several
            // can appear for one index.
            if ((int)mEventSpotList[i].SpotIndex == spotIndex)
            {
                mEventSpotList[i].ShowEventSpotIndexOpenDayOfWeek();
            }
        }
    }

    /// <summary>
    /// Unknown stages report level 0, the same as an uncleared one.
    /// </summary>
    public int GetStageClearLevel(int stageId)
    {
        if (ClearStageHistoryDic.ContainsKey(stageId) == false)
        {
            return 0;
        }
        return ClearStageHistoryDic[stageId];
    }

    public void UpdateStageClearLevel(int stageId, int clearLevel)
    {
        // A new stage is stored at the given level, even 0, and only this first insert reports the
        // stage-clear achievement.
        if (ClearStageHistoryDic.ContainsKey(stageId) == false)
        {
            ClearStageHistoryDic.Add(stageId, clearLevel);
            MarketAchievementManager.Instance.SetAchievement(MarketAchievementType.STAGE_CLEAR, stageId);
        }
        else
        {
            // An existing level only rises. Example: stored 2 and a new result of 1 keeps 2.
            ClearStageHistoryDic[stageId] = Mathf.Max(ClearStageHistoryDic[stageId], clearLevel);
        }

        // The user-data submit and the main indicator update run on every call, even when the
        // stored level did not change.
        SDKBinderManager.Instance.CurrentBinder.SubmitCurrentUserData(SubmitUserDataReason.STAGE_CLEAR);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);

        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageId);
        // The highest normal stage moves only for a NORMAL stage cleared with a level above 0.
        if (clearLevel > 0 && M2Util.GetStageType(stageData.TYPE) == StageType.NORMAL)
        {
            Stage_Data maxClearStageData = M2TableDB.Stage.GetDataByID(HighestNormalStageId);

            // Since HighestNormalStageId points at the next stage, clearing that stage, which has
            // an equal index, advances it. Example: if it points at index 10, clearing index 10
            // moves it to the stage after that one.
            if (stageData.STAGE_INDEX >= maxClearStageData.STAGE_INDEX)
            {
                // 가장 높은 스테이지 Id 정보를 변경해준다. 
                HighestNormalStageId = GStageHelper.GetNextStageIdByNormalStage(stageId);
                Player.Instance.CheckNewStageGuideICOperationEvent();
            }
        }
    }
    #endregion Cleared information
    
    public LimitEventSpotRootType GetLimitEventSpotRootType()
    {
        // GetLimitEventSpotList adds EVENT_TIME only when there are no event spots, and
        // REQUIRE_STAGE only otherwise. The result is therefore EVENT_TIME when the list of event
        // spots is empty, REQUIRE_STAGE when some event spot's required stage is uncleared, and
        // NONE otherwise.
        var dataList = GetLimitEventSpotList();

        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            if (data.Key == LimitEventSpotRootType.REQUIRE_STAGE)
            {
                return LimitEventSpotRootType.REQUIRE_STAGE;
            }
            else if (dataList[i].Key == LimitEventSpotRootType.EVENT_TIME)
            {
                return LimitEventSpotRootType.EVENT_TIME;
            }
        }

        return LimitEventSpotRootType.NONE;
    }

    public bool IsLimitEventSpot()
    {
        // Returns false as soon as one event spot's required stage is cleared. Spots without a
        // requirement never make it false, so an empty list, or a list of spots with no
        // requirements, gives true.
        for (int i = 0; i < mEventSpotList.Count; i++)
        {
            Spot_Data spotData = mEventSpotList[i].SpotTableData;
            if (!spotData.REQUIRE_STAGE.IsNullOrEmtpyOrZero())
            {
                Stage_Data requireStageData = M2TableDB.Stage.GetDataByNAME(spotData.REQUIRE_STAGE);
                if (IsClearStage((int)requireStageData.ID))
                {
                    return false;
                }
            }
        }
        return true;
    }

    public List<LimitEventSpotRootType, int> GetLimitEventSpotList()
    {
        // Each entry pairs a reason with a stage id. An entry added for the event-time reason
        // carries 0.
        List<LimitEventSpotRootType, int> unlockDataList = new List<LimitEventSpotRootType, int>();

        if (mEventSpotList.Count <= 0)
        {
            unlockDataList.Add(LimitEventSpotRootType.EVENT_TIME, 0);
        }
        else
        {
            for (int i = 0; i < mEventSpotList.Count; ++i)
            {
                Spot_Data spotData = mEventSpotList[i].SpotTableData;

                if (!spotData.REQUIRE_STAGE.IsNullOrEmtpyOrZero())
                {
                    Stage_Data requireStageData = M2TableDB.Stage.GetDataByNAME(spotData.REQUIRE_STAGE);

                    if (IsClearStage((int)requireStageData.ID) == false)
                    {
                        unlockDataList.Add(LimitEventSpotRootType.REQUIRE_STAGE, (int)requireStageData.ID);
                    }
                }
            }
        }

        return unlockDataList;
    }

    public int GetEventSpotCount()
    {
        return mEventSpotList.Count;
    }
    
    public bool IsOpenEventDataByCurrentTime(Spot_Data spotData)
    {
        System.DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();

        for (int i = 0; i < mEventSpotList.Count; ++i)
        {
            // Matches events by SPOT_INDEX, not by spot ID, so any open event sharing the index
            // counts.
            if (mEventSpotList[i].SpotIndex == spotData.SPOT_INDEX &&
                GStageHelper.IsOpenEvent(currentTime, mEventSpotList[i].EventTableData)
                )
            {
                return true;
            }
        }

        return false;
    }

    public bool IsClearStageShowDialog(string requireStage, bool showDialog = false)
    {
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(requireStage);
        // A stage whose ID is 0 or less is treated as no requirement, and the method returns true.
        if (stageData.ID > 0)
        {
            if (Player.Instance.IsClearStage((int)stageData.ID) == false)
            {
                if (showDialog)
                {
                    SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)stageData.ID))
                            , DialogButtonType.ONE_BUTTON
                            ).Show(false);
                }

                return false;
            }
        }

        return true;
    }
    
    public bool IsOpenStageByGuildLevel(Stage_Data stageData, bool sahowErrorMsg = false)
    {
        // A required guild level of 0 or less means no requirement. Example: required 5 with
        // GuildLevel 4 fails; GuildLevel 5 passes.
        if (stageData.REQUIRE_GUILD_LEVEL > 0 && stageData.REQUIRE_GUILD_LEVEL > GuildLevel)
        {
            if (sahowErrorMsg)
            {
                string message = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_STAGE_GUILD_LEVEL, stageData.REQUIRE_GUILD_LEVEL);

                SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON).Show(false);
            }

            return false;
        }

        return true;
    }
    
    private bool IsOpenNormalSpotShowDialog(Spot_Data spotData, bool showErrorMsg = false)
    {
        // An empty REQUIRE_STAGE means the spot is open. Failure messages here are queued through
        // NotifyMgr rather than shown directly.
        if (!spotData.REQUIRE_STAGE.IsNullOrEmtpyOrZero())
        {
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spotData.REQUIRE_STAGE);
            if (stageData == null)
            {
                // Stage Table is not exist.
                if (showErrorMsg)
                {
                    string message = string.Format("Stage Table is not exist ID : {0}", spotData.REQUIRE_STAGE);

                    SystemDialogData systemDialogData
                        = new SystemDialogData(message, DialogButtonType.ONE_BUTTON);

                    NotifyMgr.Instance.AddNotifyData(systemDialogData);
                }

                // not exist stage table
                return false;
            }

            if (IsClearStage((int)stageData.ID) == false)
            {
                if (showErrorMsg)
                {
                    SystemDialogData systemDialogData
                        = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)stageData.ID))
                        , DialogButtonType.ONE_BUTTON);

                    NotifyMgr.Instance.AddNotifyData(systemDialogData);
                }

                // Don't clear require stage
                return false;
            }
        }

        return true;
    }
	
    /// <summary>
    /// Every IsOpenSpotShowDialog overload ends here, so only the spot's required stage is checked;
    /// the spot type plays no part.
    /// </summary>
    public bool IsOpenSpotShowDialog(Spot_Data spotData, bool showErrorMsg = false)
    {
        return IsOpenNormalSpotShowDialog(spotData, showErrorMsg);
    }

    public bool IsOpenSpotShowDialogByStageName(string stageName, bool showErrorMsg = false)
    {
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(stageName);

        // The stage's SPOT value is a spot name, so this call goes to the string overload.
        return IsOpenSpotShowDialog(stageData.SPOT, showErrorMsg);
    }

    public bool IsOpenSpotShowDialog(string spotName, bool showErrorMsg = false)
    {
        Spot_Data spotData;
        if (GStageHelper.TryGetOpenSpotData(spotName, out spotData) == false)
        {
            return false;
        }

        return IsOpenSpotShowDialog(spotData, showErrorMsg);
    }

    public bool IsOpenSpotShowDialog(int spotId, bool showErrorMsg = false)
    {
        Spot_Data spotData;
        // A spot not returned by TryGetOpenSpotData gives false with no message, even when
        // showErrorMsg is true.
        if (GStageHelper.TryGetOpenSpotData(spotId, out spotData) == false)
        {
            return false;
        }

        return IsOpenSpotShowDialog(spotData, showErrorMsg);
    }
}
