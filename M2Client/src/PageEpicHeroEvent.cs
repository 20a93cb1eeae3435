/*
 * Shows an epic hero event: its banner, its period, the player's event points, a row of reward
 * slots and a separate calculate reward slot. On post-enable it asks the game server for event
 * data and draws right away from Player; the data answer handler draws again. Every slot state
 * comes from comparing each slot's index with Player's receivable index and the owned points with
 * that slot's cost. Clicking the receivable slot with enough points sends a reward request, whose
 * batched answer may open the reward list page. Slot pools are built lazily by the property
 * getters and released by FreePool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Network;

public class PageEpicHeroEvent : PageViewWithPageWindow 
{
	private UISlot[] mRewardSlots;
	private UISlot mRewardCalculateSlot;

	public UITexture Banner;
	public UILabel EventTime;
	public UIPoint CurrentAmount;
	public Transform[] RewardSlotRoots;
	public UILabel[] RewardCosts;
	public GameObject[] RewardReceivableBackgrounds;
	public UILabel[] RewardReceiveStates;
	public Transform RewardCalculateSlotRoot;
	public UILabel RewardCalculateCost;
	public GameObject RewardCalculateReceivableBackground;
	public UILabel RewardCalculateReceiveState;
	public UIEventListener EnterStageListener;

	/// <summary>
	/// The first access builds the pools, so callers can use RewardSlots before SetPool has been
	/// called explicitly.
	/// </summary>
	public UISlot[] RewardSlots
	{
		get
		{
			if (UIPoolExt.IsEmpty(mRewardSlots))
				SetPool ();

			return mRewardSlots;
		}
	}

	/// <summary>
	/// Same lazy rule as RewardSlots: a null slot triggers SetPool, which rebuilds both pools.
	/// </summary>
	public UISlot RewardCalculateSlot
	{
		get
		{
			if (mRewardCalculateSlot == null)
				SetPool ();

			return mRewardCalculateSlot;
		}
	}

	public override void SetPool ()
	{
		base.SetPool ();

		// One pooled slot per entry of RewardSlotRoots; the post-process hook wires each slot's
		// input to its own index.
		UIMgr.Instance.SetPools <UISlot, PageEpicHeroEvent>	(ref mRewardSlots, this, RewardSlotRoots, SetRewardSlotPostProcess);
		UIMgr.Instance.SetPool <UISlot, PageEpicHeroEvent> (ref mRewardCalculateSlot, this, RewardCalculateSlotRoot, SetRewardCalcaulteSlotPostProcess);
	}

	public override void FreePool ()
	{
		base.FreePool ();

		// After release, the next getter access builds the pools again.
		UIMgr.FreePools (ref mRewardSlots);
		UIMgr.FreePool (ref mRewardCalculateSlot);
	}

	private void SetRewardSlotPostProcess (UISlot slot, int index)
	{
		// The lambdas capture index, so each slot queries Player and shows tooltips for its own
		// position.
		slot.Listener.onClick = (obj) => { this.OnClickRewardSlot (index); };
		slot.Listener.onPress = (obj, state) => { this.OnPressRewardSlot (index, state); };
	}

	private void SetRewardCalcaulteSlotPostProcess (UISlot slot)
	{
		slot.Listener.onClick = (obj) => { this.OnClickRewardCalculateSlot (); };
		slot.Listener.onPress = (obj, state) => { this.OnPressRewardCalculateSlot (state); };	
	}

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.PAGE_TOWN_LOBBY_ICON_EPIC_HERO, StringType.UI); 
        }
    }
	
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_EpicHeroEvent;			
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return this.OnClickClose;
		}
	}

	public override void OnPostEnable ()
	{
		// The request carries only the event id; its answer is handled by
		// EpicHeroEventDataAnsPacketHandler, registered in Awake.
		CGEpicHeroEventDataReqPacket packet = new CGEpicHeroEventDataReqPacket();
		packet.EventId = Player.Instance.GetEpicHeroEventId ();
		GGameServer.Instance.Send (packet);
		
		// Draws from the data Player already holds, and the answer to the request above redraws
		// the page.
		UpdateUI ();
	}

	public override void OnPostDisable()
	{
		// Refreshes the lobby indicator and drops the web textures loaded for this page type.
		IndicatorMgr.Instance.UpdateEpicHeroEventEnable ();
		GUIHelper.ClearWebTextureDic (GUIHelper.WebTextureType.EpicHeroEvent);
	}

	private void Awake()
	{
		EnterStageListener.onClick = this.OnClickEnterStageListener;

		PacketHandler.SetPacketHandler (this, CGPacketId.GC_EpicHeroEventDataAnsPacketId, this.EpicHeroEventDataAnsPacketHandler);
	}

	// Partical functions.
	public void UpdateUI()
	{
		// A closed event shows a message and removes this page instead of drawing it.
		if (!Player.Instance.IsEpicHeroEventOpen ())
		{
			SystemMessageData.Create (M2StrID.MESSAGE_EPIC_HERO_EVENT_CLOSED, SystemMessageType.NORMAL).Show (false);
			M2.UI.PopAdditivePage (UIPageKind.Page_EpicHeroEvent);
		}
		else
		{
			GUIHelper.LoadWebTexture (GUIHelper.WebTextureType.EpicHeroEvent, Banner, Player.Instance.GetEpicHeroBannerURL (), gameObject);

			DateTime startTime = Player.Instance.GetEpicHeroEventStartTimeLocal ();
			DateTime endTime = Player.Instance.GetEpicHeroEventEndTimeLocal ();
			// Both dates use the yyyy.MM.dd pattern and fill the two arguments of the period
			// format string.
			EventTime.text = M2Util.OutputStringFormat (M2StrID.PACKAGE_SHOP_DAY, startTime.ToString ("yyyy.MM.dd"), endTime.ToString ("yyyy.MM.dd"));

			int amount = Player.Instance.GetAsset (ItemCategory.EPIC_HERO_EVENT_POINT);
			CurrentAmount.SetValue (ItemCategory.EPIC_HERO_EVENT_POINT, amount);

			UpdateRewardSlot ();
			UpdateRewardCalculateSlot ();
		}
	}

	/// <summary>
	/// For each slot, a lower index than receivableIndex means already received, an equal index
	/// means receivable or not enough points, and a higher index means blank. For example, with
	/// receivableIndex 2, 50 points and a cost of 80 for slot 2, slots 0 and 1 read received, slot
	/// 2 reads not enough, and slots 3 and up stay blank. RewardCosts, RewardReceivableBackgrounds
	/// and RewardReceiveStates are indexed with the same i, so each must be at least as long as
	/// RewardSlots.
	/// </summary>
	private void UpdateRewardSlot ()
	{
		int amount = Player.Instance.GetAsset (ItemCategory.EPIC_HERO_EVENT_POINT);
		int receivableIndex = Player.Instance.GetEpicHeroReceivableIndex ();
		for (int i = 0; i < RewardSlots.Length; i++)
		{
			Item_Data tableData = Player.Instance.GetEpicHeroRewardItemTableData (i);
			int count = Player.Instance.GetEpicHeroRewardAmount (i);
			int costAmount = Player.Instance.GetEpicHeroRewardCost (i);
			// A missing row or an item id of 0 empties the slot and its cost, but the state labels
			// below are still set for that index.
			if (tableData == null || tableData.ID == 0)
			{
				RewardSlots[i].ResetSlot ();
				RewardCosts[i].text = string.Empty;
			}
			else
			{
				RewardSlots[i].SetItemByItemTableData (tableData, count);
				RewardCosts[i].text = M2Util.OutputStringFormat (M2StrID.PAGE_EPIC_HERO_EVENT_REWARD_COST_COUNT_FORMAT, costAmount);
			}

			if (i < receivableIndex)
			{
				RewardSlots[i].SetDimmed (true);
				RewardReceivableBackgrounds[i].SetActive (false);
				RewardReceiveStates[i].text = M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_RECEIVED, StringType.UI);
			}
			else if (i == receivableIndex)
			{
				if (amount < costAmount)
				{
					RewardReceivableBackgrounds[i].SetActive (false);
					RewardReceiveStates[i].text = M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_NOT_ENOUGH, StringType.UI);
				}
				else
				{
					RewardReceivableBackgrounds[i].SetActive (true);
					RewardReceiveStates[i].text = M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_RECEIVABLE, StringType.UI);
				}
			}
			else
			{
				RewardReceivableBackgrounds[i].SetActive (false);
				RewardReceiveStates[i].text = string.Empty;
			}
		}
	}

	private void UpdateRewardCalculateSlot ()
	{
		int amount = Player.Instance.GetAsset (ItemCategory.EPIC_HERO_EVENT_POINT);
		int receivableIndex = Player.Instance.GetEpicHeroReceivableIndex ();
		Item_Data tableData = Player.Instance.GetEpicHeroRewardCalculateItemTableData ();
		int count = Player.Instance.GetEpicHeroRewardCalculateAmount ();
		int costAmount = Player.Instance.GetEpicHeroRewardCalculateCost ();
		if (tableData == null || tableData.ID == 0)
		{
			RewardCalculateSlot.ResetSlot ();
			RewardCalculateCost.text = string.Empty;
		}
		else
		{
			RewardCalculateSlot.SetItemByItemTableData (tableData, count);
			RewardCalculateCost.text = M2Util.OutputStringFormat (M2StrID.PAGE_EPIC_HERO_EVENT_REWARD_COST_COUNT_FORMAT, costAmount);
		}

		// The calculate slot shows a state only when its own index in Player is the receivable
		// one; otherwise it stays blank.
		if (receivableIndex == Player.Instance.GetEpicHeroRewardCalculateIndex ())
		{
			if (amount < costAmount)
			{
				RewardCalculateReceivableBackground.SetActive (false);
				RewardCalculateReceiveState.text = M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_NOT_ENOUGH, StringType.UI);
			}
			else
			{
				RewardCalculateReceivableBackground.SetActive (true);
				RewardCalculateReceiveState.text = M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_RECEIVABLE, StringType.UI);
			}
		}
		else
		{
			RewardCalculateReceivableBackground.SetActive (false);
			RewardCalculateReceiveState.text = string.Empty;
		}
	}

	private void OnClickClose (GameObject obj)
	{
    	M2.UI.PopAdditivePage(UIPageKind.Page_EpicHeroEvent);
	}

	private void OnClickEnterStageListener (GameObject obj)
	{
		// When the event has closed, only a message is shown and the page stays open.
		if (!Player.Instance.IsEpicHeroEventOpen ())
		{
			SystemMessageData.Create (M2StrID.MESSAGE_EPIC_HERO_EVENT_CLOSED, SystemMessageType.NORMAL).Show (false);
			return;
		}

		// Opens the world map spot info for the event's spot table id on top of this page.
		PageWorldMapEpicHeroSpotInfo.PageData data = new PageWorldMapEpicHeroSpotInfo.PageData (Player.Instance.GetEpicHeroSpotTableId ());
		M2.UI.PushAdditivePage (UIPageKind.Page_WorldMap_EpicHeroSpotInfo, data);
	}

	private void OnClickRewardSlot (int index)
	{
		int receivableIndex = Player.Instance.GetEpicHeroReceivableIndex ();
		// A click does nothing unless this slot is the receivable one and the points cover its
		// cost. The request names only the event, not the slot.
		if (index == receivableIndex)
		{
			int amount = Player.Instance.GetAsset (ItemCategory.EPIC_HERO_EVENT_POINT);
			int costAmount = Player.Instance.GetEpicHeroRewardCost (index);
			if (amount >= costAmount)
			{
				CGEpicHeroRewardReqPacket packet = new CGEpicHeroRewardReqPacket ();
				packet.EventId = Player.Instance.GetEpicHeroEventId ();
				GGameServer.Instance.Send (packet, HandlePacket);
			}
		}
	}

	private void OnPressRewardSlot (int index, bool state)
	{
		Item_Data tableData = Player.Instance.GetEpicHeroRewardItemTableData (index);			
		// Without a table row no tooltip is shown; the item id goes to the tooltip as it is.
		if (tableData == null)
			return;
		M2.UI.OnPress (new M2ToolTip.ItemTableIdData (RewardSlots[index].gameObject, Player.Instance, tableData.ID, state, true));
	}

	private void OnClickRewardCalculateSlot ()
	{
		int receivableIndex = Player.Instance.GetEpicHeroReceivableIndex ();
		// Same rule as OnClickRewardSlot, but uses the calculate slot's index and cost.
		if (Player.Instance.GetEpicHeroRewardCalculateIndex () == receivableIndex)
		{
			int amount = Player.Instance.GetAsset (ItemCategory.EPIC_HERO_EVENT_POINT);
			int costAmount = Player.Instance.GetEpicHeroRewardCalculateCost ();
			if (amount >= costAmount)
			{
				CGEpicHeroRewardReqPacket packet = new CGEpicHeroRewardReqPacket ();
				packet.EventId = Player.Instance.GetEpicHeroEventId ();
				GGameServer.Instance.Send (packet, HandlePacket);
			}
		}
	}

	private void OnPressRewardCalculateSlot (bool state)
	{
		Item_Data tableData = Player.Instance.GetEpicHeroRewardCalculateItemTableData ();		
		if (tableData == null)
			return;
		M2.UI.OnPress (new M2ToolTip.ItemTableIdData (RewardCalculateSlot.gameObject, Player.Instance, tableData.ID, state, true));
	}

	// Packet Handler.
	private void EpicHeroEventDataAnsPacketHandler (PacketBase recvedPacket)
	{
		// Any data answer just redraws from Player; the packet contents are not read here.
		UpdateUI ();
	}

	private void HandlePacket (RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		// The answer bundles several results; only epic hero reward answers are handled, and all
		// other packet ids are skipped.
		for (int i = 0; i < packet.ResultList.Count; i++)
		{
			PacketBase tempPacket = packet.ResultList[i];
			switch ((CGPacketId)tempPacket.PacketId)
			{
				case CGPacketId.GC_EpicHeroRewardAnsPacketId :
					{
						EpicHeroRewardAnsPacketHanlder (tempPacket);
					}
					break;
			}
		}
	}

	private void EpicHeroRewardAnsPacketHanlder (PacketBase recvedPacket)
	{
		GCEpicHeroRewardAnsPacket packet = recvedPacket as GCEpicHeroRewardAnsPacket;
		// A non-zero error code leaves the page as it is. On success the page is redrawn first, so
		// slot states update even when no reward data came back.
		if (packet.ErrorCode == 0)
		{
			UpdateUI ();

            if (packet.RewardData == null)
            {
                return;
            }

			string itemTableName = packet.RewardData.RewardItemId;			
			// The reward names its item by table name, which is turned into the item id that
			// RewardItemData expects.
			Item_Data itemData = M2TableDB.Item.GetDataByNAME (itemTableName);
			RewardItemData rewardItemData = new RewardItemData (itemData.ID, packet.RewardData.RewardAmount);
			List<IRewardData> list = new List<IRewardData> ();
			list.Add (rewardItemData);
			// A single-entry reward list opens over this page, using the event's ribbon and name
			// strings.
			PageRewardList.PageData pageData = new PageRewardList.PageData (list, string.Empty, 
                																  M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_REWARD_LIST_RIBBON_INFO, StringType.UI), 
																				  M2Util.OutputString (M2StrID.PAGE_EPIC_HERO_EVENT_REWARD_LIST_QUEST_NAME, StringType.UI));
	    	M2.UI.PushAdditivePage (UIPageKind.Page_RewardList, pageData);
		}
	}
}
