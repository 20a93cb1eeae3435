/*
 * Holds two small data types. ClassSkillSet groups a class's skills into three lists:
 * signature-or-bust, active and passive. SkillAiConditionData reads one indexed AI condition for a
 * monster from the skill group row named by the monster's table data.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using M2;

namespace M2Client
{
    public class ClassSkillSet
    {
        public List<SkillData> SignatureOrBustSkillList = new List<SkillData>();
        public List<SkillData> ActiveSkillList = new List<SkillData>();
        public List<SkillData> PassiveSkillList = new List<SkillData>();

        public ClassSkillSet()
        {
        }
    }
    /// <summary>
    /// 몬스터 AI 조건 데이터를 나타낸다.
    /// </summary>
    public class SkillAiConditionData
    {
        public SkillAiCondition ConditionType;
        public M2Int ConditionValue;
        public M2Int ConditionProb;

        /// <summary>
        /// 몬스터의 Index 번째 AI 조건 부분을 생성한다.
        /// </summary>
        public SkillAiConditionData(Monster_Data tableData, int index)
        {
            // When the monster has no skill group, or the index falls outside SKILL_COND, the
            // constructor returns early and every field keeps its default.
            if (StringExt.IsNullOrEmtpyOrZero(tableData.SKILL_GROUP))
                return;

            Monster_Skill_Group_Data monsterSkillGroupData = M2TableDB.Monster_Skill_Group.GetDataByNAME(tableData.SKILL_GROUP);
            if (index < 0 || index >= monsterSkillGroupData.SKILL_COND.Length)
                return;

            // An empty or zero condition leaves the defaults. Otherwise the type is parsed with a
            // NONE fallback, and the value and rate come from the same index of the parallel
            // arrays, which have no bound check of their own.
            string skillCond = monsterSkillGroupData.SKILL_COND[index];
            if (!skillCond.IsNullOrEmtpyOrZero())
            {
                ConditionType = skillCond.ToEnumFast(SkillAiCondition.NONE);
                ConditionValue = monsterSkillGroupData.SKILL_COND_VALUE[index];
                ConditionProb = monsterSkillGroupData.SKILL_RATE[index];
            }
        }
    }
}
