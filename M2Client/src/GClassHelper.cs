using System;
using System.Collections.Generic;
using M2;
using SytaVia;
using UnityEngine;
using M2Client;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;
using PcClassData = M2Client.PcClassData;
using GuildShareNpcData = M2Client.GuildShareNpcData;

/// <summary>
/// 클래스(PC, 동료) 관련 도움 함수
/// Reads of the PC_Class and NPC_Class tables by class id, the auto pick of companions for a
/// party, and the companion compose event the server announces.
/// </summary>
public static class GClassHelper
{
    public enum NPC_RANK
    {
        C,
        B,
        A,
        S,
        S_PLUS,
        SS,
        SS_PLUS,
    }

    public enum NPC_PICK_TYPE
    {
        NPC,                // 내 동료 (NPC db id)
        GUILD_SHARE_NPC,    // 길드 공유 동료 (owner pc db id)
    }

    /// <summary>
    /// One rule of an auto pick: Count companions that meet Condition with the value at
    /// ConditionIndex (an int of ClassAttribute, ClassRole, Class or Race); NONE or an index
    /// below 0 accepts every companion.
    /// </summary>
    public class NpcPickOption
    {
        public SkillTargetCondition Condition;
        public int ConditionIndex;
        public int Count;
        public NPC_PICK_TYPE PickType;

        public NpcPickOption(SkillTargetCondition condition, int conditionIndex, int count, NPC_PICK_TYPE pickType)
        {
            Condition = condition;
            ConditionIndex = conditionIndex;
            Count = count;
            PickType = pickType;
        }

        public virtual bool IsValidNpc(long id)
        {
            if (Condition == SkillTargetCondition.NONE || ConditionIndex < 0)
                return true;

            NpcClassBaseData npcData = GetPickNpcData(PickType, id);
            if (npcData == null)
                return false;

            switch (Condition)
            {
                case SkillTargetCondition.ATTRIBUTE:
                    return (int)npcData.Attribute == ConditionIndex;
                case SkillTargetCondition.CLASS_TYPE:
                    return (int)npcData.Role == ConditionIndex;
                case SkillTargetCondition.CLASS:
                    return (int)npcData.Class == ConditionIndex;
                case SkillTargetCondition.RACE:
                    return (int)npcData.Race == ConditionIndex;
            }
            return true;
        }

        /// <summary>
        /// The condition value's name as the slot shows it; empty without a condition.
        /// </summary>
        public virtual string GetOptionDesc()
        {
            if (Condition == SkillTargetCondition.NONE || ConditionIndex < 0)
                return string.Empty;

            switch (Condition)
            {
                case SkillTargetCondition.ATTRIBUTE:
                    return M2Util.GetClassAttributeString((ClassAttribute)ConditionIndex);
                case SkillTargetCondition.CLASS_TYPE:
                    return ((ClassRole)ConditionIndex).ToString();
                case SkillTargetCondition.CLASS:
                    return ((Class)ConditionIndex).ToString();
                case SkillTargetCondition.RACE:
                    return ((Race)ConditionIndex).ToString();
            }
            return string.Empty;
        }
    }

    public static NpcPickOption CreateNpcPickOptionData(SkillTargetCondition condition, int conditionIndex, int count, NPC_PICK_TYPE pickType)
    {
        return new NpcPickOption(condition, conditionIndex, count, pickType);
    }

    /// <summary>
    /// Count healer companions.
    /// </summary>
    public static NpcPickOption CreateIsHealNpcOption(int count)
    {
        return new NpcPickOption(SkillTargetCondition.CLASS_TYPE, (int)ClassRole.HEAL, count, NPC_PICK_TYPE.NPC);
    }

    /// <summary>
    /// The index GetNpcPickList compares against: the condition value parsed to its enum;
    /// -1 when there is no condition.
    /// </summary>
    public static int GetConditionTypeIndex(SkillTargetCondition condition, string value)
    {
        switch (condition)
        {
            case SkillTargetCondition.ATTRIBUTE:
                return (int)M2Util.GetClassAttribute(value);
            case SkillTargetCondition.CLASS_TYPE:
                return (int)M2Util.GetClassRole(value);
            case SkillTargetCondition.CLASS:
                return (int)M2Util.GetClass(value);
            case SkillTargetCondition.RACE:
                return (int)M2Util.GetRace(value);
        }
        return -1;
    }

