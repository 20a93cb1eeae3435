/*
 * Drives the class variant of the skill detail popup. It keeps the skill, class and previous level
 * from the page data and pushes them into the shared SkillDetailInfo view. It closes the popup
 * from the close and OK buttons, or when either registered skill-level answer packet arrives.
 * UpdateUI always hides the growth button.
 */
using M2Client;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageClassSkillDetailInfoController : PageSkillDetailInfoController
{
    /// <summary>
    /// Both registered answer packets close the popup, and the handlers ignore the packet contents.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_DetermineSkillLevelAnsPacketId, DetermineSkillLevelAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_NpcDetermineSkillLevelAnsPacketId, NpcDetermineSkillLevelAnsPacketHandler);

        UIFocusInfo.SetFocusInfo(mPageSkillDetailInfo.SkillDetailInfo.GrowthListener, UIFocusKind.SKILL_INFO_SKILL_LEVEL_UP_BUTTON);
    }

    public override void SetPageData(PageSkillDetailInfo page,PageBaseData pageData)
    {
        base.SetPageData(page, pageData);
        
        // pageData must be a PageSkillDetailInfo.PageData, because the fields are read from the
        // cast result without a null check.
        var data = pageData as PageSkillDetailInfo.PageData;
        SkillData = data.SkillData;
        ClassData = data.ClassData;
        mBeforLevel = data.BeforeLevel;
    }

    public override void UpdateUI()
    {
        mPageSkillDetailInfo.SkillDetailInfo.CloseListener.onClick = delegate(GameObject go)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
        };

        mPageSkillDetailInfo.SkillDetailInfo.SkillData = SkillData;
        mPageSkillDetailInfo.SkillDetailInfo.ClassData = ClassData;
        mPageSkillDetailInfo.SkillDetailInfo.BeforeSkillLevel = mBeforLevel;
        // Without class data the unit level falls back to 1.
        mPageSkillDetailInfo.SkillDetailInfo.UnitLevel = (ClassData == null ? 1 : ClassData.Level);
        mPageSkillDetailInfo.SkillDetailInfo.Type = Type;

        ShowSkillInfo();

        mPageSkillDetailInfo.SkillDetailInfo.OKListener.onClick = delegate(GameObject obj)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
        };

        UpdateGrowButton();
    }

    void DetermineSkillLevelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
    }

    void NpcDetermineSkillLevelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
    }

    void DevelopSkillLevelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
    }

    void NpcDevelopSkillLevelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);
    }

    /// <summary>
    /// Hides the growth button and repositions the grid at once, so the remaining buttons close the
    /// gap.
    /// </summary>
    public void UpdateGrowButton()
    {
        mPageSkillDetailInfo.SkillDetailInfo.GrowthListener.gameObject.SafeSetActive(false);
        mPageSkillDetailInfo.SkillDetailInfo.ButtonGrid.RepositionImmediately();
    }
}
