/*
 * Used by UIGuildSkill for guilds other than the player's own. It rebuilds a skill list from the
 * guild's level and exp entries and sorts each entry into the page's three per-type lists through
 * the guild skill table. It redraws the tree from the top and opens the skill detail page when an
 * icon is clicked. SetPageData must run before SetSkillUI, because it copies GuildSkill and hooks
 * the scroll bar.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

/// <summary>
/// 스킬 트리 길드 Controller
/// </summary>
public class UIGuildSkillInfoController : UIGuildSkillController
{
    private GuildSkillValue mGuildSkill;
    private List<M2Client.SkillData> skillList = new List<M2Client.SkillData>();

    public override void SetPageData(UIGuildSkill skillTree)
    {
        base.SetPageData(skillTree);

        // Each scroll bar change updates the up and down arrows.
        mUISkillTree.SkillScrollBar.SetOnChangeAction(UpdateSkillScrollValue);

        mGuildSkill = mUISkillTree.GuildSkill;
    }

    public override void SetSkillUI()
    {
        // This controller's own list and the per-type lists on UIGuildSkill are cleared before
        // they are filled again.
        skillList.Clear();
        mUISkillTree.GuildSkillType1.Clear();
        mUISkillTree.GuildSkillType2.Clear();
        mUISkillTree.GuildSkillType3.Clear();

        // Entry i of LvExpList becomes guild skill table id i + 1, so the list order must follow
        // the table ids.
        for (int i = 0; i < mGuildSkill.LvExpList.Count; i++)
        {
            RefreshSkillData(i, mGuildSkill.LvExpList[i].Level, mGuildSkill.LvExpList[i].Exp);
        }

        ResetUI();
    }

    public override void UpdateCurrentSkill()
    {
    }

    public override List<M2Client.SkillData> GetTotalSkillList()
    {
        return skillList;
    }

    /// <summary>
    /// The skill root is moved back to the origin at scale 1 before the tree is redrawn and the
    /// scroll view goes back to its start.
    /// </summary>
    public override void ResetUI()
    {
        mUISkillTree.SkillRoots.transform.localPosition = Vector3.zero;
        mUISkillTree.SkillRoots.transform.localScale = Vector3.one;

        UpdateUI();
        ShowSkillTree();
        mUISkillTree.SkillScrollView.ResetPosition();
    }

    public override void UpdateUI()
    {
        // The base call sets SelectSkillId to 0, so no skill stays highlighted.
        base.UpdateUI();

        UpdateCurrentSkill();
        UpdateIcons();
    }

    public override void ShowSkillTree()
    {
        mUISkillTree.GuildSkillTree.SafeSetActive(true);
        mUISkillTree.GuildSkillTree.UpdateSkillTree(true);
        UpdateSkillScrollValue();
    }

    /// <summary>
    /// Clicks without an active UISkillIcon are ignored. Otherwise the detail page is pushed, the
    /// skill is marked selected and the icons are redrawn to show it.
    /// </summary>
    public override void OnClickSkillIcon(GameObject obj)
    {
        UISkillIcon componentInChild = obj.GetComponentInChildren<UISkillIcon>();

        if (componentInChild == null)
            return;

        if (!componentInChild.gameObject.activeSelf)
            return;

        PageSkillDetailInfo.PageData data = new PageSkillDetailInfo.PageData(
            componentInChild.GetSkillData(), 
            PageSkillDetailInfo.InfoType.GUILD_SKILL,
            viewer : false
            );

        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, data);
        mUISkillTree.SelectSkillId = (int)componentInChild.GetSkillData().SkillId;
        UpdateIcons();
    }

    #region subclasses methods

    /// <summary>
    /// 스킬 데이터 갱신
    /// </summary>
    private void RefreshSkillData(int index, int level, int exp)
    {
        // Example: index 2 reads table id 3, finds the skill by its SKILL name and builds
        // GuildSkillData with the given level and exp. If TYPE is 2, the entry goes into both
        // skillList and GuildSkillType2; a TYPE outside 1–3 puts it only in skillList.
        Guild_Skill_Data tableData = M2TableDB.Guild_Skill.GetDataByID(index + 1);
        Skill_Data skillTableData = M2TableDB.Skill.GetDataByNAME(tableData.SKILL);
        M2Client.GuildSkillData data = new M2Client.GuildSkillData(skillTableData, level, exp);

        skillList.Add(data);

        switch (tableData.TYPE)
        {
            case 1:
                {
                    mUISkillTree.GuildSkillType1.Add(data);
                }
                break;
            case 2:
                {
                    mUISkillTree.GuildSkillType2.Add(data);
                }
                break;
            case 3:
                {
                    mUISkillTree.GuildSkillType3.Add(data);
                }
                break;
        }
    }


    #endregion
}
