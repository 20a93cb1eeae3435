/*
 * Turns tier numbers for 3vs3 PvP, town battle and guild war into display strings by looking each
 * one up in its own tier table. When a lookup returns a row whose ID is not positive, it logs an
 * error and falls back to the string of the tier 1 row.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using M2Share.Packet;
using M2Network;


public static class GRankHelper
{
    public static Tier_PvP_3vs3_Data GetDefaultTierPvp3vs3Data()
    {
        return M2TableDB.Tier_PvP_3vs3.GetDataByTIER(1);
    }

    public static string GetTierStringPvp3vs3(int tier)
    {
        Tier_PvP_3vs3_Data data = M2TableDB.Tier_PvP_3vs3.GetDataByTIER(tier);
        // A row with ID zero or below counts as not found. The tier 1 row's string is returned
        // instead, so an unknown tier such as 99 shows tier 1's text.
        if (data.ID <= 0)
        {
            Debug.LogErrorFormat("Tier를 찾을 수 없습니다. Tier : {0}", tier);
            return GetDefaultTierPvp3vs3Data().STRING;
        }

        return data.STRING;
    }

    public static Tier_TownBattle_Data GetDefaultTierPvpTownData()
    {
        return M2TableDB.Tier_TownBattle.GetDataByTIER(1);
    }

    public static string GetTierStringPvpTown(int tier)
    {
        Tier_TownBattle_Data data = M2TableDB.Tier_TownBattle.GetDataByTIER(tier);
        if (data.ID <= 0)
        {
            Debug.LogErrorFormat("Tier를 찾을 수 없습니다. Tier : {0}", tier);
            return GetDefaultTierPvpTownData().STRING;
        }
        
        return data.STRING;
    }

    public static Guild_War_Tier_Data GetDefaultTierGuildWarData()
    {
        return M2TableDB.Guild_War_Tier.GetDataByTIER(1);
    }

    public static string GetTierStringGuildWar(int tier)
    {
        Guild_War_Tier_Data data = M2TableDB.Guild_War_Tier.GetDataByTIER(tier);
        // Unlike the two lookups above, this one also treats a null row as not found before ID is
        // read.
        if (data == null || data.ID <= 0)
        {
            Debug.LogErrorFormat("Tier를 찾을 수 없습니다. Tier : {0}", tier);
            return GetDefaultTierGuildWarData().STRING;
        }

        return data.STRING;
    }

    public static bool IsRankShow(int pvpRank, int pvpPoint)
    {
        return true;
    }
}
