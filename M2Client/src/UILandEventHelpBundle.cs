/*
 * Binds one recycled row of a scrolling list to an entry of the page's LandEventDisplayList. An
 * index inside the list activates the row and pushes the entry's data and click handler into
 * BundleData; an index outside it hides the row.
 */
using UnityEngine;
using SytaVia;
using System;

public class UILandEventHelpBundle : UIRecyclingUpdater<PageFriend>
{
    public UILandEventHelpBundleData BundleData;

    public override bool IsExistenceContent (int index)
    {
        if (index < 0 || index >= mPageView.LandEventDisplayList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent (int index)
    {
        if (IsExistenceContent (index)) {
            gameObject.SetActive (true);
            BundleData.Index = index;

            var landEventData = mPageView.LandEventDisplayList [index];
            BundleData.SetLandEventData (landEventData);
            BundleData.SetOnClickLandEventListener (mPageView.OnClickLandEventHelpBattle);
            // Rows for the player's own land event get no focus registration.
            if (landEventData.SimplePcData.Id != Player.Instance.PcDbId) {
                // When IsMyLandEvent is false the focus index is shifted by one, so row 2
                // registers focus target 3.
                var targetIndex = mPageView.IsMyLandEvent ? index : index + 1;
                UIFocusInfo.SetFocusInfo (BundleData.GoodsPoint.EventListener, UIFocusKind.COMMUNITY_HELP_BATTLE_BUTTON, targetIndex);
            }
        } else {
            gameObject.SetActive (false);
        }
    }
}
