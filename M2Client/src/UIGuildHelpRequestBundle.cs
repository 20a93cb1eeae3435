/*
 * Fills one recycled help-request row from UIGuildHelp.HelpRequestList. It stores the row's index
 * on its data so a support click can find its entry, and it hides rows past the end of the list.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using System;
using UnityEngine;

public class UIGuildHelpRequestBundle : UIRecyclingUpdater
{
    public UIGuildHelp GuildHelp;

    public UIGuildHelpRequestBundleData BundleData;

    public override void Init()
    {
        BundleData.SupportListener.onClick = GuildHelp.OnClickSupport;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GuildHelp.HelpRequestList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            BundleData.Index = index;
            BundleData.SetData(GuildHelp.HelpRequestList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
