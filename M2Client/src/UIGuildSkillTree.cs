using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 길드 스킬 트리
/// The guild skill icons in three rows, one per Guild_Skill TYPE (the owner's GuildSkillType1..3
/// lists, in order); the owner's SelectSkillId is outlined. Icon clicks go to
/// UIGuildSkill.OnClickSkillIcon (wired on the icons).
/// </summary>
public class UIGuildSkillTree : MonoBehaviour
{
    public UISkillIcon[] Type1Icons;
    public UISkillIcon[] Type2Icons;
    public UISkillIcon[] Type3Icons;

    private UIGuildSkill mOwner;

    /// <summary>
    /// reset redraws every icon from the lists; otherwise only the selection outline changes.
    /// </summary>
    public void UpdateSkillTree(bool reset)
    {
        if (mOwner == null)
            mOwner = GetComponentInParent<UIGuildSkill>();
        if (mOwner == null)
            return;

        UpdateRow(Type1Icons, mOwner.GuildSkillType1, reset);
        UpdateRow(Type2Icons, mOwner.GuildSkillType2, reset);
        UpdateRow(Type3Icons, mOwner.GuildSkillType3, reset);
    }

    /// <summary>
    /// Rows that hold at least one skill.
    /// </summary>
    public int GetViewSize()
    {
        if (mOwner == null)
            mOwner = GetComponentInParent<UIGuildSkill>();
        if (mOwner == null)
            return 0;

        int size = 0;
        if (mOwner.GuildSkillType1.Count > 0) ++size;
        if (mOwner.GuildSkillType2.Count > 0) ++size;
        if (mOwner.GuildSkillType3.Count > 0) ++size;
        return size;
    }

    private void UpdateRow(UISkillIcon[] icons, List<M2Client.SkillData> skills, bool reset)
    {
        if (icons == null)
            return;

        for (int i = 0; i < icons.Length; ++i)
        {
            UISkillIcon icon = icons[i];
            if (icon == null)
                continue;

            if (i >= skills.Count)
            {
                if (reset)
                    icon.SetEmpty();
                icon.SafeSetActive(false);
                continue;
            }

            icon.SafeSetActive(true);
            if (reset)
                icon.SetGuildSkillData(skills[i]);
            icon.SetSelectIcon((int)skills[i].SkillId == mOwner.SelectSkillId);
        }
    }
}
