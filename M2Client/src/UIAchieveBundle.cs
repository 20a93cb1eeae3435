/*
 * Recycled tab row in the quest page's achievement group list. Init wires the tab's click to the
 * content's group handler. UpdateWrapContent binds a list index to a group, sets the label, the
 * completion indicator, focus info and the selected state, and hides the row when the index is out
 * of range or its entry is null.
 */
using UnityEngine;
using SytaVia;

public class UIAchieveBundle : UIRecyclingUpdater<PageQuestMain>
{
    public UISimpleTab Tab;

    public UIIndicator Indicator;

    [System.NonSerialized]
    public int Index = 0;

    [System.NonSerialized]
    public string GroupName;

    void Awake()
    {
        Indicator.UpdateIndicatorPos(Tab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public override void Init()
    {
        Tab.EventListener.onClick = mPageView.AchievementContent.OnClickAchieveGroup;
    }
    
    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= mPageView.AchievementContent.AchievementGroupList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
     
            M2Client.AchievementGroupInfo data = mPageView.AchievementContent.AchievementGroupList[index];

            if (data == null)
            {
                gameObject.SetActive(false);
                return;
            }

            // Index and GroupName are kept on the row for the click handler context.
            Index = index;

            GroupName = data.GroupName;

            Tab.gameObject.SetActive(true);

            bool enable = IndicatorMgr.Instance.IsQuestAchievementEnable(data);
            UIIndicatorHelper.SafeSetVisible(Indicator, enable);

            // UI 포커싱 정보
            if (enable == true)
                UIFocusInfo.SetFocusInfo(Tab.EventListener, UIFocusKind.COMPLETE_ACHIEVEMENT_GROUP, index);

            // A group with no achievement name falls back to its group name as the tab label.
            if (data.AchievementName.IsNullOrEmtpyOrZero() == true)
            {                
                Tab.Label.text = data.GroupName;
            }
            else
            {             
                Tab.Label.text = data.AchievementName;
            }

            // Only the row whose index matches the selected group index shows as selected.
            Tab.Value = (mPageView.AchievementContent.SelectAchievementGroupIndex == index);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }    
}
