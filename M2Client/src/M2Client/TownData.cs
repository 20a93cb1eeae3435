/*
 * Holds the client-side model of a player's town and fills it from server data. TownData keeps the
 * level, experience, shield and update times, plus a dictionary of build sites, each SiteData
 * owning one BuildingData. SetServerData is the entry point: it sizes the site dictionary from the
 * player's site counts, then walks every site and either copies the server building into it or
 * resets it to an empty building. BuildingData also groups its craft queue into runs of the same
 * craft table id. TownLevelUpData and SearchResultData are small value holders built from tables
 * and server lists.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using M2;

namespace M2Client
{
    /// <summary>
    /// Clone is a shallow memberwise copy, so a clone shares the same SiteDic and the site objects
    /// inside it with the original.
    /// </summary>
    public class TownData : ICloneable
    {
        /// <summary>
        /// Keys are site indices: main sites start at 0 and sub sites start at 128, as laid out by
        /// CreateEmptySites.
        /// </summary>
        public ListableDictionary<int, SiteData> SiteDic;
        public M2Int MaxFood;
        public M2Int MaxResources;
        public M2Int MaxFriendshipPoint;
        public M2Short TownLevel;
        public M2Int TownExp;
        public DateTime ShieldExpireTime;
        public DateTime LastUpdateSequence;

        public TownData() { }

        public TownData(BasePlayer playerData, SytaVia.TownData town)
        {
            SetServerData(playerData, town);
        }

        /// <summary>
        /// Clears any existing sites and rebuilds them with empty buildings. For example, mainCount
        /// 3 and subCount 2 gives keys 0, 1, 2, 128 and 129; SiteData.Reset types the first three
        /// MAIN and the last two SUB.
        /// </summary>
        public void CreateEmptySites(int mainCount, int subCount)
        {
            if (SiteDic == null)
            {
                SiteDic = new ListableDictionary<int, SiteData>();
            }

            SiteDic.Clear();

            for (var i = 0; i < mainCount; i++)
            {
                SiteDic.Add(i, new SiteData((byte) i));
            }

            for (var i = 0; i < subCount; i++)
            {
                SiteDic.Add(i + 128, new SiteData((byte) (i + 128)));
            }
        }

        public void SetServerData(BasePlayer playerData, SytaVia.TownData town)
        {
            UpdateTownLevelInfo(town.TownLevel, town.TownExp);

            ShieldExpireTime = town.ShieldExpireTime;
            LastUpdateSequence = town.LastUpdateSequence;

            var mainSiteCount = playerData.GetMaxSiteCount();
            // Sites are rebuilt only when they are missing or their count no longer matches the
            // player's total, so on later calls the existing SiteData and BuildingData objects are
            // reused and updated in place.
            if (SiteDic == null || SiteDic.Count != playerData.GetAllSiteCount())
            {
                CreateEmptySites(mainSiteCount, playerData.GetMaxSubSiteCount());
            }

            // With no building map from the server, every site is left empty rather than keeping
            // stale buildings.
            if (town.BuildingMap == null)
            {
                Debug.LogError("<color=red>SiteList is null.</color>");

                CreateEmptySites(mainSiteCount, playerData.GetMaxSubSiteCount());
            }
            else
            {
                // Iterates the list view of the dictionary so each site is updated in place; the
                // server map is looked up by the site's own index, not by its list position.
                var siteDataList = SiteDic.List;
                for (var i = 0; i < siteDataList.Count; i++)
                {
                    var site = siteDataList[i];

                    if (town.BuildingMap.ContainsKey(site.Index))
                    {
                        var building = town.BuildingMap[site.Index];
                        // A site present in the server map is treated as opened and has its
                        // building copied through SetServerdata; sites absent from the map are
                        // reset to an empty building and keep their index.
                        var siteData = new SytaVia.SiteData
                        {
                            Building = building,
                            Index = site.Index,
                            Opened = true
                        };

                        siteDataList[i].SetServerdata(siteData);
                    }
                    else
                    {
                        siteDataList[i].Reset(site.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the new level and experience. The market achievement is reported only when the
        /// level actually changes and this object is the town data of the current local player, so
        /// clones and other players' towns do not trigger it.
        /// </summary>
        public void UpdateTownLevelInfo(int townLevel, int townExp)
        {
            if (TownLevel != townLevel && Player.Instance != null && Player.Instance.GetPcData().TownData == this)
            {
                MarketAchievementManager.Instance.SetAchievement(MarketAchievementType.TOWN_LEVEL, townLevel);
            }

            TownLevel = (M2Short)townLevel;
            TownExp = (M2Int)townExp;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public void SetShieldExpireTime(DateTime expireTime)
        {
            ShieldExpireTime = expireTime;
        }
    }

    /// <summary>
    /// Clone is shallow, so a cloned site still points at the same BuildingData.
    /// </summary>
    public class SiteData : ICloneable
    {
        public M2Byte Index;
        public BuildSpotType Type;
        public BuildingData Building;

        public SiteData(byte index)
        {
            Reset(index);
        }

        public SiteData(SytaVia.SiteData site)
        {
            SetServerdata(site);
        }

        /// <summary>
        /// Puts the site back to an empty NONE-category building. The spot type ends up decided
        /// only by the index: MAIN below 128 and SUB from 128 upward.
        /// </summary>
        public void Reset(byte index)
        {
            Index = (M2Byte)index;
            Building = new BuildingData(index);
            Type = GBuildingHelper.GetBuildSpotTypeByServerIndex(Index);
            if (Index < 128)
            {
                Type = BuildSpotType.MAIN;
            }
            else
            {
                Type = BuildSpotType.SUB;
            }
        }

        /// <summary>
        /// Keeps the existing BuildingData object when there is one and overwrites its fields, so
        /// any references held to that building see the new server values.
        /// </summary>
        public void SetServerdata(SytaVia.SiteData site)
        {
            Index = (M2Byte)site.Index;
            if (Building == null)
            {
                Building = new BuildingData(site.Building);
            }
            else
            {
                Building.SetServerData(site.Building);
            }
            if (Index < 128)
            {
                Type = BuildSpotType.MAIN;
            }
            else
            {
                Type = BuildSpotType.SUB;
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Clone is shallow, so CraftList and CraftDeckList are shared between a clone and its source.
    /// </summary>
    public class BuildingData : ICloneable
    {
        public BuildingCategory Category;
        public M2Byte SiteIndex;
        public M2Int BuildingTableId;
        public M2Short Level;
        public M2Short ColorTableIdA;
        public M2Short ColorIndexA;
        public M2Short ColorTableIdB;
        public M2Short ColorIndexB;
        public BuildingState State;
        public DateTime StateEndTime;
        public M2Int WorkNumberId; // 채굴기,신전 고유 번호

        // 기능 건물 제작 정보
        public List<BuildingProduction> CraftList; // 제작중인 값
        public List<List<BuildingProduction>> CraftDeckList = new List<List<BuildingProduction>>(); // 타입별로 정렬된 제작중인 값
        public DateTime AllCraftFinishTime; // 모든 제작 완료 예정 시간
        public DateTime CraftOnceEndTime; // 한 제작별 완료 예정 시간
        public M2Int CraftCount = (M2Int)0;


        /// <summary>
        /// Creates an empty building for a site, with category NONE and table id 0.
        /// </summary>
        public BuildingData(byte index)
        {
            Category = BuildingCategory.NONE;
            SiteIndex = (M2Byte)index;
            BuildingTableId = (M2Int)0;
        }

        public BuildingData(BuildingDataBase building)
        {
            SetServerData(building);
        }

        /// <summary>
        /// Copies every server field into the M2 wrapper types, then regroups the craft queue.
        /// </summary>
        public void SetServerData(BuildingDataBase building)
        {
            Level = (M2Short)building.Level;
            Category = building.Category;
            SiteIndex = (M2Byte)building.SiteIndex;
            BuildingTableId = (M2Int)building.BuildingTableId;
            ColorTableIdA = (M2Short)building.ColorTableIdA;
            ColorIndexA = (M2Short)building.ColorIndexA;
            ColorTableIdB = (M2Short)building.ColorTableIdB;
            ColorIndexB = (M2Short)building.ColorIndexB;
            State = building.State;
            StateEndTime = building.StateEndTime;
            WorkNumberId = (M2Int)building.BuildingSearchId;
            SortProductList();

            // EMPTY 이 아닌데 BuildingID가 없음
            if (building.Category != BuildingCategory.NONE && building.BuildingTableId == 0)
            {
                // When a non-empty building arrives without a table id, the id is recovered by
                // looking up the building table by the category's enum name, and the problem is
                // logged.
                var data = M2TableDB.Building.GetDataByNAME(building.Category.ToString());
                BuildingTableId = data.ID;
                Debug.LogError("Server Error - BuildingTableId is null");
            }
        }

        /// <summary>
        /// Splits CraftList into runs of consecutive entries with the same CraftTableId. For ids 5,
        /// 5, 7 the deck becomes [[5, 5], [7]], CraftCount is 3, CraftOnceEndTime is the first
        /// entry's end time and AllCraftFinishTime is the last one's. A later 5 after the 7 would
        /// start a third group, since only neighbouring entries are merged.
        /// </summary>
        public void SortProductList()
        {
            CraftDeckList.Clear();
            CraftCount = (M2Int)0;

            // Without a queue, both end times fall back to DateTime.MinValue and the count stays
            // zero.
            if (CraftList == null)
            {
                CraftOnceEndTime = DateTime.MinValue;
                AllCraftFinishTime = DateTime.MinValue;
                return;
            }

            int nowCraftTypeTableId = 0;

            List<BuildingProduction> sortedCraftList = new List<BuildingProduction>();
            for (int i = 0; i < CraftList.Count; i++)
            {
                // An entry matching the current run is appended to the run already stored in
                // CraftDeckList, because that list object was added to the deck by reference.
                if (nowCraftTypeTableId == CraftList[i].CraftTableId)
                {
                    sortedCraftList.Add(CraftList[i]);
                }

                // A different id starts a new list, which is added to the deck at once and then
                // filled by the matching entries that follow.
                if (nowCraftTypeTableId == 0 || nowCraftTypeTableId != CraftList[i].CraftTableId)
                {
                    sortedCraftList = new List<BuildingProduction>();

                    nowCraftTypeTableId = CraftList[i].CraftTableId;
                    sortedCraftList.Add(CraftList[i]);

                    CraftDeckList.Add(sortedCraftList);
                }

                CraftCount++;

                AllCraftFinishTime = CraftList[i].EndTime;
            }

            if (CraftList.Count > 0)
            {
                CraftOnceEndTime = CraftList[0].EndTime;
            }
        }

        public bool HasCraftingItem()
        {
            return CraftList != null && CraftList.Count > 0;
        }

        /// <summary>
        /// Looks up the static table row for this building by its table id.
        /// </summary>
        public Building_Data GetTableData()
        {
            return M2TableDB.Building.GetDataByID(BuildingTableId);
        }

        /// <summary>
        /// Resolves the level table row for this building first, then picks the function row of the
        /// requested kind from it.
        /// </summary>
        public Building_Function_Data GetFunctionTableData(BuildingFunctionKind kind)
        {
            return GBuildingHelper.GetBuildingFuncTableData(GBuildingHelper.GetBuildingLevelTableData(this), kind);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Snapshot of the values shown after a town level-up; the current level, name and experience
    /// are read from the player data at construction time, and the rest is passed in.
    /// </summary>
    public class TownLevelUpData
    {
        public int BeforeTownLevel;
        public int TownLevel;
        public string TownName;
        public string TownLevelName;
        public int TownExp;
        public int TownRequireExp;
        public int AddedMaxAp;
        public int AddedMaxInventory;
        public string AddEffect;
        public int AddEffectValue;
        public int RecoveryAp;

        public TownLevelUpData(int beforeTownLevel, int addedMaxAp, int addedMaxInventory, string addEffect, int addEffectValue, int recoveryAp, BasePlayer playerData)
        {
            BeforeTownLevel = beforeTownLevel;
            TownLevel = playerData.TownLevel;
            TownName = playerData.TownName;
            // The level name and required experience come from the table row of the new level, not
            // the previous one.
            Town_Level_Data data = M2TableDB.Town_Level.GetDataByLEVEL(TownLevel);
            TownLevelName = M2Util.OutputString(data.STRING, StringType.NORMAL, true);
            TownExp = (int)playerData.TownExp;
            TownRequireExp = (int)data.REQUIRE_EXP;
            AddedMaxAp = addedMaxAp;
            AddedMaxInventory = addedMaxInventory;
            AddEffect = addEffect;
            AddEffectValue = addEffectValue;
            RecoveryAp = recoveryAp;
        }
    }

    /// <summary>
    /// Holds search rewards keyed by their position in the server list.
    /// </summary>
    public class SearchResultData
    {
        public List<int, RewardObject> SearchResultList = new List<int, RewardObject>();
        public DateTime SearchResultExpiredTime = DateTime.MinValue;

        public SearchResultData(List<RewardObject> resultList, DateTime expiredTime)
        {
            // A null list leaves the result empty, with the expiry at DateTime.MinValue.
            if (resultList == null) return;

            for (var i = 0; i < resultList.Count; i++)
            {
                SearchResultList.Add(i, resultList[i]);
            }

            SearchResultExpiredTime = expiredTime;
        }
    }
}
