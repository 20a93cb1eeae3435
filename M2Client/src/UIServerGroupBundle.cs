/*
 * A recycled tab row for one server group in InfoServerHelper.ServerGroupList. It shows the group
 * key as the name, marks itself selected when it matches the selector's SelectedGroupTabIndex, and
 * shows an indicator for new servers in the group. A click reports its index to the selector.
 */
using UnityEngine;

public class UIServerGroupBundle : UIRecyclingUpdater {
    public UIServerSelectorZHCN ServerSelector;
    public UIServerGroupBundleData Data;

    private int mIndex;

    public override void Init()
    {
        // mIndex is read at click time, so the click reports the index from the last
        // UpdateWrapContent.
        Data.SelectListerner.onClick = (go) => { ServerSelector.OnClickGroupTab(mIndex); };
    }

    public override bool IsExistenceContent(int index)
    {
        if (InfoServerHelper.ServerGroupList == null)
        {
            return false;
        }
        else if (index < 0 || index >= InfoServerHelper.ServerGroupList.Count)
        {
            return false;
        }
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            mIndex = index;
            Data.Name = InfoServerHelper.ServerGroupList[index].Key;
            Data.IsSelected = ServerSelector.SelectedGroupTabIndex == index;
            UIIndicatorHelper.SafeSetVisible(Data.Indicator, InfoServerHelper.CheckNewServerIndicatorInGroup(index));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
