/*
 * Answers client-side questions about the player's town and keeps the town data that server
 * replies update. Building queries scan the site list from the start and mostly stop at the first
 * match. Packet handlers call SetBuildingData and RemoveBuildingData, and these call
 * UpdateMaxGoods when a built store changes, so the food and resource caps follow the store's
 * level. The same class also tracks owned decoration sets and their expiry, trade quotation
 * fields, and town battle history times that are saved to and loaded from per-user files.
 * SetWorldBossEvent stores the world boss open and close window, and the world boss state and open
 * checks read it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using M2Client;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2;
using GuildShareNpcData = M2Client.GuildShareNpcData;

public partial class BasePlayer
{
    #region 타운 데코레이션변경
    /// <summary>
    /// Clears both instant-search maps, then marks every building table row whose BUILD_SPOT is
    /// "MAIN" as free. Other buildings end with no entry at all. If the table lookup returns null,
    /// both maps stay empty.
    /// </summary>
    public void InitBuildingSearchInstantCost()
    {
        mBuildingInstantSearchCount.Clear();
        mBuildingInstantSearchFree.Clear();
        var lstBuilding = M2TableDB.Building.SelectByBUILD_SPOT("MAIN");
        if (lstBuilding != null)
        {
            for (int i = 0; i < lstBuilding.Count; ++i)
            {
                int buildingTableId = (int)lstBuilding[i].ID;
                SetBuildingInstantSearchFree(buildingTableId, true);
            }
        }
    }

    public void SetBuildingInstantSearchFree(int tableId, bool instantSearch)
    {
        // Whether the key is new or already present, the entry ends up holding instantSearch,
        // because the indexer assignment below always runs.
        if (!mBuildingInstantSearchFree.ContainsKey(tableId))
        {
            mBuildingInstantSearchFree.Add(tableId, instantSearch);
        }
        mBuildingInstantSearchFree[tableId] = instantSearch;
    }

    /// <summary>
    /// Keeps the highest level seen for each building, with a reward flag. When the stored level is
    /// equal or higher, only the flag is set to true and the level stays. Otherwise the pair is
    /// replaced. Example: with (3,false) stored, level 2 gives (3,true), and level 5 with reward
    /// false gives (5,false).
    /// </summary>
    public void SetMaxBuildingLevelMap(int buildingTableID, short level, bool reward = true)
    {
        if (mMaxBuildingLevelMap.ContainsKey(buildingTableID) && level <= mMaxBuildingLevelMap[buildingTableID].First)
        {
            mMaxBuildingLevelMap[buildingTableID].Second = true;
            return;
        }

        mMaxBuildingLevelMap[buildingTableID] = new Pair<short, bool>(level, reward);
    }

    /// <summary>
    /// True when the building has no entry, when the asked level is above the stored maximum, or
    /// when the stored flag is false. Example: with (3,true) stored, level 3 gives false and level
    /// 4 gives true.
    /// </summary>
    public bool IsBuildingLevelUpReward(int buildingTableId, short buildingLevel)
    {
        return mMaxBuildingLevelMap.ContainsKey(buildingTableId)
                ? mMaxBuildingLevelMap[buildingTableId].First < buildingLevel || !mMaxBuildingLevelMap[buildingTableId].Second
                : true;
    }

    /// <summary>
    /// Matches on table ID only, with no Level check. Returns the first matching site's building,
    /// or null when no site holds that table ID.
    /// </summary>
    public BuildingData GetBuildingData(Building_Data tableData)
    {
        var list = SiteDic.List;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Building.BuildingTableId == tableData.ID)
            {
                return list[i].Building;
            }
        }

        return null;
    }

    /// <summary>
    /// Gives 0 when no site has the category, which looks the same as a site whose building is at
    /// level 0.
    /// </summary>
    public short GetBuildingLevel(BuildingCategory category)
    {
        short level = 0;
        var siteList = SiteDic.List;
        for (int i = 0; i < siteList.Count; ++i)
        {
            if (siteList[i].Building.Category == category)
            {
                level = siteList[i].Building.Level;
                break;
            }
        }

        return level;
    }

    public DateTime GetBuildingStateEndTime(BuildingCategory category)
    {
        BuildingData buildingData = GetBuildingData(category);
        if (buildingData != null)
            return buildingData.StateEndTime;

        // MinValue marks "no such building" for callers that compare end times.
        return DateTime.MinValue;
    }

    /// <summary>
    /// An unknown table name gives false here, the same as a known building that is not built.
    /// </summary>
    public bool HasBuilding(string tableName)
    {
        Building_Data tableData = M2TableDB.Building.GetDataByNAME(tableName);
        if (tableData == null) return false;
        return HasBuilding(tableData.ID);
    }

    public bool HasBuilding(int buildingTableId)
    {
        var siteList = SiteDic.List;
        for (int i = 0; i < siteList.Count; ++i)
        {
            if (siteList[i].Building.BuildingTableId == buildingTableId &&
                siteList[i].Building.Level > 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// This is not the exact negation of HasBuilding(string): an unknown name makes both return
    /// false. A site only counts as holding the building when its Level is above 0.
    /// </summary>
    public bool HasNotBuilding(string tableName)
    {
        Building_Data tableData = M2TableDB.Building.GetDataByNAME(tableName);
        if (tableData == null) return false;

        var siteList = SiteDic.List;
        for (int i = 0; i < siteList.Count; ++i)
        {
            if (siteList[i].Building.BuildingTableId == tableData.ID &&
                siteList[i].Building.Level > 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Requires Level &gt; 0. GetBuildingLevel and AllreadyUsedSiteBuildingCategory match the
    /// category at any level.
    /// </summary>
    public bool HasBuilding(BuildingCategory category)
    {
        var siteList = SiteDic.List;
        for (int i = 0; i < siteList.Count; ++i)
        {
            if (siteList[i].Building.Category == category &&
                siteList[i].Building.Level > 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Indexes the site directly by SiteIndex, so the site must already exist in SiteDic. The caps
    /// are recomputed only when the updated building is a store at level 1 or more.
    /// </summary>
    public void SetBuildingData(BuildingDataBase buildingData)
    {
        int siteIndex = buildingData.SiteIndex;
        mPcData.TownData.SiteDic[siteIndex].Building.SetServerData(buildingData);
        if (mPcData.TownData.SiteDic[siteIndex].Building.Category == BuildingCategory.STORE &&
            mPcData.TownData.SiteDic[siteIndex].Building.Level > 0)
        {
            UpdateMaxGoods();
        }
    }

    /// <summary>
    /// The STORE check runs before the site is cleared, the limits are recomputed after it, so they
    /// no longer include the removed store.
    /// </summary>
    public void RemoveBuildingData(byte siteIndex)
    {
        bool isStore = mPcData.TownData.SiteDic[siteIndex].Building.Category == BuildingCategory.STORE &&
            mPcData.TownData.SiteDic[siteIndex].Building.Level > 0;

        // The site stays in SiteDic, and only its building object is replaced with a fresh one for
        // the same index.
        mPcData.TownData.SiteDic[siteIndex].Building = new BuildingData(siteIndex);

        if (isStore)
        {
            UpdateMaxGoods();
        }
    }

    /// <summary>
    /// The caps are reset to the config defaults first, so a town without a built store falls back
    /// to them. When a store exists, food and resources both take the first VALUE_ of its STORE
    /// function. The friendship cap always stays at its default.
    /// </summary>
    public void UpdateMaxGoods()
    {
        mPcData.TownData.MaxFood = M2SharedConfig.Instance.DEFAULT_MAX_FOOD;
        mPcData.TownData.MaxResources = M2SharedConfig.Instance.DEFAULT_MAX_RESOURCES;
        mPcData.TownData.MaxFriendshipPoint = M2SharedConfig.Instance.MAX_FRIENDSHIP_POINT;

        if (HasBuilding(BuildingCategory.STORE))
        {
            var data = GetBuildingData(BuildingCategory.STORE);
            var funcData = data.GetFunctionTableData(BuildingFunctionKind.STORE);
            mPcData.TownData.MaxFood = mPcData.TownData.MaxResources = funcData.VALUE_[0];
        }
    }

    public void AddTownInfo(InvenTownSetInfo invenTownInfo)
    {
        // Keyed by TableId, so adding a set that is already owned overwrites the old info.
        InvenTownSetInfoDic[invenTownInfo.TableId] = invenTownInfo;
    }

    public void RemoveTownInfo(int tableId)
    {
        var town = GetTownSetInfoData(tableId);
        // Removing an ID that is not owned changes nothing.
        if (InvenTownSetInfoDic.ContainsKey(tableId))
        {
            InvenTownSetInfoDic.Remove(tableId);
        }
    }

    public InvenTownSetInfo GetTownSetInfoData(int tableId)
    {
        if (InvenTownSetInfoDic.ContainsKey(tableId))
        {
            return InvenTownSetInfoDic[tableId];
        }

        return null;
    }

    public void SetTownSetId(int townSetId)
    {
        // Non-positive IDs are logged and ignored, and all state stays untouched.
        if (townSetId <= 0)
        {
            Debug.LogError("GCSelectTownDecorationAnsPacket Packet - townSetId is null");
            return;
        }

        // The previous ID is kept in mPreTownSetId and the dirty flag is raised before the new ID
        // is stored.
        mTownDecoDirty = true;
        mPreTownSetId = mPcData.TownSetId;
        mPcData.TownSetId = townSetId;
    }

    public bool HasTownSet(int tableId)
    {
        if (InvenTownSetInfoDic.ContainsKey(tableId))
        {
            return true;
        }

        return false;
    }

    public void SendCheckExpireTownPacket(Action<RecvedPacketMessage> HandlePacket)
    {
        CGCheckExpiredTownSetReqPacket sendPacket = new CGCheckExpiredTownSetReqPacket();
        // The reply is delivered to HandlePacket, and nothing here updates InvenTownSetInfoDic.
        GGameServer.Instance.Send(sendPacket, HandlePacket);
    }

    public bool IsOverTimePeriodTown(int townTableId)
    {
        var data = Player.Instance.GetTownSetInfoData(townTableId);
        // Only DUE-period sets can expire. A set that is not owned, or one with another period
        // type, never counts as over time.
        if (data == null || data.PeriodType != ItemPeriodType.DUE) return false;

        var resultTime = Player.Instance.GetTownRemainPeriodSecondTime(townTableId);

        // Zero or negative remaining time counts as expired, so a set expiring exactly now returns
        // true.
        if (resultTime.TotalSeconds <= 0)
            return true;

        return false;
    }

    /// <summary>
    /// Computes ExpireTime minus the current time, which turns negative after expiry. Returns Zero
    /// for missing or non-DUE sets. Both lookups go through Player.Instance rather than this
    /// instance.
    /// </summary>
    public TimeSpan GetTownRemainPeriodSecondTime(int townTableId)
    {
        var data = Player.Instance.GetTownSetInfoData(townTableId);
        if (data == null || data.PeriodType != ItemPeriodType.DUE) return TimeSpan.Zero;
        return data.ExpireTime.Subtract(TimeUtil.GetCurrentDateTime());
    }

    /// <summary>
    /// Builds a new list on each call from the sites whose BuildingTableId is above 0, in
    /// SiteDic.List order.
    /// </summary>
    public List<BuildingData> GetBuildingList()
    {
        List<BuildingData> buildingList = new List<BuildingData>();
        var list = mPcData.TownData.SiteDic.List;
        for (int j = 0; j < list.Count; j++)
        {
            if (list[j].Building.BuildingTableId > 0)
            {
                buildingList.Add(list[j].Building);
            }
        }

        return buildingList;
    }

    public bool HasRestoreBuilding()
    {
        var list = mPcData.TownData.SiteDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            var site = list[i];
            if (HasRestoreBuilding(site.Building))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A null building, or a site with no table ID, is never treated as restoring.
    /// </summary>
    public bool HasRestoreBuilding(BuildingData buildingData)
    {
        if (buildingData == null)
            return false;

        if (buildingData.BuildingTableId > 0 && buildingData.State == BuildingState.RESTORE)
        {
            return true;
        }

        return false;
    }

    public DateTime GetTownDataLastUpdateSequence()
    {
        return mPcData.TownData.LastUpdateSequence;
    }
    #endregion

    public bool IsReservedTownFlying()
    {
        return mReservedTownFlying;
    }

    public void SetReservedTownFlying(bool reserved)
    {
        mReservedTownFlying = reserved;
    }

    #region Sound FirstHit
    public void InitFirstTownEnterList()
    {
        mFirstTownEnterList.Clear();
    }

    /// <summary>
    /// Stays true for a town type until AddFirstTownEnter records it. InitFirstTownEnterList makes
    /// every type "first" again.
    /// </summary>
    public bool IsFirstTownEnter(TownType type)
    {
        if (!mFirstTownEnterList.Contains(type))
        {
            return true;
        }
        return false;
    }

    public void AddFirstTownEnter(TownType type)
    {
        mFirstTownEnterList.Add(type);
    }
    #endregion

    #region 환전 요율 관련
    public DateTime LastTradeTime { get; private set; }
    public int TodayTradeCount { get; private set; }
    public DateTime NextTrade { get; private set; }
    public M2Int TradeRateTableId { get; private set; }

    /// <summary>
    /// LastTradeTime is stamped with the current client time here. SetUpdateTradeCount instead
    /// takes the time from its caller.
    /// </summary>
    public void SetTradeQuotationData(int todayTradeCount, int tradeRateTableId, DateTime nextTrade)
    {
        LastTradeTime = TimeUtil.GetCurrentDateTime();
        TodayTradeCount = todayTradeCount;
        TradeRateTableId = tradeRateTableId;
        NextTrade = nextTrade;
    }

    public void SetUpdateTradeCount(DateTime lastTradeTime, int tradeCount)
    {
        LastTradeTime = lastTradeTime;
        TodayTradeCount = tradeCount;
    }
    #endregion

    #region 화면 공개 조건 빌딩 카테고리 관리.
    /// <summary>
    /// Only sites of the given spot type are considered. A site counts as empty when its
    /// BuildingTableId is 0 or less.
    /// </summary>
    public bool HasEmptySite(BuildSpotType type)
    {
        var list = SiteDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Type != type) continue;
            if (list[i].Building.BuildingTableId <= 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool CanConstructBuilding
    {
        get
        {
            // Casts the values 0 through 9 to BuildingCategory, so categories valued 10 or higher
            // are never checked. NONE and already-built categories are skipped, and the first
            // category that passes IsConstructBuilding returns true.
            for (int i = 0; i < 10; ++i)
            {
                var category = (BuildingCategory)i;
                if (category == BuildingCategory.NONE) continue;
                if (IsBuiltByCategory(category)) continue;
                if (IsConstructBuilding(category))
                    return true;
            }
            return false;
        }
    }

    public bool CanConstructAnySubBilding()
    {
        // Walks every building row but keeps only those whose BUILD_SPOT parses to SPOT_TYPE_02.
        // Unparsable values fall back to NORMAL and are skipped.
        var enumer = M2TableDB.Building.rowsByID.GetEnumerator();
        while (enumer.MoveNext())
        {
            var dataItem = enumer.Current.Value;
            BuildSpotType buildSpot = M2EnumHelper.ToEnumFast<BuildSpotType>(dataItem.BUILD_SPOT, BuildSpotType.NORMAL);
            if (buildSpot != BuildSpotType.SPOT_TYPE_02) continue;
            // Returns false from the whole check at the first sub-spot building that lacks an
            // empty slot. The order of rowsByID decides which building that is.
            if (!IsConstructSubBuildingEnoughEmptySlot(dataItem)) return false;
            // The first sub building whose level-1 cost is affordable ends the search with true.
            // Unaffordable ones let the loop continue.
            if (IsConstructSubBuildingEnoughPrice(dataItem)) return true;
        }
        return false;
    }

    //서브 빌딩용 빈 슬롯.
    public bool IsConstructSubBuildingEnoughEmptySlot(Building_Data data)
    {
        // Needs an empty SUB site plus the building of data.REQUIRE_CATEGORY, its level row and
        // that level's first function. Any missing step returns false. The slot cap is that
        // function's VALUE_[0]. Example: with a cap of 3, two existing sub buildings give true and
        // three give false.
        if (!HasEmptySite(BuildSpotType.SUB)) return false;
        var buildingData = GetBuildingData(data.REQUIRE_CATEGORY, false);
        if (buildingData == null) return false;
        var buildingTableData = buildingData.GetTableData();
        var levelData = GBuildingHelper.GetBuildingLevelTableData(buildingTableData.NAME, buildingData.Level);
        if (levelData == null) return false;
        var functionTable = M2TableDB.Building_Function.GetDataByNAME(levelData.FUNCTION_[0]);
        if (functionTable == null) return false;

        return functionTable.VALUE_[0] > GetCountBuildingData(BuildingCategory.SUBBUILDING);
    }
    
    public bool IsConstructSubBuildingEnoughPrice(Building_Data data)
    {
        // Uses the level-1 costs, and all three of rubit, food and resources must be covered.
        var levelData = GBuildingHelper.GetBuildingLevelTableData(data.NAME, 1);
        if (levelData == null) return false;

        return IsEnoughAsset(ItemCategory.RUBIT, levelData.RUBIT) && IsEnoughAsset(ItemCategory.FOOD, levelData.FOOD) && IsEnoughAsset(ItemCategory.RESOURCES, levelData.RESOURCES);
    }

    // 경비병 건설 가능 여부.
    public bool CanBuildGuardTower
    {
        get
        {
            // True whenever a GREAT_HALL building is found. There is no cost check and no town
            // level check here.
            var buildingData = GetBuildingData(BuildingCategory.GREAT_HALL);
            return buildingData != null;
        }
    }

    // 경비병 최대 건설 수.
    public int GetMaxBuildableGuardTowerCount
    {
        get
        {
            // Finds the level row by scanning the GREAT_HALL rows for the hall's current level,
            // then returns the first function's VALUE_[0]. A hall at level 2 whose function holds
            // 4 gives 4. A missing hall, level row or function gives 0.
            var buildingData = GetBuildingData(BuildingCategory.GREAT_HALL);
            if (buildingData == null) return 0;

            Building_Level_Data buildingLevelData = null;
            var levelTable = M2TableDB.Building_Level.SelectByBUILDING(BuildingCategory.GREAT_HALL.ToString());
            for (int i = 0; i < levelTable.Count; ++i)
            {
                if (levelTable[i].LEVEL == buildingData.Level)
                {
                    buildingLevelData = levelTable[i];
                    break;
                }
            }

            if (buildingLevelData == null) return 0;

            var funtionData = M2TableDB.Building_Function.GetDataByNAME(buildingLevelData.FUNCTION_[0]);
            if (funtionData == null) return 0;

            return funtionData.VALUE_[0];
        }
    }

    /// <summary>
    /// 빌딩 사이트에 파라메터로 받은 분류의 건물이 건설되어있는지 체크 합니다
    /// </summary>
    /// <param name="category"></param>
    /// <returns></returns>
    public bool AllreadyUsedSiteBuildingCategory(BuildingCategory category)
    {
        var list = SiteDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            // Matches on category alone, without a Level check, so a level-0 building of that
            // category also counts as used.
            if (list[i].Building.Category == category)
            {
                return true;
            }
        }

        return false;
    }

    //건설조건을 만족시키는지 체크 (화면공개)
    public bool IsConstructBuilding (BuildingCategory category)
    {
        if (AllreadyUsedSiteBuildingCategory(category))
            return false;

        // Only the first table row of the category is checked, both for AVAILABLE and for costs.
        var buildingList = M2TableDB.Building.SelectByCATEGORY(category.ToString());
        if (buildingList.Count <= 0)
            return false;

        var buildingData = buildingList[0];
        if (!StringExt.ToBool(buildingData.AVAILABLE))
            return false;

        BuildSpotType buildSpot = M2EnumHelper.ToEnumFast<BuildSpotType>(buildingData.BUILD_SPOT, BuildSpotType.NORMAL);
        // Buildings on SUB spots are never reported here. CanConstructAnySubBilding handles them.
        if (buildSpot == BuildSpotType.SUB)
            return false;

        // The level-1 row supplies both the town level requirement and the costs. Its result is
        // used without a null check.
        var level = GBuildingHelper.GetBuildingLevelTableData(buildingData.NAME, 1);

        if (TownLevel < level.REQUIRE_TOWN_LEVEL)
            return false;

        // The empty-site branch returns the same asset check as the line after the loop, so the
        // result depends only on town level and assets. Whether an empty site exists makes no
        // difference.
        var list = SiteDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Building.BuildingTableId <= 0)
                return IsEnoughAsset(ItemCategory.RUBIT, level.RUBIT) && IsEnoughAsset(ItemCategory.FOOD, level.FOOD) && IsEnoughAsset(ItemCategory.RESOURCES, level.RESOURCES);
        }

        return IsEnoughAsset(ItemCategory.RUBIT, level.RUBIT) && IsEnoughAsset(ItemCategory.FOOD, level.FOOD) && IsEnoughAsset(ItemCategory.RESOURCES, level.RESOURCES);
    }

    /// <summary>
    /// True when any built site is restoring, or when it is in IN_PROGRESS, INFO or UNKNOWN and the
    /// remaining time to StateEndTime comes back as exactly TimeSpan.Zero.
    /// </summary>
    public bool HasAnyEndState()
    {
        var list = SiteDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Building.BuildingTableId <= 0)
                continue;

            BuildingData data = list[i].Building;
            if (data.State == BuildingState.RESTORE)
                return true;

            if (data.State == BuildingState.IN_PROGRESS || data.State == BuildingState.INFO || data.State == BuildingState.UNKNOWN)
            {
                if (TimeUtil.GetDiffRemainTime(data.StateEndTime) == TimeSpan.Zero)
                    return true;
            }
        }

        return false;
    }
    #endregion

    public bool IsTownBattleEnable(bool showErrorMsg = false)
    {
        // Town battle opens once the stage named in config is cleared. The stage lookup result is
        // used without a null check.
        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_DUMMY_TUTORIAL_CONDITION);
        bool result = IsClearStage((int)stageData.ID);
        if (!result)
        {
            // The dialog only runs when the check fails and the caller asks for it. It is queued
            // through NotifyMgr, and the result is returned either way.
            if (showErrorMsg)
            {
                SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)stageData.ID)),
                                                            DialogButtonType.ONE_BUTTON,
                                                            DialogType.NORMAL,
                                                            PriorityType.DIALOG_PRIORITY,
                                                            null,
                                                            null,
                                                            NotifyType.SYSTEM_DIALOG);
                NotifyMgr.Instance.AddNotifyData(data);
            }
        }

        return result;
    }

    public void SetEmotionMsgGreeting(string greeting)
    {
        mPcData.EmotionMsgGreeting = greeting;
    }

    public void SetEmotionMsgWelcome(string welcome)
    {
        mPcData.EmotionMsgWelcome = welcome;
    }

    public bool HasTownLevelEffect()
    {
        // Checks every town level row at or below the current town level. Any row with an EFFECT
        // that is not empty and not zero makes the result true.
        var enumer = M2TableDB.Town_Level.rowsByLEVEL.GetEnumerator();
        while (enumer.MoveNext())
        {
            var pair = enumer.Current;
            if (pair.Key <= mPcData.TownData.TownLevel)
            {
                if (!StringExt.IsNullOrEmtpyOrZero(enumer.Current.Value.EFFECT))
                    return true;
            }
        }

        return false;
    }

    #region 갱타 이력 관련
    public DateTime LastTownBattleHistoryTime { get; private set; }
    public DateTime LastTownBattleBreakInHistoryTime { get; private set; }

    #region LastTownBattleHistoryTime Key겸 Filename
    public void SaveLastTownBattleHistoryTime(TownBattleRevengeType revengeType)
    {
        // The file key is the base file name, an underscore and the enum name, so REVENGE and
        // BREAK_IN each get their own file.
        var key = string.Format("{0}_{1}", mLastTownBattleHistoryTimeFileName, revengeType.ToString());
        string filePath = GetSaveUserFilePath(key);

        // FileMode.Create truncates any existing file before the new value is written.
        using (FileStream fs = new FileStream(filePath, FileMode.Create))
        {
            try
            {
                StreamWriter writer = new StreamWriter(fs);
                if (revengeType == TownBattleRevengeType.REVENGE)
                {
                    // Stores DateTime.ToBinary as invariant-culture integer text, which
                    // LoadLastTownBattleHistoryTime parses back with FromBinary.
                    writer.Write(LastTownBattleHistoryTime.ToBinary().ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.Write(LastTownBattleBreakInHistoryTime.ToBinary().ToString(CultureInfo.InvariantCulture));
                }
                writer.Flush();
                fs.Flush();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                fs.Close();
            }
        }
    }

    public void LoadLastTownBattleRevengeHistoryTime()
    {
        LoadLastTownBattleHistoryTime(TownBattleRevengeType.REVENGE);
    }

    public void LoadLastTownBattleBreakInHistoryTime()
    {
        LoadLastTownBattleHistoryTime(TownBattleRevengeType.BREAK_IN);
    }

    public void LoadLastTownBattleHistoryTime(TownBattleRevengeType revengeType)
    {
        var key = string.Format("{0}_{1}", mLastTownBattleHistoryTimeFileName, revengeType.ToString());
        string filePath = GetSaveUserFilePath(key);

        // A missing file resets the time to MinValue, so every later revenge issue time counts as
        // newer.
        if (!File.Exists(filePath))
        {
            SetLastTownBattleTime(revengeType, DateTime.MinValue);
            return;
        }

        using (FileStream fs = new FileStream(filePath, FileMode.Open))
        {
            try
            {
                StreamReader reader = new StreamReader(fs);
                long binaryTime = long.Parse(reader.ReadToEnd(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                SetLastTownBattleTime(revengeType, DateTime.FromBinary(binaryTime));
            }
            catch (System.Exception)
            {
                // Unparsable or unreadable content also falls back to MinValue.
                SetLastTownBattleTime(revengeType, DateTime.MinValue);
            }
            finally
            {
                fs.Close();
            }
        }
    }

    private void SetLastTownBattleTime(TownBattleRevengeType revengeType, DateTime dateTime)
    {
        // Every type other than REVENGE is stored as the break-in time.
        if (revengeType == TownBattleRevengeType.REVENGE)
        {
            LastTownBattleHistoryTime = dateTime;
        }
        else
        {
            LastTownBattleBreakInHistoryTime = dateTime;
        }
    }
    #endregion

    public bool IsShowTownBattleHistory()
    {
        // A pending defeat notice shows the history without checking any entry.
        if (mNewTownBattleDefeatNotify)
            return true;

        for (int i = 0; i < TownBattleRevengeList.Count; i++)
        {
            if (TownBattleRevengeList[i].IsWin == false)
            {
                // Both comparisons are strict: the loss must already have been issued and must be
                // after the last viewed time. Example: last viewed at 10:00, loss issued at 10:05,
                // now 10:10 gives true. After the history time is set to 10:10 it gives false.
                if (TimeUtil.GetCurrentDateTime() - TownBattleRevengeList[i].IssueTime > TimeSpan.Zero
                    && TownBattleRevengeList[i].IssueTime - LastTownBattleHistoryTime > TimeSpan.Zero)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void SetLastTownBattleHistoryTime(DateTime time)
    {
        // The new time is also written to disk straight away, so it survives a restart and
        // LoadLastTownBattleRevengeHistoryTime can read it back.
        LastTownBattleHistoryTime = time;
        SaveLastTownBattleHistoryTime(TownBattleRevengeType.REVENGE);
    }

    public void SetTownBattleDefeatNotify(bool value)
    {
        mNewTownBattleDefeatNotify = value;
    }
    #endregion

    #region 프로필 정보 관련
    public void UpdateVipLevelNExp(GCUpdateVIPLevelAndExpAnsPacket packet)
    {
        mPcData.VipLevel = packet.VIPLevel;
        mPcData.VipExp = packet.VIPExp;
        mPcData.MaxAp = packet.MaxAp;

        // The active VIP power table is only rebuilt when the server flags a level up. Exp-only
        // updates skip it.
        if (packet.IsLevelup)
            VipSystem.Instance.UpdateActiveVipPowerDic();
    }

    public void UpdateProfile(GCUpdateVIPProfileAnsPacket packet)
    {
        mPcData.ProfileImageTableId = packet.VIPProfileId;
        mPcData.ProfileFrameTableId = packet.VIPFrameId;
    }

    public bool HasProfile(int profileTableId)
    {
        var profileTableData = M2TableDB.VIP_Profile.GetDataByID(profileTableId);
        // The table lookup result is used without a null check. Profiles that need an item are
        // owned only while that item's asset count is above 0. All other profiles count as owned.
        if (profileTableData.USE_REQUIRE_ITEM.ToBool())
        {
            string itemName = profileTableData.REQUIRE_PORTRAIT_ITEM;
            Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(itemName);
            var itemCount = GetAsset(itemTableData.ID);
            return itemCount > 0;
        }
        return true;
    }

    public bool IsUseableProfile(int profileTableId)
    {
        var profileTableData = M2TableDB.VIP_Profile.GetDataByID(profileTableId);
        // Needs both the profile's VIP level requirement and ownership. The level is read through
        // Player.Instance.
        return profileTableData.REQUIRE_LEVEL <= Player.Instance.VipLevel && HasProfile(profileTableId);
    }

    #endregion

    #region 월드 보스 관련

    public WORLD_BOSS_STATE_TYPE CurrentWorldBossStateType
    {
        get
        {
            DateTime now = TimeUtil.GetCurrentDateTime();

            // OPEN covers the range from open time up to, but not including, close time. Example:
            // with open at 12:00 and close at 13:00, 11:00 is OPEN_WAIT, 12:59 is OPEN and 13:00
            // is CLOSE. When SetWorldBossEvent has reset both times to MinValue, the result is
            // CLOSE.
            if (mWorldBossOpenTime <= now && mWorldBossCloseTime > now)
                return WORLD_BOSS_STATE_TYPE.OPEN;

            if (mWorldBossOpenTime > now)
                return WORLD_BOSS_STATE_TYPE.OPEN_WAIT;

            return WORLD_BOSS_STATE_TYPE.CLOSE;
        }
    }
    public int WorldBossTableId { get { return mWorldBossTableId; } }
    public int WorldBossOpenSpotIndex { get { return mWorldBossOpenSpotIndex; } }
    public int WorldBossOpenStageId { get { return mWorldBossOpenStageId; } }
    public int DefeatCount { get { return mDefeatCount; } }

    public void CheckWorldBossFinishUserName()
    {
        // Sends the request once per closing. The send time is stamped at or after close time,
        // which blocks repeats until a later event moves the close time past it.
        if (CurrentWorldBossStateType == WORLD_BOSS_STATE_TYPE.CLOSE &&
            mLastSentFinishUserNameReqPacketTime < mWorldBossCloseTime)
        {
            mLastSentFinishUserNameReqPacketTime = TimeUtil.GetCurrentDateTime();

            CGWorldBossFinishUserNameReqPacket sendPacket = new CGWorldBossFinishUserNameReqPacket();
            GGameServer.Instance.Send(sendPacket);
        }
    }

    /// <summary>
    /// Cached lazily so every call and every player instance hands TableDataMgr the same callback.
    /// The callback refreshes the world map page only when that page is the current one.
    /// </summary>
    private static Action worldBossEventUpdated;
    public void CheckWorldBossEvent()
    {
        TableDataMgr.Instance.SetInfoSequence(InfoTableType.WORLDBOSS_EVENT, 0);
        TableDataMgr.Instance.UpdateInfoTable(InfoTableType.WORLDBOSS_EVENT, worldBossEventUpdated ?? (worldBossEventUpdated = delegate () { var cur = M2.UI.GetCurrentPage<PageWorldMap>(); if (cur != null) cur.UpdateUI(); }));
    }

    /// <summary>
    /// 월드 보스 정보 셋팅
    /// </summary>
    /// <param name="openTime"></param>
    /// <param name="closeTime"></param>
    /// <param name="worldBossTableId"></param>
    /// <param name="randomCloseTime"></param>
    public void SetWorldBossEvent(DateTime openTime, DateTime closeTime, int worldBossTableId, int randomCloseTime)
    {
        mWorldBossTableId = worldBossTableId;

        // A table ID of 0, or a locked world boss content, clears the spot, the stage and both
        // times. That makes the state CLOSE, and every open check then fails.
        if (mWorldBossTableId == 0 || GContentLockHelper.GetContentsLockType(ContentsLock.WORLD_BOSS) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
        {
            mWorldBossOpenSpotIndex = 0;
            mWorldBossOpenStageId = 0;
            mWorldBossOpenTime = DateTime.MinValue;
            mWorldBossCloseTime = DateTime.MinValue;
            return;
        }

        // The boss and stage lookups are used without null checks, so the table ID must exist in
        // both tables.
        World_Boss_Data worldBossTableData = M2TableDB.World_Boss.GetDataByID(worldBossTableId);
        mWorldBossOpenSpotIndex = worldBossTableData.SPOT_INDEX;

        Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(worldBossTableData.RAID_STAGE);
        mWorldBossOpenStageId = stageData.ID;

        mWorldBossOpenTime = openTime;
        // Moves the close earlier by randomCloseTime minutes. For example, a 13:00 close with 15
        // becomes 12:45.
        mWorldBossCloseTime = closeTime.AddMinutes(-randomCloseTime);
    }

    public void SetDefaultCount(int loseCount)
    {
        // Negative counts are clamped to 0.
        mDefeatCount = Mathf.Max(0, loseCount);
    }

    /// <summary>
    /// 오픈 월드 보스인 스팟인지 체크
    /// </summary>
    /// <param name="spotIndex"></param>
    /// <returns></returns>
    public bool IsWorldBossOpen(int spotIndex)
    {
        // 마을에 월드 보스가 있는지 체크
        if (WorldBossTableId == 0)
            return false;

        // 월드 보스 스팟이 열려 있는지 체크
        if (CurrentWorldBossStateType != WORLD_BOSS_STATE_TYPE.OPEN)
            return false;

        // 월드 보스 위치인지 체크
        if (WorldBossOpenSpotIndex != spotIndex)
            return false;

        return true;
    }

    /// <summary>
    /// 월드보스가 오픈상태인지 확인한다
    /// </summary>
    /// <param name="showDialog"> 월드보스가 비활성화 되어있는 경우 Dialog를 보여줄지 여부 </param>
    /// <returns></returns>
    public bool IsWorldBossOpen(bool showDialog = false)
    {
        // A call with no arguments binds to the private parameterless overload, not back to this
        // one, because C# prefers a candidate that needs no default arguments.
        if (!IsWorldBossOpen())
        {
            if (showDialog)
            {
                var data = SystemDialogData.Create(M2StrID.FAILED_WORLDBOSS_ENTER_BY_IS_NOT_OPEN, DialogButtonType.ONE_BUTTON);
                data.Show();
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// 월드 보스 오픈 여부 체크
    /// </summary>
    /// <returns></returns>
    private bool IsWorldBossOpen()
    {
        // 월드 보스가 열려있는 상태인지 확인
        if (CurrentWorldBossStateType != WORLD_BOSS_STATE_TYPE.OPEN)
            return false;

        // 마을 정보 존재 확인
        if (WorldBossTableId == 0)
            return false;

        // 월드 보스 열리게 하는 스테이지 존재 유무
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(WorldBossOpenStageId);
        if (stageData == null)
            return false;

        // 클리어 조건 체크
        if (!Player.Instance.CheckEventKey(stageData.COST_NAME, false))
            return false;

        return true;
    }

    /// <summary>
    /// 월드보스 오픈 남은 시간
    /// </summary>
    /// <returns></returns>
    public TimeSpan GetWorldBossOpenRemainTime()
    {
        // The time left until the boss opens, measured against mWorldBossOpenTime.
        return TimeUtil.GetDiffRemainTime(mWorldBossOpenTime);
    }

    /// <summary>
    /// 월드 보스 종료 남은 시간
    /// </summary>
    /// <returns></returns>
    public TimeSpan GetWorldBossCloseRemainTime()
    {
        // Measured against the close time that SetWorldBossEvent already moved earlier by the
        // random minutes.
        return TimeUtil.GetDiffRemainTime(mWorldBossCloseTime);
    }

    /// <summary>
    /// 월드 보스 사망한 몬스터 인지
    /// </summary>
    /// <param name="dbid"></param>
    /// <returns></returns>
    public bool IsWorldBossDeadNpc(long dbid)
    {
        return WorldBossDeadNpcList.Contains(dbid);
    }

    /// <summary>
    /// Only checks the time window. The table ID, the stage and the event key are not checked here.
    /// </summary>
    public bool IsWorldBossOpenCheck(bool dialog)
    {
        // 월드 보스가 종료된 상태인지 체크
        if (CurrentWorldBossStateType != WORLD_BOSS_STATE_TYPE.OPEN)
        {
            if (dialog)
            {
                SystemDialogData.Create(M2StrID.PAGE_BATTLE_ZONE_WORLD_BOSS_END, DialogButtonType.ONE_BUTTON).Show();
            }
            return false;
        }

        return true;
    }

    public void GetWorldBossDamagePercent(long total, long celDamage, long demDamage, ref float celPercent, ref float demPercent)
    {
        // With no total damage, each side gets 50.0.
        if(total <= 0)
        {
            celPercent = 50.0f;
            demPercent = 50.0f;
            return;
        }

        double dam1 = (double)celDamage / (double)total;
        double dam2 = (double)demDamage / (double)total;

        // The larger share is rounded up to 0.1 and the other side is taken as 1 minus it, rounded
        // down, so the two add up to 100 apart from float error. Example: total 3, cel 2, dem 1
        // gives 66.7 and 33.3. Total 10, cel 5, dem 3 gives 50.0 and 50.0, because demDamage is
        // replaced by 1 minus the cel share.
        if (dam1 > dam2)
        {
            dam2 = 1 - dam1;

            celPercent = Mathf.Ceil((float)dam1 * 1000.0f) * 0.1f;
            demPercent = Mathf.Floor((float)dam2 * 1000.0f) * 0.1f;
        }
        else
        {
            // Ties land here, so on equal damage the dem side is the one rounded up.
            dam1 = 1 - dam2;

            celPercent = Mathf.Floor((float)dam1 * 1000.0f) * 0.1f;
            demPercent = Mathf.Ceil((float)dam2 * 1000.0f) * 0.1f;
        }

    }
    #endregion

    #region 오류 처리
    private static System.Text.StringBuilder mErrorDialogStringBuilder = new System.Text.StringBuilder();
    #endregion

    private static int AchvlistCompareTo(AchievementGroupInfo x, AchievementGroupInfo y)
    {
        // Orders ascending by Index, returning -1, 0 or 1.
        if (x.Index > y.Index)
            return 1;
        else if (x.Index < y.Index)
            return -1;
        else
            return 0;
    }

    private static int SharenListCompareTo(GuildShareNpcData x, GuildShareNpcData y)
    {
        // Entries with null NpcData sort after all others. The rest are ordered by CombatPower
        // from highest to lowest.
        if (x.NpcData == null && y.NpcData == null)
            return 0;
        if (x.NpcData == null)
            return 1;
        else if (y.NpcData == null)
            return -1;

        if (x.NpcData.CombatPower > y.NpcData.CombatPower)
            return -1;
        else if (x.NpcData.CombatPower < y.NpcData.CombatPower)
            return 1;
        else
            return 0;
    }
}
