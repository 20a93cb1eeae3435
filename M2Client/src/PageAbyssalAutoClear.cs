/*
 * Shows the Abyssal Tower auto-clear popup. From the player's current clear level it looks up the
 * auto-clear target stage and the magic-stone cost, totals the rewards of every reward row up to
 * that stage, and fills pooled item slots. UpdateUI runs on every enable, and again when a VIP
 * level-up packet arrives. The mRewardDic it builds is reused when the server confirms the
 * request. The paid and free confirm paths send the same request with a Free flag, and the answer
 * handler shows a reward list that is scaled down for the free path.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;

using M2Share.Packet.CGPacket;
using M2;

public class PageAbyssalAutoClear : PageViewWithPageWindow
{
	/// <summary>
	/// Pooled reward slots. They are created lazily through Slots and released in OnPostDisable, so
	/// each enable rebuilds them.
	/// </summary>
	private UISlot[] mSlots;
	
	public UILabel		OldClearLevel;
	public UILabel		CurAutoClearLevel;
	
	public UIGrid		ScrollGrid;
	
	public UIGoodsPointButton	VipConfirmListener;
	public UIEventListener	VipFreeConfirmListener;
	public UIEventListener	VipCancelListener;
	
	public UIEventListener 	FreeConfirmListener;
	public UIEventListener	CancelListener;
	
	public GameObject		VipButtons;
	public GameObject		CommonButtons;
	
	
	public class PageData : PageBaseData
	{
		public PageData() : base(UIPageKind.Page_AbyssalAutoClear)
		{
		}
	}

	//////////////////////////////////////////////////////////////////////////////////

	private int mCost;
	/// <summary>
	/// Set just before the request is sent, so the answer handler knows whether to scale the shown
	/// rewards by the free rate.
	/// </summary>
	private bool mIsFree;
	
	/// <summary>
	/// Maps item table ID to total reward count. UpdateUI builds it and
	/// AbyssalMopUpAnsPacketHandler reads it again, so its contents must survive from the request
	/// until the answer arrives.
	/// </summary>
	private ListableDictionary<int,int> mRewardDic = new ListableDictionary<int,int>();
	
	//////////////////////////////////////////////////////////////////////////////////

	public override UIPageKind GetPageKind() { return UIPageKind.Page_AbyssalAutoClear; }

	public override void OnPostDisable()	{ FreePool();	}

	public override UIEventListener.VoidDelegate CloseCallback { get{ return OnClickCancel; } }

	public override string TitleLabelInfo { 
		get {return M2Util.OutputString(M2StrID.PAGE_ABYSSALAUTOCLEAR_TITLE, StringType.UI, true);} 
	}
	
	/// <summary>
	/// Recreates the pool whenever mSlots is empty, so slot access still works after FreePool.
	/// Every slot access in UpdateUI goes through this getter.
	/// </summary>
	public UISlot[]		Slots	{ 
		get { 
			if( mSlots.IsEmpty() ) SetPool();
			return mSlots; 
		} 
	}
	
	public override void SetPool() {
		base.SetPool();
		UIMgr.Instance.SetPools<UISlot,PageAbyssalAutoClear>(ref mSlots, this, this.ScrollGrid, 5, SetSlotsPostProcess);
	}

	/// <summary>
	/// Runs for each pooled slot, so that pressing any slot opens the tooltip of the item it holds
	/// through OnPressSlot.
	/// </summary>
	void SetSlotsPostProcess(UISlot slot, int index) {
		slot.Listener.onPress = OnPressSlot;
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public override void FreePool()
	{
		base.FreePool();
		UIMgr.FreePools<UISlot>(ref mSlots);
	}
	
	public void Awake()
	{
		// Registered here so the page can recompute its rewards and buttons when the VIP level
		// changes while the page exists.
		PacketHandler.SetPacketHandler( this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler );
		
		VipConfirmListener.SetOnClickEventListener(OnClickConfirm);
		VipFreeConfirmListener.onClick 	= OnClickFreeConfirm;
		VipCancelListener.onClick 		= OnClickCancel;
		
		FreeConfirmListener.onClick = OnClickFreeConfirm;
		CancelListener.onClick 		= OnClickCancel;
	}

	void OnEnable()
	{
		UpdateUI();
	}
	
	void UpdateUI()
	{
		// Cleared together with the cost so that a clear level of zero leaves no cost and no
		// rewards from an earlier run.
		mRewardDic.Clear();
		mCost = 0;

		// Every slot is hidden first, and only slots that receive a reward are shown again below.
		for( int i=0; i<Slots.Length; ++i ) Slots[i].gameObject.SetActive(false);
		
		int clearLevel = (int)Player.Instance.AbyssalTowerData.CurClearLevel;
	
		// With no cleared floor there is nothing to auto-clear, so the paid button is disabled and
		// the table lookup is skipped.
		bool bCheckEnable = clearLevel>0;
		GUIHelper.UpdateButtonEnable( VipConfirmListener.EventListener, bCheckEnable, true );
		
		VipConfirmListener.SetLabelType( UIGoodsPointButton.LabelType.POINTLABEL );
		VipConfirmListener.SetLabel( M2StrID.PAGE_ABYSSALAUTOCLEAR_POINT_LABEL );
		VipConfirmListener.SetEventIcon(false);
		
		if( bCheckEnable ) {

			// 클리어한 층수중 가장 큰값에 해당하는 데이터 테이블
			Abyssal_Stage_Clear_Data clearTableData = M2TableDB.Abyssal_Stage_Clear.GetDataBySTAGE(clearLevel);
			// 데이터 테이블의 자동클리어 층수 
			int autoClearCalculatedStage = int.Parse(clearTableData.CLEAR_STAGE);
					
			OldClearLevel.text = clearLevel.ToString();
			CurAutoClearLevel.text = clearTableData.CLEAR_STAGE;	
			
			mCost = (int)clearTableData.COST_MAGICSTONE;
			// An operation event may change the cost. For example, a base cost of 100 returned as
			// 80 sets showActiveEvent to true and makes 80 the cost that is shown, checked and
			// passed to the confirm page.
			int eventCalculatedCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.AbyssalMopUp, mCost);
			bool showActiveEvent = (mCost!=eventCalculatedCost);
			mCost = eventCalculatedCost;

			VipConfirmListener.SetValue(ItemCategory.ITEM_CATEGORY_ED, mCost, true, showActiveEvent);

			// 데이터 테이블 알맞은 보상
			foreach( KeyValuePair<M2Int, Abyssal_Clear_Reward_Data> pair in M2TableDB.Abyssal_Clear_Reward.rowsBySTAGE )
			{
				Abyssal_Clear_Reward_Data rewardTableData = pair.Value;
			
				// Every reward row whose STAGE is at or below the auto-clear stage counts, so
				// rewards add up across stages. With CLEAR_STAGE 12, the rows for stages 5 and 10
				// both count, and if both give the same item with counts 3 and 4, its total
				// becomes 7.
				if( autoClearCalculatedStage>=(int)rewardTableData.STAGE )
				{
					for( int j=0; j<rewardTableData.REWARD.Length; ++j )
					{
						// Empty or zero entries mark unused reward columns and are skipped.
						if( rewardTableData.REWARD[j].IsNullOrEmtpyOrZero() ) continue;
		
						Item_Data item = M2TableDB.Item.GetDataByNAME(rewardTableData.REWARD[j]);
	
						if(mRewardDic.ContainsKey((int)item.ID))
						{
							mRewardDic[(int)item.ID] += (int)rewardTableData.REWARD_COUNT[j];
						}
						else
							mRewardDic[(int)item.ID] = (int)rewardTableData.REWARD_COUNT[j];
					}
				}
			}
			// 보상 셋팅
			int curSlotIndex = 0;
			
			foreach(KeyValuePair<int, int> pair in mRewardDic) 
			{
				// Slots show the amount for the free path, not the full total.
				int freeValue = GetFreeValue(pair.Value);
				Item_Data rewardItem = M2TableDB.Item.GetDataByID(pair.Key);
				
				Slots[curSlotIndex].gameObject.SetActive(true);
				Slots[curSlotIndex].SetItemByItemTableData(rewardItem, freeValue );
				Slots[curSlotIndex].Key = (int)rewardItem.ID;

				++curSlotIndex;
			}
		}
		else
		{
			OldClearLevel.text = clearLevel.ToString();
			CurAutoClearLevel.text = "0";
			// mCost is still 0 here from the reset at the top.
			VipConfirmListener.SetValue(ItemCategory.ITEM_CATEGORY_ED, mCost, true, false);
		}

		// When the content is locked, the VIP buttons are always shown. Otherwise they appear only
		// if the player has the AbyssalAutoClear VIP power, and the common buttons are shown
		// instead when they are not.
		bool bIsAvailableVip = false;
		if( GContentLockHelper.GetContentsLockType(ContentsLock.AbyssalAutoClear)==GContentLockHelper.CONTENTS_LOCK_STATE.LOCK ) {
			// 잠김시 선공캐는 적용 안됨
			bIsAvailableVip = true;

		} else {
			// 아닌 경우 VIP 해금여부
			bIsAvailableVip = VipSystem.Instance.HasVipPower(VIPPowerType.AbyssalAutoClear);
		}

		if(bIsAvailableVip) {
			VipButtons.SafeSetActive(true);
			CommonButtons.SafeSetActive(false);
		
		} else {
			VipButtons.SafeSetActive(false);
			CommonButtons.SafeSetActive(true);
		}

		// Run after the slots were toggled, so the grid arranges the slots shown above.
		ScrollGrid.Reposition();
	}

	/// <summary>
	/// Scales a reward by the configured revision percent and truncates the result. With a revision
	/// of 50, a total of 7 becomes 3.5 and then 3.
	/// </summary>
	int GetFreeValue(int rewardValue)
	{
		float reviseRate = (int)M2SharedConfig.Instance.ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION / (float)100;
		int freeReward = (int)Math.Truncate(rewardValue * reviseRate);
		
		return freeReward;
	}
			
	void OnPressSlot(GameObject obj, bool state) 
	{
		// Key holds the item table ID that UpdateUI stored in the slot, and state is passed on to
		// the tooltip unchanged.
		UISlot targetSlot = obj.GetComponent<UISlot>();
		int itemTableId = (int)targetSlot.Key;
		
		M2ToolTip.ItemTableIdData tooTipData = new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true);
		M2.UI.OnPress(tooTipData); 
	}
	
	/// <summary>
	/// The paid path needs a remaining mop-up count and enough ED for mCost, then asks for
	/// magic-stone confirmation. The request is sent only if the player accepts.
	/// </summary>
	void OnClickConfirm(GameObject obj) 
	{
		if( Player.Instance.AbyssalTowerData.CurrentMopUpCount<=0 )
		{
			SystemDialogData.Create(M2StrID.PAGE_ABYSSALAUTOCLEAR_FAILED_BY_COUNT, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		if( !Player.Instance.CheckGoods(ItemCategory.ITEM_CATEGORY_ED, mCost, true) ) return;

		GUIHelper.ShowMagicStoneConfirmPage( () =>
		{
			SendAbyssalJumpLevel(false);

			M2.UI.PopAdditivePage(UIPageKind.None);
		}, mCost, M2Util.OutputString(M2StrID.PAGE_BUYCUSTOM_ABYSSALAUTO_CLEAR_DESC, StringType.UI, true), M2Util.OutputString(M2StrID.PAGE_BUYCUSTOM_ABYSSALAUTOCLEAR_TITLE, StringType.UI, true));
	}

	/// <summary>
	/// The free path skips the goods check and the confirmation, and sends the request at once.
	/// </summary>
	void OnClickFreeConfirm(GameObject obj) 
	{
		if( Player.Instance.AbyssalTowerData.CurrentMopUpCount<=0 )
		{
			SystemDialogData.Create(M2StrID.PAGE_ABYSSALAUTOCLEAR_FAILED_BY_COUNT, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		SendAbyssalJumpLevel( true );	
	}

	void SendAbyssalJumpLevel( bool isFree )
	{
		this.mIsFree = isFree;

		CGAbyssalMopUpReqPacket packet = new CGAbyssalMopUpReqPacket();
		packet.Free = isFree;
		// The answer is routed to HandlePacket.
		M2Network.GGameServer.Instance.Send( packet, HandlePacket );
	}

	void OnClickCancel(GameObject obj) 
	{
		M2.UI.PopAdditivePage( UIPageKind.Page_AbyssalAutoClear );
	}

	protected void HandlePacket( M2Network.RecvedPacketMessage recvedPacket )
	{
		// The answer bundles several result packets. Only the mop-up answer is handled; any other
		// result is ignored.
		GCRequestAnsPacket ans = recvedPacket.RecvedPacket as GCRequestAnsPacket;

		for( int i=0; i<ans.ResultList.Count; i++ )
		{
			PacketBase targetPacket = ans.ResultList[i];
			switch( targetPacket.PacketId )
			{
				case (int)CGPacketId.GC_AbyssalMopUpAnsPacketId:
					AbyssalMopUpAnsPacketHandler( targetPacket );
					break;
			}			
		}
	}
	
	private void AbyssalMopUpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalMopUpAnsPacket packet = recvedPacket as GCAbyssalMopUpAnsPacket;
		
		// If the answer carries an error, nothing happens and the page stays open.
		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage( UIPageKind.Page_AbyssalAutoClear );

			List<IRewardData> list = new List<IRewardData>();
			
			foreach( KeyValuePair<int,int> pair in mRewardDic )
			{
				int rewardValue = 0;

				// On the free path the amounts are recomputed with GetFreeValue, matching what the
				// slots showed.
				if( mIsFree ) {
					rewardValue = GetFreeValue( pair.Value );
				}
				else {
					rewardValue = pair.Value; 
				}

				list.Add(new RewardItemData(pair.Key, rewardValue));
			}
						
			PageRewardList.PageData pageData = new PageRewardList.PageData(
				list,
				M2Util.OutputString(M2StrID.PAGE_ABYSSALAUTOCLEAR_COMPLETE_TITLE, StringType.UI, true),
				M2Util.OutputString(M2StrID.PAGE_ABYSSALAUTOCLEAR_COMPLETE_TITLE, StringType.UI, true),
				M2Util.OutputString(M2StrID.PAGE_ABYSSALAUTOCLEAR_COMPLETE_DESC, StringType.UI, true),
				true
				);
			M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
		}
	}
	
	private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

		// Only a real level-up triggers a refresh, which rebuilds mRewardDic and picks the button
		// set again.
		if( !packet.IsLevelup )
			return;
		
		UpdateUI();
	}
}
