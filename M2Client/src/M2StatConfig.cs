/*
 * Adapts the client's table database to the IStatConfig interface used by the shared stat
 * calculator. The private constructor hands the new object to SharedStatCalculator.InitStatConfig,
 * so CreateInstance has to run before the shared code asks for any table. Each getter looks up
 * rows in M2TableDB by ID, name or class and wraps them in a table-data object. PC and NPC stats
 * come from the stat row whose level range holds the level. Monster and environment-object stats
 * come from one stat group per row.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using M2Share;

public class M2StatConfig : IStatConfig
{
    #region [Constructor]

    /// <summary>
    /// Private, so the only way to build an instance is CreateInstance, which discards the
    /// reference; the object stays reachable only through what InitStatConfig keeps.
    /// </summary>
    private M2StatConfig()
    {
        SharedStatCalculator.InitStatConfig(this);
    }

    public static void CreateInstance()
    {
        new M2StatConfig();
    }

    #endregion

    #region [Public : IStatConfig]

    /// <summary>
    /// For PC and NPC, the class row yields a list of stat rows, and the first row whose inclusive
    /// LEVEL_MIN..LEVEL_MAX range holds level is used. With rows 1–10 and 11–20, level 10 picks the
    /// first row and level 21 matches none, breaks out and returns null. Monster and EnvObject
    /// ignore level and use the stat group named by their row. Any other type returns null.
    /// </summary>
    public ICharacterStatTableData GetCharacterStatTable(CharacterStatType type, int tableId, int level)
    {
        switch (type)
        {
            case CharacterStatType.PC:
                {
                    PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(tableId);
                    var list = M2TableDB.PC_Class_Stat.SelectByCLASS(pcClassData.CLASS);
                    // Find returns the first match in list order, so overlapping level ranges
                    // resolve to the earlier row.
                    PC_Class_Stat_Data result = list.Find(x => x.LEVEL_MIN <= level && x.LEVEL_MAX >= level);
                    if (result != null)
                        return new CharacterStatTableData(result);
                    break;
                }
            case CharacterStatType.NPC:
                {
                    NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(tableId);
                    var list = M2TableDB.NPC_Class_Stat.SelectByNAME(npcClassData.STAT);
                    NPC_Class_Stat_Data result = list.Find(x => x.LEVEL_MIN <= level && x.LEVEL_MAX >= level);
                    if (result != null)
                        return new CharacterStatTableData(result);
                    break;
                }
            case CharacterStatType.MONSTER:
                {
                    Monster_Data monsterData = M2TableDB.Monster.GetDataByID(tableId);
                    Monster_Stat_Group_Data result = M2TableDB.Monster_Stat_Group.GetDataByNAME(monsterData.STAT_GROUP);
                    return new CharacterStatTableData(result);
                }
            case CharacterStatType.EnvObject:
                {
                    Env_Object_Data envObjectData = M2TableDB.Env_Object.GetDataByID(tableId);
                    Env_Object_Stat_Group_Data result = M2TableDB.Env_Object_Stat_Group.GetDataByNAME(envObjectData.STAT_GROUP);
                    return new CharacterStatTableData(result);
                }
        }

        return null;
    }

    /// <summary>
    /// Uses the same level-range lookup as GetCharacterStatTable but wraps the row as break-limit
    /// data. Only NPC and PC are handled; other types, or a level outside every range, give null.
    /// </summary>
    public ICharacterBreakLimitStatTableData GetCharacterBreakLimitStatTable(CharacterStatType type, int tableId, int level)
    {
        if (type == CharacterStatType.NPC)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(tableId);
            var list = M2TableDB.NPC_Class_Stat.SelectByNAME(npcClassData.STAT);
            NPC_Class_Stat_Data result = list.Find(x => x.LEVEL_MIN <= level && x.LEVEL_MAX >= level);
            if (result != null)
                return new CharacterBreakLimitStatTableData(result);
        }
        else if (type == CharacterStatType.PC)
        {
            PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(tableId);
            var list = M2TableDB.PC_Class_Stat.SelectByCLASS(pcClassData.CLASS);
            PC_Class_Stat_Data result = list.Find(x => x.LEVEL_MIN <= level && x.LEVEL_MAX >= level);
            if (result != null)
                return new CharacterBreakLimitStatTableData(result);
        }
        return null;
    }

    public IEquipStatTableData GetEquipStatTable(int statTableId)
    {
        // No table is read here; the ID is passed straight to EquipStatTableData.
        return new EquipStatTableData(statTableId);
    }

    public int GetAttackRandom(CharacterStatType type, int tableId)
    {
        // Every call throws, so callers of this interface member must not reach it with this
        // config.
        throw new NotSupportedException();
    }

    public IItemSetTableData GetItemSetTable(int setTableId)
    {
        Item_Set_Data itemSetData = M2TableDB.Item_Set.GetDataByID(setTableId);
        return new ItemSetTableData(itemSetData);
    }

    public ISkillInfo GetGuildSkillInfo(int guildSkillIndex, int skillLevel)
    {
        // guildSkillIndex is zero-based and the table ID is one higher: index 0 reads the row with
        // ID 1.
        Guild_Skill_Data guildSkillData = M2TableDB.Guild_Skill.GetDataByID(guildSkillIndex + 1);
        Skill_Data skillTableData = M2TableDB.Skill.GetDataByNAME(guildSkillData.SKILL);
        return new GuildSkillData(skillTableData, skillLevel, 0);
    }

    public ItemEquipType GetItemEquipType(int itemTableId)
    {
        var itemdata = M2TableDB.Item.GetDataByID(itemTableId);
        // The EQUIP_TYPE field is converted to the enum, and ItemEquipType.NONE is passed as the
        // default value.
        return M2EnumHelper.ToEnumFast((itemdata.EQUIP_TYPE), ItemEquipType.NONE);
    }

    public void LogError(string message, params object[] args)
    {
        // The message uses string.Format-style placeholders filled from args.
        Debug.LogErrorFormat(message, args);
    }

    public IItemTableData GetItemTable(int itemTableId)
    {
        // Zero or negative IDs return null without touching the item table.
        if (itemTableId <= 0)
            return null;
        return new ItemTableData(M2TableDB.Item.GetDataByID(itemTableId));
    }

    #endregion
}
