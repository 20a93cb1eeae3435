/*
 * Holds the client-side state of one class: id, grades, level, experience, skill array, lock flag,
 * attribute and combat power. SetServerBaseData copies the server record in, while subclasses fill
 * SkillDatas and ClassSkillSet and override the virtual skill and combat-power hooks; the base
 * versions of those hooks return null, zero or do nothing. GetBaseSkillDataList flattens the
 * signature, active and passive lists into server-shaped records, and each active skill is
 * followed by its chain skills. SetCombatPower keeps LastCombatPower as the value held before the
 * first change of the current frame.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using M2;

namespace M2Client
{
    public abstract class BaseClassData : IGrade
    {
        public int       ClassId;
        public M2Int     Grade;
        public M2Int     BaseGrade;
        public M2Short   Level;
        public M2Int     Exp;
        public SkillData[]     SkillDatas;
        public M2Bool    IsLock;
        public ClassSkillSet ClassSkillSet;
        public SytaVia.ClassAttribute Attribute;

        /// <summary>
        /// Frame number at which LastCombatPower was last captured, so several changes within one
        /// frame keep the value from before that frame.
        /// </summary>
        protected int mUpdateCombatPowerFrameCount;

        protected BaseClassData()
        {
        }

        public M2Int GetGrade()
        {
            return Grade;
        }

        public M2Int GetBaseGrade()
        {
            return BaseGrade;
        }

        /// <summary>
        /// Returns true only when ClassEnum is PCCLASS; subclasses may override this.
        /// </summary>
        public virtual bool IsEqualColor()
        {
            return ClassEnum == BaseClassEnum.PCCLASS ? true : false;
        }

        public M2Int64  DbId      { get; protected set; }
        public M2Int    LastCombatPower { get; private set; }
        public M2Int    CombatPower    { get; private set; }

        public abstract BaseClassEnum ClassEnum      { get; }
        public abstract SytaVia.ClassRole    Role            { get; }
        public abstract SytaVia.Class        Class           { get; }
        public abstract SytaVia.Race         Race            { get; }

        public virtual bool IsMine()
        {
            return false;
        }

        /// <summary>
        /// An equal value returns early and leaves the frame marker alone. Example: CombatPower is
        /// 100, and in frame 5 it is set to 120 and then to 130. The first call stores frame 5 and
        /// LastCombatPower 100. The second call is in the same frame, so it skips the capture,
        /// leaving LastCombatPower at 100 and CombatPower at 130.
        /// </summary>
        public void SetCombatPower(int combatPower)
        {
            if (CombatPower == combatPower)
            {
                return;
            }
            if (mUpdateCombatPowerFrameCount != Time.frameCount)
            {
                mUpdateCombatPowerFrameCount = Time.frameCount;
                LastCombatPower = CombatPower;
            }
            CombatPower = combatPower;
        }
        
        public virtual int GetCombatPower(StageType stageType = StageType.NONE)
        {
            return CombatPower;
        }

        /// <summary>
        /// Copies id, grade, level, exp and database id only; BaseGrade, Attribute and skills are
        /// left for the caller to set.
        /// </summary>
        protected void SetServerBaseData(SytaVia.BaseClassData baseData)
        {
            ClassId   = baseData.ClassId;
            Grade     = baseData.Grade;
            Level     = baseData.Level;
            Exp       = baseData.Exp;
            DbId      = baseData.Id;
        }

        /// <summary>
        /// Only the first entry with a matching id changes, and an unknown id is ignored. A
        /// positive level also marks the skill learnable, but a zero level does not clear CanLearn.
        /// </summary>
        public void UpdateSkillData(int skillId, int skillLevel)
        {
            for (int i = 0; i < SkillDatas.Length; i++)
            { 
                if (SkillDatas[i].SkillId == skillId)
                {
                    if (skillLevel > 0)
                    {
                        SkillDatas[i].CanLearn = true;
                    }
                    SkillDatas[i].SetSkillLevel(skillLevel);
                    break;
                }
            }
        }

        /// <summary>
        /// The first entry with prevSkillId is swapped for a new SkillData that keeps the old
        /// level, signature flag, type and CanLearn. ClassSkillSet is not rebuilt here.
        /// </summary>
        public void ReplaceSkillData(int prevSkillId, int nextSkillId)
        {
            for (int i = 0; i < SkillDatas.Length; i++)
            {
                if (SkillDatas[i].SkillId == prevSkillId)
                {
                    SkillData prevSkillData = SkillDatas[i];
                    SkillData nextSkillData = new SkillData(nextSkillId, prevSkillData.SkillLevel, this, prevSkillData.IsSignatureOrBustSkill, prevSkillData.SkillDataType);
                    nextSkillData.CanLearn  = prevSkillData.CanLearn;
                    SkillDatas[i] = nextSkillData;
                    break;
                }
            }
        }

        public virtual void UpdateCombatPower(bool showCombatMsg, PriorityType priorityType = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY)
        {

        }

        public virtual void UpdateSkill()
        {

        }

        public virtual SkillData GetProcSkill()
        {
            return null;
        }
        
        public virtual List<SkillData> GetActiveSkillList()
        {
            return null;
        }

        public virtual List<SkillData> GetPassiveSkillList()
        {
            return null;
        }

        public virtual int GetBreakLimitLevel()
        {
            return 0;
        }

        public virtual int GetBreakLimitExp()
        {
            return 0;
        }

        public virtual int GetRebirthCount()
        {
            return 0;
        }

        public virtual int GetAllSkillLevelCount()
        {
            return 0;
        }

        /// <summary>
        /// Filled by SetAdditionalSkillData; stays null until that runs.
        /// </summary>
        public List<SkillData> AdditionPassiveSkillList {get; set;}

        /// <summary>
        /// Reads the current ClassSkillSet, so it reflects the last rebuild of the skill set.
        /// </summary>
        public List<SkillData> GetSignatureSkillList()
        {
            return ClassSkillSet.SignatureOrBustSkillList;
        }

        /// <summary>
        /// The output order is signature skills, then each active skill followed by its chain, then
        /// passive skills; a null list is skipped. Levels are stored as byte.
        /// </summary>
        protected List<SytaVia.BaseSkillData> GetBaseSkillDataList()
        {
            List<SytaVia.BaseSkillData> dataList = new List<SytaVia.BaseSkillData>();

            List<SkillData>         skillDatas = null;
            SytaVia.BaseSkillData    data;

            skillDatas = GetSignatureSkillList();
            if (skillDatas != null)
            {
                for (int i = 0; i < skillDatas.Count; ++i)
                {
                    data = new SytaVia.BaseSkillData {
                        SkillId = skillDatas[i].SkillId, SkillLevel = (byte)skillDatas[i].SkillLevel
                    };
                    dataList.Add(data);
                }
            }

            skillDatas = GetActiveSkillList();
            if (skillDatas != null)
            {
                for (int i = 0; i < skillDatas.Count; ++i)
                {
                    data = new SytaVia.BaseSkillData {
                        SkillId = skillDatas[i].SkillId, SkillLevel = (byte)skillDatas[i].SkillLevel
                    };
                    dataList.Add(data);

                    // Example: active A chains to B, and B chains to C, which gives A, B, C before
                    // the next active skill.
                    GetBaseSkillDataChainList(ref dataList, skillDatas[i]);
                }
            }

            skillDatas = GetPassiveSkillList();
            if (skillDatas != null)
            {
                for (int i = 0; i < skillDatas.Count; ++i)
                {
                    data = new SytaVia.BaseSkillData { SkillId = skillDatas[i].SkillId, SkillLevel = (byte)skillDatas[i].SkillLevel };
                    dataList.Add(data);
                }
            }
            return dataList;
        }

        /// <summary>
        /// Depth-first and pre-order: each chain skill is added before its own chain children.
        /// </summary>
        private void GetBaseSkillDataChainList(ref List<SytaVia.BaseSkillData> list, SkillData skillData)
        {
            if (skillData.ChainSkill != null)
            {
                for (int i = 0; i < skillData.ChainSkill.Count; ++i)
                {
                    SkillData childSkillData = skillData.ChainSkill[i];
                    SytaVia.BaseSkillData baseSkillData = new SytaVia.BaseSkillData
                    {
                        SkillId = childSkillData.SkillId,
                        SkillLevel = (byte)childSkillData.SkillLevel
                    };
                    list.Add(baseSkillData);

                    GetBaseSkillDataChainList(ref list, childSkillData);
                }
            }
        }
        
        /// <summary>
        /// Each server skill whose id is not already in SkillDatas is looked up in the skill table
        /// and kept only if it is passive, as a new SkillData. The list is replaced on every call,
        /// and duplicate input ids give duplicate entries.
        /// </summary>
        protected void SetAdditionalSkillData(List<SytaVia.BaseSkillData> skillList)
        {
            //추가적으로 건 스킬을 리스트에 담아둔다.

            if (SkillDatas == null)
            {
                Debug.LogError("ClassData's SkillDatas is null. check it.");
                return;
            }

            AdditionPassiveSkillList = new List<SkillData>();
            for (int i = 0; i < skillList.Count; ++i)
            {
                // Set to true when the id already belongs to the class's own skills, which
                // excludes it from the extra list.
                bool notAdditionSkill = false;

                for (int j = 0; j < SkillDatas.Length; ++j)
                {
                    if (SkillDatas[j].SkillId == skillList[i].SkillId)
                    {
                        notAdditionSkill = true;
                        break;
                    }
                }

                if (notAdditionSkill == false)
                {
                    var tableData = M2TableDB.Skill.GetDataByID(skillList[i].SkillId);
                    SkillType type = tableData.TYPE.ToEnumFast<SkillType>();
                    if (GSkillHelper.IsPassiveSkill(type))
                    {
                        AdditionPassiveSkillList.Add(new SkillData(tableData, 1, 0));
                    }
                }
            }
        }
    }
}
