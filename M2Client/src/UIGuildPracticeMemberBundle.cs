/*
 * One row of the guild practice member list. It passes GuildPractice.MemberList[index] and the
 * shared StreamCheckTime to its row data, and hides itself when the index is out of range.
 */
using SytaVia;
using M2Client;
using System;
using UnityEngine;

public class UIGuildPracticeMemberBundle : UIRecyclingUpdater
{
	public UIGuildPractice		GuildPractice;
	public UIPracticeUserBundleData BundleData;


	public override void Init() { }

	public override bool IsExistenceContent(int index)
	{
		if(index < 0 || this.GuildPractice.MemberList.Count <= index)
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
			// StreamCheckTime is passed along so the row can relate member times to when the list
			// was checked.
			this.BundleData.SetData(this.GuildPractice.MemberList[index], this.GuildPractice.StreamCheckTime);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