    /// <summary>
    /// Picks companions option by option: each option takes its Count best candidates (by the
    /// comparison) that meet it and pass the filter, which sees the list picked so far. Then
    /// every sub option that is not met by enough picks swaps its best candidate in for the
    /// last pick that doesn't meet it (or adds it when none is left to swap).
    /// </summary>
    public static List<long> GetNpcPickList(List<NpcPickOption> options, Func<List<long>, long, bool> filter, Func<Comparison<long>> comparison, List<NpcPickOption> subOptions)
    {
        List<long> result = new List<long>();
        if (options == null)
            return result;

        for (int i = 0; i < options.Count; ++i)
        {
            NpcPickOption option = options[i];
            List<long> candidates = GetPickCandidates(option.PickType, comparison);
            int picked = 0;
            for (int j = 0; j < candidates.Count && picked < option.Count; ++j)
            {
                long id = candidates[j];
                if (result.Contains(id) || !option.IsValidNpc(id))
                    continue;
                if (filter != null && !filter(result, id))
                    continue;

                result.Add(id);
                ++picked;
            }
        }

        if (subOptions == null)
            return result;

        for (int i = 0; i < subOptions.Count; ++i)
        {
            NpcPickOption sub = subOptions[i];
            int met = result.FindAll(sub.IsValidNpc).Count;
            List<long> candidates = GetPickCandidates(options.Count > 0 ? options[0].PickType : sub.PickType, comparison);

            for (int j = 0; j < candidates.Count && met < sub.Count; ++j)
            {
                long id = candidates[j];
                if (result.Contains(id) || !sub.IsValidNpc(id))
                    continue;

                int swap = result.FindLastIndex(x => !sub.IsValidNpc(x));
                List<long> rest = new List<long>(result);
                if (swap >= 0)
                    rest.RemoveAt(swap);
                if (filter != null && !filter(rest, id))
                    continue;

                if (swap >= 0)
                    result[swap] = id;
                else
                    result.Add(id);
                ++met;
            }
        }

        return result;
    }

    static List<long> GetPickCandidates(NPC_PICK_TYPE pickType, Func<Comparison<long>> comparison)
    {
        List<long> ids = new List<long>();
        if (pickType == NPC_PICK_TYPE.GUILD_SHARE_NPC)
        {
            List<GuildShareNpcData> shareList = Player.Instance.GetGuildShareNpcDataList();
            if (shareList != null)
            {
                for (int i = 0; i < shareList.Count; ++i)
                    ids.Add(shareList[i].OwnerPcDbId);
            }
        }
        else
        {
            List<NpcClassData> npcList = Player.Instance.NpcDic.List;
            for (int i = 0; i < npcList.Count; ++i)
                ids.Add(npcList[i].DbId);
        }

        if (comparison != null)
            ids.Sort(comparison());
        return ids;
    }

    static NpcClassBaseData GetPickNpcData(NPC_PICK_TYPE pickType, long id)
    {
        if (pickType == NPC_PICK_TYPE.GUILD_SHARE_NPC)
        {
            GuildShareNpcData shareData = Player.Instance.GetGuildShareNpcData(id);
            return shareData != null ? shareData.NpcData : null;
        }
        return Player.Instance.GetNpcClassData(id);
    }

    //---------------------------------------------------------------------------------
    // Table reads

    public static string GetNpcClassName(int classId)
    {
        return GetNpcClassName(M2TableDB.NPC_Class.GetDataByID(classId));
    }

    public static string GetNpcClassName(string className)
    {
        return GetNpcClassName(M2TableDB.NPC_Class.GetDataByCLASS(className));
    }

    public static string GetNpcClassName(BaseClassData classData)
    {
        return classData != null ? GetNpcClassName(classData.ClassId) : string.Empty;
    }

    /// <summary>
    /// The companion's own name (NAME_STRING); the class name is STRING.
    /// </summary>
    public static string GetNpcClassName(NPC_Class_Data tableData)
    {
        if (tableData == null)
            return string.Empty;
        return M2Util.OutputString(tableData.NAME_STRING, StringType.NORMAL);
    }

