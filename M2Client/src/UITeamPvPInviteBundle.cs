/*
 * One recycled row of the team PvP invite list. The recycler calls UpdateWrapContent with a row
 * index, and the row either shows the ConnectList entry at that index or hides itself when the
 * index is out of range. Init wires the invite button to the page's handler.
 */
using UnityEngine;

using SytaVia;
using M2Client;

public class UITeamPvPInviteBundle : UIRecyclingUpdater<PageTeamPvPInvite>
{
    public UITeamPvPInviteBundleData bundleData;

    public override void Init()
    {
        bundleData.InviteListener.onClick = mPageView.OnClickInvite;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ConnectList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            bundleData.SetUserData(mPageView.ConnectList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
