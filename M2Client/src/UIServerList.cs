/*
 * Server list page with a fixed array of group tabs over a recycled server list. Refresh enables
 * one tab per group up to Tabs.Length, marks the chosen group, re-sorts the rows and scrolls to
 * the chosen server. A tab click writes the group index to the selector. Refresh and close buttons
 * delegate to the selector, which must be set through Init before any click.
 */
using UnityEngine;

public class UIServerList : MonoBehaviour {
    public UITab[] Tabs;
    public UIRecyclingContent RecyclingContent;
    public UIEventListener RefreshListener;
    public UIEventListener CloseListener;

    private UIServerSelector mServerSeletor;

    private void Start()
    {
        RefreshListener.onClick = OnClickRefresh;
        CloseListener.onClick = OnClickClose;

        for (int i = 0; i < Tabs.Length; ++i)
        {
            Tabs[i].EventListener.onClick = OnClickTab;
        }
    }

    public void Init(UIServerSelector selector)
    {
        mServerSeletor = selector;
    }

    private void OnClickTab(GameObject obj)
    {
        // Falls back to group 0 when the clicked object matches no enabled tab.
        int groupIndex = 0;
        for (int i = 0; i < Tabs.Length; ++i)
        {
            // Disabled tabs are skipped and keep their current value.
            if (Tabs[i].Enable == false)
                continue;                    

            if (Tabs[i].gameObject == obj)
            {
                groupIndex = i;
                Tabs[i].Value = true;
            }
            else
            {
                Tabs[i].Value = false;
            }
        }

        RecyclingContent.SortAlphabetically();
        // Only the group changes here; SelectedServerIndex keeps its previous value.
        mServerSeletor.SelectedGroupIndex = groupIndex;
    }

    private void OnClickRefresh(GameObject obj)
    {
        mServerSeletor.RefreshServerList();
    }

    private void OnClickClose(GameObject obj)
    {
        mServerSeletor.ChangePage(UIServerSelector.PageType.CurrentServer);
    }

    public void Refresh(int groupIdx = 0, int serverIdx = 0)
    {
        RefreshTabUI(groupIdx);
        RecyclingContent.SortAlphabetically();
        // Scrolls so serverIdx is first among the group's servers.
        GUIHelper.SetScrollViewPosition(RecyclingContent, serverIdx, InfoServerHelper.GetServerListCount(groupIdx), ScrollViewPosition.First);
    }

    private void RefreshTabUI(int groupIndex)
    {
        // Groups beyond Tabs.Length get no tab. With 3 groups and 5 tabs, tabs 3 and 4 are
        // disabled.
        int groupCount = InfoServerHelper.ServerGroupList.Count;

        for (int i = 0; i < Tabs.Length; ++i)
        {
            if (i < groupCount)
            {
                Tabs[i].Enable = true;
                Tabs[i].UseDisable = true;
                Tabs[i].Label = InfoServerHelper.ServerGroupList[i].Key;
                Tabs[i].Value = i == groupIndex;
            }
            else
            {
                Tabs[i].Enable = false;
                Tabs[i].UseDisable = false;
            }
        }
    }
}