    public static string GetPcClassName(int classId)
    {
        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID(classId);
        if (tableData == null)
            return string.Empty;
        return M2Util.OutputString(tableData.STRING, StringType.NORMAL);
    }

    /// <summary>
    /// The class name; a class the player doesn't have is written in grey, as its slot is dimmed.
    /// </summary>
    public static string GetPcClassName(int classId, bool hasPcClass)
    {
        string name = GetPcClassName(classId);
        if (hasPcClass || string.IsNullOrEmpty(name))
            return name;
        return string.Format("[808080]{0}[-]", name);
    }

    /// <summary>
    /// The name of the PC class whose CLASS column is the given class.
    /// </summary>
    public static string GetClassNameString(Class classType)
    {
        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByCLASS(classType.ToString());
        if (tableData == null)
            return classType.ToString();
        return M2Util.OutputString(tableData.STRING, StringType.NORMAL);
    }

    /// <summary>
    /// Writes the role's name (UI string CODE_COMMON_TEXT_CLASS_ROLE_ + role) into the label.
    /// </summary>
    public static void UpdateRole(UILabel label, ClassRole role)
    {
        if (label == null)
            return;
        label.text = M2Util.OutputString(string.Format("CODE_COMMON_TEXT_CLASS_ROLE_{0}", role.ToString().ToUpper()), StringType.UI);
    }

    public static ClassRole GetNpcClassRole(int classId)
    {
        return M2Util.GetClassRole(M2TableDB.NPC_Class.GetDataByID(classId).CLASS_TYPE);
    }

    public static ClassRole GetPcClassRole(int classId)
    {
        return M2Util.GetClassRole(M2TableDB.PC_Class.GetDataByID(classId).CLASS_TYPE);
    }

    public static Race GetNpcClassRace(int classId)
    {
        return M2Util.GetRace(M2TableDB.NPC_Class.GetDataByID(classId).RACE);
    }

    public static Race GetPcClassRace(int classId)
    {
        return M2Util.GetRace(M2TableDB.PC_Class.GetDataByID(classId).RACE);
    }

    public static Class GetPcClassClass(int classId)
    {
        // BASE_CLASS only flags the classes a new player can pick ("TRUE"); CLASS names the class.
        return M2Util.GetClass(M2TableDB.PC_Class.GetDataByID(classId).CLASS);
    }

    public static Class GetNpcClassClassCond(int classId)
    {
        return M2Util.GetClass(M2TableDB.NPC_Class.GetDataByID(classId).CLASS_COND);
    }

    public static ClassAttribute GetNpcClassAttribute(int classId)
    {
        return M2Util.GetClassAttribute(M2TableDB.NPC_Class.GetDataByID(classId).ATTRIBUTE);
    }

    /// <summary>
    /// A PC takes its faction's attribute: celestial CELEOS, demonic HADESIAN, else NEUTRAL.
    /// </summary>
    public static ClassAttribute GetPcClassAttributeByFaction(Faction faction)
    {
        switch (faction)
        {
            case Faction.CELESTIAL:
                return ClassAttribute.CELEOS;
            case Faction.DEMONIC:
                return ClassAttribute.HADESIAN;
        }
        return ClassAttribute.NEUTRAL;
    }

    public static string GetNpcBreakGroupName(long npcDbId)
    {
        NpcClassData npcData = Player.Instance.GetNpcClassData(npcDbId);
        if (npcData == null)
            return string.Empty;
        return M2TableDB.NPC_Class.GetDataByID(npcData.ClassId).BREAK_LIMIT_GROUP;
    }

    public static StatType[] GetNpcClassMainStatTypes(int classId)
    {
        return ParseStatTypes(M2TableDB.NPC_Class.GetDataByID(classId).MAIN_STAT);
    }

    public static StatType[] GetPcClassMainStatTypes(int classId)
    {
        return ParseStatTypes(M2TableDB.PC_Class.GetDataByID(classId).MAIN_STAT);
    }

    /// <summary>
    /// MAIN_STAT lists stat names separated by commas.
    /// </summary>
    static StatType[] ParseStatTypes(string value)
    {
        if (string.IsNullOrEmpty(value))
            return new StatType[0];

        string[] names = value.Split(',');
        StatType[] result = new StatType[names.Length];
        for (int i = 0; i < names.Length; ++i)
            result[i] = M2EnumHelper.ToEnumFast<StatType>(names[i].Trim(), StatType.NONE);
        return result;
    }

