/*
 * Helpers for the town battle mode. They turn the level controller's town HP into a destruction
 * rate and map it to a star level through the shared clear-point thresholds. They also sum
 * building reward values and gather plunder info from the battle zone's main and sub building
 * lists, and total building skill bonuses for the local player and the enemy, keyed by stat and
 * formula. Several methods read static state on GBattleZoneHelper and Player, so that state must
 * be filled before they are called.
 */
using System.Collections.Generic;
using UnityEngine;

using SytaVia;

/// <summary>
/// Defines the <see cref="GTownBattleHelper" />
/// </summary>
public static class GTownBattleHelper
{
    #region 필드

    /// <summary>
    /// Static slot shared by all callers; nothing in this class assigns or reads it, so outside
    /// code decides its lifetime.
    /// </summary>
    public static PartySettingInfoData TempSavePartyInfoData;

    #endregion 필드

    #region 메서드

    public static int GetCurrentDestroyRate()
    {
        UnitStat stat = LevelController.Instance.TownBattleHPStat;

        // Damage dealt is MAX_HP minus CUR_HP. For example, max 1000 and current 250 passes 750
        // out of 1000 to the shared calculator.
        return SharedCalculator.GetTownBattleDestroyRate((stat.MAX_HP - stat.CUR_HP), stat.MAX_HP);
    }

    /// <summary>
    /// Scans the star thresholds from the last one down and returns the 1-based index of the first
    /// one the rate reaches. With thresholds [30, 60, 100] and a rate of 75, index 2 fails, index 1
    /// passes and 2 is returned; a rate under 30 returns 0.
    /// </summary>
    public static int GetClearLevel(int destoryRate)
    {
        var config = M2SharedConfig.Instance.TOWNBATTLE_CLEARPOINT_STAR;

        for (int i = config.Count - 1; i >= 0; --i)
            if (config[i] <= destoryRate)
                return i + 1;

        return 0;
    }

    /// <summary>
    /// Sums each main and sub building's level reward value, skipping a list that is null, then
    /// scales the sum by the last clear threshold.
    /// </summary>
    public static int GetBuildingDestroyMaxRewardCount()
    {
        int result = 0;
        if (GBattleZoneHelper.TownBattleMainBuildings != null)
        {
            for (int i = 0; i < GBattleZoneHelper.TownBattleMainBuildings.Count; ++i)
            {
                var buildingInfo = GBattleZoneHelper.TownBattleMainBuildings[i].BuildingData;
                Building_Data tableData = M2TableDB.Building.GetDataByID(buildingInfo.BuildingTableId);
                // The level row is looked up by the building's table name and its current level.
                Building_Level_Data buildingLVData = GBuildingHelper.GetBuildingLevelTableData(tableData.NAME, buildingInfo.Level);

                result += buildingLVData.TOWNBATTLE_REWARD_VALUE;
            }
        }

        if (GBattleZoneHelper.TownBattleSubBuildings != null)
        {
            for (int i = 0; i < GBattleZoneHelper.TownBattleSubBuildings.Count; ++i)
            {
                var buildingInfo = GBattleZoneHelper.TownBattleSubBuildings[i].BuildingData;
                Building_Data tableData = M2TableDB.Building.GetDataByID(buildingInfo.BuildingTableId);
                Building_Level_Data buildingLVData = GBuildingHelper.GetBuildingLevelTableData(tableData.NAME, buildingInfo.Level);

                result += buildingLVData.TOWNBATTLE_REWARD_VALUE;
            }
        }

        //* 파괴율이 100%일 때까지의 경우를 반환한다.
        var clearConfig = M2SharedConfig.Instance.TOWNBATTLE_CLEARPOINT_STAR;

        // Treats the last threshold as a percentage with integer division: a sum of 500 with a
        // last threshold of 80 gives 400.
        return result * clearConfig[clearConfig.Count - 1] / 100;
    }

    /// <summary>
    /// Star n maps to POINT_STAR[n - 1] in the current reward tier row, so getStar 2 returns
    /// POINT_STAR[1]. It returns 0 when the tier row is missing or the star is outside 1..Length.
    /// </summary>
    public static int GetTownBattlePointByLowerTier(int getStar)
    {
        var tableData = M2TableDB.Tier_TownBattle.GetDataByID(GBattleZoneHelper.TownBattleRewardTierTableId);
        if (tableData == null)
            return 0;

        for (int i = 0; i < tableData.POINT_STAR.Length; ++i)
            if (i + 1 == getStar)
                return tableData.POINT_STAR[i];

        return 0;
    }

    /// <summary>
    /// Expects both building lists to be non-null; main buildings' plunder entries come first, then
    /// sub buildings', and null entries are skipped.
    /// </summary>
    public static List<PlunderInfo> GetTownBattleStealList()
    {
        List<PlunderInfo> infoList = new List<PlunderInfo>();

        for (int i = 0; i < GBattleZoneHelper.TownBattleMainBuildings.Count; ++i)
            if (GBattleZoneHelper.TownBattleMainBuildings[i].PlunderInfo != null)
                infoList.Add(GBattleZoneHelper.TownBattleMainBuildings[i].PlunderInfo);

        for (int i = 0; i < GBattleZoneHelper.TownBattleSubBuildings.Count; ++i)
            if (GBattleZoneHelper.TownBattleSubBuildings[i].PlunderInfo != null)
                infoList.Add(GBattleZoneHelper.TownBattleSubBuildings[i].PlunderInfo);

        return infoList;
    }

