/*
 * Answers questions about stages and spots from the game tables and the player's progress, builds
 * localized names for them, and prepares stage entry from the server's enter-stage answers. The
 * spot lookups read only mOpenSpotDataList, a static cache of spots flagged OPEN that
 * InitOpenSpotDataList fills; until that runs, every spot lookup fails and the methods built on
 * them return empty strings, nulls, zeros or -1. Stage rows link to spots by the stage's SPOT
 * name, and spots list their stages in the STAGE_ array, so a stage's position in a spot is found
 * by scanning that array for the stage's NAME. The three Setting...PacketInfo methods copy packet
 * data into GBattleZoneHelper and Player, then all end in LoadStageData, which hands the stage to
 * WorldMgr.
 */
using M2;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class GStageHelper
{
    /// <summary>
    /// Cache of the spot rows whose OPEN column is true, kept in M2TableDB.Spot.rowsByID
    /// enumeration order; InitOpenSpotDataList clears and refills it, and every TryGetOpenSpotData
    /// and TryGetOpenSpotDataList overload searches only this list.
    /// </summary>
    private static List<Spot_Data> mOpenSpotDataList = new List<Spot_Data>();

    /// <summary>
    /// Treats a null, empty or zero-like name as cleared and returns true; a name with no valid
    /// stage row is logged and returns false; otherwise the answer comes from the player's clear
    /// record for that row's ID.
    /// </summary>
    public static bool IsClearStage(string stageName)
    {
        if (StringExt.IsNullOrEmtpyOrZero(stageName))
        {
            return true;
        }

        var stageTableData = M2TableDB.Stage.GetDataByNAME(stageName);
        // A row whose ID is not positive is treated as a missing stage.
        if (stageTableData.ID <= 0)
        {
            Debug.LogErrorFormat("스테이지테이블 데이터가 없습니다. stageName : {0}", stageName);
            return false;
        }

        return Player.Instance.IsClearStage(stageTableData.ID);
    }


    public static bool IsClearStage(int stageId)
    {
        return Player.Instance.IsClearStage(stageId);
    }

    /// <summary>
    /// Returns true only when the player's recorded clear level for the stage is 3 or higher.
    /// </summary>
    public static bool IsClearStageByMaxClearLevel(int stageId)
    {
        int clearLevel = Player.Instance.GetStageClearLevel(stageId);
        return clearLevel >= 3;
    }

    /// <summary>
    /// Finds the stage whose STAGE_INDEX is one above this stage's, scanning every stage row; for
    /// example STAGE_INDEX 5 looks for the row with 6. If the stage has no positive STAGE_INDEX, or
    /// no row holds the next index, the same stageId comes back, so callers cannot tell "no next
    /// stage" apart from a stage that is not indexed.
    /// </summary>
    public static int GetNextStageIdByNormalStage(int stageId)
    {
        var stageTable = M2TableDB.Stage.GetDataByID(stageId);

        if (stageTable.STAGE_INDEX <= 0)
        {
            return stageId;
        }

        int targetStageIndex = stageTable.STAGE_INDEX + 1;

        // Linear scan over all rows; the first row found with the target index wins, in dictionary
        // enumeration order.
        foreach (var pair in M2TableDB.Stage.rowsByID)
        {
            if (targetStageIndex == pair.Value.STAGE_INDEX)
            {
                return pair.Key;
            }
        }

        return stageId;
    }

    /// <summary>
    /// Zero or negative ids return 0 without a table lookup; otherwise the result is 0 when the
    /// stage's spot is missing or not open.
    /// </summary>
    public static int GetSpotTableId(int stageTableId)
    {
        if (stageTableId > 0)
        {
            var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);
            return GetSpotTableId(stageTableData);
        }

        return 0;
    }

    /// <summary>
    /// The -1 and 0 cases return early; any id that is not an open spot also yields an empty
    /// string.
    /// </summary>
    public static string GetSpotType(int spotId)
    {
        if (spotId == -1 || spotId == 0)
        {
            return string.Empty;
        }

        Spot_Data spotData;
        if (TryGetOpenSpotData(spotId, out spotData))
        {
            return spotData.SPOT_TYPE;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns -1 when the id is not an open spot, so -1 is the "no spot" value here, unlike
    /// GetSpotTableIndex, which returns 0.
    /// </summary>
    public static int GetSpotIndex(int spotId)
    {
        Spot_Data spotData;
        if (TryGetOpenSpotData(spotId, out spotData))
        {
            return spotData.SPOT_INDEX;
        }

        return -1;
    }

    public static int GetSpotIndex(string spotName)
    {
        Spot_Data spotData;
        if (!TryGetOpenSpotData(spotName, out spotData))
        {
            return -1;
        }

        return spotData.SPOT_INDEX;
    }

    /// <summary>
    /// Goes through GetSpotTableData, so a stage whose SPOT is blank or names a closed spot gives
    /// 0.
    /// </summary>
    public static int GetSpotTableId(Stage_Data data)
    {
        var spotTableData = GetSpotTableData(data);

        if(spotTableData == null)
        {
            return 0;
        }

        return spotTableData.ID;
    }

    /// <summary>
    /// Returns the spot's SPOT_INDEX, or 0 when the stage has no open spot; GetStageNameWithSpot
    /// and GetLimitEventSpotName print this value directly.
    /// </summary>
    public static int GetSpotTableIndex(Stage_Data data)
    {
        var spotTableData = GetSpotTableData(data);

        if (spotTableData == null)
        {
            return 0;
        }

        return spotTableData.SPOT_INDEX;
    }

    /// <summary>
    /// -1 and 0 are rejected before the table lookup and give null.
    /// </summary>
    public static Spot_Data GetSpotTableData(int stageId)
    {
        if(stageId == -1 || stageId == 0)
        {
            return null;
        }

        var stageTableData = M2TableDB.Stage.GetDataByID(stageId);
        return GetSpotTableData(stageTableData);
    }

    /// <summary>
    /// Resolves the stage's SPOT name through the open-spot cache, so a spot that exists in the
    /// table but is not open is reported as null just like a missing one.
    /// </summary>
    public static Spot_Data GetSpotTableData(Stage_Data stageTableData)
    {
        Spot_Data spotData;
        if (!StringExt.IsNullOrEmtpyOrZero(stageTableData.SPOT) && TryGetOpenSpotData(stageTableData.SPOT, out spotData))
        {
            return spotData;
        }
        return null;
    }

    /// <summary>
    /// Looks up the difficulty row by the spot's DIFFICULTY name; callers check that name for blank
    /// values before they call this.
    /// </summary>
    public static Stage_Difficulty_Data GetDifficultyData(Spot_Data data)
    {
        return M2TableDB.Stage_Difficulty.GetDataByNAME(data.DIFFICULTY);
    }

    public static Stage_Difficulty_Data GetDifficultyData(int difficultyTableId)
    {
        return M2TableDB.Stage_Difficulty.GetDataByID(difficultyTableId);
    }

    /// <summary>
    /// Localizes the difficulty row's STRING key, then wraps it in the COMMON_TEXT_DIFFICULTY
    /// format.
    /// </summary>
    public static string GetDifficultyName(Spot_Data data)
    {
        var stageDifficultyTableData = GetDifficultyData(data);

        string diffStr = M2Util.OutputString(stageDifficultyTableData.STRING, StringType.NORMAL);

        return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_DIFFICULTY, diffStr);
    }

    /// <summary>
    /// Takes the first open spot with the given SPOT_INDEX, in cache order, when several share it;
    /// returns null when none does.
    /// </summary>
    public static Spot_Data GetFirstSpotTableDataBySpotIndex(int spotIndex)
    {
        List<Spot_Data> datas;
        if (TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out datas))
        {
            return datas[0];
        }
        return null;
    }

    /// <summary>
    /// Same first-match rule as GetFirstSpotTableDataBySpotIndex, returning the localized name or
    /// an empty string.
    /// </summary>
    public static string GetFirstSpotNameBySpotIndex(int spotIndex)
    {
        List<Spot_Data> datas;
        if (TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out datas))
        {
            return GetSpotName(datas[0]);
        }

        return string.Empty;
    }

    /// <summary>
    /// Only open spots resolve; any other id returns an empty string rather than a placeholder.
    /// </summary>
    public static string GetSpotName(int spotTableId)
    {
        Spot_Data data;
        if (TryGetOpenSpotData(spotTableId, out data))
        {
            return GetSpotName(data);
        }
        return string.Empty;
    }

    public static string GetSpotName(string spotTableName)
    {
        Spot_Data data;
        if(TryGetOpenSpotData(spotTableName, out data))
        {
            return GetSpotName(data);
        }
        return string.Empty;
    }

    /// <summary>
    /// Localizes the spot's STRING key with the NORMAL string type.
    /// </summary>
    public static string GetSpotName(Spot_Data data)
    {
        return M2Util.OutputString(data.STRING, StringType.NORMAL);
    }

    /// <summary>
    /// Empty string when the id is not an open spot; otherwise the combined difficulty and spot
    /// name.
    /// </summary>
    public static string GetSpotNameWithDifficulty(int spotTableId)
    {
        Spot_Data data;
        if (TryGetOpenSpotData(spotTableId, out data))
        {
            return GetSpotNameWithDifficulty(data);
        }
        return string.Empty;
    }

    public static string GetSpotNameWithDifficulty(string spotTableName)
    {
        Spot_Data data;
        if (TryGetOpenSpotData(spotTableName, out data))
        {
            return GetSpotNameWithDifficulty(data);
        }
        return string.Empty;
    }

    /// <summary>
    /// A null spot gives an empty string; a spot with no DIFFICULTY, or whose difficulty name comes
    /// out blank, gives just the spot name; otherwise both go into the COMMON_TEXT_DIFFICULTY_SPOT
    /// format.
    /// </summary>
    public static string GetSpotNameWithDifficulty(Spot_Data data)
    {
        string str = string.Empty;

        if (data != null)
        {
            string spotName = GetSpotName(data);

            if (StringExt.IsNullOrEmtpyOrZero(data.DIFFICULTY))
            {
                str = spotName;
            }
            else
            {
                string difficultyName = GetDifficultyName(data);

                if (!StringExt.IsNullOrEmtpyOrZero(difficultyName))
                {
                    str = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_DIFFICULTY_SPOT, difficultyName, spotName);
                }
                else
                {
                    str = spotName;
                }
            }
        }

        return str;
    }

    /// <summary>
    /// Returns the zero-based slot of this stage in its spot's STAGE_ array, or -1 when the spot is
    /// not open or does not list the stage; a stage in STAGE_[2] gives 2 here but 3 from
    /// GetStageIndex(Stage_Data).
    /// </summary>
    public static int GetStageIndex(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        Spot_Data spotData;
        if (TryGetOpenSpotData(stageTableData.SPOT, out spotData))
        {
            for (int i = 0; i < spotData.STAGE_.Length; i++)
            {
                if (spotData.STAGE_[i] == stageTableData.NAME)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Falls back to the numeric id as text when the stage row has no usable NAME, so the result is
    /// never blank for a non-blank id.
    /// </summary>
    public static string GetStageNameId(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        if (StringExt.IsNullOrEmtpyOrZero(stageTableData.NAME))
        {
            return stageTableId.ToString();
        }
        else
        {
            return stageTableData.NAME;
        }        
    }

    public static string GetStageName(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        return GetStageName(stageTableData);
    }

    /// <summary>
    /// Builds the clear-stage guide text from the stage's difficulty name and its name shortened to
    /// the first digit-dash-digit run; ids of 0 or below give an empty string.
    /// </summary>
    public static string GetClearStageNum(int stageTableId)
    {
        if (stageTableId > 0)
        {
            var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);
            string currentStageDifficultyName = GetStageDifficultyName(stageTableData);
            string currentStageName = GetStageName(stageTableData);

            // Shortens a name to its first "X-Y" part, such as 3-2. Two-digit parts like 10-2
            // match whole.
            var matches= Regex.Matches(currentStageName, @"([0-9]+-[0-9]+)");
            // When the name has no such run, the full localized stage name is kept.
            if (matches.Count > 0)
            {
                currentStageName = matches[0].ToString();
            }
            
            return M2Util.OutputStringFormat(M2StrID.CONTENTS_GUIDE_CLEARSTAGE, currentStageDifficultyName, currentStageName);
        }

        return string.Empty;
    }

    /// <summary>
    /// Rows with a non-positive ID give an empty string; NORMAL stages are named as spot index plus
    /// stage name, and every other type uses only the stage's localized STRING.
    /// </summary>
    public static string GetStageName(Stage_Data data)
    {
        if (data.ID > 0)
        {
            // The TYPE column holds the enum name as text, so it is compared with
            // StageType.NORMAL.ToString().
            if (data.TYPE == StageType.NORMAL.ToString())
            {
                return GetStageNameWithSpot(data);
            }
            else
            {
                return GetStageName(data.STRING);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Plain localization of a string key with the NORMAL string type; the other GetStageName
    /// overloads call this one.
    /// </summary>
    public static string GetStageName(string stringName)
    {
        return M2Util.OutputString(stringName, StringType.NORMAL);
    }

    /// <summary>
    /// Only the two land event types have a name; every other value returns an empty string.
    /// </summary>
    public static string GetLandEventStageName(SpawnEventType type)
    {
        string str = string.Empty;

        switch (type)
        {
            case SpawnEventType.LAND_EVENT_NORMAL:
                str = M2Util.OutputString(M2StrID.LANDEVENT_MONSTER, StringType.UI);
                break;
            case SpawnEventType.LAND_EVENT_BOSS:
                str = M2Util.OutputString(M2StrID.LANDEVENT_DRACONIAN, StringType.UI);
                break;
        }
        return str;
    }

    public static string GetStageDifficultyName(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);
        return GetStageDifficultyName(stageTableData);
    }

    /// <summary>
    /// The difficulty name comes from the stage's open spot, not from the stage row itself.
    /// </summary>
    public static string GetStageDifficultyName(Stage_Data data)
    {
        string str = string.Empty;

        // GetSpotTableData returns null for a closed or missing spot, which leaves the name
        // empty.
        var spotTableData = GetSpotTableData(data);

        if (spotTableData != null && !StringExt.IsNullOrEmtpyOrZero(spotTableData.DIFFICULTY))
        {
            str = GetDifficultyName(spotTableData);
        }

        return str;
    }

    public static string GetStageNameWithDifficulty(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        return GetStageNameWithDifficulty(stageTableData);
    }

    /// <summary>
    /// A null row gives an empty string; without a difficulty name the result is the plain stage
    /// name from GetStageName(Stage_Data).
    /// </summary>
    public static string GetStageNameWithDifficulty(Stage_Data data)
    {
        string str = string.Empty;

        if (data != null)
        {
            string resultStageName = GetStageName(data);

            string difficultyName = GetStageDifficultyName(data);

            if (!StringExt.IsNullOrEmtpyOrZero(difficultyName))
            {
                str = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_DIFFICULTY_STAGE_NOT_SPOTINDEX, difficultyName, resultStageName);
            }
            else
            {
                str = resultStageName;
            }
        }

        return str;
    }

    public static string GetStageNameWithSpot(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        return GetStageNameWithSpot(stageTableData);
    }

    /// <summary>
    /// Formats the spot's SPOT_INDEX together with the stage's localized name; when the spot is
    /// closed or missing the index printed is 0.
    /// </summary>
    public static string GetStageNameWithSpot(Stage_Data data)
    {
        string str = string.Empty;

        if (data != null)
        {
            string stageName = GetStageName(data.STRING);

            int spotTableIndex = GetSpotTableIndex(data);

            str = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SPOT_STAGE, spotTableIndex, stageName);
        }

        return str;
    }

    /// <summary>
    /// Combines the spot index with the one-based stage position from GetStageIndex(Stage_Data) in
    /// the ERROR_SKYISLE_EVENTSPOTROOT_NOT_CLEARSTAGE text; either value is 0 when the spot is not
    /// open.
    /// </summary>
    public static string GetLimitEventSpotName(Stage_Data data)
    {
        string str = string.Empty;

        if (data != null)
        {
            int stageIndex = GetStageIndex(data);
            int spotTableIndex = GetSpotTableIndex(data);
            str = M2Util.OutputStringFormat(M2StrID.ERROR_SKYISLE_EVENTSPOTROOT_NOT_CLEARSTAGE, spotTableIndex, stageIndex);
        }

        return str;
    }

    /// <summary>
    /// Returns the one-based slot of the stage in its spot's STAGE_ array, or 0 when not found;
    /// unlike GetStageIndex(int), 0 means "not found" here.
    /// </summary>
    public static int GetStageIndex(Stage_Data data)
    {
        Spot_Data spotData;
        if(TryGetOpenSpotData(data.SPOT, out spotData))
        {
            string[] stageArray = spotData.STAGE_;
            for (int i = 0; i < stageArray.Length; i++)
            {
                if (stageArray[i] == data.NAME)
                {
                    return (i + 1);
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Resolves the row by id and defers to GetApCost(Stage_Data).
    /// </summary>
    public static int GetApCost(int stageTableId)
    {
        var stageTableData = M2TableDB.Stage.GetDataByID(stageTableId);

        return GetApCost(stageTableData);
    }

    /// <summary>
    /// The cost counts only when COST_NAME is exactly "AP_01"; any other cost name, including a
    /// blank one, gives 0, and COST_NUM is truncated to int.
    /// </summary>
    public static int GetApCost(Stage_Data data)
    {
        if (data.COST_NAME == "AP_01")
        {
            return (int)data.COST_NUM;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Maps the land event stage type to the spawn event type; GetEventStageType is its inverse,
    /// and both send unmatched values to their NONE_EVENT member.
    /// </summary>
    public static SpawnEventType GetSpawnEventType(LandEventStageType eventType)
    {
        switch (eventType)
        {
            case LandEventStageType.DRACONIAN:
                return SpawnEventType.LAND_EVENT_BOSS;
            case LandEventStageType.MONSTER:
                return SpawnEventType.LAND_EVENT_NORMAL;
            default:
                return SpawnEventType.NONE_EVENT;
        }
    }

    public static LandEventStageType GetEventStageType(SpawnEventType eventType)
    {
        switch (eventType)
        {
            case SpawnEventType.LAND_EVENT_BOSS:
                return LandEventStageType.DRACONIAN;
            case SpawnEventType.LAND_EVENT_NORMAL:
                return LandEventStageType.MONSTER;
            default:
                return LandEventStageType.NONE_EVENT;
        }
    }

    /// <summary>
    /// The spot index is zero-padded to two digits to build the string key, so index 3 becomes
    /// STR_EVENT_ISLAND_03; a null spot gives an empty string.
    /// </summary>
    public static string GetEventIsLandName(Spot_Data spotData)
    {
        if (spotData == null)
        {
            return string.Empty;
        }

        return M2Util.OutputString(string.Format("STR_EVENT_ISLAND_{0:00}", spotData.SPOT_INDEX), StringType.NORMAL);
    }

    /// <summary>
    /// Same key pattern as the Spot_Data overload, built from a raw index with no check that such a
    /// key exists.
    /// </summary>
    public static string GetEventIsLandName(int spotIndex)
    {
        return M2Util.OutputString(string.Format("STR_EVENT_ISLAND_{0:00}", spotIndex), StringType.NORMAL);
    }

    /// <summary>
    /// Finds the boss spawn of a land's stage and turns it into a monster table name with faction
    /// and level filled in. The path goes land row, then its STAGE name, then that stage's SPAWN
    /// data, then the boss event for eventType, and then a random instance name from that event.
    /// </summary>
    public static string GetLandEventBossMonsterTableNameId(SpawnEventType eventType, int landTableId,
                                                            int landEventLevel)
    {
        var landTableData = M2TableDB.Land.GetDataByID(landTableId);
        var landEventTableData = M2TableDB.Land_Event.GetDataByLEVELTYPEPair(landEventLevel, eventType.ToString());

        string stageName = landTableData.STAGE;
        var landStageData = M2TableDB.Stage.GetDataByNAME(stageName);

        string spawnInstanceName = landStageData.SPAWN;
        // When the spawn data cannot be loaded, the ids involved are logged and an empty string
        // comes back, which GetLandEventBossMonsterName treats as "no monster".
        var spawnData = ResourceMgr.LoadSpawnData(spawnInstanceName, false);

        if (spawnData == null)
        {
            Debug.LogErrorFormat("landTableId - {0}, landTableData.STAGE - {1} stageName - {2}",
                landTableId, landTableData.STAGE, landStageData.NAME);
            return string.Empty;
        }

        var eventData = SpawnDataUtil.GetBossSpawnEventData(spawnData, eventType);

        if (eventData == null)
        {
            return string.Empty;
        }

        // The instance name is picked at random, so repeated calls can return different names when
        // the event lists several instances.
        string grndName = SpawnDataUtil.GetRandomSpawnInstanceName(eventData);
        Faction faction = Faction.NEUTRAL;

        // The opposing faction is chosen: SPARTA players get CONSTRAIN and CONSTRAIN players get
        // SPARTA; any other player faction leaves NEUTRAL.
        if (Player.Instance.Faction == Faction.SPARTA)
        {
            faction = Faction.CONSTRAIN;
        }
        else if (Player.Instance.Faction == Faction.CONSTRAIN)
        {
            faction = Faction.SPARTA;
        }

        // The level is the land event's MONSTER_LEVEL plus the spawn event's AdditionalLevel,
        // clamped at 0; for example 40 plus -5 gives 35, and 2 plus -5 gives 0.
        int level = Mathf.Max(0, ((int)landEventTableData.MONSTER_LEVEL + eventData.AdditionalLevel));

        // The faction goes in upper-cased, so a name like X_FACTION_BASE with a CONSTRAIN player
        // becomes X_SPARTA_BASE.
        grndName = grndName.Replace("_FACTION", "_" + faction.ToString().ToUpper());

        // At level 0 the _BASE part is kept as is; at level 35 X_SPARTA_BASE becomes X_SPARTA_35.
        if (level > 0)
        {
            grndName = grndName.Replace("_BASE", "_" + level);
        }

        return grndName;
    }

    /// <summary>
    /// Converts the stage type with GetSpawnEventType and defers to the SpawnEventType overload, so
    /// NONE_EVENT ends in its error branch.
    /// </summary>
    public static string GetLandEventBossMonsterName(LandEventStageType stageType, int landTableId,
                                                     int monsterLevel)
    {
        var eventType = GetSpawnEventType(stageType);

        return GetLandEventBossMonsterName(eventType, landTableId, monsterLevel);
    }

    /// <summary>
    /// Looks up the monster row by the generated table name and localizes its STRING; an empty
    /// table name, or an event type other than the two land events, gives an empty string, and the
    /// latter is also logged.
    /// </summary>
    public static string GetLandEventBossMonsterName(SpawnEventType eventType, int landTableId,
                                                     int monsterLevel)
    {
        string tableNameId = GetLandEventBossMonsterTableNameId(eventType, landTableId, monsterLevel);

        if (StringExt.IsNullOrEmtpyOrZero(tableNameId))
        {
            return string.Empty;
        }

        string outString = string.Empty;
        switch (eventType)
        {
            case SpawnEventType.LAND_EVENT_NORMAL:
                outString = M2TableDB.Monster.GetDataByNAME(tableNameId).STRING;
                return M2Util.OutputString(outString, StringType.NORMAL);
            case SpawnEventType.LAND_EVENT_BOSS:
                outString = M2TableDB.Monster.GetDataByNAME(tableNameId).STRING;
                return M2Util.OutputString(outString, StringType.NORMAL);
            default:
                Debug.LogErrorFormat("잘못된 SpawnEventType 입니다. {0}", eventType);
                return string.Empty;
        }
    }

    /// <summary>
    /// Uses the faction's enum name as written, without the upper-casing that
    /// GetLandEventBossMonsterTableNameId applies.
    /// </summary>
    public static string GetReplaceFactionName(string name, Faction faction)
    {
        return name.Replace("_FACTION", "_" + faction);
    }

    /// <summary>
    /// Prepares an abyssal stage entry: it resets the level timer and the enter-stage data, applies
    /// the guild skill level, stores break-in players, this player's break-in NPCs and stage skills
    /// in GBattleZoneHelper, sets auto play and party passives, and then loads the stage.
    /// </summary>
    public static void SettingEnterAbyssalAnsPacketInfo(GCAbyssalEnterStageAnsPacket packet)
    {
        GameManager.Instance.ResetLevelTimer();

        GBattleZoneHelper.InitEnterStageData();

        Player.Instance.SetGuildSkillLevel(packet.GuildSkillLv);

        // The break-in lists are replaced only when the packet carries entries; an empty or null
        // list leaves whatever InitEnterStageData set up.
        if (packet.BreakInList != null && packet.BreakInList.Count > 0)
        {
            var type = packet.BreakInType;
            switch (type)
            {
                // Allies are wrapped with 0 and 0 as the two extra BreakInPcData values, and
                // enemies below with 999 and 999.
                case SytaVia.BreakInType.ALLY_JOIN:
                    GBattleZoneHelper.BreakInFriendList = new List<BreakInPcData>();
                    for (int i = 0; i < packet.BreakInList.Count; i++)
                    {
                        var info = new BreakInPcData(packet.BreakInList[i], 0, 0);
                        GBattleZoneHelper.BreakInFriendList.Add(info);
                    }
                    break;
                case SytaVia.BreakInType.ENEMY_DEFEND:
                    GBattleZoneHelper.BreakInEnemyList = new List<BreakInPcData>();
                    for (int i = 0; i < packet.BreakInList.Count; i++)
                    {
                        var info = new BreakInPcData(packet.BreakInList[i], 999, 999);
                        GBattleZoneHelper.BreakInEnemyList.Add(info);
                    }
                    break;
            }
        }

        GBattleZoneHelper.BreakInMyNpcList = packet.BreakInMyNpcList;

        // Stage skills are appended to GBattleZoneHelper's lists, not replaced; friend skills
        // always target FRIEND_PARTY, while enemy skills carry their own target from the packet
        // pair.
        if (packet.FriendStageSkillList != null)
        {
            for (int i = 0; i < packet.FriendStageSkillList.Count; i++)
            {
                var skillPair = new KeyValuePair<InstageBuffTarget, SkillData>(InstageBuffTarget.FRIEND_PARTY,
                    new SkillData(packet.FriendStageSkillList[i], null));

                GBattleZoneHelper.FriendStageSkillList.Add(skillPair);
            }
        }

        if (packet.EnemyStageSkillList != null)
        {
            for (int i = 0; i < packet.EnemyStageSkillList.Count; i++)
            {
                var skillPair = new KeyValuePair<InstageBuffTarget, SkillData>(packet.EnemyStageSkillList[i].Key,
                    new SkillData(packet.EnemyStageSkillList[i].Value, null));

                GBattleZoneHelper.EnemyStageSkillList.Add(skillPair);
            }
        }

        GBattleZoneHelper.AutoPlay = packet.AutoPlay;
        GBattleZoneHelper.SetupPartyPassive();


        // The packet's spawn event type is passed straight through, unlike
        // SettingEnterStageAnsPacketInfo, which derives it.
        LoadStageData(packet.StageId, packet.SpawnList, packet.SpawnEventType);
    }

    /// <summary>
    /// Prepares a normal stage entry in the same order as the abyssal version, but with random AI
    /// ranks for break-in players, guild NPCs instead of break-in NPCs, a spawn event type derived
    /// from the land event flags, and the continuous-battle flag set after loading.
    /// </summary>
    public static void SettingEnterStageAnsPacketInfo(GCEnterStageAnsPacket packet)
    {
        GameManager.Instance.ResetLevelTimer();

        GBattleZoneHelper.InitEnterStageData();

        Player.Instance.SetGuildSkillLevel(packet.GuildSkillLv);

        if (packet.BreakInList != null && packet.BreakInList.Count > 0)
        {
            var type = packet.BreakInType;
            switch (type)
            {
                case SytaVia.BreakInType.ALLY_JOIN:
                    GBattleZoneHelper.BreakInFriendList = new List<BreakInPcData>();
                    for (int i = 0; i < packet.BreakInList.Count; i++)
                    {
                        // Random.Range with int bounds excludes the upper bound, so each break-in
                        // player gets a rank from 10 to 30.
                        int aiRank = UnityEngine.Random.Range(10, 31);
                        const int aiMaxDpMagnification = 600; // 600%

                        var info = new BreakInPcData(packet.BreakInList[i], aiRank, aiMaxDpMagnification);
                        GBattleZoneHelper.BreakInFriendList.Add(info);
                    }
                    break;
                case SytaVia.BreakInType.ENEMY_DEFEND:
                    GBattleZoneHelper.BreakInEnemyList = new List<BreakInPcData>();
                    for (int i = 0; i < packet.BreakInList.Count; i++)
                    {
                        int aiRank = UnityEngine.Random.Range(10, 31);
                        const int aiMaxDpMagnification = 600; // 600%

                        var info = new BreakInPcData(packet.BreakInList[i], aiRank, aiMaxDpMagnification);
                        GBattleZoneHelper.BreakInEnemyList.Add(info);
                    }
                    break;
            }
        }

        GBattleZoneHelper.GuildNpcList = packet.GuildNpcDataList;

        if (packet.FriendStageSkillList != null)
        {
            for (int i = 0; i < packet.FriendStageSkillList.Count; i++)
            {
                var skillPair = new KeyValuePair<InstageBuffTarget, SkillData>(InstageBuffTarget.FRIEND_PARTY,
                    new SkillData(packet.FriendStageSkillList[i], null));

                GBattleZoneHelper.FriendStageSkillList.Add(skillPair);
            }
        }

        if (packet.EnemyStageSkillList != null)
        {
            for (int i = 0; i < packet.EnemyStageSkillList.Count; i++)
            {
                var skillPair = new KeyValuePair<InstageBuffTarget, SkillData>(packet.EnemyStageSkillList[i].Key,
                    new SkillData(packet.EnemyStageSkillList[i].Value, null));

                GBattleZoneHelper.EnemyStageSkillList.Add(skillPair);
            }
        }

        GBattleZoneHelper.AutoPlay = packet.AutoPlay;
        GBattleZoneHelper.SetupPartyPassive();

        // Without the land event flag, or with a land event stage type other than MONSTER or
        // DRACONIAN, the stage loads with NONE_EVENT.
        SpawnEventType spawnEventType = SpawnEventType.NONE_EVENT;
        if (packet.IsLandEvent)
        {
            switch (packet.LandEventStageType)
            {
                case LandEventStageType.MONSTER:
                    spawnEventType = SpawnEventType.LAND_EVENT_NORMAL;
                    break;
                case LandEventStageType.DRACONIAN:
                    spawnEventType = SpawnEventType.LAND_EVENT_BOSS;
                    break;
            }
        }

        LoadStageData(packet.StageId, packet.SpawnList, spawnEventType);
        // Continuous battle is set only after LoadStageData has handed the stage to WorldMgr.
        GBattleZoneHelper.SetContinuousBattle(packet.IsContinuousBattle);
    }

    /// <summary>
    /// Prepares a world boss entry: guild members become friendly break-in players with the values
    /// 0 and 999, friend stage skills are appended, and the stage always loads with NONE_EVENT.
    /// </summary>
    public static void SettingEnterWorldBossStageAnsPacketInfo(GCEnterWorldBossAnsPacket packet)
    {
        GameManager.Instance.ResetLevelTimer();

        GBattleZoneHelper.InitEnterStageData();

        Player.Instance.SetGuildSkillLevel(packet.GuildSkillLv);

        // Here auto play and party passives are set before the break-in list is filled, unlike the
        // other two entry methods.
        GBattleZoneHelper.AutoPlay = packet.AutoPlay;
        GBattleZoneHelper.SetupPartyPassive();

        if (packet.GuildMemberDataList != null && packet.GuildMemberDataList.Count > 0)
        {
            GBattleZoneHelper.BreakInFriendList = new List<BreakInPcData>();
            for (int i = 0; i < packet.GuildMemberDataList.Count; i++)
            {
                var info = new BreakInPcData(packet.GuildMemberDataList[i], 0, 999);
                GBattleZoneHelper.BreakInFriendList.Add(info);
            }
        }

        if (packet.FriendStageSkillList != null)
        {
            for (int i = 0; i < packet.FriendStageSkillList.Count; i++)
            {
                var skillPair = new KeyValuePair<InstageBuffTarget, SkillData>(InstageBuffTarget.FRIEND_PARTY,
                    new SkillData(packet.FriendStageSkillList[i], null));

                GBattleZoneHelper.FriendStageSkillList.Add(skillPair);
            }
        }

        LoadStageData(packet.StageId, packet.SpawnList, SpawnEventType.NONE_EVENT);
    }

    /// <summary>
    /// Refreshes and sorts the player's enter-stage friend list, records the stage type and the
    /// current stage id, and only then asks WorldMgr to load the stage with the given spawns and
    /// event type.
    /// </summary>
    public static void LoadStageData(int stageId, List<SytaVia.SpawnPoint> spawnList, SpawnEventType spawnEventType)
    {
        Player.Instance.SearchEnterStageFriendList();

        Player.Instance.SortEnterStageList(false);

        var data = M2TableDB.Stage.GetDataByID(stageId);

        // A TYPE text that does not parse as a StageType is stored as StageType.NONE.
        GBattleZoneHelper.SetStageType(M2EnumHelper.ToEnumFast<StageType>(data.TYPE, StageType.NONE));

        Player.Instance.UpdateCurrentStageId(stageId);

        WorldMgr.Instance.LoadStage(data, spawnList, spawnEventType);
    }

    public static StageType GetCurrentStageType()
    {
        return Player.Instance.CurrentStageType;
    }

    /// <summary>
    /// With a drop-stage list, each comma-separated stage whose spot is open gets its own
    /// two-button dialog offering to move there, so several matches show several dialogs. Only when
    /// that list is blank is dropString shown as a one-button message; a non-blank list with no
    /// open match shows nothing.
    /// </summary>
    public static void QuickMoveDropStage(string dropStage, string dropString)
    {
        if (!StringExt.IsNullOrEmtpyOrZero(dropStage))
        {
            string[] dropStageArray = dropStage.Split(',');
            for (int i = 0; i < dropStageArray.Length; i++)
            {
                string name = dropStageArray[i].Trim();
                if (StringExt.IsNullOrEmtpyOrZero(name))
                {
                    continue;
                }

                var stageData = M2TableDB.Stage.GetDataByNAME(name);

                Spot_Data spotData;
                // stageData is declared inside the loop body, so each dialog's listener captures
                // its own stage id.
                if (stageData != null && TryGetOpenSpotData(stageData.SPOT, out spotData))
                {
                    SystemDialogData.Create(M2Util.OutputString(M2StrID.ASK_DROPSTAGE_PROGRESS, StringType.UI),
                                            DialogButtonType.TWO_BUTTON)
                        .SetPositiveListener(obj => QuickMoveStage(stageData.ID))
                        .Show();
                }
            }
        }
        else if (!StringExt.IsNullOrEmtpyOrZero(dropString))
        {
            SystemDialogData.Create(M2Util.OutputString(dropString, StringType.NORMAL), DialogButtonType.ONE_BUTTON)
                .Show();
        }
    }

    /// <summary>
    /// Opens party setting for a land event, choosing a page stack by where the player is. In the
    /// battle page the party page is popped and pushed again; in a stage or the town main page the
    /// additive pages are cleared and the friend help tab and party setting are pushed; anywhere
    /// else the town page is rebuilt first.
    /// </summary>
    public static void QuickMoveLandEventStage(long ownerId, int landTableId, int landEventLevel,
        SpawnEventType landEventSpawnEventType, long landEventSequence)
    {
        var friendPageData = new PageFriend.PageData(PageFriend.TabType.HELP_TAB);
        var partyPageData = new PagePartySetting.LandEventPageData(ownerId, landTableId, landEventLevel,
                    landEventSpawnEventType, landEventSequence);

        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            // A -> B -> A(결국같은페이지)
            M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
            M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, partyPageData);
        }
        else if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE ||
                 M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
        {
            M2.UI.ClearAdditivePage();
            M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, friendPageData);
            M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, partyPageData);
        }
        else
        {
            //스테이지가 아닐수도 있으니깐...
            M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(null));
            M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, friendPageData);
            M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, partyPageData);
        }
    }

    /// <summary>
    /// Moves to a stage's spot on the world map with party setting ready; ids of 0 or below, or
    /// stages whose spot is not open, do nothing. Event spots go through IsOpenEventSpotShowDialog
    /// and use OpenEventSpotPartySettingData, while all other spots go through CanOpenStage and use
    /// OpenSpotPartySettingData.
    /// </summary>
    public static void QuickMoveStage(int stageTableId)
    {
        if (stageTableId > 0)
        {
            int spotTableId = GetSpotTableId(stageTableId);

            Spot_Data spotData;
            if (TryGetOpenSpotData(spotTableId, out spotData))
            {
                if (spotData.SPOT_TYPE == StageType.EVENT.ToString())
                {
                    if (!Player.Instance.IsOpenEventSpotShowDialog(spotData.ID))
                    {
                        return;
                    }

                    //퀵무브는 이미 1-1을 깬뒤이니깐...
                    if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
                    {
                        WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenEventSpotPartySettingData(spotData.SPOT_INDEX, spotData.ID, stageTableId, true));
                    }
                    else
                    {
                        M2.UI.ClearAdditivePage();
                        M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main,
                            new PageWorldMap.OpenEventSpotPartySettingData(spotData.SPOT_INDEX, spotData.ID, stageTableId, true));
                    }
                }
                else
                {
                    if (!Player.Instance.CanOpenStage(stageTableId))
                    {
                        return;
                    }

                    if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
                    {
                        WorldMgr.Instance.LoadWorldMap(new PageWorldMap.OpenSpotPartySettingData(spotData.SPOT_INDEX, spotData.ID, stageTableId));
                    }
                    else
                    {
                        M2.UI.ClearAdditivePage();
                        M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main,
                            new PageWorldMap.OpenSpotPartySettingData(spotData.SPOT_INDEX, spotData.ID, stageTableId));
                    }
                }
            }
        }
    }

    // 1 ~ 7 (월 ~ 일)
    public static int GetEventDayOfWeek(DateTime dateTime)
    {
        // DayOfWeek counts Sunday as 0 and Saturday as 6, so only Sunday needs remapping; Sunday
        // gives 7 and Wednesday stays 3.
        int day = (int)dateTime.DayOfWeek;

        if (day == 0)
        {
            day = 7;
        }

        return day;
    }

    /// <summary>
    /// Bonus kinds with explicit values 0 to 5.
    /// </summary>
    public enum STAGE_BONUS_TYPE
    {
        VIP = 0,
        GODDESS = 1,
        MEMBERSHIP = 2,
        OPERATION_EVENT = 3,
        GUILD_SKILL = 4,
        BATTLE_FIELD_BUFF = 5
    }
    /// <summary>
    /// Lazily built on the first non-null call to GetPvpDayOfWeek and reused afterwards.
    /// </summary>
    private static Dictionary<string, int> dayToWeekDic;

    /// <summary>
    /// Maps a three-letter upper-case day code to DayOfWeek through an index from 0 for MON to 6
    /// for SUN; for example WED gives 2 and then Wednesday. Null, an unknown code or a different
    /// case such as wed all fall through to Sunday, so Sunday cannot be told apart from a failed
    /// lookup.
    /// </summary>
    public static DayOfWeek GetPvpDayOfWeek(string pvpDay)
    {
        if (pvpDay != null)
        {
            if (dayToWeekDic == null)
            {
                dayToWeekDic = new Dictionary<string, int>(7)
                {
                    { "MON", 0 },
                    { "TUE", 1 },
                    { "WED", 2 },
                    { "THU", 3 },
                    { "FRI", 4 },
                    { "SAT", 5 },
                    { "SUN", 6 }
                };
            }

            int dayNumber;
            if (dayToWeekDic.TryGetValue(pvpDay, out dayNumber))
            {
                switch (dayNumber)
                {
                    case 0:
                        return DayOfWeek.Monday;
                    case 1:
                        return DayOfWeek.Tuesday;
                    case 2:
                        return DayOfWeek.Wednesday;
                    case 3:
                        return DayOfWeek.Thursday;
                    case 4:
                        return DayOfWeek.Friday;
                    case 5:
                        return DayOfWeek.Saturday;
                    case 6:
                        return DayOfWeek.Sunday;
                    default:
                        break;
                }
            }
        }

        return DayOfWeek.Sunday;
    }

    /// <summary>
    /// Steps to the next day, wrapping Saturday (6) back to Sunday (0).
    /// </summary>
    public static DayOfWeek GetNextDayOfWeek(DayOfWeek currentDay)
    {
        if (currentDay == DayOfWeek.Saturday)
        {
            return DayOfWeek.Sunday;
        }
        else
        {
            return (currentDay + 1);
        }
    }

    /// <summary>
    /// Index 0, 1 and 2 map to one, two and three stars; any other index gives NONE.
    /// </summary>
    public static SpotRewardMaskType IndexToSpotRewardMaskType(int index)
    {
        switch (index)
        {
            case 0:
                return SpotRewardMaskType.ONE_STAR;
            case 1:
                return SpotRewardMaskType.TWO_STAR;
            case 2:
                return SpotRewardMaskType.THREE_STAR;
        }

        return SpotRewardMaskType.NONE;
    }

    /// <summary>
    /// True when the star tier at index has not been claimed yet and the spot's summed clear stars
    /// reach that tier's configured count. Indexes outside the config list, and spot names that are
    /// not open, return false.
    /// </summary>
    public static bool HasAvailableReceiveSpotReward(string spotTableName, int index)
    {
        if (index < 0 || index >= M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count)
        {
            return false;
        }

        Spot_Data spotData;
        if (!TryGetOpenSpotData(spotTableName, out spotData))
        {
            return false;
        }

        SpotRewardMaskType starType = IndexToSpotRewardMaskType(index);

        var spotStarRewardInfo = Player.Instance.GetSpotStarRewardData(spotData.ID);

        // 보상을 이미 받았다면
        if (spotStarRewardInfo != null && spotStarRewardInfo.IsRecvRewardByMaskType((byte)starType))
        {
            return false;
        }
        // 스팟의 보상 조건을 확인합니다.
        else if (M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT[index] <= GetSpotClearStarCount(spotData))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks the tiers in order, skipping claimed ones, and stops at the first unclaimed tier; it
    /// returns true only if that tier's count is reached. For example, with counts 3, 6 and 9, tier
    /// one claimed and 7 stars, tier two qualifies; with 5 stars the loop stops at tier two and
    /// never checks tier three.
    /// </summary>
    public static bool HasAvailableReceiveSpotReward(int spotId, int spotClearStarCount)
    {
        var spotStarRewardInfo = Player.Instance.GetSpotStarRewardData(spotId);

        int count = M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count;
        for (int i = 0; i < count; i++)
        {
            // Config tiers past index 2 map to NONE, so their claimed check uses that mask value.
            SpotRewardMaskType starType = IndexToSpotRewardMaskType(i);

            // 보상을 이미 받았다면
            if (spotStarRewardInfo != null && spotStarRewardInfo.IsRecvRewardByMaskType((byte)starType))
            {
                continue;
            }
            // 스팟의 보상 조건을 확인합니다.
            else if (M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT[i] <= spotClearStarCount)
            {
                return true;
            }
            else
            {
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Adds up the player's clear level for each stage in the spot's STAGE_ array, stopping at the
    /// first blank slot; stage names with no table row add nothing.
    /// </summary>
    public static int GetSpotClearStarCount(Spot_Data spot)
    {
        int starCount = 0;
        for (int i = 0; i < spot.STAGE_.Length; i++)
        {
            if (StringExt.IsNullOrEmtpyOrZero(spot.STAGE_[i]))
            {
                break;
            }

            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spot.STAGE_[i]);
            if (stageData != null)
            {
                starCount += Player.Instance.GetStageClearLevel(stageData.ID);
            }
        }
        return starCount;
    }

    /// <summary>
    /// Only open spots resolve; other ids give an empty string.
    /// </summary>
    public static string GetCostNameBySpotId(int spotId)
    {
        Spot_Data data;
        if (TryGetOpenSpotData(spotId, out data))
        {
            return GetCostNameBySpotData(data);
        }
        return string.Empty;
    }

    /// <summary>
    /// Takes the cost name from the stage in the spot's first STAGE_ slot only.
    /// </summary>
    public static string GetCostNameBySpotData(Spot_Data spotData)
    {
        Stage_Data data = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[0]);
        return data.COST_NAME;
    }

    /// <summary>
    /// Parses the stage row's TYPE through M2Util.GetStageType.
    /// </summary>
    public static StageType GetStageTypeByStageId(int id)
    {
        var data = M2TableDB.Stage.GetDataByID(id);
        return M2Util.GetStageType(data.TYPE);
    }

    /// <summary>
    /// Unlike GetStageTypeByStageId, a TYPE that does not parse falls back to EVENT_LAND.
    /// </summary>
    public static StageType GetStageTypeByStageName(string name)
    {
        var data = M2TableDB.Stage.GetDataByNAME(name);
        return M2EnumHelper.ToEnumFast<StageType>(data.TYPE, StageType.EVENT_LAND);
    }

    /// <summary>
    /// True only for the ten stage types listed here; every other type, including NONE, gives
    /// false.
    /// </summary>
    public static bool IsEventKeyByStageType(StageType stageType)
    {
        return stageType == StageType.PVP_3VS3 ||
               stageType == StageType.PVP_3VS3_GUILD ||
               stageType == StageType.RAID ||
               stageType == StageType.PVP_HUNTING ||
               stageType == StageType.ENHANCE_STAGE ||
               stageType == StageType.NORMAL ||
               stageType == StageType.ALLIANCE_ANTICORRUPTION ||
               stageType == StageType.BATTLEFIELD_PVP ||
               stageType == StageType.NPC_BOSS ||
               stageType == StageType.EVENTKEY;
    }

    /// <summary>
    /// Treats times before 03:00 as part of the previous day, then checks that weekday's open flag;
    /// for example Monday 02:30 checks the Sunday flag.
    /// </summary>
    public static bool IsOpenEvent(DateTime time, Event_Data eventTableData)
    {
        if (time.Hour < 3)
        {
            time = time.AddDays(-1);
        }

        var days = GetOpenEventDayOfWeek(eventTableData);
        for (int i = 0; i < days.Length; i++)
        {
            bool open = days[i];
            // The loop index matches DayOfWeek numbering because GetOpenEventDayOfWeek fills index
            // 0 with Sunday.
            if (open && (int)time.DayOfWeek == i)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds seven open flags indexed like DayOfWeek, Sunday at 0 through Saturday at 6, from the
    /// event row's text columns.
    /// </summary>
    public static bool[] GetOpenEventDayOfWeek(Event_Data eventTableData)
    {
        bool[] days = new bool[7];
        days[0] = StringExt.ToBool(eventTableData.OPEN_SUN);
        days[1] = StringExt.ToBool(eventTableData.OPEN_MON);
        days[2] = StringExt.ToBool(eventTableData.OPEN_TUE);
        days[3] = StringExt.ToBool(eventTableData.OPEN_WED);
        days[4] = StringExt.ToBool(eventTableData.OPEN_THU);
        days[5] = StringExt.ToBool(eventTableData.OPEN_FRI);
        days[6] = StringExt.ToBool(eventTableData.OPEN_SAT);

        return days;
    }

    /// <summary>
    /// Uses the first event row that references the spot by name; with none, all seven days stay
    /// closed.
    /// </summary>
    public static bool[] GetOpenEventDayOfWeek(Spot_Data spotTableData)
    {
        bool[] days = new bool[7];

        var eventTableDatas = M2TableDB.Event.SelectBySPOT(spotTableData.NAME);
        if (eventTableDatas != null && eventTableDatas.Count > 0)
        {
            days = GetOpenEventDayOfWeek(eventTableDatas[0]);
        }

        return days;
    }

    /// <summary>
    /// Builds the open-days text. When every day is open it returns the all-days text followed by
    /// the enter text; otherwise it lists the open days Monday to Saturday and then Sunday last,
    /// joined with commas, and appends the enter text. With no open day the result is an empty
    /// string.
    /// </summary>
    public static string GetOpenEventDayOfWeekString(Spot_Data spotTableData)
    {
        bool[] days = GetOpenEventDayOfWeek(spotTableData);
        var eventTableDatas = M2TableDB.Event.SelectBySPOT(spotTableData.NAME);

        if (eventTableDatas != null && eventTableDatas.Count > 0)
        {
            days = GetOpenEventDayOfWeek(eventTableDatas[0]);
        }

        bool openAllDay = true;

        for (int i = 0; i < days.Length; i++)
        {
            if (!days[i])
            {
                openAllDay = false;
                break;
            }
        }

        string openAndEnter     = M2Util.OutputString(M2StrID.EVENT_SPOT_ENTER_ENABLE, StringType.UI);
        string lastOpenDayBatch = null;

        if (openAllDay)
        {
            lastOpenDayBatch = M2Util.OutputString(M2StrID.EVENT_SPOT_OPEN_DAY_ALL, StringType.UI);
            return string.Format("{0} {1}", lastOpenDayBatch, openAndEnter);
        }

        StringBuilder batchDayString = new StringBuilder();
        bool comma = false;
        bool hasSomeDayOpen = false;

        // Starts at 1 so Monday leads the list; Sunday at index 0 is handled after the loop so
        // that it comes last.
        for (int i = 1; i < days.Length; i++)
        {
            if (days[i])
            {
                if (comma)
                {
                    batchDayString.Append(", ");
                }

                // Day keys use the DayOfWeek index, so with Tuesday, Thursday and Sunday open the
                // keys are read in the order 2, 4, 0.
                string codeout_opendate = string.Format("CODE_EVENT_SPOT_OPEN_DAY_{0}", i);
                string opendate         = M2Util.OutputString(codeout_opendate, StringType.UI);

                batchDayString.Append(opendate);
                comma = true;

                hasSomeDayOpen = true;
            }
        }

        if (days[0]) // Sun Index
        {
            if (comma)
            {
                batchDayString.Append(", ");
            }

            string codeout_opendate = string.Format("CODE_EVENT_SPOT_OPEN_DAY_{0}", 0);
            string opendate         = M2Util.OutputString(codeout_opendate, StringType.UI);

            batchDayString.Append(opendate);

            hasSomeDayOpen = true;
        }

        if (hasSomeDayOpen)
        {
            batchDayString.AppendFormat(" {0}", openAndEnter);
        }

        lastOpenDayBatch = batchDayString.ToString();

        return lastOpenDayBatch;
    }

    /// <summary>
    /// Picks the reward item shown for a spot from its first stage slot that resolves to a row. A
    /// non-blank REWARD_INFO wins and yields the item of its first non-blank reward; without it, a
    /// positive food reward gives the first food item, otherwise a positive resource reward gives
    /// the first resource item, and else null.
    /// </summary>
    public static Item_Data GetEventSpotRewardItemData(Spot_Data spotData)
    {
        Stage_Data stageData = null;
        for (int i = 0; i < spotData.STAGE_.Length; i++)
        {
            if (!StringExt.IsNullOrEmtpyOrZero(spotData.STAGE_[i]))
            {
                stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[i]);
            }

            // stageData is not reset between iterations, so the loop stops at the first slot that
            // ever resolved to a row.
            if (stageData != null)
            {
                break;
            }
        }

        if (stageData != null)
        {
            if (!StringExt.IsNullOrEmtpyOrZero(stageData.REWARD_INFO))
            {
                Stage_Reward_Info_Data infoData = M2TableDB.Stage_Reward_Info.GetDataByNAME(stageData.REWARD_INFO);

                for (int i = 0; i < infoData.REWARD_.Length; i++)
                {
                    if (StringExt.IsNullOrEmtpyOrZero(infoData.REWARD_[i]))
                    {
                        continue;
                    }

                    return M2TableDB.Item.GetDataByNAME(infoData.REWARD_[i]);
                }
            }
            else
            {
                if (stageData.FOOD_REWARD_INFO > 0)
                {
                    return GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.FOOD);
                }
                else if (stageData.RESOURCE_REWARD_INFO > 0)
                {
                    return GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.RESOURCES);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only the listed stage types have an open name, with both guild raid types sharing one text;
    /// all others give an empty string.
    /// </summary>
    public static string GetEventOpenName(StageType stageType)
    {
        string str = string.Empty;

        switch (stageType)
        {
            case StageType.PVP_3VS3:
                str = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_REAL_TIME_PVP, StringType.UI);
                break;
            case StageType.PVP_3VS3_GUILD:
                str = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_REALTIMEPVP3VS3, StringType.UI);
                break;
            case StageType.RAID:
                str = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_RAID, StringType.UI);
                break;
            case StageType.GUILD_RAID:
            case StageType.GUILD_RAID_2:
                str = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_GUILD, StringType.UI);
                break;
            case StageType.BATTLEFIELD:
                str = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_BATTLEFIELD, StringType.UI);
                break;
        }

        return str;
    }

    /// <summary>
    /// A missing id or row gives NORMAL; a valid row returns its CAMERA_GROUP as stored.
    /// </summary>
    public static string GetStageCameraGroup(int stageId)
    {
        if (stageId > 0)
        {
            var data = M2TableDB.Stage.GetDataByID(stageId);
            if (data.ID > 0)
            {
                return data.CAMERA_GROUP;
            }
        }

        return "NORMAL";
    }

    /// <summary>
    /// Returns the first stage in the spot's STAGE_ array that resolves to a row, skipping blank
    /// slots; a null spot, or no resolvable stage, gives null.
    /// </summary>
    public static Stage_Data GetRepresentStageTableDataBySpot(Spot_Data spotTableData)
    {
        Stage_Data selectStageTableData = null;
        if (spotTableData != null)
        {
            for (int i = 0; i < spotTableData.STAGE_.Length; i++)
            {
                if (StringExt.IsNullOrEmtpyOrZero(spotTableData.STAGE_[i]))
                {
                    continue;
                }

                selectStageTableData = M2TableDB.Stage.GetDataByNAME(spotTableData.STAGE_[i]);

                if (selectStageTableData != null)
                {
                    break;
                }
            }
        }

        return selectStageTableData;
    }

    /// <summary>
    /// Returns the reward amount shown for a content entry. Land events read RUBIT_STAR3 and
    /// EXP_STAR3 from the land event row and give 0 for food and resources; other stages read the
    /// stage row, falling back to the spot's representative stage, and also return the food and
    /// resource amounts. Unexpected categories are logged and give 0.
    /// </summary>
    public static int GetStageRewardAmount(ItemCategory category, ContentInfo info)
    {
        if (info.StageType == StageType.LANDEVENT)
        {
            var eventTableData = info.GetLandEventTableData();
            if (eventTableData == null)
            {
                return 0;
            }

            switch (category)
            {
                case ItemCategory.RUBIT:
                    return (int)eventTableData.RUBIT_STAR3;
                case ItemCategory.EXP_FREINDSHIP:
                    return (int)eventTableData.EXP_STAR3;
                case ItemCategory.FOOD:
                case ItemCategory.RESOURCES:
                    break;
                default:
                    Debug.LogErrorFormat("잘못된 카테고리 입니다. : ItemCategory : {0}", category);
                    break;
            }
        }
        else
        {
            Stage_Data stageTableData = info.GetStageTableData();
            if (stageTableData == null)
            {
                // The fallback covers content that names only a spot; it is used when no stage row
                // comes back.
                stageTableData = GetRepresentStageTableDataBySpot(info.GetSpotTableData());
            }

            if (stageTableData == null)
            {
                return 0;
            }

            switch (category)
            {
                case ItemCategory.RUBIT:
                    return (int)stageTableData.RUBIT_STAR3;
                case ItemCategory.EXP_FREINDSHIP:
                    return (int)stageTableData.EXP_STAR3;
                case ItemCategory.FOOD:
                    return (int)stageTableData.FOOD_REWARD_INFO;
                case ItemCategory.RESOURCES:
                    return (int)stageTableData.RESOURCE_REWARD_INFO;
                default:
                    Debug.LogErrorFormat("잘못된 카테고리 입니다. : ItemCategory : {0}", category);
                    break;
            }
        }

        return 0;
    }

    /// <summary>
    /// Picks a refill cost from REFILL_MAGICSTONE_ by the number of refills remaining, clamped to
    /// the last element. For example, with a max of 5 and 2 used, index 3 is read; with a
    /// three-element array that clamps to index 2, and with more used than the max the index is 0.
    /// </summary>
    public static int GetEventKeyRefillCost(int maxRefillCount, int currentRefillCount, Event_Key_Data eventKeyData)
    {
        int value;
        if (currentRefillCount > maxRefillCount)
        {
            value = 0;
        }
        else
        {
            value = maxRefillCount - currentRefillCount;
        }

        if (value >= eventKeyData.REFILL_MAGICSTONE_.Length)
        {
            return (int)eventKeyData.REFILL_MAGICSTONE_[eventKeyData.REFILL_MAGICSTONE_.Length - 1];
        }
        else
        {
            return (int)eventKeyData.REFILL_MAGICSTONE_[value];
        }
    }

    /// <summary>
    /// Must run before any spot lookup here, because the open-spot cache starts empty; it rebuilds
    /// the cache from scratch each time and logs an error when no spot is open.
    /// </summary>
    public static void InitOpenSpotDataList()
    {
        mOpenSpotDataList.Clear();

        foreach (var pair in M2TableDB.Spot.rowsByID)
        {
            if (StringExt.ToBool(pair.Value.OPEN))
            {
                mOpenSpotDataList.Add(pair.Value);
            }
        }

        if (mOpenSpotDataList.Count <= 0)
        {
            Debug.LogError("오픈된 스팟이 없습니다.");
        }
    }

    /// <summary>
    /// Hands out a new list copied from the cache, so callers can change it without altering the
    /// cache; the result reports whether any spot is open.
    /// </summary>
    public static bool TryGetOpenSpotDataList(out List<Spot_Data> list)
    {
        list = new List<Spot_Data>(mOpenSpotDataList);
        return list.Count > 0;
    }

    /// <summary>
    /// Filters open spots by SPOT_INDEX or ABYSSAL_SET; other select types return an empty list and
    /// false.
    /// </summary>
    public static bool TryGetOpenSpotDataList(OpenSpotSelectType selectType, int value, out List<Spot_Data> openSpotList)
    {
        openSpotList = new List<Spot_Data>();
        switch (selectType)
        {
            case OpenSpotSelectType.SPOT_INDEX:
                for (int i = 0; i < mOpenSpotDataList.Count; i++)
                {
                    if (mOpenSpotDataList[i].SPOT_INDEX == value)
                    {
                        openSpotList.Add(mOpenSpotDataList[i]);
                    }
                }
                break;
            case OpenSpotSelectType.ABYSSAL_SET:
                for (int i = 0; i < mOpenSpotDataList.Count; i++)
                {
                    if (mOpenSpotDataList[i].ABYSSAL_SET == value)
                    {
                        openSpotList.Add(mOpenSpotDataList[i]);
                    }
                }
                break;
        }

        return openSpotList.Count > 0;
    }

    /// <summary>
    /// Filters open spots by SPOT_TYPE or DIFFICULTY with exact, case-sensitive string equality;
    /// other select types return an empty list and false.
    /// </summary>
    public static bool TryGetOpenSpotDataList(OpenSpotSelectType selectType, string value, out List<Spot_Data> openSpotList)
    {
        openSpotList = new List<Spot_Data>();
        switch (selectType)
        {
            case OpenSpotSelectType.SPOT_TYPE:
                for (int i = 0; i < mOpenSpotDataList.Count; i++)
                {
                    if (mOpenSpotDataList[i].SPOT_TYPE.Equals(value))
                    {
                        openSpotList.Add(mOpenSpotDataList[i]);
                    }
                }
                break;
            case OpenSpotSelectType.DIFFICULTY:
                for (int i = 0; i < mOpenSpotDataList.Count; i++)
                {
                    if (mOpenSpotDataList[i].DIFFICULTY.Equals(value))
                    {
                        openSpotList.Add(mOpenSpotDataList[i]);
                    }
                }
                break;
        }

        return openSpotList.Count > 0;
    }

    /// <summary>
    /// Linear search of the open-spot cache by exact NAME; the first match is returned, and blank
    /// names or matches with a non-positive ID count as not found.
    /// </summary>
    public static bool TryGetOpenSpotData(string spotName, out Spot_Data spotData)
    {
        spotData = null;

        if (StringExt.IsNullOrEmtpyOrZero(spotName))
        {
            return false;
        }

        for (int i = 0; i < mOpenSpotDataList.Count; i++)
        {
            if (mOpenSpotDataList[i].NAME.Equals(spotName))
            {
                spotData = mOpenSpotDataList[i];
                break;
            }
        }

        if (spotData == null || spotData.ID <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Linear search of the open-spot cache by ID; ids of 0 or below fail at once, and the first
    /// match is returned.
    /// </summary>
    public static bool TryGetOpenSpotData(int spotId, out Spot_Data spotData)
    {
        spotData = null;

        if (spotId <= 0)
        {
            return false;
        }

        for (int i = 0; i < mOpenSpotDataList.Count; i++)
        {
            if (mOpenSpotDataList[i].ID == spotId)
            {
                spotData = mOpenSpotDataList[i];
                break;
            }
        }

        if (spotData == null || spotData.ID <= 0)
        {
            return false;
        }

        return true;
    }
}
