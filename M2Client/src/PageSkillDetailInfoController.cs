/*
 * Base for the skill detail controllers: SetPageData stores the page, type and skill, and
 * ShowSkillInfo refreshes the page's SkillDetailInfo widget in a fixed order, ending with chain
 * skills for the stored SkillData.
 */
using M2Client;
using UnityEngine;

public class PageSkillDetailInfoController : MonoBehaviour
{
    protected PageSkillDetailInfo mPageSkillDetailInfo;
    public SkillData SkillData;
    public BaseClassData ClassData;

    protected int mBeforLevel = 0;

    public PageSkillDetailInfo.InfoType Type { get; private set; }

    /// <summary>
    /// ClassData and mBeforLevel are not assigned here; ShowSkillInfo needs this call first so that
    /// mPageSkillDetailInfo is set.
    /// </summary>
    public virtual void SetPageData(PageSkillDetailInfo page, PageBaseData pageData)
    {
        PageSkillDetailInfo.PageData infoData = pageData as PageSkillDetailInfo.PageData;
        Type = infoData.Type;

        SkillData = infoData.SkillData;
        mPageSkillDetailInfo = page;
    }

    public virtual void UpdateUI()
    {
    }

    protected virtual void ShowSkillInfo()
    {
        mPageSkillDetailInfo.SkillDetailInfo.UpdateTargetSkillInfo();
        mPageSkillDetailInfo.SkillDetailInfo.UpdateLevelUpInfo();
        mPageSkillDetailInfo.SkillDetailInfo.UpdateActiveCondition();
        mPageSkillDetailInfo.SkillDetailInfo.UpdateChainSkillInfo(SkillData);
    }
}
