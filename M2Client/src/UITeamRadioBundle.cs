/*
 * One recycled row of the team radio list. Init wires the row's button to the page's click
 * handler. UpdateWrapContent shows the TeamRadioDataList entry at the given index, or deactivates
 * the row when the index is out of range.
 */
using UnityEngine;

using SytaVia;

public class UITeamRadioBundle : UIRecyclingUpdater<PageTeamRadio>
{
    public UITeamRadio TeamRadio;

    public override void Init()
    {
        TeamRadio.TeamRadioListener.onClick = mPageView.OnClickTeamRadio;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.TeamRadioDataList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            TeamRadio.InitData(mPageView.TeamRadioDataList[index]);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
