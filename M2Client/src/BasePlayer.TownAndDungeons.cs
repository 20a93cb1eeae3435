/*
 * Gives the player object its town and dungeon queries and keeps a few of the player's settings on
 * disk. Town values are read through mPcData.TownData, which SetTownData creates, and the site
 * queries walk SiteDic.List while looking up table rows in M2TableDB. Dungeon, event and raid
 * checks combine GStageHelper lookups, content locks and stage-clear state, and several of them
 * queue a system dialog through NotifyMgr when their show-dialog flag is set. Toggle states and
 * the last town type are written to and read back from per-user binary files as an Int32 count or
 * value. The building instant-search counters and free flags are kept in two dictionaries that
 * callers set and read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using UnityEngine;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2;


public partial class BasePlayer
{
    #region 타운
    public M2Int TownSetId { get { return mPcData.TownSetId; } }
    public M2.M2Int PreTownSetId { get { return mPreTownSetId; } }
    
    /// <summary>
    /// Reads TownData without a null check, so SetTownData must have created it before this is
    /// read.
    /// </summary>
    public DateTime TownShieldExpireTime { get { return mPcData.TownData.ShieldExpireTime; } }

    public M2Short TownLevel { get { return mPcData.TownData.TownLevel; } }
    public M2.M2Int TownExp { get { return mPcData.TownData.TownExp; } }

    #region 타운
    /* 영역 확장 작업 { */
    public Dictionary<int, InvenTownSetInfo> InvenTownSetInfoDic { get { return mInvenTownSetInfoDic; } }
    /* } */

    public string TownSetName
    {
        get
        {
            // Looks up the Town_Set row by the current set id and dereferences it, so TownSetId
            // must match an existing row.
            Town_Set_Data data = M2TableDB.Town_Set.GetDataByID((int)TownSetId);
            return data.NAME;
        }
    }

    public bool TownDecoDirty { get { return mTownDecoDirty; } }
    #endregion
    
    public Town_Set_Data GetTownSetTableData()
    {
        // Goes from id to name through TownSetName and then looks the row up again by that name,
        // so the row returned is the one whose NAME matches.
        return M2TableDB.Town_Set.GetDataByNAME(TownSetName);
    }

    /// <summary>
    /// 타운 or 전진기지 마다 최대로 지을 수 있는 사이트 개수
    /// </summary>
    public int GetAllSiteCount()
    {
        // Adds the main and sub build spots of the current town set row; for example BUILD_SPOT 10
        // and BUILD_SUB_SPOT 4 give 14.
        return GetMaxSiteCount() + GetMaxSubSiteCount();
    }

    public int GetMaxSiteCount()
    {
        // Each call fetches the Town_Set row again through two table lookups.
        return (int)GetTownSetTableData().BUILD_SPOT;
    }

    public int GetMaxSubSiteCount()
    {
        return (int)GetTownSetTableData().BUILD_SUB_SPOT;
    }

    /// <summary>
    /// When TownData has not been created yet the level and exp are dropped, not stored.
    /// </summary>
    public void UpdateTownInfo(int townlevel, int townExp)
    {
        if (mPcData.TownData != null)
        {
            mPcData.TownData.UpdateTownLevelInfo(townlevel, townExp);
        }
    }

    /// <summary>
    /// The first call builds TownData; later calls refresh the same object in place, so code that
    /// holds on to it keeps working.
    /// </summary>
    public void SetTownData(SytaVia.TownData data)
    {
        if (mPcData.TownData == null)
        {
            mPcData.TownData = new M2Client.TownData(this,data);
        }
        else
        {
            mPcData.TownData.SetServerData(this, data);
        }
        // Runs after either branch, so the goods limit follows the data that just arrived.
        UpdateMaxGoods();
    }

    /// <summary>
    /// 현재 지어진 건물 카운트를 리턴
    /// </summary>
    public int GetBuildingCount(BuildSpotType spotType)
    {
        // Counts sites of the given spot type that hold a building (table id above 0); buildings
        // still under construction are included.
        int count = 0;

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Type == spotType && siteDataList[i].Building.BuildingTableId > 0)
            {
                count++;
            }
        }

        return count;
    }

    public int GetBuildingCount()
    {
        // Counts sites of every type that hold a building, whatever its state.
        return GetSiteCountCondition((siteData) => { return siteData.Building.BuildingTableId > 0; });
    }
    public int GetCompleteBuildingCount()
    {
        // Leaves out buildings in the BUILDING state; with three sites of ids 5, 7 and 0 where the
        // second is still BUILDING, GetBuildingCount gives 2 and this gives 1.
        return GetSiteCountCondition((siteData) => { return siteData.Building.BuildingTableId > 0 && siteData.Building.State != BuildingState.BUILDING; });
    }

    /// <summary>
    /// Calls conditionFunc once per site in SiteDic.List order and counts the true results; an
    /// empty site list gives 0.
    /// </summary>
    public int GetSiteCountCondition(Func<M2Client.SiteData, bool> conditionFunc)
    {
        int count = 0;

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (conditionFunc(siteDataList[i]))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Writes straight into TownData, so it needs SetTownData to have run.
    /// </summary>
    public void SetShieldExpireTime(DateTime expireTime)
    {
        mPcData.TownData.ShieldExpireTime = expireTime;
    }

    /// <summary>
    /// Town에 건설된 건물인지 검사한다.
    /// </summary>
    /// <param name="index">건물 </param>
    public bool IsBuildingSite(int index)
    {
        // Checking the key first means an unknown index returns false instead of reaching the
        // indexer.
        if (!SiteDic.ContainsKey(index))
            return false;

        return SiteDic[index].Building.BuildingTableId > 0 ? true : false;
    }

    /// <summary>
    /// 인덱스에 해당되느 건물에 자원을 채취 할 수 있는지 검색
    /// </summary>
    /// <param name="index"> site Index</param>
    public bool IsBuildingProduceHarvestSite(int index)
    {
        // The checks short-circuit in order, so SiteDic[index] is read only after the key is known
        // to exist.
        if (!SiteDic.ContainsKey(index) || mPcData.BuildingProduceTimeDic == null || SiteDic[index].Building == null)
            return false;

        M2Client.BuildingData buildingData = SiteDic[index].Building;
        // Gets the production row for this building's category and current level; with no row the
        // site cannot be harvested.
        Building_Generate_Data generateData = GBuildingHelper.GetBuildingProduceData(buildingData.Category, (short)buildingData.Level);
        if (generateData == null)
            return false;

        // The building level must reach the row's REQUIRE_LEVEL before any time is measured.
        if (generateData.REQUIRE_LEVEL <= (short)buildingData.Level)
        {
            // The production start time comes from Player.Instance, not from this object, keyed by
            // category.
            DateTime produceTime = Player.Instance.GetBuildingProduceTime(buildingData.Category); // 생산시작 시간 받아오기
            // DateTime.MinValue marks that no production start is recorded for this category.
            if (produceTime == DateTime.MinValue) // 없음
                return false;

            //일정 시간 계산하여 채취 가능 여부 파악하기.
            int max = generateData.GENERATE_MAX_VALUE;
            // Works out how many units have recharged between the production start and now, from
            // the row's maximum and generate time.
            int rechargeCount = SytaVia.Util.GetRechargeAssetCountSec(generateData.GENERATE_MAX_VALUE, generateData.GENERATE_TIME, produceTime,
                                                                 TimeUtil.GetCurrentDateTime());
            TimeSpan tickGap = TimeUtil.GetCurrentDateTime() - produceTime;

            //채취 가능 판정, rechargeCount가 1이상이며 최소 1분 이상이 지난 버퍼는 채취가능함
            if (rechargeCount > 0 && tickGap.TotalSeconds >= 60d)
                return true;
            else
                return false;
        }else
            return false;
    }

    /// <summary>
    /// 카테고리에 해당되는 건물이 지어져있는지 검색한다.
    /// </summary>
    /// <param name="category"> 검색 타입</param>
    public bool IsBuiltByCategory(string category)
    {
        // Turns the category text into the enum and delegates to the enum overload.
        return IsBuiltByCategory(M2EnumHelper.ToEnumFast<BuildingCategory>(category));
    }

    /// <summary>
    /// 카테고리에 해당되는 건물이 지어져있는지 검색한다.
    /// </summary>
    /// <param name="category">검색 타입</param>
    public bool IsBuiltByCategory(SytaVia.BuildingCategory category)
    {
        // Returns true at the first site whose building has a table id, the category and a level
        // above 0; a level-0 entry of that category does not count.
        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            M2Client.BuildingData building = siteDataList[i].Building;

            //건축된 건물중 카테고리가 가능한지 검사
            if (building.BuildingTableId > 0 &&
                building.Category == category &&
                building.Level > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary> 카테고리로 건물데이터 가져오기 </summary>
    public M2Client.BuildingData GetBuildingData(string strCategory, bool defaultvalue = false)
    {
        // Parses the category text and uses the enum overload, passing defaultvalue through with
        // the default table id 0.
        SytaVia.BuildingCategory category = M2EnumHelper.ToEnumFast<BuildingCategory>(strCategory);

        return GetBuildingData(category, defaultvalue);
    }

    /// <summary> 카테고리로 건물데이터 가져오기 </summary>
    public M2Client.BuildingData GetBuildingData(SytaVia.BuildingCategory category, bool defaultValue = false, int defaultValueTableId = 0)
    {
        // Matches on category alone, so the first site in list order with that category is
        // returned even if its table id is 0.
        M2Client.BuildingData buildingData = GetFirstBuildingData(category);

        //찾았으면 리턴
        if (buildingData != null)
            return buildingData;

        //기본값이 true 라면 더미로 Lv1의 건물 데이터를 가져온다.
        if (defaultValue)
            return GetdefaultBuildingData(category,defaultValueTableId);

        //여기까지 왔다면 없는것
        return null;


    }

    /// <summary>
    /// Builds a detached level-1 BuildingData. With table id 0 it takes the first Building row of
    /// the category, so that category must have at least one row. With any other id it uses that
    /// row and reads the category from the row's CATEGORY (NONE if it cannot be parsed), ignoring
    /// the category argument.
    /// </summary>
    public M2Client.BuildingData GetdefaultBuildingData(SytaVia.BuildingCategory category, int defaultValueTableId = 0) {
        M2Client.BuildingData buildingData = new M2Client.BuildingData((byte)0);
        Building_Data data;

        if (defaultValueTableId == 0)
        {
            //카테고리 + 인원버프 + Lv1 CF데이터 가져오기
            List<Building_Data> list = M2TableDB.Building.SelectByCATEGORY(category.ToString());

            // LV1 + 인원버프 가 0% 데이터 무조건 0번
            data = list[0];
            buildingData.BuildingTableId = data.ID;
            buildingData.Category = category;
        }
        else
        {
            data = M2TableDB.Building.GetDataByID(defaultValueTableId);
            buildingData.BuildingTableId = (M2.M2Int)defaultValueTableId;
            buildingData.Category = M2EnumHelper.ToEnumFast<BuildingCategory>(data.CATEGORY, BuildingCategory.NONE);
        }


        // Level and all colour fields are set to 1 in both branches.
        buildingData.Level = (M2.M2Short)1;
        buildingData.ColorTableIdA = (M2.M2Short)1;
        buildingData.ColorIndexA = (M2.M2Short)1;
        buildingData.ColorTableIdB = (M2.M2Short)1;
        buildingData.ColorIndexB = (M2.M2Short)1;

        return buildingData;
    }
    /// <summary> 카테고리로 건물데이터 리스트 가져오기 </summary>
    public List<M2Client.BuildingData> GetBuildingDataList(SytaVia.BuildingCategory category)
    {
        // Gathers every site building whose category matches; the entries are the same objects
        // held in SiteDic, so editing them changes the site data.
        List<M2Client.BuildingData> buildingDataList = new List<M2Client.BuildingData>();

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.Category == category)
                buildingDataList.Add(siteDataList[i].Building);
        }

        return buildingDataList;
    }

    /// <summary> 테이블 아이디를 타게팅  건물리스트를 가져온다 </summary>
    public List<M2Client.BuildingData> GetBuildingDataList(int buildingTableId, bool defaultValue = false)
    {
        // Gathers the site buildings with this table id in site order; an empty result stays empty
        // unless defaultValue is set.
        List<M2Client.BuildingData> buildingDataList = new List<M2Client.BuildingData>();

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.BuildingTableId == buildingTableId)
                buildingDataList.Add(siteDataList[i].Building);
        }

        //아무것도 없는데 더미값을 요청할때
        if (buildingDataList.Count <= 0)
        {
            if (defaultValue)
            {
                M2Client.BuildingData buildingData = new M2Client.BuildingData((byte)0);
                // The row is dereferenced, so buildingTableId must exist in the Building table.
                Building_Data data = M2TableDB.Building.GetDataByID(buildingTableId);
                buildingData.BuildingTableId = data.ID;
                buildingData.Category = M2EnumHelper.ToEnumFast<BuildingCategory>(data.CATEGORY, BuildingCategory.NONE);
                buildingData.Level = (M2.M2Short)1;
                buildingData.ColorTableIdA = (M2.M2Short)1;
                buildingData.ColorIndexA = (M2.M2Short)1;
                buildingData.ColorTableIdB = (M2.M2Short)1;
                buildingData.ColorIndexB = (M2.M2Short)1;

                buildingDataList.Add(buildingData);
            }
        }
              
        return buildingDataList;
    }
    /// <summary> 건물 이름을 타케팅 해당 건물리스트를 가져온다 </summary>
    public List<M2Client.BuildingData> GetBuildingDataList(string buildingName, bool defaultValue = false)
    {
        // Converts the name to its table id; the row is dereferenced, so the name must exist in
        // the Building table.
        int buildingTableId = (int)M2TableDB.Building.GetDataByNAME(buildingName).ID;
        return GetBuildingDataList(buildingTableId,defaultValue);
    }



    /// <summary>  
    /// 카테고리로 해당 건물을 첫번째 건물 데이터 가져오기 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public M2Client.BuildingData GetFirstBuildingData(SytaVia.BuildingCategory category)
    {
        // Returns the first site building in list order with the category, or null when none
        // matches.
        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.Category == category)
                return siteDataList[i].Building;
        }

        return null;
    }


    /// <summary> 
    /// buildingTableId로 해당 건물을 첫번째 건물 데이터 가져오기 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public M2Client.BuildingData GetFirstBuildingData(int buildingTableId)
    {
        // Same scan as the category overload but matched on table id; null when no site has it.
        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.BuildingTableId == buildingTableId)
                return siteDataList[i].Building;
        }

        return null;
    }

    /// <summary> 
    /// 건물 이름을 타케팅 해당 건물의 첫번째 건물 데이터를 가져온다 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public M2Client.BuildingData GetFirstBuildingData(string buildingName)
    {
        // The building name must exist in the table, since its row is dereferenced.
        int buildingTableId = (int)M2TableDB.Building.GetDataByNAME(buildingName).ID;
        return GetFirstBuildingData(buildingTableId);
    }

    /// <summary>  
    /// 카테고리로 해당 건물의 개수 가져오기 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public int GetCountBuildingData(SytaVia.BuildingCategory category)
    {
        // Counts site buildings with the category, without checking whether a building is actually
        // placed.
        int count = 0;

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.Category == category)
                count++;
        }

        return count;
    }


    /// <summary> 
    /// buildingTableId로 해당 건물의 개수 가져오기 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public int GetCountBuildingData(int buildingTableId)
    {
        // Counts site buildings with exactly this table id.
        int count = 0;

        List<M2Client.SiteData> siteDataList = SiteDic.List;
        for (int i = 0; i < siteDataList.Count; i++)
        {
            if (siteDataList[i].Building.BuildingTableId == buildingTableId)
                count++;
        }

        return count;
    }

    /// <summary> 
    /// 건물 이름을 타케팅 해당 건물의 개수를 가져온다 
    /// 타운,전진기지 제한 없음
    /// </summary>
    public int GetCountBuildingData(string buildingName)
    {
        // Name-to-id lookup as in the other name overloads, then a count by id.
        int buildingTableId = (int)M2TableDB.Building.GetDataByNAME(buildingName).ID;
        return GetCountBuildingData(buildingTableId);
    }


    /// <summary> 인덱스로 건물 데이터 가져오기 </summary>
    public M2Client.BuildingData GetBuildingData(byte siteIndex)
    {
        // The byte index widens to the int key; an unknown index returns null.
        if (!SiteDic.ContainsKey(siteIndex))
            return null;

        return SiteDic[siteIndex].Building;

    }
    #endregion

    #region 던전

    #region 종료됨
    /// <summary>
    /// Empty or zero difficulty text is rejected first. Because of &amp;&amp;, spotDatas[0] is read
    /// only when the lookup succeeded, and only the first spot of the difficulty is checked.
    /// </summary>
    public bool IsOpenDifficulty(string difficulty, bool showErrorMsg = false)
    {
        if (StringExt.IsNullOrEmtpyOrZero(difficulty))
        {
            return false;
        }

        List<Spot_Data> spotDatas;
        return GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.DIFFICULTY, difficulty, out spotDatas) && IsOpenSpotShowDialog(spotDatas[0], showErrorMsg);
    }

    public bool IsOpenNormalSpotShowDialogBySpotIndex(int spotIndex, bool showErrorMsg = false)
    {
        List<Spot_Data> spotDatas;
        // The showErrorMsg argument is passed on, so this path shows a dialog when requested.
        return GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotDatas) && IsOpenNomalSpotShowDialog(spotDatas, showErrorMsg);
    }

    /// <summary>
    /// All spots must pass; the loop stops at the first failure, so at most one failing spot can
    /// show its dialog per call, and an empty list gives true.
    /// </summary>
    public bool IsOpenNomalSpotShowDialog(List<Spot_Data> list, bool showErrorMsg = false)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (!IsOpenNormalSpotShowDialog(list[i], showErrorMsg))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Tries each spot at this index without dialogs and returns true for the first that passes.
    /// Otherwise it optionally repeats the last spot's check with dialogs on, and every remaining
    /// path returns false.
    /// </summary>
    public bool IsOpenEventSpotIndexShowDialog(int spotIndex, bool showErrorMsg = false, bool openTimeCheck = true)
    {
        List<Spot_Data> spotDatas;
        
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotDatas))
        {
            bool result = false;
            int spotID = 0;
            
            for (int i = 0; i < spotDatas.Count; i++)
            {
                spotID = (int)spotDatas[i].ID;
                result = IsOpenEventSpotShowDialog((int)spotDatas[i].ID, false);
                if (result)
                {
                    return true;
                }
            }
            
            if (showErrorMsg)
            {
                // spotID holds the last spot tried (0 if the list was empty), so the dialog shows
                // that spot's reason.
                IsOpenEventSpotShowDialog(spotID, true);
                return false;
            }

            // Reached only when no spot passed and showErrorMsg is false; the method returns false
            // whether or not this check passes.
            if (openTimeCheck)
            { 
                if(!IsEventSpotOpenTimeBySpotIndex(spotIndex, showErrorMsg))
                    return false;
            }
        }
        return false;
    }

    // EVENT MODE
    public bool IsOpenEventSpotShowDialog(int spotId, bool showErrorMsg = false)
    {
        Spot_Data spotData;
        Stage_Data stageData;
        if (!GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            return false;
        }

        if (GContentLockHelper.IsEventSpotIndexContentLock((int)spotData.SPOT_INDEX))
        {
            return false;
        }

        if (!IsOpenNormalSpotShowDialog(spotData, showErrorMsg))
        {
            return false;
        }
        // Walks STAGE_ until the first empty or zero name; names with no Stage row are skipped.
        for (int i = 0; i < spotData.STAGE_.Length; i++)
        {
            if (StringExt.IsNullOrEmtpyOrZero(spotData.STAGE_[i]))
            {
                break;
            }
            stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);
            if (null == stageData)
            {
                continue;
            }
            // Only the first guild stage found is checked, because the loop breaks after it. The
            // player needs a guild id above 0 and a position other than NONE.
            if (M2Util.GetStageType(stageData.TYPE) == StageType.GUILD_STAGE)
            {
                if (Player.Instance.GuildId <= 0 || Player.Instance.GuildPosition == GuildPosition.NONE)
                {
                    if (showErrorMsg)
                    {
                        SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputString(M2StrID.SYSTEM_DIALOG_NOT_GUILD_MEMBER,StringType.UI,true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL,
                            PriorityType.DIALOG_PRIORITY, null, null,NotifyType.SYSTEM_DIALOG);
                        NotifyMgr.Instance.AddNotifyData(systemDialogData);
                    }
                    return false;
                }
                break;
            }
        }

        // The open-time check runs without a dialog, whatever showErrorMsg is.
        if(!IsEventSpotOpenTimeBySpotId((int)spotData.ID))
        {
            return false;
        }

        return true;
    }

    // 소탕을 돌릴수 있는지
    public bool CanOpenRaidStage(int stageTableId, bool showErrorMsg = false)
    {
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageTableId);
        int spotTableID = GStageHelper.GetSpotTableId(stageTableId);

        Spot_Data spotData;
        // 소탕레벨로 넣었기 때문에 소탕레벨로 체크
        if (GStageHelper.TryGetOpenSpotData(spotTableID, out spotData) && !IsOpenNormalSpotShowDialog(spotData, showErrorMsg))
        {
            return false;
        }

        if (!IsOpenStageByGuildLevel(stageData, showErrorMsg))
        {
            return false;
        }

        // No required stage means the stage is open once the spot and guild checks pass.
        if (StringExt.IsNullOrEmtpyOrZero(stageData.REQUIRE_STAGE))
        {
            return true;
        }

        // The required stage name must exist, as its row is dereferenced; when it is not cleared
        // this returns false without a dialog.
        Stage_Data beforeStageData = M2TableDB.Stage.GetDataByNAME(stageData.REQUIRE_STAGE);

        // 이전 난이도 까지 요구하지 않음
        if (IsClearStage((int)beforeStageData.ID))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same checks as CanOpenRaidStage, but a missing clear of the required stage queues a dialog
    /// naming that stage and its difficulty.
    /// </summary>
    public bool CanOpenStage(int stageTableId, bool showErrorMsg = false)
    {
        Stage_Data stageData = M2TableDB.Stage.GetDataByID(stageTableId);
        int spotTableID = GStageHelper.GetSpotTableId(stageTableId);

        Spot_Data spotData;
        // 소탕레벨로 넣었기 때문에 소탕레벨로 체크
        if (GStageHelper.TryGetOpenSpotData(spotTableID, out spotData) && !IsOpenNormalSpotShowDialog(spotData, showErrorMsg))
        {
            return false;
        }

        if (!IsOpenStageByGuildLevel(stageData, showErrorMsg))
        {
            return false;
        }

        string requireStageName = stageData.REQUIRE_STAGE;

        if (StringExt.IsNullOrEmtpyOrZero(requireStageName))
        {
            return true;
        }

        Stage_Data beforeStageData = M2TableDB.Stage.GetDataByNAME(requireStageName);

        if (IsClearStage((int)beforeStageData.ID))
        {
            return true;
        }

        if (showErrorMsg)
        {
            SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)beforeStageData.ID)), 
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL,PriorityType.DIALOG_PRIORITY, null, null,NotifyType.SYSTEM_DIALOG);
            NotifyMgr.Instance.AddNotifyData(systemDialogData);
        }

        return false;
    }

    #endregion

    #region 끝
    #region 지하 감옥
    /// <summary>
    /// 지하감옥 정보를 셋한다.
    /// </summary>
    /// <param name="packet"></param>
    public void SetAbyssalTowerData(GCAbyssalInfoAnsPacket packet)
    {
        // Hands the whole packet to AbyssalTowerData to store.
        AbyssalTowerData.SetAbyssalTowerData(packet);
    }

    /// <summary>
    /// Auto clear needs a cleared level above 0, a clear row whose CLEAR_STAGE is a positive
    /// number, and mop-ups left.
    /// </summary>
    public bool UseAbyssalTowerAutoClear()
    {
        if(AbyssalTowerData.CurClearLevel <= 0)
        {
            return false;
        }
        //소탕 스테이지를 찾는다.
        Abyssal_Stage_Clear_Data sdata = M2TableDB.Abyssal_Stage_Clear.GetDataBySTAGE(AbyssalTowerData.CurClearLevel);

        // CLEAR_STAGE must be numeric text, since int.Parse throws FormatException on anything
        // else.
        if (int.Parse(sdata.CLEAR_STAGE) <= 0)
        {
            return false;
        }

        // The remaining mop-up count is read through Player.Instance, not this object.
        if (Player.Instance.AbyssalTowerData.CurrentMopUpCount <= 0)
        {
            return false;
        }
        return true;
    }
    #endregion

    /// <summary>
    /// Each list entry is a reason one event spot is locked, with its value. When the entries reach
    /// GetEventSpotCount, every spot is taken as locked and this returns false. With dialogs on, an
    /// EVENT_TIME entry shows its message and ends the scan; otherwise the lowest required stage id
    /// is reported.
    /// </summary>
    public bool CanAllOpenEventSpot(bool showErrorDialog)
    {
        List<KeyValuePair<LimitEventSpotRootType, int>> list = GetLimitEventSpotList();

        bool canOpen = true;
        bool showDialog = false;      
        // int.MaxValue marks that no required stage was found; with entries (REQUIRE_STAGE, 30)
        // and (REQUIRE_STAGE, 12) it ends as 12.
        int beforeStageId = int.MaxValue;

        if (list.Count >= GetEventSpotCount())
        {
            canOpen = false;
            if (!showErrorDialog)
            {
                return canOpen;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Key == LimitEventSpotRootType.REQUIRE_STAGE)
                {
                    if (list[i].Value < beforeStageId)
                    {
                        beforeStageId = list[i].Value;
                    }
                }

                if (list[i].Key == LimitEventSpotRootType.EVENT_TIME)
                {
                    showDialog = true;
                    SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ENTER_EVENT_SPOT_NOT_EVENT_TIME,StringType.UI,true), 
                        DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null,NotifyType.SYSTEM_DIALOG);
                    NotifyMgr.Instance.AddNotifyData(systemDialogData);
                    break;
                }
            }
        }

        // When spots can still be opened, beforeStageId stays int.MaxValue, so no dialog appears.
        if (showErrorDialog && !showDialog && beforeStageId < int.MaxValue)
        {
            SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty(beforeStageId)), 
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null,NotifyType.SYSTEM_DIALOG);
            NotifyMgr.Instance.AddNotifyData(systemDialogData);
        }

        return canOpen;
    }

    /// <summary>
    /// Inventory is checked before NPC storage, and the first failure ends the check.
    /// </summary>
    public bool IsCanEnterStage(bool isDispatchReceive)
    {
        if (!CheckInventory(true, false))
        {
            return false;
        }

        if (!CheckNpcStorage(true, false))
        {
            return false;
        }

        return true;
    }

    // 주간 랭킹 정산 시간(월요일 BEGIN_HOUR ~ END_HOUR, 서버 시간)인지
    public bool IsCalculateRankTime(SytaVia.StageType stageType, out TimeSpan preRegularTime, out TimeSpan postRegularTime)
    {
        // Begin and end hours come from shared config as whole hours from midnight.
        preRegularTime = TimeSpan.FromHours(M2SharedConfig.Instance.SERVER_CALCULATE_RANK_BEGIN_HOUR);
        postRegularTime = TimeSpan.FromHours(M2SharedConfig.Instance.SERVER_CALCULATE_RANK_END_HOUR);

        DateTime nowTime = TimeUtil.GetCurrentServerLocalDateTime();
        // The window is Monday from the begin hour up to, but not including, the end hour in
        // server local time; with hours 0 and 2, Monday 01:30 is inside and 02:00 is not.
        return nowTime.DayOfWeek == DayOfWeek.Monday && nowTime.TimeOfDay >= preRegularTime && nowTime.TimeOfDay < postRegularTime;
    }

    public bool IsCalculateRankTime(bool showDialog, SytaVia.StageType stageType)
    {
        if (stageType == StageType.ABYSSAL_TOWER)
        {
            // For the abyssal tower, a true ENABLE_ABYSSAL_RANK SDK property makes this report
            // outside the window, with no dialog.
            if(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ABYSSAL_RANK))
                return false;
        }

        TimeSpan preRegularTime;
        TimeSpan postRegularTime;
        
        bool isCalculateTime = IsCalculateRankTime(stageType, out preRegularTime, out postRegularTime);
        
        if (isCalculateTime)
        {
            if (showDialog)
            {
                // ROB_ACCOUNT stages show their own message; other stages show the window's begin
                // and end hours.
                if (stageType == StageType.ROB_ACCOUNT)
                {
                    string message = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT,StringType.UI,true);
                    SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON).Show(false);
                }
                else
                {
                    string message = M2Util.OutputStringFormat(M2StrID.FAILED_ENTER_PVP_STAGE_BY_CALCUL_TIME, 
                                                               preRegularTime.Hours, postRegularTime.Hours);
                    SystemDialogData.Create(message, DialogButtonType.ONE_BUTTON).Show(false);
                }
            }
        }
        return isCalculateTime;
    }

    /// <summary>
    /// Values of 0 or below are moved up by one week once: 0 becomes 7 and -1 becomes 6, while -8
    /// only reaches -1.
    /// </summary>
    public int GetConvertDay(int day)
    {
        if (day <= 0)
        {
            return day + 7;
        }

        return day;
    }

    #region SpotStarReward

    public void AddSpotStarRewardData(M2Int spotId, SpotRewardInfo data)
    {
        // The indexer adds a new entry or replaces the one already stored for the spot.
        SpotStarRewardList[spotId] = data;
    }

    public SpotRewardInfo GetSpotStarRewardData(M2Int spotId)
    {
        SpotRewardInfo temp = null;

        // Returns null for spots with no stored reward.
        if (!SpotStarRewardList.TryGetValue(spotId, out temp))
        {
            return null;
        }

        return temp;
    }

    #endregion

    public void SetStageDefeatCount(int count)
    {
        // Replaces the counter outright; UpdateStageDefeatCount then adds to it.
        mStageDefeatCount = count;
    }

    public void UpdateStageDefeatCount(StageFinishReason reason)
    {
        // Only a LOSE finish counts; every other reason leaves the counter as it is.
        if (reason != StageFinishReason.LOSE)
        {
            return;
        }

        mStageDefeatCount++;
    }

    public int GetStageDefeatCount()
    {
        return mStageDefeatCount;
    }

    /// <summary>
    /// True when any id on the dead list for that stage type is still in NpcDic; stage types other
    /// than the abyssal tower and world boss always give false.
    /// </summary>
    public bool ExistenceStageDeathList(StageType partyStageType)
    {
        if (partyStageType == StageType.ABYSSAL_TOWER && AbyssalTowerData != null)
        {
            List<long> deadNpcList = AbyssalTowerData.DeadNpcIdList;

            if (deadNpcList.Count > 0)
            {
                for (int i = 0; i < deadNpcList.Count; i++)
                {
                    if (NpcDic.ContainsKey(deadNpcList[i]))
                        return true;
                }
            }
        }
        else if (partyStageType == StageType.WORLDBOSS && WorldBossDeadNpcList != null)
        {
            if (WorldBossDeadNpcList.Count > 0)
            {
                for (int i = 0; i < WorldBossDeadNpcList.Count; i++)
                {
                    if (NpcDic.ContainsKey(WorldBossDeadNpcList[i]))
                        return true;
                }
            }
        }

        return false;
    }

    #region 레이드

    /// <summary>
    /// The raid content must be UNLOCK; after that every raid boss whose spot is open must pass the
    /// per-spot check. Bosses without an open spot are skipped, so an empty table gives true.
    /// </summary>
    public bool IsRaidSpotPlayEnable()
    {
        if (GContentLockHelper.GetContentsLockType(ContentsLock.RAID) 
            != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return false;
        }

        foreach (var raidboss in M2TableDB.Raid_Boss.rowsByID)
        {
            Spot_Data spotData;
            if (GStageHelper.TryGetOpenSpotData(raidboss.Value.SPOT, out spotData))
            {
                if (!IsRaidSpotPlayEnable((int)spotData.ID))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Checks, without dialogs, that the spot is open, that its required stage exists and is
    /// cleared, that each listed stage's COST_NAME event key passes, and that the raid open time is
    /// current.
    /// </summary>
    public bool IsRaidSpotPlayEnable(int spotId)
    {
        Spot_Data spotData;
        if (!GStageHelper.TryGetOpenSpotData(spotId, out spotData))
        {
            return false;
        }

        if (!StringExt.IsNullOrEmtpyOrZero(spotData.REQUIRE_STAGE))
        {
            Stage_Data beforeStageData = M2TableDB.Stage.GetDataByNAME(spotData.REQUIRE_STAGE);
            if (null == beforeStageData)
            {
                return false;
            }

            if (!IsClearStage((int)beforeStageData.ID))
            {
                return false;
            }
        }

        // Stops at the first empty stage name and skips names with no Stage row.
        for (int i = 0; i < spotData.STAGE_.Length; i++)
        {
            if (StringExt.IsNullOrEmtpyOrZero(spotData.STAGE_[i]))
            {
                break;
            }

            var stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);
            if (null == stageData)
            {
                continue;
            }

            if (!Player.Instance.CheckEventKey(stageData.COST_NAME, false))
            {
                return false;
            }
        }

        if (!Player.Instance.IsRaidOpenTime(spotId, false))
        {
            return false;
        }

        return true;
    }
    #endregion
    #endregion
    #endregion

    /// <summary>
    /// Gets the open EVENT spots, drops content-locked ones, sorts by difficulty, index and table
    /// id, and returns the index of the first spot that passes the silent event check; 0 when none
    /// does.
    /// </summary>
    public int GetOpenEventSpotIndex()
    {
        List<Spot_Data> spotdatas;

        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_TYPE, StageType.EVENT.ToString(), out spotdatas))
        {
            // Removing while walking backwards keeps the indices still to be visited valid.
            for (int i = spotdatas.Count - 1; i >= 0; i--)
            {
                if (GContentLockHelper.IsEventSpotIndexContentLock((int)spotdatas[i].SPOT_INDEX))
                {
                    spotdatas.RemoveAt(i);
                }
            }

            spotdatas.Sort(Player.Instance.GetSpotComparison(SpotSortType.Difficult, SpotSortType.Index, SpotSortType.TableId));
            if (spotdatas.Count > 0)
            {
                for (int i = 0; i < spotdatas.Count; i++)
                {
                    if (Player.Instance.IsOpenEventSpotIndexShowDialog((int)spotdatas[i].SPOT_INDEX, false, true))
                    {
                        return (int)spotdatas[i].SPOT_INDEX;
                    }
                }
            }
        }

        return 0;
    }

    public int GetBattleFieldSelectSpotIndex()
    {
        return mPcData.BattleFieldSelectSpotIndex;
    }

    public void SetBattleFieldSelectSpotIndex(int spotIndex)
    {
        mPcData.BattleFieldSelectSpotIndex = spotIndex;
    }


    /// <summary>
    /// Spot indices start at 1 while the list starts at 0, so spot 1 reads element 0; 0, negatives
    /// or indices past the end give 0.
    /// </summary>
    public int GetBattleFieldSpotGuildCount(int spotIndex)
    {
        int index = spotIndex - 1;
        if (index < 0 || index >= mBattleFieldSpotGuildCountList.Count)
        {
            return 0;
        }
        return mBattleFieldSpotGuildCountList[index];
    }

    /// <summary>
    /// A null list clears the current one; otherwise the caller's list is kept by reference, so
    /// later changes by the caller show here.
    /// </summary>
    public void SetBattleFieldSpotGuildCount(List<int> list)
    {
        if (null == list)
        {
            mBattleFieldSpotGuildCountList.Clear();
        }
        else
        {
            mBattleFieldSpotGuildCountList = list;
        }
    }

    public void SetBattleFieldRankGuildInfo(List<SytaVia.BattleFieldRankGuildInfo> list)
    {
        if (null == list)
        {
            mBattleFieldRankGuildInfoList.Clear();
        }
        else
        {
            mBattleFieldRankGuildInfoList = list;
        }
    }
    
    /// <summary>
    /// Returns the first entry with this SpotIndex, or null when there is none.
    /// </summary>
    public SytaVia.BattleFieldRankGuildInfo GetBattleFieldRankGuildInfo(int spotIndex)
    {
        int index = mBattleFieldRankGuildInfoList.FindIndex(x => { return x.SpotIndex == spotIndex; });
        if (index > -1)
        {
            return mBattleFieldRankGuildInfoList[index];
        }

        return null;
    }
}
#region SettingPanel Toggle Save&Load
public partial class BasePlayer
{
    /// <summary>
    /// Replaces the in-memory values for this key with the tabs' values in order, then writes the
    /// file as an Int32 count followed by one bool per tab. FileMode.Create truncates any older
    /// file.
    /// </summary>
    public void SaveToggleState(ToogleState checkList, params UISimpleTab[] tabList)
    {
        ToogleStateList[checkList].Clear();
        ToggleState state = new ToggleState();

        for (int i = 0; i < tabList.Length; i++)
        {
            ToogleStateList[checkList].Add(tabList[i].Value);
        }
        // state shares the same list object as ToogleStateList, so nothing is copied.
        state.toggleStateList = ToogleStateList[checkList];

        string path = GetSaveUserFilePath(checkList.ToString());
        using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Create))
        {
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write(state.toggleStateList.Count);
                for (int j = 0; j < state.toggleStateList.Count; j++)
                {
                    writer.Write(state.toggleStateList[j]);
                }
                // Any exception while writing is caught and dropped, and the in-memory list keeps
                // the new values.
                writer.Flush();
            }
            catch (System.Exception)
            { }
            finally
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// For each key in checkList this starts from an empty list, so a missing file leaves that key
    /// empty. It then reads the layout SaveToggleState writes: an Int32 count followed by that many
    /// bools.
    /// </summary>
    public void LoadToggleState()
    {
        for (int i = 0; i < checkList.Length; i++)
        {
            ToogleStateList[checkList[i]] = new List<bool>();

            string path = GetSaveUserFilePath(checkList[i].ToString());
            if (!System.IO.File.Exists(path))
            {
                continue;
            }

            ToggleState state = new ToggleState();
            using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Open))
            {
                try
                {
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
                    int count = reader.ReadInt32();
                    List<bool> loaded = new List<bool>();
                    for (int k = 0; k < count; k++)
                    {
                        loaded.Add(reader.ReadBoolean());
                    }
                    state.toggleStateList = loaded;
                }
                catch (System.Exception)
                { }
                finally
                {
                    fs.Close();
                }
            }

            // Copies the loaded values into the fresh list for this key.
            for (int j = 0; j < state.toggleStateList.Count; j++)
            {
                ToogleStateList[checkList[i]].Add(state.toggleStateList[j]);
            }
        }
    }
}
#endregion

