/*
 * Collects stat-bonus lines from party buff and passive skills and shows them one at a time as
 * yellow HUD text. The Add methods walk each skill's non-empty EFFECT entries and fold each one
 * into mBuffStringList. Entries that share a content id, stat type and percent flag are merged by
 * summing their amounts. While the battle UI is shown, Update takes the oldest entry once
 * SKILL_STRING_DELAY of LevelController's elapsed time has built up, formats it with the shared
 * builder and hands it to HudText. OnDespawn empties the list and builder so a reused instance
 * starts clean.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class UIBuffAlarm : UIObject
{
    /// <summary>
    /// Represents one merged bonus line. Amount is an integer, read as tenths of a percent when
    /// Relative is set.
    /// </summary>
    public class BuffString
    {
        public int ActiveContentId;
        public SytaVia.StatType Type;
        public bool Relative;
        public int Amount;

        /// <summary>
        /// Clears and reuses the passed builder, or creates one when it is null, and returns text
        /// such as "[b]&lt;content text&gt; &lt;stat name&gt; +12.5%". Relative amounts are scaled
        /// by 0.1 with the format 0.#, so 125 gives "12.5%" and 120 gives "12%". Absolute amounts
        /// print as they are. A content id of 0, or one missing from the table, adds no content
        /// text.
        /// </summary>
        public string ToString(ref StringBuilder sb)
        {
            if (sb == null)
            {
                sb = new StringBuilder();
            }
            else
            {
                sb.Clear();
            }

            sb.Append("[b]");
            if (ActiveContentId != 0)
            {
                Skill_Passive_Active_Contents_Data activeContentData = M2TableDB.Skill_Passive_Active_Contents.GetDataByID(ActiveContentId);
                if (activeContentData != null)
                {
                    sb.Append(M2Util.OutputString(activeContentData.CONTENTS_STRING, StringType.NORMAL));
                    sb.Append(" ");
                }
            }
            sb.Append(GStatHelper.GetStatTypeString(Type));
            sb.Append(" ");
            sb.Append("+");
            if (Relative)
            {
                sb.AppendFormat("{0:0.#}%", Amount * 0.1f);
            }
            else
            {
                sb.Append(Amount);
            }

            return sb.ToString();
        }
    }

    private Queue<string> mSkillStringQueue = new Queue<string>();

    private const float SKILL_STRING_DELAY = 1f;
    /// <summary>
    /// Accumulates elapsed time between shown lines and keeps the remainder after each one.
    /// </summary>
    private float mTime;

    public HUDText HudText;

    private List<BuffString> mBuffStringList = new List<BuffString>();
    private StringBuilder sb = new StringBuilder();

    public override UI3DObjectType Type
    {
        get { return UI3DObjectType.BuffAlarm; }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        mTime = 0f;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();

        mSkillStringQueue.Clear();
        mBuffStringList.Clear();
        sb.Clear();
    }

    /// <summary>
    /// Party buffs pass countStatSet into the amount calculation. List items that aren't
    /// M2Client.SkillData are skipped.
    /// </summary>
    public void AddPartyBuffSkillList(List<SytaVia.ISkillInfo> list, SytaVia.SharedCountStatSet countStatSet)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            M2Client.SkillData skillData = list[i] as M2Client.SkillData;
            if (skillData == null)
            {
                continue;
            }

            for (int j = 0; j < skillData.SkillTableData.EFFECT.Length; j++)
            {
                if (StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.EFFECT[j]) == true)
                {
                    continue;
                }

                AddBuffString(skillData, countStatSet, j);
            }
        }
    }

    /// <summary>
    /// Passive lists pass a null countStatSet to the amount calculation.
    /// </summary>
    public void AddPassiveSkillList(List<M2Client.SkillData> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            M2Client.SkillData skillData = list[i];

            for (int j = 0; j < skillData.SkillTableData.EFFECT.Length; j++)
            {
                if (StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.EFFECT[j]) == true)
                {
                    continue;
                }

                AddBuffString(skillData, null, j);
            }
        }
    }

    public void AddPassiveSkillList(List<SytaVia.ISkillInfo> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            M2Client.SkillData skillData = list[i] as M2Client.SkillData;
            if (skillData == null)
            {
                continue;
            }

            for (int j = 0; j < skillData.SkillTableData.EFFECT.Length; j++)
            {
                if (StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.EFFECT[j]) == true)
                {
                    continue;
                }

                AddBuffString(skillData, null, j);
            }
        }
    }

    /// <summary>
    /// Builds the line for one effect directly in the shared sb: content text, then the target
    /// condition text from the key STR_SKILL_TARGET_COND_{cond}_{type}, then the stat name and
    /// +amount. It uses the same percent rule as AddBuffString. The returned string stays valid,
    /// but sb is overwritten by its next use.
    /// </summary>
    private string GetSkillString(M2Client.SkillData skillData, SytaVia.SharedCountStatSet countStatSet, int effectIndex)
    {
        if (skillData == null)
        {
            return null;
        }

        sb.Clear();
        sb.Append("[b]");

        //기여하는 무엇인가
        if (StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS) == false)
        {
            Skill_Passive_Active_Contents_Data passiveActiveContentsData = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS);
            if (passiveActiveContentsData != null)
            {
                sb.Append(M2Util.OutputString(passiveActiveContentsData.CONTENTS_STRING, StringType.NORMAL));
                sb.Append(" ");
            }
        }

        //대상
        string targetCond = skillData.SkillTableData.TARGET_COND;
        if (StringExt.IsNullOrEmtpyOrZero(targetCond) == false)
        {
            sb.Append(M2Util.OutputString(string.Format("STR_SKILL_TARGET_COND_{0}_{1}", targetCond, skillData.SkillTableData.TARGET_COND_TYPE), StringType.NORMAL));
            sb.Append(" ");
        }

        //스탯
        SytaVia.StatType statType = skillData.GetTargetStatType(effectIndex);
        sb.Append(GStatHelper.GetStatTypeString(statType));
        sb.Append(" ");

        //수치
        int amount = SytaVia.SharedStatCalculator.GetPassiveSkillEffectValue(skillData, effectIndex, countStatSet);
        sb.Append("+");

        //% 관련.
        SytaVia.EffectFormulaType type = skillData.GetEffectFormulaType(effectIndex);
        if (type == SytaVia.EffectFormulaType.Addition || type == SytaVia.EffectFormulaType.Multiple || GStatHelper.IsExceptPointStat(M2EnumHelper.ToEnumFast<SytaVia.StatType>(skillData.SkillTableData.EFFECT_STAT[effectIndex])))
        {
            sb.AppendFormat("{0:0.#}%", amount * 0.1f);
        }
        else
        {
            sb.Append(amount);
        }

        return sb.ToString();
    }

    private void AddBuffString(M2Client.SkillData skillData, SytaVia.SharedCountStatSet countStatSet, int effectIndex)
    {
        if (skillData == null)
        {
            return;
        }

        //스킬 컨텐츠
        int activeId = 0;
        if (StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS) == false)
        {
            Skill_Passive_Active_Contents_Data passiveActiveContentsData = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS);
            if (passiveActiveContentsData != null)
            {
                activeId = passiveActiveContentsData.ID;
            }
        }

        //스탯 타입
        SytaVia.StatType type = skillData.GetTargetStatType(effectIndex);

        //수치
        int amount = SytaVia.SharedStatCalculator.GetPassiveSkillEffectValue(skillData, effectIndex, countStatSet);

        //% 관련.
        bool relative = false;
        SytaVia.EffectFormulaType formulaType = skillData.GetEffectFormulaType(effectIndex);
        // An effect counts as a percent when its formula is Addition or Multiple, or when its
        // EFFECT_STAT parses to a stat that IsExceptPointStat accepts.
        if (formulaType == SytaVia.EffectFormulaType.Addition || formulaType == SytaVia.EffectFormulaType.Multiple || GStatHelper.IsExceptPointStat(M2EnumHelper.ToEnumFast<SytaVia.StatType>(skillData.SkillTableData.EFFECT_STAT[effectIndex])))
        {
            relative = true;
        }

        // Entries with the same key are summed, so two passives adding 50 each to one percent stat
        // become a single entry of 100, shown as "+10%". New keys go to the end, so lines appear
        // in first-seen order.
        bool add = false;
        for (int i = 0; i < mBuffStringList.Count; i++)
        {
            var bs = mBuffStringList[i];
            if (bs.ActiveContentId == activeId && bs.Type == type && bs.Relative == relative)
            {
                bs.Amount += amount;
                add = true;
                break;
            }
        }

        if (add == false)
        {
            BuffString bs = new BuffString();
            bs.ActiveContentId = activeId;
            bs.Type = type;
            bs.Relative = relative;
            bs.Amount = amount;

            mBuffStringList.Add(bs);
        }
    }

    private void Update()
    {
        if (LevelController.Instance.BattleUI == null || LevelController.Instance.BattleUI.IsShowUI() == false)
        {
            return;
        }

        if (mBuffStringList.Count > 0)
        {
            // Time only accumulates while entries are waiting and the battle UI is shown.
            mTime += (float)LevelController.Instance.ElapasedTime;

            if (mTime > SKILL_STRING_DELAY)
            {
                // Subtracting one delay instead of zeroing keeps the spacing steady: 1.03 shows a
                // line and leaves 0.03. At most one line is shown per Update.
                mTime--;

                BuffString bs = mBuffStringList[0];
                mBuffStringList.RemoveAt(0);

                string s = bs.ToString(ref sb);

                HudText.Add(s, Color.yellow, 1.5f, false);
            }
        }
    }
}
