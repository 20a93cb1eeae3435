/*
 * Configures the party-setting page for a dispatch. It takes the dispatch table id, index and
 * preselected NPC ids from the page data, builds the info slots and bottom buttons, and allows the
 * start only after two checks pass. It then sends a start-dispatch request to the game server.
 * SetPageControllerData must run first, since every later step reads the three fields it fills.
 * The NPC id list only pre-fills the NPC dispatch slot; the request itself is built from the
 * page's saved party data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;

public class PagePartySettingDispatchController : PagePartySettingBaseController
{
	/// <summary>
	/// Dispatch table row id. It is used for the title, the difficulty power list, the reward slot
	/// and the DispatchId sent in the request.
	/// </summary>
	private int mDispatchTableId;
	/// <summary>
	/// Dispatch index sent in the request. It is cast to a byte there, so only values from 0 to 255
	/// arrive unchanged.
	/// </summary>
	private int mDispatchIndex;
	/// <summary>
	/// NPC db ids that pre-fill the NPC dispatch slot. After SetPageControllerData this refers to
	/// the page data's own list, not a copy.
	/// </summary>
	private List<long> mDispatchNpcDbIdList = new List<long>();

	public PagePartySettingDispatchController()
	{
	}

	/// <summary>
	/// These fields are private to this class, so the base reset does not touch them. When pageData
	/// is not DispatchPageData, the table id, index and NPC list keep their previous values and the
	/// stage type is not set here.
	/// </summary>
	public override void SetPageControllerData(PageBaseData pageData)
	{
		base.ResetPageControllerData();
		base.SetPageContorllerDefaultData(pageData);
		PagePartySetting.DispatchPageData dispatchPageData = pageData as PagePartySetting.DispatchPageData;
		if (dispatchPageData != null)
		{
			this.mDispatchTableId = dispatchPageData.DispatchTableId;
			this.mDispatchIndex = dispatchPageData.DispatchIndex;
			this.mDispatchNpcDbIdList = dispatchPageData.DispatchNpcDbIdList;
			this.PagePartySettingStageType = StageType.SPAWNEVENT_STAGE_DISPATCH;
		}
	}

	public override void SetTitleName()
	{
		this.mPagePartySetting.StageName.text = GDispatchHelper.GetStageName(this.mDispatchTableId);
	}

	/// <summary>
	/// A dispatch shows no boss attribute: the root is hidden and the stored mStageBossAttribute is
	/// returned unchanged.
	/// </summary>
	public override ClassAttribute SetBestAttribute()
	{
		this.mPagePartySetting.BossAttributeRoot.SafeSetActive(false);
		return this.mStageBossAttribute;
	}

	/// <summary>
	/// Builds the top-left info slots in display order. The difficulty slot is the only entry
	/// created with false as its third argument.
	/// </summary>
	public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
	{
		List<PartySettingSlotData> list = new List<PartySettingSlotData>();
		list.Add(new PartySettingSlotData("PARTY_SETTING_NPC_DISPATCH", PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH, true, 0, 0));
		list.Add(new PartySettingSlotData("PARTY_SETTING_GUILD_DISPATCH", PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH, true, 0, 0));
		list.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 0));
		list.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));
		list.Add(new PartySettingSlotData("PARTY_SETTING_DIFFICULTY_TOP", PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP, false, 0, 0));
		return list;
	}

	public override void InitPartySlotInfoLeftTop()
	{
		// The Unity object test skips a slot that is missing or destroyed, so a layout without the
		// difficulty or NPC slot still initializes the other one.
		UIPartysettingDifficultyInfoSlot infoSlot = this.mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP);
		if (infoSlot)
		{
			infoSlot.SetStagePowerList(this.mDispatchTableId);
		}
		UIPartySettingNpcDispatchInfoSlot npcDispatchSlot = this.mPagePartySetting.GetInfoSlot<UIPartySettingNpcDispatchInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH);
		if (npcDispatchSlot)
		{
			npcDispatchSlot.SetAutoSet(this.mDispatchNpcDbIdList, false, false);
		}
	}

	public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
	{
		List<PartySettingSlotData> list = new List<PartySettingSlotData>();
		list.Add(new PartySettingSlotData("PARTY_SETTING_DISPATCH_REWARD", PagePartySetting.INFO_SLOT_TYPE.DISPATCH_REWARD, true, 0, 0));
		return list;
	}

	public override void InitPartySlotInfoLeftBottom()
	{
		UIPartySettingDispatchRewardSlot infoSlot = this.mPagePartySetting.GetInfoSlot<UIPartySettingDispatchRewardSlot>(PagePartySetting.INFO_SLOT_TYPE.DISPATCH_REWARD);
		if (infoSlot)
		{
			infoSlot.SetDispatchTableId(this.mDispatchTableId);
		}
	}

	/// <summary>
	/// Bottom row: character, auto-party and the dispatch start button. The list is reset first so
	/// entries from an earlier setup do not remain.
	/// </summary>
	public override void SetViewBottomObjectList()
	{
		this.ResetViewBottomObject();
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
		this.mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START_DISPATCH);
		this.SetViewBottomObject();
	}

	protected override void SetViewBottomObject_AutoParty()
	{
		this.mPagePartySetting.AutoPartySetListener.SafeSetActive(true);
	}

	protected override void SetViewBottomObject_DispatchStart()
	{
		this.mPagePartySetting.DispatchStartListener.SafeSetActive(true);
	}

	/// <summary>
	/// Both checks are rebuilt on each call, with the NPC check before the power check. The value
	/// of base CheckStageStart is returned as the result.
	/// </summary>
	public override bool CheckStageStartList()
	{
		this.mPagePartySettingCheckStartStageList.Clear();
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.DISPATCH_CHECK);
		this.mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.DISPATCH_POWER_CHECK);
		return base.CheckStageStart();
	}

	/// <summary>
	/// Blocks the start when the difficulty slot reports the party below the minimum power; the
	/// dialog shows MinPowerValue with number formatting. With no slot, the check passes.
	/// </summary>
	public override bool CheckStartStage_Dispatch_CombatPower()
	{
		UIPartysettingDifficultyInfoSlot infoSlot = this.mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP);
		if (infoSlot && !infoSlot.OverMinPower)
		{
			string strMsg = M2Util.OutputStringFormat(M2StrID.DISPATCH_START_COMBAT_POWER_CHECK, new object[]
			{
				GUIHelper.GetLabelByNumberFormat((long)infoSlot.MinPowerValue, false)
			});
			SystemDialogData.Create(strMsg, DialogButtonType.ONE_BUTTON).Show(true);
			return false;
		}
		return true;
	}

	public override bool CheckStartStage_Dispatch_Check()
	{
		UIPartySettingNpcDispatchInfoSlot infoSlot = this.mPagePartySetting.GetInfoSlot<UIPartySettingNpcDispatchInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH);
		if (infoSlot)
		{
			// Any id above zero counts as a chosen NPC. For example, [0, 0, 12] passes, while [0,
			// 0, 0] or an empty list shows the blank-slot dialog and blocks the start.
			bool allEmpty = true;
			for (int i = 0; i < infoSlot.GetInfoSelectList().Count; i++)
			{
				if (infoSlot.GetInfoSelectList()[i] > 0L)
				{
					allEmpty = false;
					break;
				}
			}
			if (allEmpty)
			{
				SystemDialogData.Create(M2StrID.POPUPPARTY_DISPATCH_BLANK_SLOT, DialogButtonType.ONE_BUTTON).Show(true);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Ask-type checks for an empty PC class and NPC storage. Unlike CheckStageStartList, this does
	/// not call the base and returns nothing.
	/// </summary>
	public override void CheckStageStartAskList()
	{
		this.mPagePartySettingCheckStartStageAskList.Clear();
		this.mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
		this.mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);
	}

	public override void UpdatePartyData()
	{
		Player.Instance.ResetPartyData();
	}

	/// <summary>
	/// The id lists are copied into new lists so the packet does not share the saved party data.
	/// The byte cast keeps only the low 8 bits, so an index of 257 would be sent as 1.
	/// </summary>
	protected virtual CGStartDispatchReqPacket GetStageStartPacket()
	{
		return new CGStartDispatchReqPacket
		{
			DispatchId = this.mDispatchTableId,
			Index = (byte)this.mDispatchIndex,
			GuildMemberDbIdList = new List<long>(this.mPagePartySetting.PartySettingInfoSaveData.GuildMemberList),
			NpcDbIdList = new List<long>(this.mPagePartySetting.PartySettingInfoSaveData.NpcDispatchDbIdList)
		};
	}

	/// <summary>
	/// funcName is not used here: the request is always sent, followed by a time sync packet. Party
	/// settings are not saved on this path.
	/// </summary>
	public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
	{
		CGStartDispatchReqPacket stageStartPacket = this.GetStageStartPacket();
		M2Network.GGameServer.Instance.Send(stageStartPacket, null, null, null, -1, true);
		TimeUtil.SendTimeSyncPacket();
	}
}