    /// <summary>
    /// S rank and above.
    /// </summary>
    public static bool IsHighClassNpc(int classId)
    {
        NPC_Class_Data tableData = M2TableDB.NPC_Class.GetDataByID(classId);
        if (tableData == null)
            return false;
        return M2EnumHelper.ToEnumFast<NPC_RANK>(tableData.RANK, NPC_RANK.A) >= NPC_RANK.S;
    }

    /// <summary>
    /// A companion's key (friend or enemy) whose class is S rank and above; other kinds are not.
    /// </summary>
    public static bool IsHighClassNpc(StageObjectKey objectKey)
    {
        if (objectKey == null || (objectKey.Kind != StageObjectKind.NPC && objectKey.Kind != StageObjectKind.ENEMY_NPC))
            return false;
        return IsHighClassNpc(objectKey.TableId);
    }

    /// <summary>
    /// The level cap of the companion's grade (MAX_LEVEL_GRADE) is reached and its exp bar is full
    /// (REQUIRE_EXP_G of the cap level by base grade), as the PC rule in IsMaxLevelPcClassByClassId.
    /// </summary>
    public static bool IsMaxLevelNpcClass(BaseClassData npcData)
    {
        int maxLevel = GM2DefineValue.GetMaxClassLevel(npcData.Grade);
        if (maxLevel <= 0 || (int)npcData.Level < maxLevel)
            return false;
        return (int)npcData.Exp >= GetNpcRequireExp(maxLevel, npcData.BaseGrade);
    }

    /// <summary>
    /// Exp needed at the level (REQUIRE_EXP_G by base grade); 0 when the row is missing.
    /// </summary>
    static int GetNpcRequireExp(int level, int baseGrade)
    {
        NPC_Class_Level_Up_Data levelUpData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(level);
        if (levelUpData == null || baseGrade < 1 || baseGrade > levelUpData.REQUIRE_EXP_G.Length)
            return 0;
        return levelUpData.REQUIRE_EXP_G[baseGrade - 1];
    }

    //---------------------------------------------------------------------------------
    // Grade up and rebirth

    /// <summary>
    /// The class can take a grade up: below MAX_CLASS_GRADE and at the level cap of its grade
    /// with a full exp bar. Price and materials are checked by the callers.
    /// </summary>
    public static bool UseClassGradeUp(long dbId, BaseClassEnum classEnum)
    {
        if (classEnum == BaseClassEnum.PCCLASS)
        {
            PcClassData pcData = Player.Instance.GetPcClassDataByDbId(dbId);
            if (pcData == null || (int)pcData.Grade >= (int)M2SharedConfig.Instance.MAX_CLASS_GRADE)
                return false;
            return Player.Instance.IsMaxLevelPcClassByClassId(pcData.ClassId);
        }

        NpcClassBaseData npcData = Player.Instance.GetNpcClassData(classEnum, dbId);
        if (npcData == null || (int)npcData.Grade >= (int)M2SharedConfig.Instance.MAX_CLASS_GRADE)
            return false;
        return IsMaxLevelNpcClass(npcData);
    }

    /// <summary>
    /// The PC class can be reborn: at MAX_CLASS_GRADE, at its level cap with a full exp bar, and
    /// below the REBIRTH_MAX_COUNT of its class. Price and books are checked by the callers.
    /// </summary>
    public static bool UseClassRebirth(long dbId, BaseClassEnum classEnum)
    {
        if (classEnum != BaseClassEnum.PCCLASS)
            return false;

        PcClassData pcData = Player.Instance.GetPcClassDataByDbId(dbId);
        if (pcData == null || (int)pcData.Grade < (int)M2SharedConfig.Instance.MAX_CLASS_GRADE)
            return false;
        if (pcData.GetRebirthCount() >= GM2DefineValue.GetMaxPcClassRebirth(pcData.ClassId))
            return false;
        return Player.Instance.IsMaxLevelPcClassByClassId(pcData.ClassId);
    }