#region LastTown
public partial class BasePlayer
{
    /// <summary>
    /// Falls back to Outpost when the file is missing, when the read fails (temp keeps its Outpost
    /// start value), or when the stored number is neither Town nor Outpost.
    /// </summary>
    public void LoadLastTown()
    {
        string path = GetSaveUserFilePath("LastTownType");
        if (!File.Exists(path))
        {
            LastTownType = TownType.Outpost;
            return;
        }

        int temp = (int)TownType.Outpost;
        using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Open))
        {
            try
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
                temp = reader.ReadInt32();
            }
            catch (System.Exception)
            { }
            finally
            {
                fs.Close();
            }
        }

        if (!((int)TownType.Town == temp || (int)TownType.Outpost == temp))
        {
            LastTownType = TownType.Outpost;
        }
        else
        {
            LastTownType = (TownType)temp;
        }

    }

    /// <summary>
    /// Sets LastTownType to the argument, then stores it as a single Int32, the layout LoadLastTown
    /// reads back.
    /// </summary>
    public void SaveLastTown(TownType lastTownType)
    {
        if (LastTownType != TownType.Town && LastTownType != TownType.Outpost)
        {
            LastTownType = TownType.Outpost;
        }
        LastTownType = lastTownType;
        string path = GetSaveUserFilePath("LastTownType");
        using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Create))
        {
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                writer.Write((int)lastTownType);
                writer.Flush();
            }
            catch (System.Exception)
            { }
            finally
            {
                fs.Close();
            }
        }
    }
}
#endregion

