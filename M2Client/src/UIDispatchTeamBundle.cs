/*
 * Fills one recycled row of the dispatch team list. Locked teams show the required town level.
 * Open teams show Create when their NPC list is empty and Dispatching otherwise, and the team the
 * page has selected gets its highlight. Awake routes team selection to the owning PageDispatch.
 */
using M2;
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDispatchTeamBundle : UIRecyclingUpdater<PageDispatch>
{
    public UIDispatchTeamBundleData DispatchTeamBundleData;

    public UIDispatchTeamBundle()
    {
    }

    public void Awake()
    {
        DispatchTeamBundleData.DispatchSelectTeamAction = new Action<int>(mPageView.DispatchSelectTeamAction);
    }

    public override bool IsExistenceContent(int index)
    {
        if (0 <= index && index < GDispatchHelper.DispatchTeamCount()) 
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

        // The bundle data takes the 1-based team number and stores it as 0-based, while the player
        // lookups here use the 0-based row index: row 0 is team 1.
        int viewindex = index + 1;
        this.gameObject.SetActive(true);


        UIFocusInfo.RemoveAllFocusInfo(DispatchTeamBundleData.SelectTeamListenter);

        if (GDispatchHelper.IsOpenDispatchTeam((short)Player.Instance.TownLevel, viewindex))
        {
            List<long> taskList = Player.Instance.GetFindTeamDispatchNpcList(index);
            if (taskList.Count == 0)
            {
                DispatchTeamBundleData.SetDispatchData(UIDispatchTeamBundleData.DispatchState.DispatchCreate, viewindex);

                // Only empty open teams get the available-slot focus; earlier focus on a recycled
                // row was cleared above.
                UIFocusInfo.SetFocusInfo(DispatchTeamBundleData.SelectTeamListenter, UIFocusKind.AVAILABLE_DISPATCH_SLOT, viewindex, false);
            }
            else
            {
                DispatchTeamBundleData.SetDispatchData(UIDispatchTeamBundleData.DispatchState.Dispatching, viewindex);
            }

            if (mPageView.TeamIndex == index)
            {
                DispatchTeamBundleData.SetSelectTeam();
            }
        }
        else
        {
            DispatchTeamBundleData.SetDispatchData(UIDispatchTeamBundleData.DispatchState.NeedTownLevel, viewindex);
        }
    }
}
