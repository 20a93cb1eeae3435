/*
 * Guild log list row: it is shown and filled from PageGuildLog's list when its index is in range,
 * and hidden otherwise, so rows past the end of the list are never displayed.
 */
using System;
using UnityEngine;

public class UIGuildLogBundle : UIRecyclingUpdater
{
	public PageGuildLog GuildLog;
	public UIGuildLogBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GuildLog.GuildLogList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            BundleData.SetData(GuildLog.GuildLogList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
