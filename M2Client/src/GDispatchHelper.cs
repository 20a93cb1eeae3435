/*
 * Answers dispatch questions for the UI from static table data. It checks whether the base's town
 * level unlocks dispatching, each team slot and each land, and how a combat power falls against a
 * land's power bands. From those bands it also derives the exp earned and the instant-complete
 * price. Team readiness comes from the player's stored landing times. A static list collects NPCs
 * whose dispatch finished: AddDispatchCompleteNpc fills it, DispatchCompleteList reads it as a
 * copy and ClearDispatchCompleteNpc empties it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share;
using M2Client;
using M2;

public static class GDispatchHelper
{
    static List<ClassLevelUpData> mDispatchCompleteList = new List<ClassLevelUpData>();

    /// <summary>
    /// Returns a new copy on each read, so callers cannot add to or remove from the stored list.
    /// </summary>
    public static List<ClassLevelUpData> DispatchCompleteList { get { return new List<ClassLevelUpData>(mDispatchCompleteList); } }

    public enum DISPATCH_STAGE_STATE
    {
        NONE = 0,
        IMPOSSIABLE = 1,
        HARD = 2,
        NORMAL = 3,
        EASY = 4
    }

    /// <summary>
    /// 기지에서 파견을 갈수 있는지 체크
    /// </summary>
    public static bool IsDispatchOpen(int townLevel)
    {
        // The requirement of the dispatch row with ID 1 serves as the gate for the whole feature.
        if (townLevel >= M2TableDB.Dispatch.rowsByID[1].REQUIRE_TOWN_LEVEL)
            return true;
        return false;
    }

    public static int DispatchOpenLevel()
    {
        return M2TableDB.Dispatch.rowsByID[1].REQUIRE_TOWN_LEVEL;
    }

    /// <summary>
    /// 기지렙에 따른 최대 팀카운트 체크
    /// </summary>
    public static int DispatchTeamCount()
    {
        // Looks up the row whose LEVEL equals the number of level rows. With levels numbered 1 to
        // N this is the top level's team count, not the player's current one.
        var table = M2TableDB.Town_Level.GetDataByLEVEL(M2TableDB.Town_Level.rowsByLEVEL.Count);
        return table.MAX_DISPATCH_COUNT;
    }

    public static bool IsOpenDispatchTeam(int townLevel, int teamIndex)
    {
        var table = M2TableDB.Town_Level.GetDataByLEVEL(townLevel);

        if (teamIndex <= table.MAX_DISPATCH_COUNT)
            return true;
        return false;
    }

    public static int GetDispatchTeamOpenTownLevel(int teamIndex)
    {
        // Returns the first level, in the dictionary's enumeration order, whose team count equals
        // teamIndex; 0 means no level has that count.
        foreach (KeyValuePair<M2Int, Town_Level_Data> pair in M2TableDB.Town_Level.rowsByLEVEL)
        {
            if (pair.Value.MAX_DISPATCH_COUNT == teamIndex)
                return pair.Key;
        }
        return 0;
    }

    public static bool AllTeamIndicatorCheck()
    {
        var isComplete = false;
        // Stops at the first team that is ready, so the result is true when any team index from 0
        // up to the count minus one has landed.
        for (int i = 0; i < DispatchTeamCount(); i++)
        {
            if (!isComplete)
            {
                isComplete = TeamIndicatorCheck(i);
            }
            else
                break;
        }
        return isComplete;
    }

    //팀마다 체크
    public static bool TeamIndicatorCheck(int teamIndex)
    {
        var teamData = Player.Instance.GetDispatchLandTime(teamIndex);
        //src에서 팀 초기화 시 파견중일 수도 있어서 MinValue로 체크함.
        if (teamData == DateTime.MinValue)
            return false;
        var diffTime = TimeUtil.GetDiffRemainTime(teamData);
        // Any remaining span above zero means the team is still out; zero or less counts as
        // landed.
        if (diffTime.TotalSeconds > 0)
            return false;
        return true;
    }

    public static void AddDispatchCompleteNpc(ClassLevelUpData completeNpc)
    {
        // Adds are refused once more than five entries are held, so the list grows to at most six;
        // an Id already present is also ignored.
        if (mDispatchCompleteList.Count > 5)
            return;
        if (mDispatchCompleteList.Exists(go => go.Id == completeNpc.Id))
            return;

        mDispatchCompleteList.Add(completeNpc);
    }

    public static void ClearDispatchCompleteNpc()
    {
        mDispatchCompleteList.Clear();
    }

    /// <summary>
    /// 파견지 갯수를 체크
    /// </summary>
    public static int DispatchLandCount()
    {
        return M2TableDB.Dispatch.rowsByID.Count;
    }

    /// <summary>
    /// 파견지를 갈수 있는지 체크
    /// </summary>
    public static bool IsOpenDispatchLand(int townLevel, int diaptchTableId)
    {
        var diaptchData = M2TableDB.Dispatch.GetDataByID(diaptchTableId);
        // An unknown land ID counts as closed.
        if (diaptchData == null)
            return false;

        if (diaptchData.REQUIRE_TOWN_LEVEL <= townLevel)
            return true;
        return false;
    }

    public static int GetDispatchLandOpenTownLevel(int diaptchTableId)
    {
        return M2TableDB.Dispatch.rowsByID[diaptchTableId].REQUIRE_TOWN_LEVEL;
    }

    public static int GetLandDispatchTime(int diaptchTableId)
    {
        Dispatch_Data data = M2TableDB.Dispatch.GetDataByID(diaptchTableId);
        // An unknown land ID yields 0 rather than an error.
        if (data == null) return 0;
        return data.DISPATCH_TIME;
    }

    public static DISPATCH_STAGE_STATE GetLandDispatchDifficultState(int diaptchTableId, int npcCombatpower)
    {
        Dispatch_Data data = M2TableDB.Dispatch.GetDataByID(diaptchTableId);
        // Thresholds act as ascending bands: with POWER_ {100, 200, 300}, power 50 is IMPOSSIABLE,
        // 150 HARD, 250 NORMAL, and 300 or more EASY.
        if(npcCombatpower < data.POWER_[0])
        {
            return DISPATCH_STAGE_STATE.IMPOSSIABLE;
        }
        else if(data.POWER_[0] <= npcCombatpower && npcCombatpower < data.POWER_[1])
        {
            return DISPATCH_STAGE_STATE.HARD;
        }
        else if (data.POWER_[1] <= npcCombatpower && npcCombatpower < data.POWER_[2])
        {
            return DISPATCH_STAGE_STATE.NORMAL;
        }
        else if(data.POWER_[2] <= npcCombatpower)
        {
            return DISPATCH_STAGE_STATE.EASY;
        }

        return DISPATCH_STAGE_STATE.NONE;
    }

    public static int GetLandDispatchExp(int diaptchTableId, int npcCombatpower)
    {
        Dispatch_Data data = M2TableDB.Dispatch.GetDataByID(diaptchTableId);
        // Uses the same bands as the difficulty check: power below POWER_[0] earns 0 exp, and each
        // higher band maps to EXP_[0], EXP_[1] and EXP_[2] in turn.
        if (npcCombatpower < data.POWER_[0])
        {
            return 0;
        }
        else if (data.POWER_[0] <= npcCombatpower && npcCombatpower < data.POWER_[1])
        {
            return data.EXP_[0];
        }
        else if (data.POWER_[1] <= npcCombatpower && npcCombatpower < data.POWER_[2])
        {
            return data.EXP_[1];
        }
        else if (data.POWER_[2] <= npcCombatpower)
        {
            return data.EXP_[2];
        }
        return 0;
    }

    public static string GetStageName(int diaptchTableId)
    {
        Dispatch_Data data = M2TableDB.Dispatch.GetDataByID(diaptchTableId);
        return GetStageName(data.STRING);
    }

    /// <summary>
    /// 스테이지 이름을 반환한다. (NOUN_)
    /// </summary>
    public static string GetStageName(string stringName)
    {
        return M2Util.OutputString(stringName, StringType.NORMAL, true);
    }

    public static int GetDispatchInstantCompletePrice(DateTime endTime)
    {
        // Takes the seconds left until endTime and the shared BUILDING_TIME_COST setting, cast to
        // int, and lets SharedCalculator turn them into a price.
        return SharedCalculator.GetInstantCompletePrice(TimeUtil.GetDiffRemainTime(endTime).TotalSeconds, (int)M2SharedConfig.Instance.BUILDING_TIME_COST);
    }
}
