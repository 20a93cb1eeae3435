/*
 * Supplies guild UI data from static tables. It covers emblem parts grouped by type, lookups from
 * IDs or RGB values back to those parts, guild skill level costs and progress, guild level
 * progress, and whether a donation could be afforded to raise a skill. The emblem arrays are
 * filled on first access and then reused for the life of the process. The skill helpers all walk
 * the same chain of tables: Skill by ID, Guild_Skill by name, then Guild_Skill_Level_Up, whose
 * LV_COUNT array holds one entry per level. The donation helpers measure positions against the
 * highest COUNT in Guild_Donation.
 */
using UnityEngine;
using SytaVia;
using M2Client;
public static class GGuildHelper  {

    /// <summary>
    /// Caches of emblem rows per TYPE; each stays null until its property is first read.
    /// </summary>
    static Guild_Emblem_Data[] mFormDatas;
    static Guild_Emblem_Data[] mSymbolDatas;
    static Guild_Emblem_Data[] mFormColorDatas;
    static Guild_Emblem_Data[] mBackGroundColorDatas;
    static Guild_Emblem_Data[] mSymbolColorDatas;

    public static Guild_Emblem_Data[] FormDatas
    {
        get
        {
            // Queried only on the first read, and the same array instance is returned afterwards,
            // so a caller that changes its elements changes the cache.
            if (mFormDatas == null)
                mFormDatas = M2TableDB.Guild_Emblem.SelectByTYPE("FORM").ToArray();
            return mFormDatas;
        }
    }

    public static Guild_Emblem_Data[] SymbolDatas
    {
        get
        {
            if (mSymbolDatas == null)
                mSymbolDatas = M2TableDB.Guild_Emblem.SelectByTYPE("SYMBOL").ToArray();
            return mSymbolDatas;
        }
    }

    public static Guild_Emblem_Data[] FormColorDatas
    {
        get
        {
            if (mFormColorDatas == null)
                mFormColorDatas = M2TableDB.Guild_Emblem.SelectByTYPE("FORM_COLOR").ToArray();
            return mFormColorDatas;
        }
    }

    public static Guild_Emblem_Data[] BackGroundColorDatas
    {
        get
        {
            if (mBackGroundColorDatas == null)
                mBackGroundColorDatas = M2TableDB.Guild_Emblem.SelectByTYPE("FORM_COLOR").ToArray();
            return mBackGroundColorDatas;
        }
    }

    public static Guild_Emblem_Data[] SymbolColorDatas
    {
        get
        {
            if (mSymbolColorDatas == null)
                mSymbolColorDatas = M2TableDB.Guild_Emblem.SelectByTYPE("SYMBOL_COLOR").ToArray();
            return mSymbolColorDatas;
        }
    }

    /// <summary>
    /// 외부모양의 인덱스를 반환
    /// 만일 못 찾으면 -1 을 반환
    /// </summary>
    public static int GetFormIndex(int tableId)
    {
        // Returns the array position, in the order SelectByTYPE gave, rather than the row ID; the
        // other index lookups below work the same way.
        return System.Array.FindIndex(FormDatas, (x) => { return x.ID == tableId; });
    }

    /// <summary>
    /// 심볼모양의 인덱스를 반환
    /// 만일 못 찾으면 -1 을 반환
    /// </summary>
    public static int GetSymbolIndex(int tableId)
    {
        return System.Array.FindIndex(SymbolDatas, (x) => { return x.ID == tableId; });
    }

    /// <summary>
    /// 외부색상의 인덱스를 반환
    /// 만일 못 찾으면 -1 을 반환
    /// </summary>
    public static int GetFormColorIndex(int tableId)
    {
        return System.Array.FindIndex(FormColorDatas, (x) => { return x.ID == tableId; });
    }

    /// <summary>
    /// 심볼색상의 인덱스를 반환
    /// 만일 못 찾으면 -1 을 반환
    /// </summary>
    public static int GetSymbolColorIndex(int tableId)
    {
        return System.Array.FindIndex(SymbolColorDatas, (x) => { return x.ID == tableId; });
    }

    /// <summary>
    /// 바탕색상의 인덱스를 반환
    /// 만일 못 찾으면 -1 을 반환
    /// </summary>
    public static int GetBackGroundColorIndex(int tableId)
    {
        return System.Array.FindIndex(BackGroundColorDatas, (x) => { return x.ID == tableId; });
    }