    public static int GetTownBattleEnemyAverageCombatPower()
    {
        return GBattleZoneHelper.TownBattleTargetAverageCombatPower;
    }

    /// <summary>
    /// Yields a result only when the building's table SKILL_TYPE equals the requested type. It then
    /// reads the level row's BUFF skill and uses that skill's first effect (index 0) for the stat,
    /// formula and converted amount. Any failed check gives (NONE, None) with an amount of 0.
    /// </summary>
    static KeyValuePair<StatType, EffectFormulaType> GetTownBattleBuildingSkillInfo(BuildingSkillType type
                                                                                       , int buildingTableId
                                                                                       , BuildingCategory buildingCategory
                                                                                       , int buildingLevel
                                                                                       , out float amount)
    {
        var tableData = M2TableDB.Building.GetDataByID(buildingTableId);

        BuildingSkillType tableType = tableData.SKILL_TYPE.ToEnumFast(BuildingSkillType.NONE);
        if (tableType == type)
        {
            var buildingLVData = GBuildingHelper.GetBuildingLevelTableData(tableData.NAME, buildingLevel);

            var skillTableData = M2TableDB.Skill.GetDataByNAME(buildingLVData.BUFF);
            // An ID above 0 is taken to mean the named skill was found.
            if (skillTableData.ID > 0)
            {
                StatType effectStat = M2TablesExt.GetEffectTargetStatType(skillTableData, 0);
                if (effectStat != StatType.NONE)
                {
                    EffectFormulaType type_0 = M2TablesExt.GetEffectFormulaType(skillTableData, 0);
                    amount = GSkillHelper.GetSkillValueConvert(M2TablesExt.GetEffectAmount(skillTableData, 0, null), M2TablesExt.GetEffectFormulaType(skillTableData, 0));
                    return new KeyValuePair<StatType, EffectFormulaType>(effectStat, type_0);
                }
            }
        }

        amount = 0f;
        return new KeyValuePair<StatType, EffectFormulaType>(StatType.NONE, EffectFormulaType.None);
    }

    /// <summary>
    /// Totals LocalPlayerWin bonuses over all the player's buildings, keyed by (stat, formula).
    /// Only positive amounts count, and buildings sharing a key add up: two buildings giving 5 each
    /// to the same key give 10.
    /// </summary>
    public static PairKeyDictionary<StatType, EffectFormulaType, float> GetMyTownBattleBuildingSkillList()
    {
        var myBuildingSkillList = new PairKeyDictionary<StatType, EffectFormulaType, float>();
        List<M2Client.BuildingData> myBuildings = Player.Instance.GetBuildingList();
        for (int i = 0; i < myBuildings.Count; ++i)
        {
            float amount = 0f;
            var info = GetTownBattleBuildingSkillInfo(BuildingSkillType.LocalPlayerWin
                                                      , (int)myBuildings[i].BuildingTableId
                                                      , myBuildings[i].Category
                                                      , (short)myBuildings[i].Level
                                                      , out amount);

            if (amount > 0f)
            {
                if (!myBuildingSkillList.ContainsKey(info))
                    myBuildingSkillList[info] = amount;
                else
                    myBuildingSkillList[info] = myBuildingSkillList[info] + amount;
            }
        }

        return myBuildingSkillList;
    }

    /// <summary>
    /// Same totalling as for the local player, but with EnemyPlayerWin and over the enemy's main
    /// buildings only.
    /// </summary>
    public static PairKeyDictionary<StatType, EffectFormulaType, float> GetEnemyTownBattleBuildingSkillList()
    {
        var enemyBuildingSkillList = new PairKeyDictionary<StatType, EffectFormulaType, float>();
        for (int i = 0; i < GBattleZoneHelper.TownBattleMainBuildings.Count; ++i)
        {
            var building = GBattleZoneHelper.TownBattleMainBuildings[i];

            float amount = 0f;
            var info = GetTownBattleBuildingSkillInfo(BuildingSkillType.EnemyPlayerWin
                                                      , building.BuildingData.BuildingTableId
                                                      , building.BuildingData.Category
                                                      , building.BuildingData.Level
                                                      , out amount);

            if (amount > 0f)
            {
                if (!enemyBuildingSkillList.ContainsKey(info))
                    enemyBuildingSkillList[info] = amount;
                else
                    enemyBuildingSkillList[info] = enemyBuildingSkillList[info] + amount;
            }
        }

        return enemyBuildingSkillList;
    }

    public static TownBattle_NPC_Data GetTownBattleTutorialTableData()
    {
        // The tutorial row is chosen by the player's faction name as a string.
        return M2TableDB.TownBattle_NPC.GetDataByFACTION(Player.Instance.Faction.ToString());
    }

    public static float GetDeckSpawnCoolTime(int baseGrade)
    {
        // The grade is clamped to 1..6 and used as a 1-based index, so grade 9 reads element 5 and
        // grade 0 reads element 0.
        int index = Mathf.Clamp(baseGrade, 1, 6);
        float result = (float)M2SharedConfig.Instance.TOWNBATTLE_SPAWN_COOLTIME[index - 1]; 
        // A configured cooldown of zero or less falls back to 1.0.
        if (result <= 0.0f)
            result = 1.0f;

        return result;
    }

    #endregion 메서드
}
