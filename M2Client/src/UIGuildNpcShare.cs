/*
 * Shows the guild's shared NPC list. Initialize clears the list, sends the list request, fills the
 * player's own row from Player and hides the empty marker. HandlePacket passes each list answer in
 * the wrapped reply to GuildShareNpcListAnsPacketHandler. That handler rebuilds ShareMemberList
 * from Player's cached share data, keeps only entries whose owner is a known guild member, then
 * lets ResetUI(false) show the empty marker if nothing remains. The register answer handler,
 * hooked up in Awake, updates the own row on success.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using UnityEngine;
using SimplePcData = M2Client.SimplePcData;
using GuildShareNpcData = M2Client.GuildShareNpcData;

public class UIGuildNpcShare : MonoBehaviour
{
	public UIGuildNpcShareBundleData	MyNpcShareBundle;
	public UIRecyclingContent			Content;
	public GameObject					NoGuildShare;

	/// <summary>
	/// UIGuildNpcShareBundle rows read this list by index.
	/// </summary>
	public List<GuildShareNpcData>	ShareMemberList = new List<GuildShareNpcData>();

	private void Awake()
	{
		PacketHandler.SetPacketHandler( this, M2Share.Packet.CGPacket.CGPacketId.GC_GuildShareNpcRegisterMyNpcAnsPacketId, GuildShareNpcRegisterMyNpcAnsPacketHandler );
	}

	public void Initialize()
	{
		this.ShareMemberList.Clear();
		M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket reqPacket = new M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket();
		GGameServer.Instance.Send(reqPacket, HandlePacket, null, null );

		SimplePcData	MyPcData = new SimplePcData(Player.Instance);
		this.MyNpcShareBundle.SetMyData(MyPcData);
		this.MyNpcShareBundle.SetMyNpcData(Player.Instance.GetMyGuildShareNpcDbId());

		this.ResetUI(true);
	}

	public void ResetUI(bool isInitialize)
	{
		this.Content.SortAlphabetically();
		if( isInitialize )
		{
			// Initialize has just cleared the list, so the empty marker stays hidden until the
			// answer arrives rather than flashing on.
			NoGuildShare.SetActive( false );
		}
		else
		{
			NoGuildShare.SetActive( this.ShareMemberList.Count == 0 );
		}
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRequestAnsPacket recivedWrapPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
		for (int i = 0; i < recivedWrapPacket.ResultList.Count; ++i)
		{
			PacketBase recivedPacketBase = recivedWrapPacket.ResultList[i];
			if (recivedPacketBase.PacketId == (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildShareNpcListAnsPacketId)
			{
			    GuildShareNpcListAnsPacketHandler(recivedPacketBase);
	    		continue;
			} 
		}
	}

	private void GuildShareNpcListAnsPacketHandler(PacketBase recvedPacket)
	{
		this.ShareMemberList.Clear();

		// The packet argument isn't read; the entries come from Player.Instance.
		List<GuildShareNpcData> GuildShareNpcDataList = Player.Instance.GetGuildShareNpcDataList();

		for(int i = 0 ; i < GuildShareNpcDataList.Count; ++i)
		{
			GuildShareNpcData guildShareNpcData = GuildShareNpcDataList[i];

			// 길드멤버 목록에서 길드원의 정보를 불러온다.
			SimplePcData	GuildMemberSimplePcData = Player.Instance.GetGuildMemberSimplePcdata(guildShareNpcData.OwnerPcDbId);
			
			// Dropping entries whose owner isn't in the guild member list means
			// UIGuildNpcShareBundleData.SetData, which repeats this lookup, never receives a null
			// member.
			if( null == GuildMemberSimplePcData )
				continue;
			
			this.ShareMemberList.Add(guildShareNpcData);
		}

		this.ResetUI(false);
	}

	private void GuildShareNpcRegisterMyNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket	recivedMsg = recvedPacket as M2Share.Packet.CGPacket.GCGuildShareNpcRegisterMyNpcAnsPacket;

		// Any other error code leaves the own row showing its previous NPC.
		if(recivedMsg.ErrorCode == ContentsErrorCode.SUCCESS)
			this.MyNpcShareBundle.SetMyNpcData(recivedMsg.NpcId);
	}
}
