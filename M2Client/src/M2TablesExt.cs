/*
 * Adds helpers over generated table rows: skill effect values scaled by power-up data, item
 * display fields, shop sale lists turned into page indexes, skill switch lookup by level, and the
 * battle field schedule. The battle field part keeps static state built once from the row marked
 * DEFAULT_SPOT, a state per weekday and a flag per hour, which SetDefaultBattleFieldSpotData can
 * override for the current day. The shop helpers all go through GetSaleDataListByShopCategoryType,
 * so the indexes they return are positions in its sorted list.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public static class M2TablesExt
{
    #region Skill_Data
    /// <summary>
    /// Returns 0 for an index outside EFFECT_BASE. With power-up data the base is scaled by a
    /// per-mille factor keyed by the effect's EFFECT entry, using integer division: base 333 with
    /// 1100 gives 333 * 1100 / 1000 = 366, the fraction dropped.
    /// </summary>
    public static int GetEffectAmount(this Skill_Data data, int effectIndex = 0, M2Client.SkillPowerUpData powerUpData = null)
    {
        if (effectIndex < 0 || effectIndex >= data.EFFECT_BASE.Length)
        {
            return 0;
        }

        if (powerUpData == null)
        {
            return data.EFFECT_BASE[effectIndex];
        }

        return (data.EFFECT_BASE[effectIndex] * powerUpData.GetEffectAmountPermil(data.EFFECT[effectIndex])) / 1000;
    }
    
    /// <summary>
    /// Unlike the amount, the rate is raised additively: a base rate of 50 with an extra 10 from
    /// the power-up gives 60.
    /// </summary>
    public static int GetEffectRate(this Skill_Data data, int effectIndex, M2Client.SkillPowerUpData powerUpData = null)
    {
        if (effectIndex < 0 || effectIndex >= data.EFFECT_RATE.Length)
        {
            return 0;
        }

        if (powerUpData == null)
        {
            return data.EFFECT_RATE[effectIndex];
        }

        return data.EFFECT_RATE[effectIndex] + powerUpData.GetAdditionalEffectRate(data.EFFECT[effectIndex]);
    }

    /// <summary>
    /// Converts the EFFECT_STAT text with ToEnumFast, passing 0 as the fallback; an index outside
    /// the array also gives 0.
    /// </summary>
    public static StatType GetEffectTargetStatType(this Skill_Data data, int effectIndex)
    {
        if (effectIndex < 0 || effectIndex >= data.EFFECT_STAT.Length)
        {
            return 0;
        }

        if (data.EFFECT_STAT.Length <= 0)
        {
            return 0;
        }

        return data.EFFECT_STAT[effectIndex].ToEnumFast<StatType>(0);
    }

    /// <summary>
    /// Works like GetEffectTargetStatType but uses RESET both for an out-of-range index and as the
    /// conversion fallback.
    /// </summary>
    public static EffectFormulaType GetEffectFormulaType(this Skill_Data data, int effectIndex)
    {
        if (effectIndex < 0 || effectIndex >= data.EFFECT_TYPE.Length)
        {
            return EffectFormulaType.RESET;
        }

        if (data.EFFECT_TYPE.Length <= 0)
        {
            return EffectFormulaType.RESET;
        }

        return data.EFFECT_TYPE[effectIndex].ToEnumFast<EffectFormulaType>(EffectFormulaType.RESET);
    }
    #endregion


    #region Item_Data
    /// <summary>
    /// Maps NEUTRAL to the local player's faction when a player exists; any other faction, or no
    /// player, passes through unchanged.
    /// </summary>
    private static Faction GetConvertFaction(Faction faction)
    {
        if (faction == Faction.NEUTRAL && Player.Instance != null)
        {
            return Player.Instance.Faction;
        }

        return faction;
    }

    public static string GetMeshName(this Item_Data data)
    {
        return data.MESH;
    }

    public static string GetMeshColor(this Item_Data data)
    {
        return data.MESH_COLOR;
    }

    public static string GetMeshColor2(this Item_Data data)
    {
        return data.MESH_COLOR2;
    }

    public static string GetIconName(this Item_Data data)
    {
        return data.ICON;
    }
    #endregion


    #region NPC_Class_Data
    /// <summary>
    /// Exact, case-sensitive comparison against the TYPE column text.
    /// </summary>
    public static bool IsMonsterNpc(this NPC_Class_Data data)
    {
        return data.TYPE == "MONSTER";
    }
    #endregion


    #region Sale Data - Shop Ui, 상점 Ui에서 결제 Index
    /// <summary>
    /// Returns the position in the sorted sale list of the first entry whose reward item has the
    /// given category, or 0 when none does, so a miss and a match at the first slot look the same.
    /// </summary>
    static public int GetPaymentIndex(ShopCategoryType type, SytaVia.ItemCategory category)
    {
        List<SaleDataBase> saleDataList = GetSaleDataListByShopCategoryType(type);
        for (int i = 0; i < saleDataList.Count; ++i)
        {
            // Entries of any other shop type keep reward id 0 and match only if the item table has
            // a row with that id.
            int rewardId = 0;
            if (saleDataList[i].ShopType == SytaVia.ShopType.CashShop)
            {
                var tempData = saleDataList[i] as SaleCashData;
                rewardId = tempData.RewardId;
            }
            else if (saleDataList[i].ShopType == ShopType.GAME)
            {
                var tempData = saleDataList[i] as SaleCoinData;
                rewardId = tempData.RewardId;
            }
            Item_Data itemRowData = null;
            // Entries whose reward id has no item row are skipped.
            if (M2TableDB.Item.rowsByID.TryGetValue(rewardId, out itemRowData))
            {
                SytaVia.ItemCategory itemCategory = itemRowData.CATEGORY.ToEnumFast<SytaVia.ItemCategory>(SytaVia.ItemCategory.NONE);
                if (itemCategory == category)
                {
                    return i;
                }
            }
        }

        return 0;
    }


    /// <summary>
    /// Same index rule by sale id: the first entry with that Id, else 0.
    /// </summary>
    static public int GetPaymentIndex(ShopCategoryType type, int saleDataId)
    {
        List<SaleDataBase> saleDataList = GetSaleDataListByShopCategoryType(type);

        for (int i = 0; i < saleDataList.Count; ++i)
        {
            if (saleDataList[i].Id == saleDataId)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Opens the coin or cash shop on its EXPIRE tab at the first sale entry whose reward item's
    /// TOWN_SET equals expireString; the page kind follows the entry's ShopType, and the callback
    /// is handed on in the page data.
    /// </summary>
    static public void GetExpirePaymentString(ShopCategoryType type, string expireString, Action onDisableDeleagate = null)
    {
        List<SaleDataBase> saleDataList = GetSaleDataListByShopCategoryType(type);
        for (int i = 0; i < saleDataList.Count; ++i)
        {
            if (saleDataList[i].ShopType == ShopType.GAME)
            {
                var tempData = saleDataList[i] as SaleCoinData;
                Item_Data tempRowItem = M2TableDB.Item.GetDataByID(tempData.RewardId);

                if (tempRowItem.TOWN_SET == expireString)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_CoinShop);

                    var pageParam = new PageCoinShop.PageData(ShopCategoryType.EXPIRE, i, onDisableDeleagate);
                    M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, pageParam);

                    return;
                }
            }
            else if (saleDataList[i].ShopType == SytaVia.ShopType.CashShop)
            {
                var tempData = saleDataList[i] as SaleCashData;
                Item_Data tempRowItem = M2TableDB.Item.GetDataByID(tempData.RewardId);

                if (tempRowItem.TOWN_SET == expireString)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

                    var pageParam = new PageCashShop.PageData(ShopCategoryType.EXPIRE, i, onDisableDeleagate);
                    M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageParam);
                    
                    return;
                }
            }
        }

        // With no entries at all the cash shop opens on EXPIRE at index 0; with entries but no
        // TOWN_SET match, nothing opens.
        if (saleDataList.Count == 0)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);

            var pageParam = new PageCashShop.PageData(ShopCategoryType.EXPIRE, 0, onDisableDeleagate);
            M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageParam);
        }
    }

    /// <summary>
    /// Builds the sale list for one shop tab: CASH draws from the cash sale table and the item tabs
    /// from the coin sale table, each filtered by UICategory equal to the tab; any other tab gives
    /// an empty list. The result is sorted by SortIndex ascending.
    /// </summary>
    static private List<SaleDataBase> GetSaleDataListByShopCategoryType(ShopCategoryType type)
    {
        List<SaleDataBase> saleDataList = new List<SaleDataBase>();
        switch (type)
        {
            case ShopCategoryType.CASH:
                {
                    var saleDataCashList = TableDataMgr.Instance.SaleCashTable.GetEnumerator();
                    while (saleDataCashList.MoveNext())
                    {
                        var data = saleDataCashList.Current.Value;
                        if (data.UICategory == type)
                        {
                            saleDataList.Add(data);
                        }
                    }
                }
                break;
            case ShopCategoryType.FAVORITE:
            case ShopCategoryType.WEAPON:
            case ShopCategoryType.ARMOR:
            case ShopCategoryType.AMULET:
            case ShopCategoryType.POTION:
            case ShopCategoryType.FASHION:
            case ShopCategoryType.MATERIAL:
            case ShopCategoryType.INSUMSOURCE:
            case ShopCategoryType.ENCHANTSTONE:
            case ShopCategoryType.UPGRADEITEM:
            case ShopCategoryType.UPSTONE:
            case ShopCategoryType.DOWNSTONE:
            case ShopCategoryType.BARSTONE:
            case ShopCategoryType.ETC:
                {
                    var saleDataCoinList = TableDataMgr.Instance.SaleCoinTable.GetEnumerator();
                    while (saleDataCoinList.MoveNext())
                    {
                        var data = saleDataCoinList.Current.Value;
                        if (data.UICategory == type)
                        {
                            saleDataList.Add(data);
                        }
                    }
                }
                break;
            // EXPIRE also keeps only costume rewards whose town set faction is ANY or the player's
            // own faction.
            case ShopCategoryType.EXPIRE:
                {
                    var saleDataCoinList = TableDataMgr.Instance.SaleCoinTable.GetEnumerator();
                    while (saleDataCoinList.MoveNext())
                    {
                        var data = saleDataCoinList.Current.Value;
                        if (data.UICategory == type)
                        {
                            Item_Data tempRowItem = M2TableDB.Item.GetDataByID(data.RewardId);
                            var tempCategory = tempRowItem.CATEGORY.ToEnumFast<SytaVia.ItemCategory>(SytaVia.ItemCategory.NONE);
                            if (tempCategory == SytaVia.ItemCategory.COSTUME)
                            {
                                Town_Set_Data townSetData = M2TableDB.Town_Set.GetDataByNAME(tempRowItem.TOWN_SET);
                                var tempFraction = townSetData.FACTION.ToEnumFast<Faction>(Faction.ANY);
                                if (tempFraction == SytaVia.Faction.ANY || tempFraction == Player.Instance.Faction)
                                {
                                    saleDataList.Add(data);
                                }
                            }
                        }
                    }
                }
                break;
        }

        Comparison<SaleDataBase> sortComparison;
        sortComparison = delegate (SaleDataBase x, SaleDataBase y)
        {
            return x.SortIndex.CompareTo(y.SortIndex);
        };

        // List.Sort is not stable, so entries sharing a SortIndex may come out in any order among
        // themselves.
        saleDataList.Sort(sortComparison);

        return saleDataList;
    }
    #endregion


    #region SKILL - SWITCH
    /// <summary>
    /// Scans REQUIRE_LEVEL from the end and returns the skill of the highest slot whose level is
    /// non-zero and at most level. E.g. levels {1, 10, 20, 0} with level 15 give slot 1 and
    /// requireLevel 10; the trailing 0 is skipped.
    /// </summary>
    public static string GetSkill(this Skill_Switch_Data data, int level, out int requireLevel)
    {
        for (int i = data.REQUIRE_LEVEL.Length - 1; i >= 0; --i)
        {
            if (data.REQUIRE_LEVEL[i] != 0 && data.REQUIRE_LEVEL[i] <= level)
            {
                requireLevel = data.REQUIRE_LEVEL[i];
                return data.SKILL[i];
            }
        }

        // When no slot qualifies, such as level 0 against {1, 10}, slot 0 is returned with its own
        // required level even though it is not yet reached.
        requireLevel = data.REQUIRE_LEVEL[0];
        return data.SKILL[0];
    }
    #endregion


    #region 전투 필드
    /// <summary>
    /// Declaration order gives NONE 0, PLAY 1 and PICK 2; the server value in
    /// SetDefaultBattleFieldSpotData is cast on these numbers.
    /// </summary>
    private enum BattleFieldState
    {
        NONE,
        PLAY,
        PICK,
    }
    /// <summary>
    /// Maps each weekday to the default spot's state; it stays empty until a DEFAULT_SPOT row is
    /// found.
    /// </summary>
    private static Dictionary<DayOfWeek, BattleFieldState> mDefaultBattleFieldStateDic = new Dictionary<DayOfWeek, BattleFieldState>();
    /// <summary>
    /// Index is the hour 0 to 23; true means that hour falls in an open window.
    /// </summary>
    private static bool[] mDefaultBattleFieldPlayHourArray = new bool[24];

    // 전투 필드의 DEFAULT 스팟은 하나이어야 하고 이를 기준으로 타임 체크
    private static void CheckBattleFieldSpotData()
    {
        // An empty dictionary means not yet built; if no row is marked DEFAULT_SPOT it stays empty
        // and the table is scanned again on every call.
        if (mDefaultBattleFieldStateDic.Count == 0)
        {
            var tableData = M2TableDB.Battle_Field_Spot.Rows;
            foreach (Battle_Field_Spot_Data row in tableData)
            {
                if (row.DEFAULT_SPOT.ToBoolIgnoreCase())
                {
                    // A second DEFAULT_SPOT row would make Add throw, as these days are already
                    // present.
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Sunday, row.OPEN_SUN.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Monday, row.OPEN_MON.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Tuesday, row.OPEN_TUE.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Wednesday, row.OPEN_WED.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Thursday, row.OPEN_THU.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Friday, row.OPEN_FRI.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));
                    mDefaultBattleFieldStateDic.Add(DayOfWeek.Saturday, row.OPEN_SAT.ToEnumFast<BattleFieldState>(BattleFieldState.NONE));

                    List<int> openTimeArray = new List<int>();
                    openTimeArray.Add(row.OPEN_TIME1);
                    openTimeArray.Add(row.OPEN_TIME2);
                    openTimeArray.Add(row.OPEN_TIME3);
                    openTimeArray.Add(row.OPEN_TIME4);
                    openTimeArray.Add(row.OPEN_TIME5);

                    List<int> closeTimeArray = new List<int>();
                    closeTimeArray.Add(row.CLOSE_TIME1);
                    closeTimeArray.Add(row.CLOSE_TIME2);
                    closeTimeArray.Add(row.CLOSE_TIME3);
                    closeTimeArray.Add(row.CLOSE_TIME4);
                    closeTimeArray.Add(row.CLOSE_TIME5);

                    List<int> tempPlayHourArray = new List<int>();
                    
                    // An hour is on when it lies within any of the five windows, both ends
                    // included: open 20 and close 22 mark hours 20, 21 and 22.
                    for (int i = 0; i < mDefaultBattleFieldPlayHourArray.Length; i++)
                    {
                        mDefaultBattleFieldPlayHourArray[i] = false;

                        for (int j = 0; j < openTimeArray.Count; j++)
                        {
                            if (i >= openTimeArray[j] && i <= closeTimeArray[j])
                            {
                                mDefaultBattleFieldPlayHourArray[i] = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    // 전투 필드 테이블 데별 데이터 세팅 (S->C)
    public static void SetDefaultBattleFieldSpotData(int param)
    {
        // Overrides only today's entry, and only once the default spot data has filled the
        // dictionary; param is cast straight to the enum.
        CheckBattleFieldSpotData();

        DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();
        DayOfWeek tempDayOfWeek = currentTime.DayOfWeek;
        if (mDefaultBattleFieldStateDic.ContainsKey(tempDayOfWeek) == true)
        {
            mDefaultBattleFieldStateDic[tempDayOfWeek] = (BattleFieldState)param;
        }
    }

    // 유저 선택 타임 기준
    public static bool IsBattleFieldSelectTime()
    {
        // True on a PICK day for the whole day, whatever the hour.
        CheckBattleFieldSpotData();

        DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();
        DayOfWeek tempDayOfWeek = currentTime.DayOfWeek;
        BattleFieldState tempState = BattleFieldState.NONE;
        mDefaultBattleFieldStateDic.TryGetValue(tempDayOfWeek, out tempState);

        return (tempState == BattleFieldState.PICK);
    }

    // 전투 필드 지도 입장 기준
    public static bool IsBattleFieldPlayTime()
    {
        // Needs a PLAY day and the current hour marked in the hour flags; any other day state
        // gives false.
        CheckBattleFieldSpotData();

        DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();
        DayOfWeek tempDayOfWeek = currentTime.DayOfWeek;
        int tempCurrentHour = currentTime.Hour;
        BattleFieldState tempState = BattleFieldState.NONE;
        mDefaultBattleFieldStateDic.TryGetValue(tempDayOfWeek, out tempState);

        bool isPlayTime = false;
        if (tempState == BattleFieldState.PLAY)
        {
            // Hour is 0 to 23, inside the 24-entry array.
            isPlayTime = mDefaultBattleFieldPlayHourArray[tempCurrentHour];
        }

        return isPlayTime;
    }

    // 현재 전투 필드 단계의 문구와 그 단계가 바뀌는 시각. 단계가 없으면 false
    public static bool GetBattleFieldStateTimeString(DateTime now, out M2StrID strId, out DateTime next)
    {
        // Looks at today and the next six days in order and reports the first phase found. Example
        // with hours 20 to 22 marked on a PLAY day: at 18:10 the start is today 20:00; at 21:30
        // the end is 23:00; at 23:15 today yields nothing and the scan moves on.
        CheckBattleFieldSpotData();

        // These values are what the caller sees when the method returns false.
        strId = M2StrID.LANGUAGE_TYPE;
        next = DateTime.MinValue;
        for (int day = 0; day < 7; day++)
        {
            DateTime date = now.Date.AddDays(day);
            BattleFieldState state = BattleFieldState.NONE;
            mDefaultBattleFieldStateDic.TryGetValue(date.DayOfWeek, out state);
            if (state == BattleFieldState.PICK)
            {
                // Picking lasts the whole day.
                strId = (day == 0) ? M2StrID.GUILD_WAR_PICK_REMAIN_TIME : M2StrID.GUILD_WAR_PICK_WAIT_REMAIN_TIME;
                // Today's picking ends at the next midnight; a later picking day starts at its own
                // midnight.
                next = (day == 0) ? date.AddDays(1) : date;
                return true;
            }
            if (state == BattleFieldState.PLAY)
            {
                // Later days are searched from midnight, today from the current hour.
                int hour = (day == 0) ? now.Hour : 0;
                if (day == 0 && mDefaultBattleFieldPlayHourArray[hour])
                {
                    // In play hours: the phase ends at the first hour that is not marked.
                    while (hour < 24 && mDefaultBattleFieldPlayHourArray[hour])
                        hour++;
                    strId = M2StrID.GUILD_WAR_PLAY_END_REMAIN_TIME;
                    next = date.AddHours(hour);
                    return true;
                }
                // Skips unmarked hours to find the next start; reaching 24 means no start remains
                // on this day.
                while (hour < 24 && !mDefaultBattleFieldPlayHourArray[hour])
                    hour++;
                if (hour < 24)
                {
                    strId = M2StrID.GUILD_WAR_PLAY_START_BATTLE_REMAIN_TIME;
                    next = date.AddHours(hour);
                    return true;
                }
            }
        }
        return false;
    }
    #endregion 전투 필드
}