    /// <summary>
    /// A class the player doesn't have yet and can take now: its acquire row's prerequisite class
    /// and items are met (the player's acquire map) and the rubit cost is affordable.
    /// </summary>
    public static bool IsAcquireablePcClass(int classId)
    {
        if (Player.Instance.HasPcClassByClassId(classId))
            return false;

        PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID(classId);
        if (tableData == null || !M2TableDB.PC_Class_Acquire.rowsByCLASS.ContainsKey(tableData.CLASS))
            return false;
        return Player.Instance.IsNewPcClassByClassId(classId);
    }

    //---------------------------------------------------------------------------------
    // Warnings before a companion is used up (sell, retire, feed): the thresholds are inclusive,
    // as the equipment ones in GItemHelper. checkRole false (a single sell from the info page)
    // asks for none of them.

    public static bool IsNeedCheckNpcGrade(NpcClassBaseData npcData, bool checkRole)
    {
        if (!checkRole || npcData == null)
            return false;
        return (int)npcData.Grade >= (int)M2SharedConfig.Instance.CHECK_SELL_NPC_MIN_GRADE;
    }

    public static bool IsNeedCheckNpcLevel(NpcClassBaseData npcData, bool checkRole)
    {
        if (!checkRole || npcData == null)
            return false;
        return (int)npcData.Level >= (int)M2SharedConfig.Instance.CHECK_SELL_NPC_MIN_LEVEL;
    }

    public static bool IsNeedCheckNpcBreakLimit(NpcClassBaseData npcData, bool checkRole)
    {
        if (!checkRole || npcData == null)
            return false;
        return npcData.GetBreakLimitLevel() > 0;
    }

    //---------------------------------------------------------------------------------
    // Compose and retire (NPC_Grade_Current, by grade)