    /// <summary>
    /// 외부색상을 뽑아냄.
    /// </summary>
    public static int GetFormColorId(byte r, byte g, byte b)
    {
        // Parses each row's COLOR text into a Color32 and matches on red, green and blue only, so
        // alpha is ignored. The first match wins, and 0 comes back when none matches.
        for (int i = 0; i < FormColorDatas.Length; i++)
        {
            Color32 color = StringExt.RgbToColor(FormColorDatas[i].COLOR);
            if (color.r == r && color.g == g && color.b == b)
                return FormColorDatas[i].ID;
        }
        return 0;
    }

    /// <summary>
    /// 심볼색상을 뽑아냄.
    /// </summary>
    public static int GetSymbolColorId(byte r, byte g, byte b)
    {
        // Same search as GetFormColorId, over the symbol colour rows.
        for (int i = 0; i < SymbolColorDatas.Length; i++)
        {
            Color32 color = StringExt.RgbToColor(SymbolColorDatas[i].COLOR);
            if (color.r == r && color.g == g && color.b == b)
                return SymbolColorDatas[i].ID;
        }
        return 0;
    }

    /// <summary>
    /// 주어진 길드 스킬의 패킷정보로부터 자동으로 progress bar의 값을 조정해줌.
    /// </summary>
    public static float SetExpProgress(UIProgressBar bar, SkillData data)
    {
        return SetExpProgress(bar, data.SkillId, data.SkillLevel, data.SkillExp);
    }

    /// <summary>
    /// 주어진 길드 스킬의 Level과 Exp 로부터 자동으로 progress bar의 값을 조정해줌.
    /// </summary>
    public static float SetExpProgress(UIProgressBar bar, int skillId, int nowLevel, int nowExp)
    {
        // Follows the skill's NAME into Guild_Skill, then its SKILL_LEVEL_UP name into
        // Guild_Skill_Level_Up for the per-level exp counts.
        var skillTableData = M2TableDB.Skill.GetDataByID(skillId);
        var guildSkillTableData = M2TableDB.Guild_Skill.GetDataBySKILL(skillTableData.NAME);
        var levelUpTableData = M2TableDB.Guild_Skill_Level_Up.GetDataByNAME(guildSkillTableData.SKILL_LEVEL_UP);
        int length = levelUpTableData.LV_COUNT.Length;
        int nextExp = 0;
        // The test nowLevel + 1 == i + 1 picks LV_COUNT[nowLevel], the exp needed to leave the
        // current level; e.g. LV_COUNT {10, 20, 40} at level 1 gives 20. If nowLevel is negative
        // or at least the array length, nextExp stays 0.
        for (int i = 0; i < length; i++)
        {
            if (nowLevel + 1 == i + 1)
            {
                nextExp = levelUpTableData.LV_COUNT[i];
                break;
            }
        }
        // With no bar the ratio is only computed; 5 exp out of 20 gives 0.25.
        if (bar == null)
        {
            if (nextExp == 0 || nowExp == 0)
                return 0.0f;
            return (float)nowExp / (float)nextExp;
        }
        // The bar is shown before its value is set, and it shows 0 at the top level or when no exp
        // has been earned yet.
        bar.SafeSetActive(true);
        if (nextExp == 0 || nowExp == 0)
        {
            bar.value = 0.0f;
            return 0.0f;
        }
        else
            bar.value = (float)nowExp / (float)nextExp;

        return (float)nowExp / (float)nextExp;
    }

    /// <summary>
    /// 주어진 SkillTable의 최대 스킬 레벨을 반환.
    /// </summary>
    public static int GetMaxGuildSkillLevel(Skill_Data skillTableData)
    {
        // A skill with no level-up type has just one level.
        if (StringExt.IsNullOrEmtpyOrZero(skillTableData.SKILL_LEVEL_UP_TYPE))
            return 1;
        var table = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(skillTableData.SKILL_LEVEL_UP_TYPE);
        // The level count is the position of the first zero LV_VALUE plus one, or the array length
        // plus one when no entry is zero; e.g. {5, 8, 0, 0} and {5, 8} both give 3.
        int arrayCount = table.LV_VALUE.Length + 1;
        for (int i = 0; i < table.LV_VALUE.Length; i++)
        {
            if ((int)table.LV_VALUE[i] == 0)
            {
                arrayCount = i + 1;
                break;
            }
        }
        return arrayCount; ;
    }

    /// <summary>
    /// 주어진 스킬의 좌표 데이터로부터 남은 다음 GuildSkill의 필요 ContributionPoint를 반환
    /// </summary>
    public static int GetRemainNextSkillUpPoint(SkillData data)
    {
        return GetRemainNextSkillUpPoint(data.SkillId, data.SkillLevel, data.SkillExp);
    }

