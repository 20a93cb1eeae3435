/*
 * Controls the skill detail page for guild skills: growth opens a level-up page, and a donate
 * answer either closes the detail page on a level-up or animates the exp gain. Level and exp are
 * saved before growth so the animation can run from the old values to the current SkillData.
 * Viewer mode hides growth.
 */
using UnityEngine;
using System.Collections;
using M2Network;
using M2Share.Packet.CGPacket;
using M2;
using CGPacket = M2Share.Packet.CGPacket;
using SytaVia;

public class PageGuildSkillDetailInfoController : PageSkillDetailInfoController
{
    /// <summary>
    /// Snapshot taken in OnClickGrowth and read by Co_ShowLevelExp as the animation start.
    /// </summary>
    private M2Int mGuildSkillLevelBefore;
    private M2Int mGuildSkillExpBefore;
    private bool mViewer;

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildDonateSkillAnsPacketId, GuildDonateSkillAnsPacketHandler);
    }

    public override void SetPageData(PageSkillDetailInfo page, PageBaseData pageData)
    {
        base.SetPageData(page, pageData);

        PageSkillDetailInfo.PageData data = pageData as PageSkillDetailInfo.PageData;
        SkillData = data.SkillData;
        mViewer = data.Viewer;
    }

    public override void UpdateUI()
    {
        mPageSkillDetailInfo.SkillDetailInfo.CloseListener.onClick = (x =>
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
        });

        mPageSkillDetailInfo.SkillDetailInfo.SkillData = SkillData;
        mPageSkillDetailInfo.SkillDetailInfo.Type = this.Type;
        ShowSkillInfo();

        mPageSkillDetailInfo.SkillDetailInfo.OKListener.onClick = (obj) =>
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
        };

        mPageSkillDetailInfo.SkillDetailInfo.GrowthListener.onClick = OnClickGrowth;

        UpdateGrowButton();

        // Must follow UpdateGrowButton, which makes growth active again.
        if (mViewer)
        {
            mPageSkillDetailInfo.SkillDetailInfo.GrowthListener.SafeSetActive(false);
            mPageSkillDetailInfo.SkillDetailInfo.ButtonGrid.RepositionImmediately();
        }
    }


    public void OnClickGrowth(GameObject obj)
    {
        mGuildSkillLevelBefore = SkillData.SkillLevel;
        mGuildSkillExpBefore = SkillData.SkillExp;

        PageGuildSkillLevelUp.PageData pageGuildSkillLevelUpData = new PageGuildSkillLevelUp.PageData(SkillData);
        M2.UI.PushAdditivePage(UIPageKind.Page_Guild_SkillLevelUp, pageGuildSkillLevelUpData);
    }

    public void UpdateGrowButton()
    {
        mPageSkillDetailInfo.SkillDetailInfo.ButtonGrid.RepositionImmediately();

        int maxSkillLevel = GGuildHelper.GetMaxGuildSkillLevel(SkillData.SkillTableData);
        // E.g. max level 10 and skill level 10 gives false, so growth is disabled.
        bool skillLevelUp = maxSkillLevel > SkillData.SkillLevel;

        GUIHelper.UpdateButtonEnable(mPageSkillDetailInfo.SkillDetailInfo.GrowthListener, skillLevelUp);
        mPageSkillDetailInfo.SkillDetailInfo.GrowthListener.SafeSetActive(true);
    }


    private void GuildDonateSkillAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildDonateSkillAnsPacket gcAns = recvedPacket as GCGuildDonateSkillAnsPacket;
        if (gcAns.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // A level-up closes the detail page instead of animating.
            if (gcAns.GuildSkillLevelUp)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
            }
            else
            {
                StartCoroutine(Co_ShowLevelExp());
            }
        }
    }

    private IEnumerator Co_ShowLevelExp()
    {
        // Disabled while the animation runs; UpdateGrowButton re-enables it afterwards if below
        // max level.
        GUIHelper.UpdateButtonEnable(mPageSkillDetailInfo.SkillDetailInfo.GrowthListener, false);

        int maxSkillLevel = GGuildHelper.GetMaxGuildSkillLevel(SkillData.SkillTableData);
        yield return StartCoroutine(mPageSkillDetailInfo.SkillDetailInfo.Co_ShowLevelExpUp((int)mGuildSkillLevelBefore, (int)mGuildSkillExpBefore, SkillData.SkillLevel, SkillData.SkillExp, maxSkillLevel));

        UpdateGrowButton();
        ShowSkillInfo();
    }
}
