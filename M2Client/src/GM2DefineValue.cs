/*
 * Static game-rule helpers that turn config and table data into level limits and UI decisions. The
 * level helpers map between grades and level caps through M2SharedConfig.MAX_LEVEL_GRADE, where
 * grade g's cap sits at index g - 1, and they read experience, rebirth, item, town and building
 * limits from M2TableDB. Town and building maxima are cached in static state that ClearData
 * resets. Two rule methods decide, for each class or equipment development inventory mode, whether
 * an entry is dimmed (true) or selectable (false). They combine the entry's own state with checks
 * from Player, GClassHelper, GItemHelper and the shared config.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using EquipItem = M2Client.EquipItem;
using BaseClassData = M2Client.BaseClassData;

public static class GM2DefineValue
{
    //----- local value -----//
	static int mTownMaxLevel = -1;
   	/// <summary>
   	/// Lazy cache from building name to highest table level, filled by GetBuildingMaxLevel;
   	/// mTownMaxLevel above plays the same role for towns, with -1 meaning not yet computed, and
   	/// ClearData resets both.
   	/// </summary>
   	static Dictionary<string, int> BuildingMaxLevelDic = new Dictionary<string,int>();
    //-----------------------//

    public static short GetMinClassLevel(int grade)
    {
        // Grades are 1-based: a grade below 1 gives 0 and grade 1 starts at level 1. A higher
        // grade starts one above the previous grade's cap, so with caps [10, 20] grade 2 starts at
        // 11; if the previous grade has no cap, GetMaxClassLevel logs and returns 0, giving 1.
        if (grade < 1)
            return 0;
        else if (grade == 1)
            return 1;

        return (short)(GetMaxClassLevel(grade - 1) + 1);
    }

    public static void ClearData()
    {
		// Resetting to -1 and emptying the dictionary makes the next GetTownMaxLevel and
		// GetBuildingMaxLevel calls rebuild their values from the tables.
		mTownMaxLevel = -1;
        BuildingMaxLevelDic.Clear();
    }

    public static short GetMaxClassLevel(int grade)
    {
        // Grade g reads MAX_LEVEL_GRADE[g - 1].
        int index = grade - 1;

        // Grades outside 1..Count log an error and return 0 instead of throwing.
        if (index < 0 || M2SharedConfig.Instance.MAX_LEVEL_GRADE.Count <= index)
        {
            Debug.LogErrorFormat("Invalid grade {0}",grade);
            return 0;
        }

		// The unchecked cast to short wraps any cap above short.MaxValue.
		return (short)((int)M2SharedConfig.Instance.MAX_LEVEL_GRADE[index]);
    }

    public static byte GetGradeByLevel(int level)
    {
        // Stays 1 when MAX_LEVEL_GRADE is empty.
        byte result = 1;

        // Walks the caps in order, which assumes they ascend. With caps [10, 20, 30]: level 5
        // stops at i = 0 with grade 1; level 15 passes cap 10 and fits cap 20, giving grade 2;
        // level 35 passes every cap and reaches the last-entry branch with grade 3. Zero or
        // negative levels give grade 1.
        for (int i = 0; i < M2SharedConfig.Instance.MAX_LEVEL_GRADE.Count; i++)
        {
            if (level > (int)M2SharedConfig.Instance.MAX_LEVEL_GRADE[i])
            {
                // Reads entry i + 1. A level above the last cap gives the last grade.
                if (i + 1 >= M2SharedConfig.Instance.MAX_LEVEL_GRADE.Count)
                {
                    result = (byte)(i + 1);
                    break;
                }

                // The level lies between cap i and cap i + 1, so it belongs to the next grade,
                // numbered i + 2 because grades are 1-based.
                if (level <= (int)M2SharedConfig.Instance.MAX_LEVEL_GRADE[i + 1])
                {
                    result = (byte)(i + 2);
                    break;
                }
            }
            else
            {
                // Reached only when the level is at or below the first cap checked, which on the
                // first pass means grade 1.
                result = (byte)(i + 1);
                break;
            }
        }

        return result;
    }

    public static int GetMaxNpcClassExp(int maxLevel, int baseGrade)
    {
        // Reads the level-up row for maxLevel; REQUIRE_EXP_G holds one requirement per grade, so
        // baseGrade is 1-based and must be at least 1.
        NPC_Class_Level_Up_Data temp = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(maxLevel);

        return (int)temp.REQUIRE_EXP_G[baseGrade - 1];
    }

    public static int GetMaxPcClassExp(int maxLevel)
    {
        // Experience requirement is read straight from the PC level-up row for maxLevel.
        PC_Class_Level_Up_Data temp = M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(maxLevel);

        return (int)temp.REQUIRE_EXP;
    }
    
    public static int GetMaxPcClassRebirth(int classId)
    {
        // Rebirth limit comes from the PC class row with this id.
        PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classId);
        return (int)(data.REBIRTH_MAX_COUNT);
    }
    
    /// <summary>
    /// 레벨에 해당되는 PC 클래스 승급 GRADE를 구한다
    /// </summary>
    public static int GetPcClassGradeByLevel(int level)
    {
        // Enumerates NPC_Grade_Current rows in the enumerator's order and keeps the first row
        // whose MAX_LEVEL is at least the level. Once a row matches, prevMaxLevel becomes at least
        // level, so later rows can no longer replace it. With rows grade 1 (max 10) and grade 2
        // (max 20), level 15 gives 2; a level above every MAX_LEVEL keeps the default of 1.
        var itr = M2TableDB.NPC_Grade_Current.rowsByGRADE.GetEnumerator();
        int grade = 1;
        int prevMaxLevel = int.MinValue;

        while (itr.MoveNext())
        {
            var data = itr.Current.Value;

            if (data.MAX_LEVEL >= level && data.GRADE >= grade && prevMaxLevel < level)
            {
                prevMaxLevel = data.MAX_LEVEL;
                grade = data.GRADE;
            }
        }

        return grade;
    }

    /// <summary>
    /// PC클래스/부대는 소스적용, 아이템/NPC 클래스는 테이블적용
    /// </summary>
    public static int GetMaxItemLevel(int grade)
    {
        // A grade with no row in Item_Grade_Current gives a cap of 0.
        Item_Grade_Current_Data data = M2TableDB.Item_Grade_Current.GetDataByGRADE(grade);
        if (data == null)
            return 0;

        return (int)data.MAX_LEVEL;
    }

    public static int GetTownMaxLevel()
    {
        // Computed only while the cache is 0 or below. If the table is empty the -1 sentinel is
        // returned, and it is recomputed on every call.
        if (mTownMaxLevel <= 0)
        {
            var itr = M2TableDB.Town_Level.rowsByLEVEL.GetEnumerator();
            while (itr.MoveNext())
            {
                if (mTownMaxLevel < (int)itr.Current.Value.LEVEL)
                    mTownMaxLevel = (int)itr.Current.Value.LEVEL;
            }
        }
        return mTownMaxLevel;
    }

    public static void ConvertTotalLevelToGradeLevel(int totalLevel, out int grade, out int level)
    {
        // Grade 1 covers total levels 0..9 as levels 0..9, and each later grade covers ten totals
        // as levels 1..10. For example, 9 gives grade 1 level 9, 10 gives grade 2 level 1, and 25
        // gives grade 3 level 6. A negative total such as -5 gives grade 1 level -5 because
        // integer division truncates toward zero.
        grade = totalLevel / 10 + 1;
        level = totalLevel % 10;

        if (grade > 1)
            level = level + 1;
    }

    /// <summary>
    /// 건물 최고 레벨 반환한다.
    /// </summary>
    public static int GetBuildingMaxLevel(string name)
    {
        // On the first request for a name, scans that building's level rows for the highest LEVEL.
        // It stores 0 when there are no rows, and that 0 stays cached until ClearData. A null name
        // throws from the dictionary lookup.
        if(!BuildingMaxLevelDic.ContainsKey(name))
        {
            int level = 0;
            List<Building_Level_Data> list = M2TableDB.Building_Level.SelectByBUILDING(name);
            for(int i = 0; i < list.Count; ++i)
            {
                if(level < (int)list[i].LEVEL)
                {
                    level = (int)list[i].LEVEL;
                }
            }
            BuildingMaxLevelDic[name] = level;
        }

        return BuildingMaxLevelDic[name];
    }

    public static bool ClassDevelopInventoryDimmedRule(BaseClassData classData, UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE type, BaseClassData compareClass)
    {
        // Returns true to dim classData for the given inventory mode. compareClass, the other
        // selected class, is read only by the break-limit feed and compose feed modes.
        switch (type)
        {
            // Only NPC classes below their max level can be picked for level-up.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_TARGET:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC)
                        return true;

                    if (GClassHelper.IsMaxLevelNpcClass(classData))
                        return true;

                    return false;
                }
            // Entries that are not NPCs are never dimmed here. NPCs are dimmed while dispatched,
            // while shared to the guild, or while in the PVP battle list.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED:
                {
                    if (classData.ClassEnum == BaseClassEnum.NPC)
                    {
                        if (Player.Instance.IsDispatchingNpc(classData.DbId))
                            return true;

                        if (Player.Instance.GetMyGuildShareNpcDbId() == classData.DbId)
                            return true;

                        if (GPvpBattleHelper.IsPvpBattleNpcList(classData.DbId))
                            return true;
                    }

                    return false;
                }
            // Grade-up targets must be PC or NPC classes below MAX_CLASS_GRADE and already at max
            // level. PC classes are checked through Player by class id and NPCs through
            // GClassHelper.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_TARGET:
                {
                    bool isPcClass = (classData.ClassEnum == BaseClassEnum.PCCLASS);
                    bool isNpcClass = (classData.ClassEnum == BaseClassEnum.NPC);

                    if (isPcClass == false && isNpcClass == false)
                        return true;

                    if (classData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
                        return true;

                    if (isPcClass)
                    {
                        if (Player.Instance.IsMaxLevelPcClassByClassId(classData.ClassId) == false)
                            return true;
                    }
                    else
                    {
                        if (GClassHelper.IsMaxLevelNpcClass(classData) == false)
                            return true;
                    }

                    return false;
                }
            // Grade-up feed accepts NPC or NPC-storage entries below the top grade that are
            // already at max level.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC && classData.ClassEnum != BaseClassEnum.NPCSTORAGE)
                        return true;

                    if (classData.Grade == M2SharedConfig.Instance.MAX_CLASS_GRADE)
                        return true;

                    if (GClassHelper.IsMaxLevelNpcClass(classData) == false)
                        return true;

                    return false;
                }
            // PC classes are selectable only when GClassHelper allows grade-up for their DbId.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET:
                {
                    if (classData.ClassEnum != BaseClassEnum.PCCLASS)
                        return true;

                    if (GClassHelper.UseClassGradeUp(classData.DbId, BaseClassEnum.PCCLASS) == false)
                        return true;

                    return false;
                }
            // PC classes are selectable only when GClassHelper allows rebirth for their DbId.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET:
                {
                    if (classData.ClassEnum != BaseClassEnum.PCCLASS)
                        return true;

                    if (GClassHelper.UseClassRebirth(classData.DbId, BaseClassEnum.PCCLASS) == false)
                        return true;

                    return false;
                }
            // NPCs are dimmed once their break-limit level equals their grade's
            // MAX_BREAK_LIMIT_COUNT. The test is exact equality, not at-or-above.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_TARGET:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC)
                        return true;

                    var data = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)classData.Grade);

                    return classData.GetBreakLimitLevel() == (int)data.MAX_BREAK_LIMIT_COUNT;
                }
            // After the dispatch, guild-share and PVP exclusions, a feed is selectable only when
            // Player approves it against compareClass; everything else is dimmed.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC && classData.ClassEnum != BaseClassEnum.NPCSTORAGE)
                        return true;

                    if (Player.Instance.IsDispatchingNpc(classData.DbId))
                        return true;

                    if (Player.Instance.GetMyGuildShareNpcDbId() == classData.DbId)
                        return true;

                    if (GPvpBattleHelper.IsPvpBattleNpcList(classData.DbId))
                        return true;

                    if (Player.Instance.IsBreakLimitFeedNpc(compareClass, classData))
                        return false;

                    return true;
                }
            // Compose targets must be NPCs that are not guild-shared or dispatched, are below
            // MAX_CLASS_GRADE, and are at max level.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC)
                        return true;

                    if (Player.Instance.GetMyGuildShareNpcDbId() == classData.DbId)
                        return true;

                    if (Player.Instance.IsDispatchingNpc(classData.DbId))
                        return true;

                    if (M2SharedConfig.Instance.MAX_CLASS_GRADE == classData.Grade)
                        return true;

                    if (!GClassHelper.IsMaxLevelNpcClass(classData))
                        return true;

                    return false;
                }
            // The target compareClass must be at max level, or every feed is dimmed. After that, a
            // feed must have the same grade as the target and also be at max level.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC)
                        return true;

                    if (Player.Instance.GetMyGuildShareNpcDbId() == classData.DbId)
                        return true;

                    if (Player.Instance.IsDispatchingNpc(classData.DbId))
                        return true;

                    if (!GClassHelper.IsMaxLevelNpcClass(compareClass))
                        return true;

                    if (classData.Grade == compareClass.Grade)
                    {
                        if (!GClassHelper.IsMaxLevelNpcClass(classData))
                            return true; // 최대 레벨 직업이 아니므로, true 리턴

                        return false;
                    }

                    return true;
                }
            // Both undo modes accept undispatched NPC or NPC-storage entries that have at least
            // one break-limit level.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_FEED:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC && classData.ClassEnum != BaseClassEnum.NPCSTORAGE)
                        return true;

                    if (Player.Instance.IsDispatchingNpc(classData.DbId))
                        return true;

                    if (classData.GetBreakLimitLevel() > 0)
                        return false;

                    return true;
                }
            // Both exchange modes need a free, max-level NPC whose grade row has EXCHANGEENABLE
            // exactly "TRUE", a case-sensitive comparison. Under NOW_GARDE any grade passes. Under
            // FIRST_GRADE the NPC must still be at its base grade. Any other config value also
            // passes.
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET:
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED:
                {
                    if (classData.ClassEnum != BaseClassEnum.NPC)
                        return true;

                    if (Player.Instance.GetMyGuildShareNpcDbId() == classData.DbId)
                        return true;

                    if (Player.Instance.IsDispatchingNpc(classData.DbId))
                        return true;

                    if (GClassHelper.IsMaxLevelNpcClass(classData) == false)
                        return true;

                    var data = M2TableDB.NPC_Exchange.GetDataByGRADE((int)classData.Grade);

                    if (data.EXCHANGEENABLE.Equals("TRUE") == false) // 등급별 차단 처리
                        return true;

                    if (M2SharedConfig.Instance.NPC_EXCHANGE_GRADE_TYPE == GradeType.NOW_GARDE)
                        return false;
                    else if (M2SharedConfig.Instance.NPC_EXCHANGE_GRADE_TYPE == GradeType.FIRST_GRADE && classData.BaseGrade != classData.Grade)
                        return true;

                    return false;
                }
            case UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_ALL_DIMMED_STATE:
                {
                    return true;
                }
        }

        // Modes not handled above leave the entry selectable.
        return false;
    }

    public static bool EquipItemDevelopInventoryDimmedRule(EquipItem equipItem, UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE type, EquipItem compareItem, bool isPreset)
    {
        // An item that fails the development-target check is dimmed in every mode before any
        // mode-specific rule runs.
        if (GItemHelper.IsEquipItemDevelopTargetEnable(equipItem) == false)
            return true;

        switch (type)
        {
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_TARGET:
                {
                    if (GItemHelper.IsEquipItemDevelopTargetEnable(equipItem) == false)
                        return true;
                }
                break;
        }

        // Mode-specific rules; true dims the item.
        switch (type)
        {
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_TARGET:
                {
                    // Dimmed exactly when the item's level equals its grade's cap from
                    // GetMaxItemLevel.
                    return equipItem.Level == GetMaxItemLevel(equipItem.Grade); // 최대 레벨 인가?
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED:
                {
                    // Feed items are dimmed while equipped by an owner or while selected in a
                    // preset.
                    return equipItem.OwnerType != EquipOwnerType.NONE || isPreset == true;
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET:
                {
                    // Power-up targets must be above Normal rarity and at or above
                    // RESTRICT_POWERUP_GRADE.
                    return equipItem.Rarity == ItemRarity.Normal || equipItem.Grade < M2SharedConfig.Instance.RESTRICT_POWERUP_GRADE;
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED:
                {
                    // Selectable only while below MaxGrade and at or above the grade's level cap.
                    return equipItem.Grade == equipItem.MaxGrade || equipItem.Level < GetMaxItemLevel(equipItem.Grade); // 최고 등급이 아니고, 최대 레벨 인가?
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_TARGET:
                {
                    int maxbreaklimitcount = 0;
                    // The break-limit cap comes from the item's base grade or current grade,
                    // depending on config. Any other config value leaves the cap at 0, which dims
                    // every item with a non-negative count.
                    if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.FIRST_GRADE)
                    {
                        Item_Break_Limit_Data breakData = M2TableDB.Item_Break_Limit.GetDataByGRADE(equipItem.BaseGrade);
                        maxbreaklimitcount = breakData.MAX_BREAK_LIMIT_COUNT;
                    }
                    else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == BreakLimitType.NOW_GRADE)
                    {
                        Item_Break_Limit_Data breakData = M2TableDB.Item_Break_Limit.GetDataByGRADE(equipItem.Grade);
                        maxbreaklimitcount = breakData.MAX_BREAK_LIMIT_COUNT;
                    }

                    // Items below the minimum break-limit grade are dimmed; the table lookup above
                    // still runs for them.
                    if (equipItem.Grade < M2SharedConfig.Instance.MINIMUM_BRAKE_LIMIT_ITEM_GRADE)
                        return true;

                    // With a cap of 3, a count of 2 stays selectable and a count of 3 is dimmed.
                    return equipItem.BreakLimitCount >= maxbreaklimitcount;
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED:
                {
                    // The feed rules live in GItemHelper, and this method inverts its enable
                    // result.
                    return GItemHelper.IsEquipItemBreakLimitFeedEnable(compareItem, equipItem, isPreset) == false;
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED:
                {
                    return GItemHelper.IsEquipItemComposeFeedEnable(compareItem, equipItem, isPreset) == false;
                }
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED:
                {
                    // Every item other than the compareItem instance itself is dimmed, compared by
                    // reference.
                    return !ReferenceEquals(equipItem, compareItem);
                }

            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_ALL_DIMMED_STATE:
                {
                    return true;
                }

            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED:
                // Set-change and rarity-change modes add no rule beyond the initial
                // development-target check.
                return false;
        }

        // Modes not listed leave the item selectable.
        return false;
    }
}
