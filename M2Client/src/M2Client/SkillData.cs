/*
 * Wraps one skill's table row together with its level, grade, cooldown and power-up state. It
 * answers the ISkillInfo queries that read per-effect values from parallel arrays in the row. Each
 * constructor sets the id and level, then SetSkillTableData copies grade, group names, cooldown
 * and type from the row. For non-SPECIAL skills it also creates or refreshes a SkillPowerUpData
 * built from level-up type, level and category. SkillTableData fetches the row again whenever the
 * cached row's id differs from SkillId, while FxFlag and StackAlways parse their flags once and
 * keep the result. SetServerData and SetSkillLevel update id and level later; Clone copies fields
 * but clears the skill links and gives the copy its own power-up object.
 */
using SytaVia;
using M2Share;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

namespace M2Client
{
    /// <summary>
    /// 등급에 따른 스킬 데이타. 
    /// </summary>
    public class SkillData : ICloneable, IGrade, ISkillInfo
    {
        /// <summary>
        /// Set only by the constructor that derives a skill from another skill; otherwise it stays
        /// 0.
        /// </summary>
        public M2Int RootSkillId;
        public M2Int SkillId;
        public M2Int SkillLevel;
        public M2Int SkillGrade;
        public M2Float BaseCoolTime;
        public int RequireLevel;
        public BaseClassData ClassData;
        /// <summary>
        /// Passed to SkillPowerUpData on each refresh. No constructor here sets it, so a value
        /// assigned later takes effect only at the next SetSkillTableData, SetSkillLevel or Clone.
        /// </summary>
        protected SkillDataCategory mSkillcaterogory;
        public M2Float CastingTime;
        public SkillType Type;
        public SkillAIType AIType;
        public SkillData PreSkill;
        public bool CanLearn;
        public M2Int SkillExp = 0;
        public string GroupName = string.Empty;
        public string PreSkillGroupName = string.Empty;
        public List<SkillData> ChainSkill = new List<SkillData>();

        protected Skill_Data mSkillTableData;
        public Skill_Data SkillTableData
        {
            get
            {
                // An id of 0 means there is no skill and yields null. The ISkillInfo getters below
                // read SkillTableData directly, so they need a nonzero id.
                if (SkillId == 0)
                    return null;

                // The cached row is reused only while its ID matches SkillId, so changing SkillId
                // is enough to trigger a fresh lookup.
                if (mSkillTableData != null && mSkillTableData.ID == SkillId)
                {
                    return mSkillTableData;
                }

                mSkillTableData = M2TableDB.Skill.GetDataByID(SkillId);
                return mSkillTableData;
            }
        }

        private SkillPowerUpData mSkillPowerUpData;
        public SkillPowerUpData GetSkillPowerUpData() { return mSkillPowerUpData; }

        // Flag.
        private bool mFxFlagInited;
        private FxFlag mFxFlag;
        public FxFlag FxFlag
        {
            get
            {
                // Parsed on first use only. A null row returns None without setting the flag, so a
                // later read tries again.
                if (mFxFlagInited == false)
                {
                    Skill_Data skillTableData = SkillTableData;
                    if (skillTableData == null) return global::FxFlag.None;
                    mFxFlag = global::FxFlag.None;
                    if (FxHelper.ParseFxFlagTableValue(skillTableData.SLOWMOTION)) mFxFlag |= global::FxFlag.Monster_SlowMotion;
                    if (FxHelper.ParseFxFlagTableValue(skillTableData.FADEOUT)) mFxFlag |= global::FxFlag.Monster_FadeOut;
                    if (FxHelper.ParseFxFlagTableValue(skillTableData.CAMERASHAKE)) mFxFlag |= global::FxFlag.Monster_CameraShake;
                    mFxFlagInited = true;
                }

                return mFxFlag;
            }
        }

        private bool mStackAlwaysInited;
        private bool mStackAlways;
        public bool StackAlways
        {
            get
            {
                if (mStackAlwaysInited == false)
                {
                    Skill_Data skillTableData = SkillTableData;
                    if (skillTableData == null) return false;
                    // True only when STACK_CHECK equals "FALSE" exactly; any other text, including
                    // a different letter case, gives false.
                    mStackAlways = skillTableData.STACK_CHECK == "FALSE";
                    mStackAlwaysInited = true;
                }

                return mStackAlways;
            }
        }

        #region ISkillInfo