    public static int GetNpcComposeRequireItemCost(NpcClassBaseData npcData)
    {
        NPC_Grade_Current_Data gradeData = npcData != null ? M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.Grade) : null;
        return gradeData != null ? (int)gradeData.COMPOSE_COST_NUM : 0;
    }

    public static int GetNpcComposeRubitCost(NpcClassBaseData npcData)
    {
        NPC_Grade_Current_Data gradeData = npcData != null ? M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.Grade) : null;
        return gradeData != null ? (int)gradeData.COMPOSE_RUBIT_COST : 0;
    }

    /// <summary>
    /// The first retire reward item named by the grades, lowest grade first.
    /// </summary>
    public static string GetNpcRetireRewardItemName01()
    {
        return GetNpcRetireRewardItemName(false);
    }

    /// <summary>
    /// The second retire reward item; grades without one leave RETIRE_ITEM_02 empty.
    /// </summary>
    public static string GetNpcRetireRewardItemName02()
    {
        return GetNpcRetireRewardItemName(true);
    }

    static string GetNpcRetireRewardItemName(bool second)
    {
        string result = string.Empty;
        int resultGrade = int.MaxValue;
        var itr = M2TableDB.NPC_Grade_Current.rowsByGRADE.GetEnumerator();
        while (itr.MoveNext())
        {
            NPC_Grade_Current_Data data = itr.Current.Value;
            string name = second ? data.RETIRE_ITEM_02 : data.RETIRE_ITEM_01;
            if (StringExt.IsNullOrEmtpyOrZero(name) || name == "NONE" || (int)data.GRADE >= resultGrade)
                continue;
            result = name;
            resultGrade = data.GRADE;
        }
        return result;
    }

    //---------------------------------------------------------------------------------
    // Undo break limit (NPC_Undo_Break_Limit, by break limit level, columns by grade)

    public static int GetNpcUndoBreakLimitRequireItemCost(NpcClassBaseData npcData)
    {
        NPC_Undo_Break_Limit_Data tableData = GetUndoBreakLimitData(npcData);
        return GetByGrade(npcData, tableData != null ? tableData.REQUIRE_ITEM_NUM_G : null);
    }

    public static int GetNpcUndoBreakLimitRubitCost(NpcClassBaseData npcData)
    {
        NPC_Undo_Break_Limit_Data tableData = GetUndoBreakLimitData(npcData);
        return GetByGrade(npcData, tableData != null ? tableData.COST_RUBIT_G : null);
    }

    public static int GetNpcUndoBreakLimitAcquireNpcNum(NpcClassBaseData npcData)
    {
        NPC_Undo_Break_Limit_Data tableData = GetUndoBreakLimitData(npcData);
        return GetByGrade(npcData, tableData != null ? tableData.ACQUIRE_NPC_NUM_G : null);
    }

    static NPC_Undo_Break_Limit_Data GetUndoBreakLimitData(NpcClassBaseData npcData)
    {
        if (npcData == null)
            return null;
        return M2TableDB.NPC_Undo_Break_Limit.GetDataByBREAK_LIMIT(npcData.GetBreakLimitLevel());
    }

    static int GetByGrade(NpcClassBaseData npcData, M2Int[] values)
    {
        if (npcData == null || values == null)
            return 0;
        int grade = npcData.Grade;
        if (grade < 1 || grade > values.Length)
            return 0;
        return values[grade - 1];
    }

    //---------------------------------------------------------------------------------
    // Exp

    /// <summary>
    /// Percent with one decimal, cut down: 1234 of 5000 gives 24.6.
    /// </summary>
    public static float GetPercentExp(long exp, long maxExp)
    {
        if (maxExp <= 0)
            return 0f;
        return Mathf.Floor(exp * 1000f / maxExp) * 0.1f;
    }

    /// <summary>
    /// A slider value of 0..1 as such a percent.
    /// </summary>
    public static float GetPercentExpBySlider(float value)
    {
        return Mathf.Floor(value * 1000f) * 0.1f;
    }

    /// <summary>
    /// Adds the exp a fed companion gives to npcData (a copy the page previews on), as
    /// GUIHelper.GetLevelUpExpValue counts it: FEED_EXP_G of the feed's level and base grade times
    /// its FEED_EXP_ADJ percent, times NPC_SAME_ATTRIBUTE_EXP_ADJ percent for the same attribute.
    /// The level rises while the exp passes the level's need, up to the grade's cap, where the bar
    /// stays full.
    /// </summary>
    public static void AddNpcExp(NpcClassData npcData, long feedKey, UISlot.UISlotType feedType)
    {
        if (npcData == null)
            return;
        NpcClassBaseData feedNpc = Player.Instance.GetNpcClassData(feedKey, feedType);
        if (feedNpc == null)
            return;

        NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(feedNpc.ClassId);
        NPC_Class_Level_Up_Data feedLevelData = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL((short)feedNpc.Level);
        if (classData == null || feedLevelData == null)
            return;

        float exp = (int)feedLevelData.FEED_EXP_G[(int)feedNpc.BaseGrade - 1] * ((int)classData.FEED_EXP_ADJ / 100f);
        if (feedNpc.Attribute == npcData.Attribute)
            exp *= (float)M2SharedConfig.Instance.NPC_SAME_ATTRIBUTE_EXP_ADJ / 100f;

        int maxLevel = GM2DefineValue.GetMaxClassLevel((int)npcData.Grade);
        int level = (short)npcData.Level;
        int totalExp = (int)npcData.Exp + (int)exp;
        int requireExp = GetNpcRequireExp(level, npcData.BaseGrade);
        while (level < maxLevel && requireExp > 0 && totalExp > requireExp)
        {
            if (GetNpcRequireExp(level + 1, npcData.BaseGrade) <= 0)
                break;
            totalExp -= requireExp;
            ++level;
            requireExp = GetNpcRequireExp(level, npcData.BaseGrade);
        }
        if (level >= maxLevel && requireExp > 0 && totalExp > requireExp)
            totalExp = requireExp;

        npcData.Level = (short)level;
        npcData.Exp = totalExp;
    }

    //---------------------------------------------------------------------------------
    // Companion compose event (GCNpcComposeInfoAns)

    public static List<int> CompostInfoList { get; private set; } = new List<int>();
    public static DateTime ComposeOpenDate { get; private set; }
    public static DateTime ComposeCloseDate { get; private set; }
    public static int ComposeEventID { get; private set; }

    public static void SetNpcComposeInfoList(List<int> npcList, DateTime openDate, DateTime closeDate, int eventId)
    {
        CompostInfoList = npcList != null ? new List<int>(npcList) : new List<int>();
        ComposeOpenDate = openDate;
        ComposeCloseDate = closeDate;
        ComposeEventID = eventId;
    }
}
