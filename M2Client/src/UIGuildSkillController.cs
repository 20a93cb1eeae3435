using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스킬 트리 Controller
/// </summary>
public abstract class UIGuildSkillController : MonoBehaviour
{
    protected UIGuildSkill mUISkillTree;

    public virtual void SetPageData(UIGuildSkill skillTree)
    {
        mUISkillTree = skillTree;
    }

    //초기화
    public abstract void ResetUI();

    // 스킬 트리를 보여줌
    public abstract void ShowSkillTree();

    // 스킬트리, 컨트롤러 UI 업데이트
    public virtual void UpdateUI()
    {
#if PVE_BUILD
        mUISkillTree.SelectSkillId = 0;
#else
        mUISkillTree.SelectSkillId = 0;
#endif
    }

    // 현재 스킬 포인트 업데이트
    public abstract void UpdateCurrentSkill();

    // 보유한 스킬 리스트 
    public abstract List<M2Client.SkillData> GetTotalSkillList();

    // 스킬트리 아이콘 이미지 변경
    public void UpdateIcons()
    {
        mUISkillTree.GuildSkillTree.UpdateSkillTree(false);
    }

    public virtual void OnClickCancel()
    {
        UpdateUI();
        mUISkillTree.GuildSkillTree.SafeSetActive(true);
        mUISkillTree.GuildSkillTree.UpdateSkillTree(false);
    }

    #region event methods

    public abstract void OnClickSkillIcon(GameObject obj);

    public virtual void UpdateSkillScrollValue()
    {
        if (mUISkillTree.SkillScrollView.panel == null)
            return;

        int viewSize = mUISkillTree.GuildSkillTree.GetViewSize();
        GUIHelper.UpdateScrollbarArrow(mUISkillTree.SkillScrollView, null, mUISkillTree.UpArrow, mUISkillTree.DownArrow, mUISkillTree.SkillScrollBar.value, 0);
    }

    public abstract void SetSkillUI();
    #endregion
}
