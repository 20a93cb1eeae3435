/*
 * One recycled row of the guild master change list. It shows the member at its index in
 * PageChangeGuildMaster.MemberList, wires the change-master button and passes an adjusted
 * last-seen time for the connection display.
 */
using System;
using UnityEngine;

public class UIGuildChangeMasterBundle : UIRecyclingUpdater
{
    #region 변수

    public PageChangeGuildMaster GuildChangeMaster;
    public UIGuildMemberBundleData BundleData;

    #endregion

    #region 콜백함수

    public override void Init()
    {
        BundleData.ChangeMasterListener.onClick = GuildChangeMaster.OnClickChangeGuildMaster;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GuildChangeMaster.MemberList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.Index = index;
            BundleData.SetData(GuildChangeMaster.MemberList[index]);
            BundleData.SetChangeMasterListener(true);

            // LastUpdateTime is shifted by the time elapsed since StreamCheckTime. For example, a
            // member last updated at 10:00, with the check taken 5 minutes ago, is passed as
            // 10:05.
            TimeSpan span = DateTime.Now - GuildChangeMaster.StreamCheckTime;
            DateTime dateTime = GuildChangeMaster.MemberList[index].LastUpdateTime;
            BundleData.Member.SetGuildConnectCheck(dateTime.Add(span));
        }
        else
            gameObject.SetActive(false);
    }

    #endregion
}
