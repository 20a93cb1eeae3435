/*
 * Drives the party-setting page for guild war and team PvP placements, in two modes chosen by the
 * page data's EnterParty flag. When entering, the player's own deck entry is appended and party
 * slots and checks are shown. The start button then sends a select-stage request with the chosen
 * PC classes and NPCs. Otherwise the page only shows the existing decks, and the button closes it.
 * GetPartySlotInfoLeftTop sets mMemberCount, which SetDeckListInfo and BattleStageStart read, so
 * it must run before them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

public class PagePartySettingGuildWarController : PagePartySettingNormalBaseController
{
	/// <summary>
	/// Decks shown in the team slots, in slot order. It is null until guild war page data supplies
	/// a list.
	/// </summary>
	private List<GuildWarDeck> mDeckLick;

	/// <summary>
	/// Number of member slots, set only in GetPartySlotInfoLeftTop: 1 for an entering guild war,
	/// otherwise the realtime match member count.
	/// </summary>
	private int mMemberCount;

	/// <summary>
	/// True when the player is placing a party; false for a view-only page.
	/// </summary>
	private bool mEnterParty;

	public PagePartySettingGuildWarController()
	{
	}

	/// <summary>
	/// mDeckLick is cleared before the cast but mEnterParty is not, so page data of another type
	/// leaves mEnterParty at its last value. When entering, the player's entry is added after the
	/// supplied decks, so it fills the slot after them.
	/// </summary>
	public override void SetPageControllerData(PageBaseData pageData)
	{
		base.ResetPageControllerData();
		base.SetPageContorllerDefaultData(pageData);
		this.mDeckLick = null;
		PagePartySetting.GuildWarBattlePageData guildWarBattlePageData = pageData as PagePartySetting.GuildWarBattlePageData;
		if (guildWarBattlePageData == null)
		{
			return;
		}
		this.mDeckLick = guildWarBattlePageData.DeckList;
		this.mEnterParty = guildWarBattlePageData.EnterParty;
		if (this.mDeckLick == null)
		{
			this.mDeckLick = new List<GuildWarDeck>();
		}
		if (this.mEnterParty)
		{
			GuildWarDeck item = new GuildWarDeck
			{
				PcInfo = new TinyPartyPcDataInfo
				{
					Id = Player.Instance.PcDbId,
					Name = Player.Instance.Name,
					GuildName = Player.Instance.GuildName
				}
			};
			this.mDeckLick.Add(item);
		}
	}

	public override void SetTitleName()
	{
		this.mPagePartySetting.StageName.text = GStageHelper.GetStageName(this.mPagePartySettingStageId);
	}

	public override ClassAttribute SetBestAttribute()
	{
		this.mPagePartySetting.BossAttributeRoot.SafeSetActive(false);
		return this.mStageBossAttribute;
	}

	/// <summary>
	/// Entering a guild war gives four fixed slots and sets mMemberCount to 1. Entering with any
	/// stage type other than GUILDWAR or STAGE_TEAM_PVP gives an empty list and leaves mMemberCount
	/// unchanged.
	/// </summary>
	public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
	{
		List<PartySettingSlotData> list = new List<PartySettingSlotData>();
		if (this.mEnterParty)
		{
			StageType pagePartySettingStageType = this.PagePartySettingStageType;
			if (pagePartySettingStageType != StageType.GUILDWAR)
			{
				if (pagePartySettingStageType == StageType.STAGE_TEAM_PVP)
				{
					this.mMemberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(this.PagePartySettingStageType);
					PagePartySetting.INFO_SLOT_TYPE slotType = PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1;
					// Slot types are taken as consecutive enum values from TEAM_PVP_1. With a
					// member count of 3, the slots are TEAM_PVP_1, TEAM_PVP_1 + 1 and TEAM_PVP_1 +
					// 2.
					for (int i = 0; i < this.mMemberCount; i++)
					{
						string slotText = "PARTY_SETTING_TEAM_PVP";
						PagePartySetting.INFO_SLOT_TYPE currentSlotType = slotType;
						slotType = currentSlotType + 1;
						list.Add(new PartySettingSlotData(slotText, currentSlotType, true, 0, 0));
					}
				}
			}
			else
			{
				this.mMemberCount = 1;
				list.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true, 0, 0));
				list.Add(new PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true, 0, 0));
				list.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 0));
				list.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));
			}
		}
		else
		{
			// View-only mode always uses team slots, whatever the stage type.
			this.mMemberCount = GPvpBattleHelper.GetRealtimeMatchMemberCount(this.PagePartySettingStageType);
			PagePartySetting.INFO_SLOT_TYPE memberSlotType = PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1;
			for (int j = 0; j < this.mMemberCount; j++)
			{
				string slotText = "PARTY_SETTING_TEAM_PVP";
				PagePartySetting.INFO_SLOT_TYPE currentMemberSlotType = memberSlotType;
				memberSlotType = currentMemberSlotType + 1;
				list.Add(new PartySettingSlotData(slotText, currentMemberSlotType, true, 0, 0));
			}
		}
		return list;
	}

	public override void InitPartySlotInfoLeftTop()
	{
		this.SetDeckListInfo();
	}

	/// <summary>
	/// Only STAGE_TEAM_PVP gets the lower combat power slot; other types get an empty list.
	/// </summary>
	public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
	{
		List<PartySettingSlotData> list = new List<PartySettingSlotData>();
		StageType pagePartySettingStageType = this.PagePartySettingStageType;
		if (pagePartySettingStageType == StageType.STAGE_TEAM_PVP)
		{
			list.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_DOWN", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_DOWN, true, 0, 0));
		}
		return list;
	}

	public override void InitPartySlotInfoLeftBottom()
	{
	}

	/// <summary>
	/// A view-only page gets only the start button, which SetViewBottomObject_Start relabels.
	/// </summary>
	public override void SetViewBottomObjectList()
	{
		this.ResetViewBottomObject();
		if (this.mEnterParty)
		{
			this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
			this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
		}
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
		this.SetViewBottomObject();
	}

	/// <summary>
	/// The same button serves both modes; only its label differs, matching the two branches of
	/// BattleStageStart.
	/// </summary>
	protected override void SetViewBottomObject_Start()
	{
		this.mPagePartySetting.StartGoodsPointButton.gameObject.SetActive(true);
		this.mPagePartySetting.StartGoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
		if (this.mEnterParty)
		{
			this.mPagePartySetting.StartGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_GUILD_WAR_START, StringType.UI, true));
		}
		else
		{
			this.mPagePartySetting.StartGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_GUILD_WAR_END_PEEK, StringType.UI, true));
		}
	}

	/// <summary>
	/// In view-only mode the list stays empty when base CheckStageStart runs.
	/// </summary>
	public override bool CheckStageStartList()
	{
		this.mPagePartySettingCheckStartStageList.Clear();
		if (this.mEnterParty)
		{
			this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
			this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
			this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
			this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.ALREADY_MATCHING);
		}
		return base.CheckStageStart();
	}

	public override void CheckStageStartAskList()
	{
		this.mPagePartySettingCheckStartStageAskList.Clear();
		if (this.mEnterParty)
		{
			this.mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
			this.mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY);
			this.mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);
		}
	}

	public override void UpdatePartyData()
	{
		Player.Instance.ResetPartyData();
	}

	/// <summary>
	/// An entering guild war uses the ordinary class and NPC slots. Team slots are therefore filled
	/// only for team PvP or view-only pages, and only when at least one deck exists.
	/// </summary>
	public void SetDeckListInfo()
	{
		if (this.PagePartySettingStageType != StageType.STAGE_TEAM_PVP && this.mEnterParty)
		{
			return;
		}
		if (this.mDeckLick == null || this.mDeckLick.Count <= 0)
		{
			return;
		}
		PagePartySetting.INFO_SLOT_TYPE slotType = PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1;
		for (int i = 0; i < this.mMemberCount; i++)
		{
			PagePartySetting pagePartySetting = this.mPagePartySetting;
			PagePartySetting.INFO_SLOT_TYPE currentSlotType = slotType;
			slotType = currentSlotType + 1;
			UIPartySettingTeamPvPInfoSlot infoSlot = pagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(currentSlotType);
			// Slots beyond the deck count get null data with EmptyRoot hidden. For example, 3
			// members and 2 decks leave the third slot blank.
			if (i < this.mDeckLick.Count)
			{
				infoSlot.SetMemberData(this.mDeckLick[i], !this.mEnterParty);
			}
			else
			{
				infoSlot.SetMemberData(null, !this.mEnterParty);
				infoSlot.EmptyRoot.gameObject.SetActive(false);
			}
		}
		// View-only pages clear and refresh the character list, since no party is being edited.
		if (!this.mEnterParty)
		{
			this.mPagePartySetting.PartySettingCharList.SetCharListEmpty();
			this.mPagePartySetting.PartySettingCharList.RefreshList();
		}
	}

	public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
	{
		// View-only pages just close the additive party-setting page and send nothing.
		if (!this.mEnterParty)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
			return;
		}
		CGGuildWarSelectStageReqPacket cgguildWarSelectStageReqPacket = new CGGuildWarSelectStageReqPacket();
		cgguildWarSelectStageReqPacket.IsCancel = false;
		// The spot id is narrowed to a byte for PlaceId.
		cgguildWarSelectStageReqPacket.PlaceId = (byte)this.mPagePartySettingSpotId;
		StageType pagePartySettingStageType = this.PagePartySettingStageType;
		if (pagePartySettingStageType != StageType.GUILDWAR)
		{
			if (pagePartySettingStageType == StageType.STAGE_TEAM_PVP)
			{
				PagePartySetting.INFO_SLOT_TYPE slotType = PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1;
				for (int i = 0; i < this.mMemberCount; i++)
				{
					PagePartySetting pagePartySetting = this.mPagePartySetting;
					PagePartySetting.INFO_SLOT_TYPE currentSlotType = slotType;
					slotType = currentSlotType + 1;
					UIPartySettingTeamPvPInfoSlot infoSlot = pagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(currentSlotType);
					// Only the slot whose TeamPcId is the player's own supplies classes. Ids of
					// zero or below, and classes the player does not own, are dropped, and the
					// loop stops at the first match. If no slot matches, PcClassIdList is not set.
					if (infoSlot != null && infoSlot.TeamPcId == Player.Instance.PcDbId)
					{
						cgguildWarSelectStageReqPacket.PcClassIdList = new List<long>();
						for (int j = 0; j < infoSlot.InfoSelectList.Count; j++)
						{
							long pcClassDbId = infoSlot.InfoSelectList[j];
							if (pcClassDbId > 0L && Player.Instance.HasPcClassByDbId(pcClassDbId))
							{
								cgguildWarSelectStageReqPacket.PcClassIdList.Add(pcClassDbId);
							}
						}
						break;
					}
				}
			}
		}
		else
		{
			// Guild war keeps class ids in the saved data, so each is converted to a db id before
			// sending. The NPC ids are copied as they are.
			List<int> pcClassIdList = this.mPagePartySetting.PartySettingInfoSaveData.PcClassIdList;
			cgguildWarSelectStageReqPacket.PcClassIdList = new List<long>();
			for (int k = 0; k < pcClassIdList.Count; k++)
			{
				long classDbId = (long)Player.Instance.ConvertPcClassIdToClassDbId(pcClassIdList[k]);
				cgguildWarSelectStageReqPacket.PcClassIdList.Add(classDbId);
			}
			cgguildWarSelectStageReqPacket.NpcIdList = new List<long>(this.mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
		}
		// The party setting is saved after the request is sent, for both stage types.
		M2Network.GGameServer.Instance.Send(cgguildWarSelectStageReqPacket, null, null, null, -1, true);
		this.mPagePartySetting.SavePartySetting();
	}
}
