/*
 * Treats a guild skill as skill data and finds its guild-specific table row in two steps. The
 * general skill row is found by SkillId, and that row's NAME then selects the Guild_Skill row.
 */
using UnityEngine;
using M2;

namespace M2Client
{
    public class GuildSkillData : SkillData
    {
        Guild_Skill_Data mGuildSkillTableData;
        /// <summary>
        /// Marks the category as guild skill and stores id, level and experience with the signature
        /// flag off. It then passes the table row to SetSkillTableData.
        /// </summary>
        public GuildSkillData(Skill_Data data, int skillLevel, int skillExp)
        {
            this.Skillcaterogory = SkillDataCategory.GUILD_SKILL;
            SetSkillData((int)data.ID, skillLevel, skillExp, false);
            SetSkillTableData(data);
        }

        public Guild_Skill_Data GuildSkillTableData
        {
            get
            {
                // A SkillId of 0 means no skill is set, so no table lookup is attempted.
                if (SkillId == 0)
                    return null;

                if (mGuildSkillTableData != null && mSkillTableData != null && mSkillTableData.ID == SkillId)
                {
                    mSkillTableData = M2TableDB.Skill.GetDataByID(SkillId);
                    mGuildSkillTableData = M2TableDB.Guild_Skill.GetDataBySKILL(mSkillTableData.NAME);
                    return mGuildSkillTableData;
                }
                else
                {
                    // On this path the general skill row is fetched only when none is held. The
                    // guild row is looked up again from its NAME on every access.
                    if (mSkillTableData == null)
                    {
                        mSkillTableData = M2TableDB.Skill.GetDataByID(SkillId);
                    }

                    mGuildSkillTableData = M2TableDB.Guild_Skill.GetDataBySKILL(mSkillTableData.NAME);
                    return mGuildSkillTableData;
                }
            }
        }

        protected void SetSkillData(int skillId, int skillLevel, int skillExp, bool isSignatureOrBustSkill)
        {
            // Each int is cast into M2Int as it is stored.
            SkillId = (M2Int)skillId;
            SkillLevel = (M2Int)skillLevel;
            SkillExp = (M2Int)skillExp;
            IsSignatureOrBustSkill = isSignatureOrBustSkill;
        }

    }
}
