/*
 * A recycled list row that shows several servers of the currently selected group at once. The row
 * index is the first server shown, and BundleDatas entry i shows server index + i. Init wires each
 * entry's click to the selector and copies the selector's background prefix. UpdateWrapContent
 * hides entries past the group's end and highlights the selected server.
 */
using UnityEngine;
using SytaVia;

public class UIServerBundle : UIRecyclingUpdater {
    public UIServerSelectorBase ServerSelector;

    public UIServerBundleData[] BundleDatas;

    public override void Init()
    {
        for (int i = 0; i < BundleDatas.Length; ++i)
        {
            BundleDatas[i].EventListener.onClick = ServerSelector.OnClickServerBundle;
            // The prefix is copied once here. A later change on the selector does not reach
            // existing entries until Init runs again.
            BundleDatas[i].BackgroundPrefix = ServerSelector.ServerBundleBackgroundPrefix;
        }
    }
    public override bool IsExistenceContent(int index)
    {
        // Content exists only when the selected group is found and index lies in [0,
        // groupInfo.Count).
        ServerCommonInfoEx groupInfo = InfoServerHelper.GetServerGroupInfo(ServerSelector.SelectedGroupIndex);
        if (groupInfo == null)
        {
            return false;
        }
        else if (index < 0 || index >= groupInfo.Count)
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
            
            ServerCommonInfoEx groupInfo = InfoServerHelper.GetServerGroupInfo(ServerSelector.SelectedGroupIndex);

            for (int i = 0; i < BundleDatas.Length; ++i)
            {
                // For example, with three entries and index 4, the entries show servers 4, 5 and
                // 6. Any of those at or past Count is hidden.
                int currentIndex = index + i;
                if (IsExistenceContent(currentIndex))
                {
                    ServerListInfoEx data = groupInfo[currentIndex];
                    BundleDatas[i].gameObject.SetActive(true);
                    BundleDatas[i].BundleDataIndex = currentIndex;
                    BundleDatas[i].SetServerData(data);
                    // ServerIndex is assigned inside SetServerData, so this comparison must follow
                    // that call.
                    bool selected = BundleDatas[i].ServerIndex == ServerSelector.SelectedServerIndex;
                    BundleDatas[i].ChangeBackground(selected);
                }
                else
                {
                    BundleDatas[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
