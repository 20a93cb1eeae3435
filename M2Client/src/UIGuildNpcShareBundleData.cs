/*
 * Fills one shared NPC row with the owner's profile and the shared NPC. The mine-or-other layout
 * decides whether the share button or the visit button is shown. List rows arrive through SetData;
 * the player's own row uses SetMyData followed by SetMyNpcData. The share click opens the NPC
 * selection page only if the player has NPCs. The visit click sends a visit request for the row's
 * owner.
 */
using System;
using SytaVia;
using M2Client;
using M2Share.Packet;
using UnityEngine;
using M2;
using M2Network;
using SimplePcData = M2Client.SimplePcData;
using NpcClassData = M2Client.NpcClassData;
using GuildShareNpcData = M2Client.GuildShareNpcData;

public class UIGuildNpcShareBundleData : MonoBehaviour
{
	public GameObject	BackgroundMine;
	public UIUserInfo	Member;
	public UIPoint		NpcBattlePoint;
	public UIRankNpcInfo	NpcInfo;
	public UIEventListener	NpcShareListener;
	public UIEventListener	VisitListener;

	/// <summary>
	/// Recorded by SetSimplePcData. OnClickVisit sends this ID as the visit target.
	/// </summary>
	private M2Int64 mPcDbId = 0;

	private void Awake()
	{
		this.NpcShareListener.onClick		= OnClickNpcShare;
		this.VisitListener.onClick			= OnClickVisit;
		UIFocusInfo.SetFocusInfo(this.NpcShareListener, UIFocusKind.GUILD_INFO_NPC_SHARE_BUTTON, 0);
	}

	private void SetSimplePcData(SimplePcData simplePcData)
	{
		mPcDbId = simplePcData.Id;
		this.Member.SetSimplePcData(simplePcData);
	
		// The player's own row gets the highlighted background and the share button, and its visit
		// button is hidden; other rows are the reverse.
		if(simplePcData.Id== Player.Instance.PcDbId)
		{
			this.BackgroundMine.SetActive(true);
			this.NpcShareListener.SafeSetActive(true);
			this.VisitListener.SafeSetActive(false);
		}
		else
		{
			this.BackgroundMine.SetActive(false);
			this.NpcShareListener.SafeSetActive(false);
			this.VisitListener.SafeSetActive(true);
		}
	}

	private void SetNpcData(NpcClassData	npcData)
	{
		// With no NPC, the point display is hidden but NpcInfo stays visible as an emptied slot.
		if(null == npcData)
		{
			this.NpcBattlePoint.SafeSetActive(false);
			this.NpcInfo.SafeSetActive(true);
			this.NpcInfo.ResetData();	//완전 초기화
			return;
		}

		this.NpcBattlePoint.SafeSetActive(true);
		this.NpcInfo.SafeSetActive(true);
		this.NpcInfo.SetData(npcData,UIRankNpcInfo.UIType.SLOT_ALL);
		this.NpcInfo.Slot.SetSelect(true);
		this.NpcInfo.Slot.SetSelectColorGuildShare();
		this.NpcBattlePoint.SetPointValue(TexturePointType.COMBATPOWER, (int)npcData.CombatPower);		
	}

	public void SetData(GuildShareNpcData data)
	{
		if(null==data)
		{
			return;
		}

		SimplePcData	GuildMemberSimplePcData = Player.Instance.GetGuildMemberSimplePcdata(data.OwnerPcDbId);

		this.SetSimplePcData(GuildMemberSimplePcData);
		this.SetNpcData(data.NpcData);
	}

	public void SetMyData(SimplePcData	simplePcData)
	{
		this.SetSimplePcData(simplePcData);
		// Starts from NPC ID 0. UIGuildNpcShare.Initialize follows immediately with SetMyNpcData
		// using the player's registered share NPC ID.
		this.SetMyNpcData(0);
	}

	public void SetMyNpcData(long npcDbId)
	{
		NpcClassData	npcData = Player.Instance.GetNpcClassData(npcDbId);

		if(null != npcData)
		{
			this.SetNpcData(npcData);
		}
		else
		{
			this.SetNpcData(null);
		}
	}

	public void OnClickNpcShare(GameObject obj)
	{
		// A player with no NPCs gets a one-button dialog instead of the page.
		if(Player.Instance.NpcDic.Count <= 0)
		{
			SystemDialogData.Create(M2StrID.GUILD_NPC_SHARE_NOT_NPC,DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		M2.UI.PushAdditivePage(UIPageKind.Page_Guild_Npc_Share);
	}

	private void OnClickVisit(GameObject obj)
	{
		// This check repeats the layout rule, because the visit button is already hidden on the
		// own row.
		if (mPcDbId == Player.Instance.PcDbId) // 자기자신
		{
			return;
		}

		M2Share.Packet.CGPacket.CGVisitReqPacket reqPacket = new M2Share.Packet.CGPacket.CGVisitReqPacket();
		reqPacket.TargetPcId = mPcDbId;
		// The request is sent without a reply callback.
		GGameServer.Instance.Send(reqPacket, null);
	}
}