public partial class BasePlayer
{
    #region 길드
    /// <summary>
    /// Every site query in this class goes through here, so it needs TownData to exist.
    /// </summary>
    public ListableDictionary<int, M2Client.SiteData> SiteDic { get { return mPcData.TownData.SiteDic; } }

    public string EmotionMsgGreeting { get { return mPcData.EmotionMsgGreeting; } }
    public string EmotionMsgWelcome { get { return mPcData.EmotionMsgWelcome; } }
    #endregion

    #region Common
    /// <summary>
    /// 건물 즉시 검색 아이템 필터별 잔여 횟수를 셋팅합니다.
    /// </summary>
    public void SetBuildingInstantSearchCount(ItemCategory itemCategory, int count)
    {
        // Adds or overwrites the remaining count for this item category.
        mBuildingInstantSearchCount[itemCategory] = count;
    }

    public int GetBuildingInstantSearchCount(ItemCategory itemCategory)
    {
        M2Int count = 0;
        // A category with no entry leaves count at its type's default value.
        mBuildingInstantSearchCount.TryGetValue(itemCategory, out count);
        return count;
    }

    public bool IsBuildingInstantSearchFree(int tableId)
    {
        bool isFree = false;
        // Table ids with no entry give false.
        mBuildingInstantSearchFree.TryGetValue(tableId, out isFree);
        return isFree;
    }

    /// <summary>
    /// Only the ids in the list are touched; entries for other ids keep their current values.
    /// </summary>
    public void SetBuildingInstantSearchFree(List<int> instantSearchList)
    {
        for (int i = 0; i < instantSearchList.Count; ++i)
        {
            int tableId = instantSearchList[i];
            if (!mBuildingInstantSearchFree.ContainsKey(tableId))
            {
                mBuildingInstantSearchFree.Add(tableId, true);
            }

            // The list holds the table ids whose free instant search has been used, so each is
            // stored as false once its key is there.
            mBuildingInstantSearchFree[tableId] = false;
        }
    }
    #endregion
}