    /// <summary>
    /// 주어진 스킬ID와 Level, Exp 정보로부터 남은 다음 GuildSkill의 필요 ContributionPoint를 반환
    /// </summary>
    public static int GetRemainNextSkillUpPoint(int skillId, int nowLevel, int nowExp)
    {
        var skillTableData = M2TableDB.Skill.GetDataByID(skillId);
        var guildSkillTableData = M2TableDB.Guild_Skill.GetDataBySKILL(skillTableData.NAME);
        var levelUpTableData = M2TableDB.Guild_Skill_Level_Up.GetDataByNAME(guildSkillTableData.SKILL_LEVEL_UP);
        int length = levelUpTableData.LV_COUNT.Length;
        int nextExp = 0;
        for (int i = 0; i < length; i++)
        {
            if (nowLevel + 1 == i + 1)
            {
                nextExp = levelUpTableData.LV_COUNT[i];
                break;
            }
        }
        // Uses the same LV_COUNT[nowLevel] lookup as SetExpProgress. With LV_COUNT {10, 20} at
        // level 1 and 5 exp the result is 15; past the end of the array it is 0 minus nowExp.
        return nextExp - nowExp;
    }

    /// <summary>
    /// 주어진 주어진 SkillData의 다음 레벨 업을 위한 포인트를 반환.
    /// 이미 최대 레벨인 경우는 0을 반환.
    /// </summary>
    public static int GetNextSkillUpPoint(SkillData data)
    {
        return GetNextSkillUpPoint(data.SkillId, data.SkillLevel);
    }

    /// <summary>
    /// 주어진 주어진 SkillData의 다음 레벨 업을 위한 포인트를 반환.
    /// 이미 최대 레벨인 경우는 0을 반환.
    /// </summary>
    public static int GetNextSkillUpPoint(int skillId, int nowLevel)
    {
        // Reads LV_COUNT[nowLevel], the same entry SetExpProgress uses as the bar's target.
        var nextLevel = nowLevel + 1;
        return GetSkillUpPoint(skillId, nextLevel);
    }

    /// <summary>
    /// 주어진 Skill Id로부터 원하는 레벨까지 업그레이드 하기 위해서 필요한 레벨 업 포인트를 반환.
    /// </summary>
    public static int GetSkillUpPoint(SkillData data)
    {
        // Passes the current level, so this reads LV_COUNT[level - 1], the entry for the level
        // already reached.
        return GetSkillUpPoint(data.SkillId, data.SkillLevel);
    }

    /// <summary>
    /// 주어진 SkillId로부터 현재 스킬 레벨을 업그레이드 할 수 있는 포인트 값을 반환
    /// </summary>
    public static int GetSkillUpPoint(int skillId, int level)
    {
        //몇 레벨로 찍히는지가 중요함. 즉 배울 스킬에 대한 ExpRequireTable의 다음 인덱스를 찾아야함.
        var skillTableData = M2TableDB.Skill.GetDataByID(skillId);
        var guildSkillTableData = M2TableDB.Guild_Skill.GetDataBySKILL(skillTableData.NAME);
        var levelUpTableData = M2TableDB.Guild_Skill_Level_Up.GetDataByNAME(guildSkillTableData.SKILL_LEVEL_UP);
        int length = levelUpTableData.LV_COUNT.Length;
        int skillUpPoint = 0;
        // level is one-based: level 1 reads LV_COUNT[0]. A level of 0, a negative level or one
        // beyond the array returns 0, which is how the next-level variant reports a maximum level.
        for (int i = 0; i < length; i++)
        {
            if (level == i + 1)
            {
                skillUpPoint = levelUpTableData.LV_COUNT[i];
                break;
            }
        }
        return skillUpPoint;
    }

    /// <summary>
    /// 주어진 GuildLevel과 GuildExp 로부터 자동으로 ProgressBar의 값을 조정해줌.
    /// </summary>
    public static void SetGuildExpProgress(this UIProgressBar bar, int guildLevel, int guildExp)
    {
        var tableData = M2TableDB.Guild_Level.GetDataByLEVEL(guildLevel);
        // A missing level row or a non-positive REQUIRE_EXP empties the bar and logs an error
        // instead of dividing.
        if (tableData == null || tableData.REQUIRE_EXP <= 0)
        {
            bar.value = 0.0f;
            Debug.LogErrorFormat("GuildExp가 음수값입니다. GuildID : {0}, GuildLv : {1}, GuildExp : {2}", Player.Instance.GuildId, guildLevel, guildExp);
        }
        else
            bar.value = (float)guildExp / tableData.REQUIRE_EXP;
    }

