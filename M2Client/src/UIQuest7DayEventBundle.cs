/*
 * Recycled row that shows one quest from the 7-day event page's list for the current day and tab.
 * Init binds the row's two buttons to the page once. Each update re-fetches the list, fills the
 * row and tags the progress button with a shortcut focus index.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;

public class UIQuest7DayEventBundle : UIRecyclingUpdater<PageQuest7DayEvent>
{
    public UIQuest7DayEventBundleData BundleData;

    public override void Init()
    {
        BundleData.ProgressListener.onClick 	= mPageView.OnClickProgress;
        BundleData.ReceiveListener.onClick 		= mPageView.OnClickReceive;
    }

    #region IUserRecyclingUpdater Implements

    /// <summary>
    /// If the list is null, no index counts as existing, so UpdateWrapContent never indexes
    /// a null list.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        List<Quest7DayData> questDataList = mPageView.GetQuestDataList(mPageView.CurrentDay, mPageView.CurrentEventTabType);

        if (questDataList != null)
        {
            if (index < 0 || index >= questDataList.Count)
                return false;
        }

        return questDataList != null;
    }

    public override void UpdateWrapContent(int index)
    {
        // Focus info is removed before the existence check, so rows that end up hidden do not keep
        // a shortcut focus.
        UIFocusInfo.RemoveAllFocusInfo(BundleData.ProgressListener);

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            List<Quest7DayData> questDataList = mPageView.GetQuestDataList(mPageView.CurrentDay, mPageView.CurrentEventTabType);
            Quest7DayData questData = questDataList[index];

            BundleData.SetData(questData);

            // The focus index is one-based: the row for index 0 gets focus 1.
            UIFocusInfo.SetFocusInfo(BundleData.ProgressListener, UIFocusKind.SHORTCUT_7DAYEVENT_BUTTON, index + 1);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #endregion

}
