/*
 * Base for skill info popups. A subclass gets the page and its data through SetPageData, and
 * UpdateUI hands the filling of the skill panel to the subclass's ResetSkillInfo. SetEmpty clears
 * the icon, hides the lock, and blanks level, cooldown, name and description.
 */
using UnityEngine;

/// <summary>
/// 스킬 정보 팝업 컨트롤러
/// </summary>
public abstract class PopupSkillInfoController : MonoBehaviour
{
    protected PageSkillInfo mSkillInfo;

    public abstract void SetPageData(PageSkillInfo skillInfo, PageBaseData pageData);

    public abstract void ResetSkillInfo();

    public virtual void SetListener()
    {
        // Binds close only when the panel has a close listener.
        if (mSkillInfo.SkillInfo.CloseListener != null)
        {
            mSkillInfo.SkillInfo.CloseListener.onClick = OnClickClose;
        }
    }

    public virtual void SetData()
    {

    }

    public virtual void UpdateUI()
    {
        ResetSkillInfo();
    }

    protected void SetEmpty()
    {
        mSkillInfo.SkillInfo.SkillIcon.SetEmpty();
        mSkillInfo.SkillInfo.SkillIcon.Lock.gameObject.SetActive(false);
        mSkillInfo.SkillInfo.Level.text = string.Empty;
        mSkillInfo.SkillInfo.CoolTime.text = string.Empty;
        mSkillInfo.SkillInfo.Name.text = string.Empty;
        mSkillInfo.SkillInfo.Desc.text = string.Empty;
    }

    protected void OnClickClose(GameObject go)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_SkillInfo);
    }
}
