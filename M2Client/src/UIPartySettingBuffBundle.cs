/*
 * Recycled skill icon in the party buff list, fed from the PartyBuffInfo slot. When an honor title
 * skill is available, the first item shows the honor alarm and every later index moves down by
 * one, so index 3 shows SkillDataList[2]. Indexes beyond the list hide the icon.
 */
using UnityEngine;

public class UIPartySettingBuffBundle : UIRecyclingUpdater
{
    public UIPartySettingPartyBuffInfoSlot PartyBuffInfo; // 데이터 셋팅을 위해 파티화면으로부터 건너오는 부분
    public UISkillIcon SkillIcon;

    /// <summary>
    /// Makes the icon scroll the list when dragged and show a tooltip when pressed.
    /// </summary>
    public override void Init()
    {
        SkillIcon.SafeGetComponent<UIDragScrollView>();
        GUIHelper.GetEventListener(SkillIcon.gameObject).onPress = OnPressSkillIcon;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= PartyBuffInfo.SkillDataList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (PartyBuffInfo.HasAvailableHonorTitleSkill)
        {
            if (index == 0)
            {
                gameObject.SetActive(true);
                SkillIcon.SetHonorAlarm();
                return;
            }
            index--;
        }

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            SkillIcon.SetSimpleData(PartyBuffInfo.SkillDataList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void OnPressSkillIcon(GameObject obj, bool state)
    {
        //live issue - honorTitle 인 경우 skillData == null 입니다
        M2Client.SkillData skillData = SkillIcon.GetSkillData();
        // Without skill data, the tooltip is built from the owner and the press state only.
        if (skillData != null)
        {
            M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, SkillIcon.GetSkillData(), state, true));
        }
        else
        {
            M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, state));
        }

    }
}
