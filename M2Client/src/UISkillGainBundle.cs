/*
 * Shows one gained skill icon as a row of a recycled list, taking the entry at the row's index
 * from ClassLevelUp.SkillGainList. Pressing the icon passes a tooltip request to M2.UI, and rows
 * whose index is outside the list are hidden.
 */
using SytaVia;
using static M2ToolTip;
using UnityEngine;
using M2Client;

public class UISkillGainBundle : UIRecyclingUpdater
{
    public UIClassLevelUpBundleData ClassLevelUp;

    public UISkillIcon SkillIcon;
    public UIEventListener EventListener;

    public override void Init()
    {
        EventListener.onPress = OnPressSkillIcon;
    }

    void OnPressSkillIcon(GameObject obj, bool state)
    {
        M2.UI.OnPress(
            new SkillInfoData(obj, Player.Instance, 
                              SkillIcon.GetSkillData(), state, false));
    }

    public override bool IsExistenceContent(int index)
    {
        int count = 0;
        if (ClassLevelUp != null) count = ClassLevelUp.SkillGainList.Count;

        // An index is valid only when 0 <= index < count. A null ClassLevelUp gives a count of 0,
        // so every index is then empty.
        if (index < 0 || index >= count) return false;
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // Focus info left on the listener by earlier content is cleared before the row is reused.
        UIFocusInfo.RemoveAllFocusInfo(EventListener);
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            SkillData data = null;
            if (ClassLevelUp != null)
                data = ClassLevelUp.SkillGainList[index];

            SkillIcon.SetData(data);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
