/*
 * Fills one recycled row of the dispatch land list. It maps the list index to a 1-based land
 * number, checks whether the town level opens that land, and passes a state and land number to
 * UIDispatchLandBundleData. Awake routes the row's ready, complete, cancel and reward callbacks to
 * the owning PageDispatch, so clicks reach the page with a land number or a price.
 */
using M2;
using SytaVia;
using System;
using UnityEngine;

public class UIDispatchLandBundle : UIRecyclingUpdater<PageDispatch>
{
    public UIDispatchLandBundleData DispatchLandBundleData;

    public UIDispatchLandBundle()
    {
    }

    public void Awake()
    {
        DispatchLandBundleData.DispatchReadyAction = new Action<int>(mPageView.DispatchReadyAction);
        DispatchLandBundleData.DispatchCompleteAction = new Action<int>(mPageView.OnClickDispatchCompleteAction);
        DispatchLandBundleData.CancelDispatchListenter.onClick = new UIEventListener.VoidDelegate (mPageView.OnClickDispatchCancel);
        DispatchLandBundleData.GetDispatchListenter.onClick = new UIEventListener.VoidDelegate (mPageView.OnClickDispatchGetReward);
    }

    public override bool IsExistenceContent(int index)
    {
        if (0 <= index && index < GDispatchHelper.DispatchLandCount()) 
        {
            return true;
        }
        return false;
    }

    public override void UpdateWrapContent(int index)
    {
        if (!IsExistenceContent(index)) 
        {
            this.gameObject.SetActive(false);
            return;
        }

        // Rows are 0-based but land numbers start at 1, so row 0 shows land 1.
        int viewindex = index + 1;
        this.gameObject.SetActive(true);
    
        // Focus info is cleared before each refill, because a recycled row would otherwise keep
        // the focus of the land it showed before.
        UIFocusInfo.RemoveAllFocusInfo(DispatchLandBundleData.ReadyDispatchListenter);

        if (GDispatchHelper.IsOpenDispatchLand((short)Player.Instance.TownLevel, viewindex))
        {
            UIFocusInfo.SetFocusInfo(DispatchLandBundleData.ReadyDispatchListenter, UIFocusKind.DISPATCH_READY_BUTTON, viewindex, false);

            if (Player.Instance.IsDispatchingLand(mPageView.TeamIndex))
            {
                int land = Player.Instance.GetDispatchTableId(mPageView.TeamIndex);
                // While the team is out, the first row shows the land being dispatched and the
                // other rows shift down to fill its gap, all as NotReady. With land 3 out, row 1
                // shows land 3, row 2 shows land 1, row 3 shows land 2 and row 4 shows land 4.
                if (viewindex == 1)
                {
                    DispatchLandBundleData.SetDispatchData(UIDispatchLandBundleData.DispatchState.Dispatching, land, mPageView.TeamIndex);
                }
                else
                {
                    if (viewindex <= land)
                    {
                        DispatchLandBundleData.SetDispatchData(UIDispatchLandBundleData.DispatchState.NotReady, viewindex - 1, mPageView.TeamIndex);
                    }
                    else
                    {
                        DispatchLandBundleData.SetDispatchData(UIDispatchLandBundleData.DispatchState.NotReady, viewindex, mPageView.TeamIndex);
                    }
                }
            }
            else
            {
                DispatchLandBundleData.SetDispatchData(UIDispatchLandBundleData.DispatchState.Ready, viewindex, mPageView.TeamIndex);
            }
        }
        else
        {
            DispatchLandBundleData.SetDispatchData(UIDispatchLandBundleData.DispatchState.NeedTownLevel, viewindex, mPageView.TeamIndex);
        }
    }
}
