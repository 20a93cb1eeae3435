/*
 * Holds the widgets of one guild member row and decides which action buttons are shown and
 * enabled. The choice depends on whether the member is in the player's guild, whether factions
 * match, and the player's own guild position. SetData records the member's position and ID, fills
 * the combat and contribution points, then calls SetInfoView. SetChangeMasterListener hides the
 * other buttons when it is enabled and never shows the change-master button on the player's own
 * row.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildMemberBundleData : MonoBehaviour
{
	public UIEventListener KickListener;
	public UIEventListener FriendListener;
	public UIEventListener VisitListener;
	public UIEventListener ChangeMasterListener;
	public UIUserInfo Member;
	public UIPoint GuildCombatPoint;
	public UIPoint GuildContributionPoint;
	public GameObject MasterIconImg;

	[System.NonSerialized]
	public int Index;
	[System.NonSerialized]
	public GuildPosition Position;
	/// <summary>
	/// SetInfoView and SetChangeMasterListener compare this field, not the data passed in, with the
	/// player's ID. SetData assigns it first for that reason, so a direct SetInfoView call uses the
	/// ID from the previous SetData.
	/// </summary>
	[System.NonSerialized]
	public M2Int64 DbId;

	public void SetData(GuildMemberInfo data)
	{
		Position = data.Position;
		DbId = data.Id;

		GuildCombatPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.CombatPower);
		GuildContributionPoint.SetValue(ItemCategory.UIMONEY_GUILDPOINT, (long)data.ContributionPoint);

		SetInfoView(data);
	}

	public void SetInfoView(GuildMemberInfo data)
	{		
		bool isNotMe = (Player.Instance.PcDbId != DbId);

		// If the player's GuildPosition is none of MASTER, MANAGER or MEMBER, none of these
		// branches runs and the three buttons keep their earlier state.
		if((long)data.GuildId != Player.Instance.GuildId)	// 상대길드
		{
			if(data.Faction == Player.Instance.Faction)	// 동맹길드
			{
				this.KickListener.SafeSetActive(false);
				this.FriendListener.SafeSetActive(true);
				this.VisitListener.SafeSetActive(true);
			}
			else	// 다른진영
			{
				this.KickListener.SafeSetActive(false);
				this.FriendListener.SafeSetActive(false);
				this.VisitListener.SafeSetActive(true);
			}
		}
		else if(Player.Instance.GuildPosition == GuildPosition.MASTER)
		{
			this.KickListener.SafeSetActive(true);
			this.FriendListener.SafeSetActive(true);
			this.VisitListener.SafeSetActive(true);
			// The master sees the kick button on every row but can use it only on rows whose
			// member isn't the master.
			this.KickListener.UpdateButtonEnable(data.Position != GuildPosition.MASTER);	// 자기자신이 길드장이라면 다른 유저 추방시에만 활성화
		}
		else if(Player.Instance.GuildPosition == GuildPosition.MANAGER)
		{
			this.KickListener.SafeSetActive(false);
			this.FriendListener.SafeSetActive(true);
			this.VisitListener.SafeSetActive(true);
		}
		else if(Player.Instance.GuildPosition == GuildPosition.MEMBER)
		{
			this.KickListener.SafeSetActive(false);
			this.FriendListener.SafeSetActive(false);
			this.VisitListener.SafeSetActive(true);
		}

		// Passing false hides the change-master button on every row and doesn't touch the other
		// buttons.
		this.SetChangeMasterListener(false);
		this.MasterIconImg.SafeSetActive(data.Position == GuildPosition.MASTER);

		this.VisitListener.UpdateButtonEnable(isNotMe);		// 자기자신이면 친구신청,비기기 버튼이 비활성화
		// The friend button is enabled only when the member is neither already a friend nor the
		// player.
		this.FriendListener.UpdateButtonEnable((Player.Instance.IsFriend(data.Id))? false : isNotMe);

		this.Member.SetSimplePcData(data);
	}

	public void SetChangeMasterListener(bool enable)
	{
		// Passing false doesn't show these buttons again; only SetInfoView restores them.
		if(enable)
		{
			this.KickListener.SafeSetActive(false);
			this.FriendListener.SafeSetActive(false);
			this.VisitListener.SafeSetActive(false);
		}

		if(DbId == Player.Instance.PcDbId)	// 자기는 제외
		{
			this.ChangeMasterListener.SafeSetActive(false);
		}
		else
		{
			this.ChangeMasterListener.SafeSetActive(enable);
		}
	}
}