    public static bool CanGuildSkillUp(SkillData skillData)
    {
        if (skillData == null || skillData.SkillId == 0)
            return false;

        // The cap comes from the skill's level-up type through GetMaxGuildSkillLevel.
        int maxLevel = GetMaxGuildSkillLevel(skillData.SkillTableData);
        if (skillData.SkillLevel >= maxLevel)
            return false;
        // Holding none of the donation asset ends the check.
        int haveDonationCount = Player.Instance.GetAsset(M2GuildHelper.DonationItemCategory);
        if (haveDonationCount <= 0)
        {
            return false;
        }
        int maxDonationCount = 0;
        // The highest COUNT among the donation rows is the reference the held count is measured
        // against.
        foreach (var go in M2TableDB.Guild_Donation.rowsByCOUNT)
        {
            if (maxDonationCount <= go.Value.COUNT)
                maxDonationCount = go.Value.COUNT;
        }
        // remainCount is the maximum minus the held count, clamped to 0 when more is held than the
        // maximum. E.g. a maximum of 10 with 3 held gives 7, so the row for COUNT 8 is read next.
        var remainCount = maxDonationCount - haveDonationCount;
        if (remainCount < 0 || haveDonationCount <= 0 || haveDonationCount > maxDonationCount)
            remainCount = 0;

        var tableMaxDonation = M2TableDB.Guild_Donation.GetDataByCOUNT(remainCount + 1);
        //가능은 하다. 혹시 자원이 풍부하다. 의 경우로 3가지 자원을 체크함.
        if (Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, tableMaxDonation.RUBIT))
            return true;
        if (Player.Instance.IsEnoughAsset(ItemCategory.FOOD, tableMaxDonation.FOOD))
            return true;
        if (Player.Instance.IsEnoughAsset(ItemCategory.RESOURCES, tableMaxDonation.RESOURCE))
            return true;

        return false;
    }

    public static int GetMaxGuildLevel()
    {
        // Scans every row for the largest LEVEL rather than counting rows; an empty table gives 0.
        var guildLevelData = M2TableDB.Guild_Level.rowsByLEVEL;
        var enumerator = guildLevelData.GetEnumerator();
        var maxLevelTableData = 0;
        while (enumerator.MoveNext())
        {
            if (maxLevelTableData < enumerator.Current.Value.LEVEL)
                maxLevelTableData = enumerator.Current.Value.LEVEL;
        }
        return maxLevelTableData;
    }
    /// <summary>
    /// 주어진 GuildLevel과 GuildExp로부터 자동으로 UILabel의 %값을 조정해줌.
    /// </summary>
    public static int SetGuildExpProgress(this UILabel percentLabel, int guildLevel, int guildExp)
    {
        var tableData = M2TableDB.Guild_Level.GetDataByLEVEL(guildLevel);
        if (tableData == null || tableData.REQUIRE_EXP <= 0)
        {
            Debug.LogErrorFormat("GuildExp가 음수값입니다. GuildID : {0}, GuildLv : {1}, GuildExp : {2}", Player.Instance.GuildId, guildLevel, guildExp);
            return 0;
        }
        else
        {
            // Integer percentage that truncates: 250 exp out of 1000 required gives 25, and 999
            // out of 1000 gives 99.
            var progress = (guildExp * 100) / tableData.REQUIRE_EXP;
            percentLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_LEVEL_UP_EXP_PER, progress);
            return progress;
        }
    }

    public static int GetDonationContributionPoint(int remainInvestCount)
    {
        int maxDonationCount = 0;
        var enumerator = M2TableDB.Guild_Donation.rowsByCOUNT.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (maxDonationCount <= enumerator.Current.Value.COUNT)
                maxDonationCount = enumerator.Current.Value.COUNT;
        }
        // Uses the same maximum COUNT as CanGuildSkillUp; a remaining count at or above it returns
        // 0 without a table lookup.
        if (maxDonationCount <= remainInvestCount)
        {
            return 0;
        }

        // Reads the row at the maximum minus the remaining count: with a maximum of 10 and 7
        // remaining, the COUNT 3 row's CONTRIBUTION_POINT is returned.
        var data = M2TableDB.Guild_Donation.GetDataByCOUNT(maxDonationCount - remainInvestCount);
        return data.CONTRIBUTION_POINT;
    }
}
