/*
 * Page that lists the members of the open guild page, except the master, and lets the player hand
 * the master role to one of them. The list is copied from Page_Guild on each enable. A click asks
 * for confirmation, sends a change-master request and, on success, clears every additive page.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;

using Packet = M2Share.Packet;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class PageChangeGuildMaster : PageViewWithPageWindow
{
	public UIRecyclingContent MemberRecyclingContent;

	/// <summary>
	/// 스트림 체크용 시간 데이터
	/// </summary>
	[System.NonSerialized]
	public System.DateTime StreamCheckTime;

	public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();
	
	/// <summary>
	/// 페이지 데이터 클래스
	/// </summary>
	public class PageData : PageBaseData
	{
		// can create data
		public PageData() : base(UIPageKind.Page_Guild_ChangeMaster)
		{
		}
	};

	// ----------------------------------------------------------------------
	public override UIPageKind GetPageKind() { return UIPageKind.Page_Guild_ChangeMaster; }

	public override void SetPageData(PageBaseData pageData)
	{
		// set page data
		PageData data = pageData as PageData;
	}

	public override void OnPostEnable()
	{
		// The member list is rebuilt on each enable. If Page_Guild is not an open additive page,
		// the list stays empty.
		StreamCheckTime = System.DateTime.Now;
		MemberList.Clear();

		PageGuild guildPage = M2.UI.GetAdditivePage(UIPageKind.Page_Guild) as PageGuild;

		if (guildPage != null)
		{
			for (int i = 0; i < guildPage.GuildInfo.MemberList.Count; i++)
			{
				// Every member except the master is a candidate.
				if (guildPage.GuildInfo.MemberList[i].Position != GuildPosition.MASTER)
					MemberList.Add(guildPage.GuildInfo.MemberList[i]);
			}
		}

		MemberRecyclingContent.SortAlphabetically();
	}
	
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate(GameObject obj)
			{
				M2.UI.PopAdditivePage(GetPageKind());
			};
		}
	}
	
	public override UIWebHelpKind[] WebHelpKind
	{
		get
		{
			return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_GUILD_02 };
		}
	}
	
	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.GUILD_CHANGE_LIST, StringType.UI);
		}
	}

	public void OnClickChangeGuildMaster(GameObject obj)
	{
		// The clicked button's parent carries the member's bundle data. Its name fills the prompt
		// and its DbId becomes the new master id.
		UIGuildMemberBundleData memberData = obj.transform.parent.GetComponent<UIGuildMemberBundleData>();

		if (memberData != null)
		{
			SystemDialogData popupData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.GUILD_CHANGEMASTER_POPUP_MESSAGE, memberData.Member.Name.text), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, (go) =>
			{
				Packet.CGPacket.CGGuildChangeMasterReqPacket packet = new Packet.CGPacket.CGGuildChangeMasterReqPacket();

				packet.NewMasterPcId = memberData.DbId;

				// The answer is handled through this reply callback rather than a registered
				// packet handler.
				GGameServer.Instance.Send(packet, (recvPacket) =>
				{
					this.HandlePacket(recvPacket);
				});
			}, null);

			NotifyMgr.Instance.AddNotifyData(popupData);
		}
	}

	void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		var responsePacket = recvedPacket.RecvedPacket as Packet.CGPacket.GCRequestAnsPacket;

		// The reply is a GCRequestAnsPacket carrying a list of results; only the change-master
		// answer in that list is acted on.
		for (int i = 0; i < responsePacket.ResultList.Count; i++)
		{
			var packet = responsePacket.ResultList[i];
			switch (packet.PacketId)
			{
			case (int)Packet.CGPacket.CGPacketId.GC_GuildChangeMasterAnsPacketId:
				GuildChangeMasterAnsPacketHandler(packet);
				break;
			}
		}
	}

	void GuildChangeMasterAnsPacketHandler(PacketBase recvedPacket)
	{
		Packet.CGPacket.GCGuildChangeMasterAnsPacket ansPacket = recvedPacket as Packet.CGPacket.GCGuildChangeMasterAnsPacket;

		if (ansPacket.ErrorCode == ContentsErrorCode.NOERR)
		{
			// On success all additive pages are cleared rather than only this one being popped. On
			// failure nothing happens here.
			M2.UI.ClearAdditivePage();
		}
	}
}
