/*
 * Casts the page data to SkillInfoPageData and shows its skill, or an empty panel when SkillData
 * is null. On disable it invokes the close callback once and then clears it, so a later disable
 * does not invoke it again.
 */
using UnityEngine;

/// <summary>
/// 인게임 스킬 정보 팝업.
/// </summary>
public class PopupSkillInfoNormalController : PopupSkillInfoController
{
    private PageSkillInfo.SkillInfoPageData mSkillData;

    public override void SetPageData(PageSkillInfo skillInfo, PageBaseData pageData)
    {
        mSkillInfo = skillInfo;
        mSkillData = pageData as PageSkillInfo.SkillInfoPageData;       
    }

    void OnDisable()
    {
        if (mSkillData.OnCloseDelegate != null)
        {
            mSkillData.OnCloseDelegate.Invoke(null);
            mSkillData.OnCloseDelegate = null;
        }
    }

    public override void ResetSkillInfo()
    {
        if (mSkillData.SkillData == null)
        {
            SetEmpty();
        }
        else
        {
            mSkillInfo.SkillInfo.SetSkillInfo(mSkillData.SkillData);
        }
    }
}
