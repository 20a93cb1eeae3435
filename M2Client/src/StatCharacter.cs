/*
 * Describes one character to the shared stat calculator. BaseStatCharacter holds role, class,
 * race, attribute, level, break-limit count, equipment, passive skills and guild skill levels, and
 * its methods pass itself to SharedStatCalculator to get base, additional and total stats as
 * UnitStat. Player classes and NPCs fill these fields from class data and equipment held by a
 * BasePlayer, which falls back to Player.Instance in the constructors that look data up by id.
 * Monsters fill them from the monster table. The Expect methods overwrite Level and/or
 * BreakLimitCount, compute a stat, then restore the old values, so stats can be previewed at
 * another level without keeping the change.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;

public class BaseStatCharacter : ICharacter
{
    public CharacterStatType StatType { get; protected set; }

    public ClassRole Role { get; protected set; }
    public Class Class { get; protected set; }
    public Race Race { get; protected set; }
    public ClassAttribute Attribute { get; protected set; }

    private M2Int mBreakLimitCount;

    public int BreakLimitCount
    {
        get { return mBreakLimitCount; }
        protected set { mBreakLimitCount = value; }
    }

    public SytaVia.EquipItem[] EquipItems { get; protected set; }
    public List<byte> GuildSkillLevelList { get; protected set; }

    private M2Int mLevel;

    public int Level
    {
        get { return mLevel; }
        protected set { mLevel = value; }
    }

    public List<ISkillInfo> PassiveSkills { get; protected set; }

    private M2Int mTableId;

    public int TableId
    {
        get { return mTableId; }
        protected set { mTableId = value; }
    }

    /// <summary>
    /// The class data is kept so that SetItemSetSkillList can write equipment set skills into it.
    /// It stays null for monsters, which makes that method do nothing.
    /// </summary>
    private M2Client.BaseClassData mBaseClassData;

    public void SetItemSetSkillList(List<ISkillInfo> setSkillList)
    {
        if (mBaseClassData == null)
        {
            return;
        }

        // Only entries that are SkillData are kept. A null list installs an empty one, which
        // clears set skills written earlier.
        List<SkillData> skillList = new List<SkillData>();
        if (setSkillList != null)
        {
            for (int i = 0; i < setSkillList.Count; ++i)
            {
                SkillData skillData = setSkillList[i] as SkillData;
                if (skillData != null)
                {
                    skillList.Add(skillData);
                }
            }
        }

        mBaseClassData.AdditionPassiveSkillList = skillList;
    }

    protected BaseStatCharacter(CharacterStatType statType)
    {
        this.StatType = statType;
    }

    protected void SetClassData(BaseClassData data, M2Client.EquipItem[] equips, BasePlayer player)
    {
        // With null data every field keeps its default, including null PassiveSkills and
        // EquipItems.
        if (data == null)
        {
            return;
        }

        mBaseClassData = data;

        Role = data.Role;
        Class = data.Class;
        Race = data.Race;
        Attribute = data.Attribute;

        TableId = data.ClassId;
        // The level is narrowed to short before it is stored, so only values in the short range
        // are kept unchanged.
        Level = (short)data.Level;
        BreakLimitCount = data.GetBreakLimitLevel();

        // The list is rebuilt on each call from the class passives. For a PC class with a player,
        // the player's honor title skills are appended.
        PassiveSkills = new List<ISkillInfo>();
        List<SkillData> passiveSkillList = data.GetPassiveSkillList();
        if (passiveSkillList != null)
        {
            for (int i = 0; i < passiveSkillList.Count; ++i)
            {
                PassiveSkills.Add(passiveSkillList[i]);
            }
        }
        if (data.ClassEnum == BaseClassEnum.PCCLASS && player != null)
        {
            List<SkillData> honorSkillList = player.GetHonorTitleSkillList();
            for (int i = 0; i < honorSkillList.Count; ++i)
            {
                PassiveSkills.Add(honorSkillList[i]);
            }
        }

        if (equips != null)
        {
            // The copy has the same length and slot order as equips; null slots stay null.
            EquipItems = new SytaVia.EquipItem[equips.Length];
            for (int i = 0; i < equips.Length; ++i)
            {
                if (equips[i] != null)
                {
                    EquipItems[i] = equips[i].ToShareEquipItem();
                }
            }
        }
    }

    public void SetMonsterData(int monsterTableId)
    {
        Monster_Data monsterData = M2TableDB.Monster.GetDataByID(monsterTableId);

        Role = M2EnumHelper.ToEnumFast<ClassRole>(monsterData.CLASS_TYPE, unchecked((ClassRole)(-1)));
        // Monsters always get Class.Common. Equipment, passive skills and guild skills are never
        // set here, so they stay null.
        Class = Class.Common;
        Race = M2EnumHelper.ToEnumFast<Race>(monsterData.RACE, unchecked((Race)(-1)));
        Attribute = M2EnumHelper.ToEnumFast<ClassAttribute>(monsterData.ATTRIBUTE, ClassAttribute.Red);

        TableId = monsterTableId;
        Level = (int)monsterData.LEVEL;
    }

    protected void SetGuildSkillLevelList(List<byte> guildSkillLevelList)
    {
        GuildSkillLevelList = guildSkillLevelList;
    }

    public void GetCharacterStat(out UnitStat outBaseStat, out UnitStat outAdditionalStat)
    {
        SharedStat baseSharedStat = SharedStatCalculator.GetCharacterBaseStat(this);
        // The additional stat is computed on top of the base stat just obtained; both null
        // arguments are passed explicitly.
        SharedStat addedSharedStat = SharedStatCalculator.GetCharacterAdditionalStat(baseSharedStat, this, null, null, GBattleZoneHelper.StageType);
        outBaseStat = new UnitStat(baseSharedStat);
        outAdditionalStat = new UnitStat(addedSharedStat);
    }

    public SharedAdditionalStatList GetChatacterAdditionalStatList()
    {
        // This sums passive skill stats, equipment stats, equipment set skill stats and guild
        // skill stats. As a side effect it stores the current set skills in the class data.
        SharedAdditionalStatList shareAddedStatList = new SharedAdditionalStatList();

        SharedAdditionalStatList passiveSkillAddStat = SharedStatCalculator.GetPassiveSkillStat(PassiveSkills, Attribute, Role, Class, Race, GBattleZoneHelper.StageType);
        shareAddedStatList.AddStat(passiveSkillAddStat);

        if (EquipItems != null)
        {
            SharedAdditionalStatList equipItemAddStat = SharedStatCalculator.GetEquipItemStat(EquipItems);
            shareAddedStatList.AddStat(equipItemAddStat);

            List<ISkillInfo> equipItemSetSkillList = SharedStatCalculator.GetEquipItemSetBuffSkillList(EquipItems);
            // The set skills are written into the class data before their stats are added, so the
            // class data always reflects the latest equipment.
            SetItemSetSkillList(equipItemSetSkillList);

            SharedAdditionalStatList equipItemSetAddStat = SharedStatCalculator.GetPassiveSkillStat(equipItemSetSkillList, Attribute, Role, Class, Race, GBattleZoneHelper.StageType);
            shareAddedStatList.AddStat(equipItemSetAddStat);
        }
        else
        {
            // Without equipment, any set skills stored earlier are cleared.
            SetItemSetSkillList(null);
        }

        List<ISkillInfo> guildSkillList = SharedStatCalculator.GetGuildSkillList(GuildSkillLevelList);
        SharedAdditionalStatList guildSkillAddedStat = SharedStatCalculator.GetPassiveSkillStat(guildSkillList, Attribute, Role, Class, Race, GBattleZoneHelper.StageType);
        shareAddedStatList.AddStat(guildSkillAddedStat);

        return shareAddedStatList;
    }

    public UnitStat GetPointStat(SharedAdditionalStatList addStatList)
    {
        SharedStat pointStat = new SharedStat();

        // GetPointStat and GetPermilStat split one list: Point entries go here, and every other
        // value type goes to GetPermilStat.
        foreach (KeyValuePair<SharedAdditionalStatKey, int> kv in addStatList.GetAddStatDataList())
        {
            if (kv.Key.ValueType == StatValueType.Point)
            {
                pointStat.SetStat(kv.Key, kv.Value);
            }
        }

        return new UnitStat(pointStat);
    }

    public UnitStat GetPermilStat(SharedAdditionalStatList addStatList)
    {
        SharedStat permilStat = new SharedStat();

        foreach (KeyValuePair<SharedAdditionalStatKey, int> kv in addStatList.GetAddStatDataList())
        {
            if (kv.Key.ValueType != StatValueType.Point)
            {
                permilStat.SetStat(kv.Key, kv.Value);
            }
        }

        return new UnitStat(permilStat);
    }

    public UnitStat GetCharacterBaseStat()
    {
        SharedStat baseSharedStat = SharedStatCalculator.GetCharacterBaseStat(this);
        return new UnitStat(baseSharedStat);
    }

    public UnitStat GetCharacterAddedStat(List<ISkillInfo> additionalSkillList)
    {
        SharedStat baseSharedStat = SharedStatCalculator.GetCharacterBaseStat(this);
        SharedStat addedStat = SharedStatCalculator.GetAddedSkillStat(baseSharedStat, additionalSkillList, Attribute, Role, Class, Race, GBattleZoneHelper.StageType);
        // The result is the base stat plus only what the extra skills add, without equipment or
        // passives.
        return new UnitStat(baseSharedStat + addedStat);
    }

    public UnitStat GetCharacterTotalStat(NewPartyBuffData buffData)
    {
        // A null buffData passes nulls, which gives the same result as the parameterless overload.
        List<ISkillInfo> skillList = null;
        SharedCountStatSet countSet = null;
        if (buffData != null)
        {
            skillList = buffData.PartySkillList;
            countSet = buffData.CountSet;
        }
       
        SharedStat totalShareStat = SharedStatCalculator.GetCharacterTotalStat(this, skillList, countSet, GBattleZoneHelper.StageType);
        return new UnitStat(totalShareStat);

    }

    public UnitStat GetCharacterTotalStat()
    {
        SharedStat totalShareStat = SharedStatCalculator.GetCharacterTotalStat(this, null, null, GBattleZoneHelper.StageType);
        return new UnitStat(totalShareStat);
    }

    public UnitStat GetCharacterTotalBaseStatExpectLevelAndBrakeLimit(int level, int breakLimit)
    {
        // For example, with Level 30 and break limit 2, calling this with 50 and 3 computes base
        // stats at 50/3 and then puts back 30/2.
        int origTotalLevel = Level;
        int origBreakLimitCount = BreakLimitCount;
        Level = level;
        BreakLimitCount = breakLimit;
        UnitStat result = GetCharacterBaseStat();
        Level = origTotalLevel;
        BreakLimitCount = origBreakLimitCount;
        return result;
    }

    public UnitStat GetCharacterTotalStatExpectLevelAndBrakeLimit(int level, int breakLimit)
    {
        int origTotalLevel = Level;
        int origBreakLimitCount = BreakLimitCount;
        Level = level;
        BreakLimitCount = breakLimit;
        UnitStat result = GetCharacterTotalStat();
        Level = origTotalLevel;
        BreakLimitCount = origBreakLimitCount;
        return result;
    }

    public UnitStat GetCharacterTotalStatExpectLevel(int level)
    {
        int origTotalLevel = Level;
        Level = level;
        UnitStat result = GetCharacterTotalStat();
        Level = origTotalLevel;
        return result;
    }

    public UnitStat GetCharacterTotalStatExpectBreakLimit(int breakLimitCount)
    {
        int origTotalBreakLimitCount = BreakLimitCount;
        BreakLimitCount = breakLimitCount;
        UnitStat result = GetCharacterTotalStat();
        BreakLimitCount = origTotalBreakLimitCount;
        return result;
    }

    public UnitStat GetCharacterTotalBaseStatExpectLevel(int level)
    {
        int origTotalcLevel = Level;
        Level = level;
        UnitStat result = GetCharacterBaseStat();
        Level = origTotalcLevel;
        return result;
    }

    public UnitStat GetCharacterTotalBaseStatExpectBreakLimit(int breakLimitCount)
    {
        int origTotalBreakLimitCount = BreakLimitCount;
        BreakLimitCount = breakLimitCount;
        UnitStat result = GetCharacterBaseStat();
        BreakLimitCount = origTotalBreakLimitCount;
        return result;
    }
}

public class PcClassStatCharacter : BaseStatCharacter
{
    /// <summary>
    /// Each public constructor chains here, so StatType is always PC_CLASS.
    /// </summary>
    private PcClassStatCharacter()
        : base(CharacterStatType.PC_CLASS)
    {
    }

    public PcClassStatCharacter(BasePlayer player, long pcClassDbId)
        : this()
    {
        // A null player falls back to the local Player.Instance.
        if (player == null)
        {
            player = Player.Instance;
        }

        PcClassData data = player.GetPcClassDataByDbId(pcClassDbId);
        // Equipment is looked up by the class id from the loaded data, not by the database id
        // passed in.
        M2Client.EquipItem[] equips = player.GetPcClassEquipDatas(data.ClassId);
        SetClassData(data, equips, player);
        SetGuildSkillLevelList(player.GuildSkillLv);
    }

    public PcClassStatCharacter(long pcClassDbId)
        : this(Player.Instance, pcClassDbId)
    {
    }

    /// <summary>
    /// Builds the character from data supplied by the caller. Honor title skills are added only
    /// when a player is given.
    /// </summary>
    public PcClassStatCharacter(BaseClassData data, M2Client.EquipItem[] equips, List<byte> guildSkillList = null, BasePlayer player = null)
        : this()
    {
        SetClassData(data, equips, player);
        SetGuildSkillLevelList(guildSkillList);
    }
}

public class NpcStatCharacter : BaseStatCharacter
{
    private NpcStatCharacter()
        : base(CharacterStatType.NPC_CLASS)
    {
    }

    public NpcStatCharacter(BasePlayer player, long npcDbId)
        : this()
    {
        if (player == null)
        {
            player = Player.Instance;
        }

        NpcClassData data = player.GetNpcClassData(npcDbId);
        M2Client.EquipItem[] equips = player.GetNpcEquipDatas(npcDbId);
        SetClassData(data, equips, player);
        SetGuildSkillLevelList(player.GuildSkillLv);
    }

    public NpcStatCharacter(long npcDbId)
        : this(Player.Instance, npcDbId)
    {
    }

    public NpcStatCharacter(BaseClassData data, M2Client.EquipItem[] equips, List<byte> guildSkillList = null)
        : this()
    {
        // Passing a null player means no honor title skills are ever added for NPCs built this
        // way.
        SetClassData(data, equips, null);
        SetGuildSkillLevelList(guildSkillList);
    }
}

public class MonsterStatCharacter : BaseStatCharacter
{
    private MonsterStatCharacter()
        : base(CharacterStatType.MONSTER)
    {
    }

    public MonsterStatCharacter(int tableId)
        : this()
    {
        // Everything comes from the monster table row; no equipment or skills are attached.
        SetMonsterData(tableId);
    }
}
