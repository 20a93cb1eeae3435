/*
 * One recycled row of the accept-wait list. Init routes its info and cancel buttons to
 * UIGuildAcceptWait, and UpdateWrapContent fills the row from AccpetWaitList at its index, or
 * hides it when the index is out of range.
 */
using UnityEngine;

public class UIGuildAcceptWaitBundle : UIRecyclingUpdater
{
    #region 변수

    public UIGuildAcceptWait GuilAcceptWait;
    public UIGuildSearchBundleData BundleData;

    #endregion

    #region 콜백함수

    public override void Init()
    {
        BundleData.InfoListener.onClick = GuilAcceptWait.OnClickInfo;
        BundleData.JoinCancelListener.onClick = GuilAcceptWait.OnClickJoinCancel;
    }

    public override bool IsExistenceContent(int index)
    {
        int count = GuilAcceptWait.AccpetWaitList.Count;
        // The valid range is 0 to Count-1, so an empty list rejects every index.
        if (index < 0 || index >= count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // Focus entries are removed first, so a reused or hidden row keeps no stale focus slot
        // from its previous position.
        UIFocusInfo.RemoveAllFocusInfo(BundleData.InfoListener);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.JoinListener);
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetActiveLoading(false);
            // Stored so OnClickInfo can map the clicked row back to its list entry.
            BundleData.Index = index;
            if (GuilAcceptWait.AccpetWaitList.Count > 0)
            {
                if (index == GuilAcceptWait.AccpetWaitList.Count)
                    BundleData.SetActiveLoading(true);

                else
                {
                    BundleData.RecommendGuild = false;
                    BundleData.SetSearchData(GuilAcceptWait.AccpetWaitList[index], true);
                    // Focus slots are 1-based: the row at index 0 gets slot 1.
                    UIFocusInfo.SetFocusInfo(BundleData.InfoListener, UIFocusKind.GUILD_INFO_BUTTON, index + 1);
                    UIFocusInfo.SetFocusInfo(BundleData.JoinListener, UIFocusKind.GUILD_JOIN_REQUEST_BUTTON, index + 1);
                }
            }
        }
        else
            gameObject.SetActive(false);
    }

    #endregion
}
