/*
 * One row of the shared NPC list. It shows GuildSummonShare.ShareMemberList[index], or hides
 * itself when the index is out of range.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;

public class UIGuildNpcShareBundle : UIRecyclingUpdater 
{
	public UIGuildNpcShareBundleData	BundleData;
	public UIGuildNpcShare				GuildSummonShare;

	/// <summary>
	/// No setup is needed; the row data wires its own buttons in Awake.
	/// </summary>
	public override void Init()
{
	
	}

	public override bool IsExistenceContent(int index)
	{
		if(index < 0 || this.GuildSummonShare.ShareMemberList.Count <= index)
		{		
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (this.IsExistenceContent(index))
		{
			this.gameObject.SetActive(true);
			this.BundleData.SetData(this.GuildSummonShare.ShareMemberList[index]);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
