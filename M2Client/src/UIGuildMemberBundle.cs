/*
 * One row of the recycling guild member list. Init wires the row's kick, friend and visit buttons
 * to handlers on the shared UIGuildInfo. UpdateWrapContent fills the row from
 * GuildInfo.MemberList, or hides it when the index is out of range.
 */
using UnityEngine;
using System.Collections;using SytaVia;
using System;
using M2Client;

public class UIGuildMemberBundle : UIRecyclingUpdater
{
	public UIGuildInfo	GuildInfo;
	public UIGuildMemberBundleData BundleData;

	public override void Init()
	{
		BundleData.KickListener.onClick = this.GuildInfo.OnClickMemberKick;
		BundleData.FriendListener.onClick = this.GuildInfo.OnClickRequest;
		BundleData.VisitListener.onClick = this.GuildInfo.OnClickVisit;
	}

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || this.GuildInfo.MemberList.Count <= index)
		{		
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			this.gameObject.SetActive(true);
			BundleData.Index = index;
			BundleData.SetData(this.GuildInfo.MemberList[index]);
			// Adds the time elapsed since GuildInfo.StreamCheckTime to the member's
			// LastUpdateTime. For example, if the check time was five minutes ago, a member
			// updated at time T is passed as T plus five minutes.
			TimeSpan diff = DateTime.Now - this.GuildInfo.StreamCheckTime;
			DateTime registTime = this.GuildInfo.MemberList[index].LastUpdateTime;
			this.BundleData.Member.SetGuildConnectCheck(registTime.Add(diff));
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
