/*
 * Records a class's state before and after a level change. The before values come from the
 * constructor arguments, and the after values are read from the given class data at construction.
 * It also collects the ids of skills newly reachable between the two levels and removes duplicates
 * from that list. PC and NPC classes differ in which id, name and break count are taken.
 */
using System.Collections.Generic;
using M2;

namespace M2Client
{
    public class ClassLevelUpData : IGrade
    {
        public BaseClassEnum ClassEnum;
        public long Id; // PC Class ID(TB) or Npc Class DB ID(User)
        public int BeforeGrade;
        public int AfterGrade;
        public int BaseGrade;
        public int BeforeLevel;
        public int AfterLevel;
        public int BeforeExp;
        public int AfterExp;
        public int BeforeBreakCount;
        public int AfterBreakCount;
        public string Name;
        /// <summary>
        /// Replaced by the caller's list in the second constructor and possibly by a new list after
        /// deduplication, so a reference taken before construction ends may go stale.
        /// </summary>
        public List<int> AddedSkillIdList = new List<int>();
        public BaseClassData ClassData;

        public ClassLevelUpData(int beforeLevel, int beforeExp, int beforeGrade, int beforeBreakCount, BaseClassData classData)
        {
            InitData(beforeLevel, beforeExp, beforeGrade, beforeBreakCount, classData);
        }

        public ClassLevelUpData(int beforeLevel, int beforeExp, int beforeGrade, int beforeBreakCount, List<int> addedSkillIdList, BaseClassData classData)
        {
            // The caller's list object itself is kept and appended to by InitData, so the caller
            // sees the added skills unless deduplication swaps in a new list.
            AddedSkillIdList = addedSkillIdList;
            InitData(beforeLevel, beforeExp, beforeGrade, beforeBreakCount, classData);
        }

        public M2Int GetGrade()
        {
            return (M2Int)AfterGrade;
        }

        public M2Int GetBaseGrade()
        {
            return (M2Int)BaseGrade;
        }

        /// <summary>
        /// True only for PC classes; NPC classes report false.
        /// </summary>
        public bool IsEqualColor()
        {
            return (ClassEnum == BaseClassEnum.PCCLASS);
        }

        void InitData(int beforeLevel, int beforeExp, int beforeGrade, int beforeBreakCount, BaseClassData classData)
        {
            ClassEnum = classData.ClassEnum;
            BeforeGrade = beforeGrade;
            AfterGrade = classData.Grade;
            BaseGrade = classData.BaseGrade;
            BeforeLevel = beforeLevel;
            AfterLevel = classData.Level;
            BeforeExp = beforeExp;
            AfterExp = classData.Exp;
            BeforeBreakCount = beforeBreakCount;
            ClassData = classData;

            // PC classes use the table class id and NPC classes the database id; any other
            // ClassEnum leaves Id, Name and AfterBreakCount at their defaults.
            if (ClassEnum == BaseClassEnum.PCCLASS)
            {
                var pcClass = classData as M2Client.PcClassData;

                Id = classData.ClassId;

                var pcClassTable = M2TableDB.PC_Class.GetDataByID(classData.ClassId);
                Name = GClassHelper.GetPcClassName(classData.ClassId, true);
                AfterBreakCount = pcClass.GetRebirthCount();
            }
            else if (ClassEnum == BaseClassEnum.NPC)
            {
                var npcClass = classData as M2Client.NpcClassData;
                Id = npcClass.DbId;
                Name = GClassHelper.GetNpcClassName(npcClass);
                AfterBreakCount = npcClass.GetBreakLimitLevel();
            }

            for (var i = 0; i < classData.SkillDatas.Length; i++)
            {
                // A skill is added when it is learnable and its required level lies in
                // (beforeLevel, AfterLevel]; e.g. going from 5 to 8 adds skills requiring 6, 7 or
                // 8, but not 5 or 9.
                if (classData.SkillDatas[i].CanLearn && classData.SkillDatas[i].RequireLevel > beforeLevel && classData.SkillDatas[i].RequireLevel <= AfterLevel)
                {
                    var skillTable = M2TableDB.Skill.GetDataByID(classData.SkillDatas[i].SkillId);
                    // The id added is the one from the skill table row found by the skill's id.
                    AddedSkillIdList.Add(skillTable.ID);
                }
            }

            // Needed because the second constructor's list may already contain ids that the loop
            // adds again.
            RemoveDuplicationSkillKey();
        }

        void RemoveDuplicationSkillKey()
        {
            var findedskillIdList = new List<int>();

            // Keeps the first occurrence of each id in order, e.g. [3, 7, 3] becomes [3, 7]; the
            // list is replaced only if something was removed.
            for (var i = 0; i < AddedSkillIdList.Count; i++)
            {
                var findIndex = findedskillIdList.FindIndex(id => id == AddedSkillIdList[i]);
                if (findIndex < 0)
                    findedskillIdList.Add(AddedSkillIdList[i]);
            }

            if (AddedSkillIdList.Count != findedskillIdList.Count)
                AddedSkillIdList = findedskillIdList;
        }
    }
}