        public int SkillTableId { get { return SkillId; } }
        public int Level { get { return SkillLevel; } }
        public int CRI_ADJ { get { return SkillTableData.CRI_ADJ; } }
        public int NO_DEF_RATE { get { return SkillTableData.NO_DEF_RATE; } }
        /// <summary>
        /// An ATTRIBUTE value that cannot be parsed is reported as NATURE.
        /// </summary>
        public ClassAttribute Attribute { get { return M2EnumHelper.ToEnumFast<ClassAttribute>(SkillTableData.ATTRIBUTE, ClassAttribute.NATURE); } }
        public ISkillPowerUpData SkillPowerUpData { get { return mSkillPowerUpData; } }
        public SkillType GetSkillType() { return Type; }

        public SkillTarget GetSkillTarget()
        {
            return M2EnumHelper.ToEnumFast<SkillTarget>(SkillTableData.TARGET, SkillTarget.NONE);
        }

        public string GetEffectObject(int effectIndex)
        {
            // Each per-effect getter checks the bounds of its own array and returns a neutral
            // value outside them (null, 0 or NONE), so the effect arrays need not all have the
            // same length.
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_OBJECT.Length)
                return null;
            return SkillTableData.EFFECT_OBJECT[effectIndex];
        }

        public int GetEffectAmount(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_BASE.Length)
                return 0;
            return SkillTableData.EFFECT_BASE[effectIndex];
        }

        public EffectType GetEffectType(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT.Length)
                return EffectType.NONE;
            return M2EnumHelper.ToEnumFast<EffectType>(SkillTableData.EFFECT[effectIndex], EffectType.NONE);
        }

        public EffectFormulaType GetEffectFormulaType(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_TYPE.Length)
                return EffectFormulaType.NONE;
            return M2EnumHelper.ToEnumFast<EffectFormulaType>(SkillTableData.EFFECT_TYPE[effectIndex], EffectFormulaType.NONE);
        }

        public StatType GetBaseStatType(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_BASE_STAT.Length)
                return StatType.NONE;
            return M2EnumHelper.ToEnumFast<StatType>(SkillTableData.EFFECT_BASE_STAT[effectIndex], StatType.NONE);
        }
        public int GetSkillRate()
        {
            return SkillTableData.SKILL_RATE;
        }
        public int GetEffectRate(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_RATE.Length)
                return 0;
            return SkillTableData.EFFECT_RATE[effectIndex];
        }
        public int GetSkillAcc()
        {
            return SkillTableData.SKILL_ACC;
        }

        public bool CheckEffectCondition(int effectIndex, ICombatInfo target)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_COND.Length)
                return false;

            // A condition string that falls back to NONE passes, and SLEEP_TARGET passes whatever
            // the target. STUN and FAINT ask the target about that crowd-control state, and any
            // other parsed condition fails.
            EffectConditionType condType = M2EnumHelper.ToEnumFast<EffectConditionType>(SkillTableData.EFFECT_COND[effectIndex], EffectConditionType.NONE);
            switch (condType)
            {
                case EffectConditionType.NONE:
                    return true;
                case EffectConditionType.SLEEP_TARGET:
                    return true;
                case EffectConditionType.STUN_TARGET:
                    return target.IsCced(CcType.STUN);
                case EffectConditionType.FAINT_TARGET:
                    return target.IsCced(CcType.FAINTED);
                default:
                    return false;
            }
        }

        public StatType GetTargetStatType(int effectIndex)
        {
            return SkillTableData.GetEffectTargetStatType(effectIndex);
        }

        public KeyValuePair<SkillTargetCondition, int> GetTargetCondition()
        {
            SkillTargetCondition condition = M2Util.GetSkillTargetCondition(SkillTableData.TARGET_COND);
            // The type index is -1 for conditions other than ATTRIBUTE, ROLE, CLASS and RACE.
            int condTypeIndex = GetConditionTypeIndex(condition, SkillTableData.TARGET_COND_TYPE);
            return new KeyValuePair<SkillTargetCondition, int>(condition, condTypeIndex);
        }

        KeyValuePair<SkillTargetCondition, int> ISkillInfo.GetStatCondition(int effectIndex)
        {
            SkillTargetCondition condition = GetStatCondition(effectIndex);
            // GetStatConditionTypeIndex bounds-checks EFFECT_STAT_TYPE, so an out-of-range index
            // gives 0.
            int condTypeIndex = GetStatConditionTypeIndex(effectIndex, condition);
            return new KeyValuePair<SkillTargetCondition, int>(condition, condTypeIndex);
        }

        KeyValuePair<SkillTargetCondition, int> ISkillInfo.GetCountCondition(int effectIndex)
        {
            SkillTargetCondition condition = GetCountCondition(effectIndex);
            // GetCountConditionTypeIndex bounds-checks EFFECT_COUNT_TYPE, so an out-of-range index
            // gives 0.
            int condTypeIndex = GetCountConditionTypeIndex(effectIndex, condition);
            return new KeyValuePair<SkillTargetCondition, int>(condition, condTypeIndex);
        }

        public SkillTargetCondition GetStatCondition(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_STAT_COND.Length)
                return SkillTargetCondition.NONE;
            return M2Util.GetSkillTargetCondition(SkillTableData.EFFECT_STAT_COND[effectIndex]);
        }

        public SkillConditionType GetSkillCond()
        {
            return M2EnumHelper.ToEnumFast<SkillConditionType>(SkillTableData.SKILL_COND, SkillConditionType.NORMAL);
        }

        public int GetSkillCoolTime()
        {
            // Converts seconds to whole milliseconds, truncating. For example, a CoolTime of 2.5
            // gives 2500.
            return (int)(CoolTime * 1000);
        }

        public int GetStatConditionTypeIndex(int effectIndex, SkillTargetCondition condition)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_STAT_TYPE.Length)
                return 0;
            return GetConditionTypeIndex(condition, SkillTableData.EFFECT_STAT_TYPE[effectIndex]);
        }

        /// <summary>
        /// Parses the type text as the enum that matches the condition. Text that cannot be parsed
        /// gives that enum's NONE as an int, and unsupported conditions give -1.
        /// </summary>
        int GetConditionTypeIndex(SkillTargetCondition condition, String type)
        {
            switch (condition)
            {
                case SkillTargetCondition.ATTRIBUTE:
                    return (int)M2EnumHelper.ToEnumFast<ClassAttribute>(type, ClassAttribute.NONE);
                case SkillTargetCondition.ROLE:
                    return (int)M2EnumHelper.ToEnumFast<ClassRole>(type, ClassRole.NONE);
                case SkillTargetCondition.CLASS:
                    return (int)M2EnumHelper.ToEnumFast<Class>(type, Class.NONE);
                case SkillTargetCondition.RACE:
                    return (int)M2EnumHelper.ToEnumFast<Race>(type, Race.NONE);

                default:
                    return -1;
            }
        }

        public SkillTargetCondition GetCountCondition(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_COUNT_COND.Length)
                return SkillTargetCondition.NONE;
            return M2Util.GetSkillTargetCondition(SkillTableData.EFFECT_COUNT_COND[effectIndex]);
        }

        public int GetCountConditionTypeIndex(int effectIndex, SkillTargetCondition condition)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_COUNT_TYPE.Length)
                return 0;
            return GetConditionTypeIndex(condition, SkillTableData.EFFECT_COUNT_TYPE[effectIndex]);
        }

        public int GetCountMinMember(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_COUNT_MIN_MEMBER.Length)
                return 0;
            return SkillTableData.EFFECT_COUNT_MIN_MEMBER[effectIndex];
        }

        public int GetCountMax(int effectIndex)
        {
            if (effectIndex < 0 || effectIndex >= SkillTableData.EFFECT_COUNT_MAX.Length)
                return 0;
            return SkillTableData.EFFECT_COUNT_MAX[effectIndex];
        }

        public int GetDuration()
        {
            return SkillTableData.DURATION;
        }

        public int GetChecktime()
        {
            return SkillTableData.CHECKTIME;
        }

        public string GetSkillGroup()
        {
            return SkillTableData.SKILL_GROUP;
        }

        public string GetSkillConditionObject()
        {
            return SkillTableData.SKILL_COND_OBJECT;
        }

        public bool GetActivationInContents(StageType stageType)
        {
            // With no contents restriction, the skill is active everywhere. Otherwise, stage NONE
            // is never active, and the stage must match one of the CONTENT entries.
            if (SkillTableData.PASSIVE_ACTIVE_CONTENTS.IsNullOrEmtpyOrZero() == true)
                return true;
            if (stageType == StageType.NONE)
                return false;

            Skill_Passive_Active_Contents_Data data = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(SkillTableData.PASSIVE_ACTIVE_CONTENTS);
            for (int i = 0; i < data.CONTENT.Length; ++i)
            {
                if (stageType == data.CONTENT[i].ToEnumFast<StageType>(StageType.NONE))
                    return true;
            }
            return false;
        }

        public M2Int SubCoolTime
        {
            get
            {
                // With no power-up object, there is no cooldown reduction.
                if (mSkillPowerUpData == null)
                    return 0;

                return mSkillPowerUpData.ReduceCooltimePercent;
            }
        }

        public M2Float CoolTime
        {
            get
            {
                if (SkillLevel < 0 || SubCoolTime == 0)
                    return BaseCoolTime;

                // The reduction is in thousandths. For example, a base of 10 s with SubCoolTime
                // 200 gives 10 × 800 × 0.001 = 8 s. The result is then raised to at least 1 s, so
                // a base of 1.2 with 500 gives 0.6, which becomes 1, and even a base below 1 s
                // becomes 1 once any reduction applies.
                float coolTime = BaseCoolTime * (1000 - SubCoolTime) * 0.001f;
                coolTime = (float)Math.Max(coolTime, 1f);
                return coolTime;
            }
        }

        #endregion

        public bool IsSignatureOrBustSkill { get; protected set; }

        /// <summary>
        /// Set only by the five-argument constructor, including when another constructor chains to
        /// it; otherwise it keeps its default.
        /// </summary>
        private SkillDataType mSkillTreeType;
        public SkillDataCategory Skillcaterogory
        {
            get { return mSkillcaterogory; }
            set { mSkillcaterogory = value; }
        }

        public SkillDataType SkillDataType
        {
            get { return mSkillTreeType; }
        }

        public SkillData(BaseSkillData baseSkillData, BaseClassData classData, bool isSignatureOrBustSkill = false)
        {
            SetSkillData(baseSkillData.SkillId, baseSkillData.SkillLevel, isSignatureOrBustSkill, classData);
        }

        public SkillData(int skillId, int baseLevel, BaseClassData classData, bool isSignatureOrBustSkill, SkillDataType skillDataType)
        {
            SetSkillData(skillId, baseLevel, isSignatureOrBustSkill, classData);

            mSkillTreeType = skillDataType;
        }

        public SkillData(int skillTableId, BaseClassData classData, float castingTime = 0)
        {
            // Level is fixed at 1 here, and IsSignatureOrBustSkill stays false.
            Skill_Data skillTableData = M2TableDB.Skill.GetDataByID(skillTableId);


            SkillId = skillTableData.ID;
            SkillLevel = 1;
            CastingTime = castingTime;
            ClassData = classData;

            SetSkillTableData(skillTableData);
        }

        public SkillData(Skill_Data skillTableData, SkillData originSkillData, BaseClassData classData)
            : this (skillTableData.ID, originSkillData.SkillLevel, classData, false, SkillDataType.DEFAULT)
        {
            // RootSkillId keeps the first skill in a chain: the origin's root when it has one,
            // otherwise the origin's own id. So a skill derived from a derived skill still points
            // at the first id.
            if (originSkillData.RootSkillId > 0)
            {
                RootSkillId = originSkillData.RootSkillId;
            }
            else
            {
                RootSkillId = originSkillData.SkillId;
            }

            // Replaces the power-up object the chained constructor created with the origin's own
            // object, so both skills share one power-up state.
            mSkillPowerUpData = originSkillData.GetSkillPowerUpData();
        }
        
        public SkillData(Skill_Data skillTableData, int skillLevel = 1, float castingTime = 0)
        {
            SkillId = skillTableData.ID;
            // A level below 1 is raised to 1. ClassData stays null, so GetSkillName leaves
            // "_CLASS_" in the name unchanged.
            SkillLevel = Mathf.Max(skillLevel, 1);
            CastingTime = castingTime;

            SetSkillTableData(skillTableData);
        }

        protected SkillData()
        {
        }

        private void SetSkillData(int skillId, int skillLevel, bool isSignatureOrBustSkill, BaseClassData classData)
        {
            SkillId = skillId;
            SkillLevel = skillLevel;

            IsSignatureOrBustSkill = isSignatureOrBustSkill;

            ClassData = classData;

            // An id of 0 leaves the table-derived fields at their defaults and creates no power-up
            // object.
            if (SkillId == 0)
                return;

            Skill_Data skillTableData = M2TableDB.Skill.GetDataByID(SkillId);
            SetSkillTableData(skillTableData);
        }

        protected void SetSkillTableData(Skill_Data skillTableData)
        {
            SkillGrade = skillTableData.GRADE;
            GroupName = skillTableData.SKILL_GROUP;
            PreSkillGroupName = skillTableData.PRE_SKILL_GROUP;
            // COOLTIME is in milliseconds and is stored as seconds; for example, 1500 becomes 1.5.
            BaseCoolTime = (int)skillTableData.COOLTIME / 1000f;
            Type = skillTableData.TYPE.ToEnumFast(SkillType.NONE);
            AIType = skillTableData.AI_TYPE.ToEnumFast(SkillAIType.NONE);

            // A SPECIAL skill gets no new power-up object, and any existing one is left unchanged.
            if (Type != SkillType.SPECIAL)
            {
                if (mSkillPowerUpData == null)
                {
                    mSkillPowerUpData = new SkillPowerUpData(GetSkillLevelUpType(), SkillLevel, Skillcaterogory);
                }
                else
                {
                    mSkillPowerUpData.SetSkillInfo(GetSkillLevelUpType(), SkillLevel, Skillcaterogory);
                }
            }
        }
		
        #region IGrade 상속

        public M2Int GetGrade() { return SkillGrade; }
        public M2Int GetBaseGrade() { return 0; }
        public bool IsEqualColor() { return true; }

        #endregion // IGrade 상속

        public virtual string GetSkillLevelUpType()
        {
            return SkillTableData.SKILL_LEVEL_UP_TYPE;
        }

        public virtual string GetSkillPower()
        {
            return SkillTableData.SKILL_POWER;
        }

        public void SetServerData(BaseSkillData skillData)
        {
            // SkillId changes re-run SetSkillTableData, so Type, grade and cooldown come from the
            // current row.
            SkillId = skillData.SkillId;
            if (SkillId != 0)
                SetSkillTableData(SkillTableData);
            // The level is applied after the row, so the power-up refresh in SetSkillLevel uses
            // the new row's level-up type.
            SetSkillLevel(skillData.SkillLevel);
        }

        public void SetSkillLevel(int skillLevel)
        {
            // A level of 0 or less keeps the current level, but the power-up object is still
            // refreshed.
            if (skillLevel > 0)
                SkillLevel = skillLevel;

            if(Type != SkillType.SPECIAL)
            {
                if (mSkillPowerUpData == null)
                {
                    mSkillPowerUpData = new SkillPowerUpData(GetSkillLevelUpType(), SkillLevel, Skillcaterogory);
                }
                else
                {
                    mSkillPowerUpData.SetSkillInfo(GetSkillLevelUpType(), SkillLevel, Skillcaterogory);
                }
            }
        }

        //스킬 이름 생성
        public string GetSkillName()
        {
            //스킬의 이름 ID
            string name = SkillTableData.STRING;

            //SKILL_INFO_SKILL_0001_CLASS_NAME 형식에 플레이어 클래스를 넣어줌
            if (name.IsNullOrEmtpyOrZero() == false && ClassData != null)
                name = name.Replace("_CLASS_", string.Format("_{0}_", GetSkillClass()));

            // The resulting id, with the class substituted when there is one, is looked up in the
            // SKILL string set.
            return name.OutputString(StringType.SKILL);
        }
    
        //ID 문자열 생성에 사용할 플레이어의 클래스 명
        public string GetSkillClass()
        {
            // Stays empty when ClassData is null or its kind is not listed below. In the unlisted
            // case, GetSkillName turns "_CLASS_" into "__".
            string skillClass = string.Empty;
            if (ClassData != null)
            {
                switch (ClassData.ClassEnum)
                {
                    case BaseClassEnum.PCCLASS:
                        skillClass = M2TableDB.PC_Class.GetDataByID(ClassData.ClassId).SKILL_CLASS;
                        break;
                    case BaseClassEnum.NPC:
                    case BaseClassEnum.NPCSTORAGE:
                    case BaseClassEnum.NPCSOULSTONE:
                    case BaseClassEnum.NPCILLUSTRATE:
                        skillClass = M2TableDB.NPC_Class.GetDataByID(ClassData.ClassId).SKILL_CLASS;
                        break;
                }
            }

            return skillClass;
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so ClassData and the cached row stay shared. PreSkill is
            // cleared and ChainSkill gets a new empty list, so the copy starts with no skill
            // links.
            SkillData skillData = MemberwiseClone() as SkillData;
            skillData.PreSkill = null;
            skillData.ChainSkill = new List<SkillData>();
            // The clone gets its own power-up object, so it does not share the source's.
            if (Type != SkillType.SPECIAL)
                skillData.mSkillPowerUpData = new SkillPowerUpData(GetSkillLevelUpType(), SkillLevel, Skillcaterogory);
            return skillData;
        }

        public ISkillInfo CloneSkillInfo(int level)
        {
            // This reads the row through SkillTableData, so it is fetched when not yet cached.
            return new SkillData(SkillTableData, level);
        }
    }
}
