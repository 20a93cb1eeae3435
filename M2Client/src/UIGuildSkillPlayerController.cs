using UnityEngine;
using System.Collections.Generic;
using SytaVia;

/// <summary>
/// 스킬 트리 내 길드 Controller
/// The player's own guild: the tree is built from the guild's skill values as
/// UIGuildSkillInfoController builds it, and a click on a skill opens its detail page, whose growth
/// button (PageGuildSkillDetailInfoController) opens its level up (donation) page; the level up's
/// cut scene (CutSceneSkillLevelUp) draws behind that detail page.
/// </summary>
public class UIGuildSkillPlayerController : UIGuildSkillController
{
    private List<M2Client.SkillData> skillList = new List<M2Client.SkillData>();

    public override void SetPageData(UIGuildSkill skillTree)
    {
        base.SetPageData(skillTree);

        mUISkillTree.SkillScrollBar.SetOnChangeAction(UpdateSkillScrollValue);
    }

    /// <summary>
    /// Entry i of the server's list is Guild_Skill row i + 1; rows of TYPE 1 to 3 also go into the
    /// tree's rows.
    /// </summary>
    public override void SetSkillUI()
    {
        skillList.Clear();
        mUISkillTree.GuildSkillType1.Clear();
        mUISkillTree.GuildSkillType2.Clear();
        mUISkillTree.GuildSkillType3.Clear();

        GuildSkillValue guildSkill = mUISkillTree.GuildSkill;
        for (int i = 0; i < guildSkill.LvExpList.Count; i++)
        {
            Guild_Skill_Data tableData = M2TableDB.Guild_Skill.GetDataByID(i + 1);
            Skill_Data skillTableData = M2TableDB.Skill.GetDataByNAME(tableData.SKILL);
            M2Client.GuildSkillData data = new M2Client.GuildSkillData(skillTableData, guildSkill.LvExpList[i].Level, guildSkill.LvExpList[i].Exp);
            skillList.Add(data);

            switch (tableData.TYPE)
            {
                case 1: mUISkillTree.GuildSkillType1.Add(data); break;
                case 2: mUISkillTree.GuildSkillType2.Add(data); break;
                case 3: mUISkillTree.GuildSkillType3.Add(data); break;
            }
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

    public override void OnClickSkillIcon(GameObject obj)
    {
        UISkillIcon icon = obj.GetComponentInChildren<UISkillIcon>();
        if (icon == null || !icon.gameObject.activeSelf)
            return;

        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, new PageSkillDetailInfo.PageData(icon.GetSkillData(), PageSkillDetailInfo.InfoType.GUILD_SKILL, viewer: false));
        mUISkillTree.SelectSkillId = (int)icon.GetSkillData().SkillId;
        UpdateIcons();
    }
}
