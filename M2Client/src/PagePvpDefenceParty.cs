/*
 * Runs the PvP defence deck editor, where the player fills a row of class slots and a row of NPC
 * slots and saves them to the server. Initialze loads the saved deck from Player into
 * DefenceClassDbIdList and DefenceNpcDbIdList, padded with 0 for empty slots, and RefreshUI copies
 * those lists into the pooled UISlots. Clicks on deck and inventory slots then edit the lists and
 * slots together. SelectedSlot and CurrentSelectSlotType decide which slot and which row an
 * inventory click writes to. Auto setting refills both lists by descending combat power. Save
 * compares the lists with Player's DeckData before sending the update packet.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

using M2Client;
using M2;
using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

public class PagePvpDefenceParty : PageViewWithPageWindow
{
	/// <summary>
	/// Row a slot belongs to. CurrentSelectSlotType uses it to route inventory clicks and to pick
	/// the list title; NPC takes the implicit value 1 between the explicit 0 and 2.
	/// </summary>
	public enum PVP_SLOT_TYPE
	{
		PC_CLASS = 0,
		NPC,
		PC = 2,
	}
	
	/// <summary>
	/// Working copy of the class row, with one entry per class slot and 0 for an empty slot. Click
	/// handlers and auto setting edit it in place, and save sends it; it is reloaded from the
	/// player only by RefreshPcList.
	/// </summary>
	[System.NonSerialized]
	public List<long> DefenceClassDbIdList = new List<long>();
	/// <summary>
	/// Holds the owned class DbIds first (ClassCount of them), followed by table class ids of
	/// classes the player does not own, so the list mixes two kinds of id.
	/// </summary>
	[System.NonSerialized]
	public List<long> ClassIdList = new List<long>();
	
	/// <summary>
	/// Working copy of the NPC row with the same rules: one entry per NPC slot and 0 for empty.
	/// </summary>
	[System.NonSerialized]
	public List<long> DefenceNpcDbIdList = new List<long>();
	/// <summary>
	/// Every owned NPC DbId, re-sorted whenever NpcSortList changes; IsAutoSettingEnableByNpc walks
	/// it.
	/// </summary>
	[System.NonSerialized]
	public List<long> NpcDbIdList = new List<long>();			// 정렬용
	
	private UISlot[] mClassSlots;
	/// <summary>
	/// Builds the pools on first access, so code may read ClassSlots before SetPool has run
	/// explicitly.
	/// </summary>
	public UISlot[] ClassSlots
	{
		get
		{
			if( mClassSlots.IsEmpty() )
				SetPool();
			
			return mClassSlots;
		}
	}
	private UISlot[] mNpcSlots;
	public UISlot[] NpcSlots
	{
		get
		{
			if( mNpcSlots.IsEmpty() )
				SetPool();
			
			return mNpcSlots;
		}	
	}
	
	/// <summary>
	/// One class slot is pooled per transform, so this array's length sets how many class slots
	/// exist and how many entries DefenceClassDbIdList holds.
	/// </summary>
	public Transform[] DefenseClassDeckPos;
	/// <summary>
	/// Same role for the NPC row and DefenceNpcDbIdList.
	/// </summary>
	public Transform[] DefenseNpcDeckPos;
	
	public UIContentSort ContentSort;
	public UIRecyclingContent RecyclingContent;
	public UIPartySettingPartyBuffInfoSlot PartyBuffInfo;
	public UILabel CombatPowerInfo;
	
	public UIEventListener SaveListener;
	public UIEventListener AutoSettingListener;
	public UIIndicator AutoSettingIndicator;
	public UILabel ListInfoLabel;
	

	[System.NonSerialized]
	public UISlot SelectedSlot;
	/// <summary>
	/// Number of owned classes, i.e. how many leading entries of ClassIdList are DbIds rather than
	/// class ids.
	/// </summary>
	[System.NonSerialized]
	public int ClassCount;
	
	private PVP_SLOT_TYPE mCurrentSelectSlotType;		// 화면에 보여지는 Sort 결정용
	/// <summary>
	/// Creates the slot objects at the deck positions; each slot gets its click and press handlers
	/// through the post-process callbacks.
	/// </summary>
	public override void SetPool()
	{
		base.SetPool();
	
		UIMgr.Instance.SetPools<UISlot, PagePvpDefenceParty>(ref mClassSlots, this, DefenseClassDeckPos, SetClassSlotsPostProcess);
		UIMgr.Instance.SetPools<UISlot, PagePvpDefenceParty>(ref mNpcSlots, this, DefenseNpcDeckPos, SetNpcSlotsPostProcess);
	}
	
	private void SetClassSlotsPostProcess(UISlot slot, int index)
	{
		slot.Listener.onClick = OnClickDefenceClassSlot;
		slot.Listener.onPress = OnPressDefenceClassSlot;
	}
	private void SetNpcSlotsPostProcess(UISlot slot, int index)
	{
		slot.Listener.onClick = OnClickDefenceNpcSlot;
		slot.Listener.onPress = OnPressDefenceNpcSlot;
	}
	
	/// <summary>
	/// Releases both slot pools, after which the lazy getters rebuild them on next access.
	/// </summary>
	public override void FreePool()
	{
		base.FreePool();
		
		UIMgr.FreePools(ref mClassSlots);
		UIMgr.FreePools(ref mNpcSlots);
	}
	
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_PvpDefenceParty;
	}
	
	/// <summary>
	/// Reloads everything from the player's stored deck on enable, so unsaved edits from a previous
	/// visit are dropped.
	/// </summary>
	public override void OnPostEnable()
	{
		Initialze();
	}
	
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			// Closing removes this page from the additive page stack rather than destroying it.
			return (obj)=>
			{
				M2.UI.PopAdditivePage( UIPageKind.Page_PvpDefenceParty );
			};
		}
	}
	
	public override UIWebHelpKind[] WebHelpKind
	{
		get
		{
			return new UIWebHelpKind[]{
				UIWebHelpKind.GUIDE_DEFENCE_SET_01
			};
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.PAGE_DEFENCE_DECK_TITLE, StringType.UI);
		}
	}	
	
	public PVP_SLOT_TYPE CurrentSelectSlotType
	{
		get
		{
			return mCurrentSelectSlotType;
		}
		// Routing through the setter keeps the sort control and list title in step with the
		// selected row.
		set
		{
			mCurrentSelectSlotType = value;
			UpdateSortInfo();
		}
	}
	
	/// <summary>
	/// Hooks the buttons and packet handlers once per component. The honor title handlers only
	/// refresh the UI, while the class acquisition handler also reloads the class list.
	/// </summary>
	void Awake()
	{
		SaveListener.onClick = OnClickSave;
		
		AutoSettingListener.onClick = OnClickAutoSetting;
		// Only places the indicator; its visibility is decided later by IsAutoSettingEnable.
		AutoSettingIndicator.UpdateIndicatorPos(AutoSettingListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		
		PacketHandler.SetPacketHandler(
			this, 
			CGPacketId.GC_CheckHonorTitleExpireAnsPacketId,
			CheckHonorTitleExpireAnsPacketHandler
		);
		
		PacketHandler.SetPacketHandler(
			this,
			CGPacketId.GC_HonorTitleNotifyPacketId, 
			HonorTitleNotifyPacketHandler
		);
		
		PacketHandler.SetPacketHandler(
			this,
			CGPacketId.GC_AcquirePcClassAnsPacketId, 
			AcquirePcClassAnsPacketHandler
		);	
	}
	
	/// <summary>
	/// RefreshList sorts NpcDbIdList with whatever NpcSortList held before this call; the sort
	/// settings read from ContentSort below apply from the next refresh or sort callback onward.
	/// </summary>
	public void Initialze()
	{
		RefreshList();
	
		ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, true, RefreshSortInvenList);
		NpcSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
		
		PartyBuffInfo.Initalize(0, StageType.PVP3_ASYNC);
		
		// Passing true realigns the recycling list; this also selects the first empty class slot.
		RefreshUI(true);
	}
	
	/// <summary>
	/// 첫번째 슬롯부터 slotType과 일치하는 슬롯에 대해, 빈공간을 검색하여 설정해준다. 
	/// </summary>
	/// <param name="slotType">슬롯 타입.</param>
	private void UpdateSelectSlot(PVP_SLOT_TYPE slotType)
	{
		// Clears the old highlight first so that only one slot is highlighted after the search.
		if( SelectedSlot != null )
			SelectedSlot.SetSelect(false);
		
		SelectedSlot = null;
			
		if( slotType == PVP_SLOT_TYPE.PC_CLASS )
		{
			for( int i = 0; i < ClassSlots.Length; ++i )
			{
				if( ClassSlots[i].Key <= 0 )
				{
					SelectedSlot = ClassSlots[i];
					SelectedSlot.SetSelect(true);
					// Set through the property so the sort UI switches to the class row as well.
					CurrentSelectSlotType = PVP_SLOT_TYPE.PC_CLASS;
					return;
				}
			}
			
			// When every slot is filled, the last one is selected; for example, with three full
			// class slots the third is selected, and the next inventory pick replaces its
			// character.
			SelectedSlot = ClassSlots[ClassSlots.Length - 1];
			SelectedSlot.SetSelect(true);
			CurrentSelectSlotType = PVP_SLOT_TYPE.PC_CLASS;
		}
		else
		{
			for( int i = 0; i < NpcSlots.Length; ++i )
			{
				if( NpcSlots[i].Key <= 0 )
				{
					SelectedSlot = NpcSlots[i];
					SelectedSlot.SetSelect(true);
					CurrentSelectSlotType = PVP_SLOT_TYPE.NPC;
					return;
				}
			}
			
			SelectedSlot = NpcSlots[NpcSlots.Length - 1];
			SelectedSlot.SetSelect(true);
			CurrentSelectSlotType = PVP_SLOT_TYPE.NPC;
		}
	}
	
	private void RefreshPcList()
	{
		// Both lists are rebuilt from scratch, so unsaved class edits are lost here.
		DefenceClassDbIdList.Clear();
		ClassIdList.Clear();
		
		List<long> defencePcList = Player.Instance.GetPcDbIdDeckList();
		
		// Pads to the slot count; for example, a saved deck of [11, 12] with three slots becomes
		// [11, 12, 0]. Saved entries beyond the slot count are dropped.
		for( int i = 0; i < ClassSlots.Length; ++i )
		{
			if( defencePcList.Count > i )
			{
				DefenceClassDbIdList.Add(defencePcList[i]);
			}
			else
			{
				DefenceClassDbIdList.Add(0);
			}
		}
		
		// ClassCount is taken before unowned classes are appended, so it counts only owned DbIds.
		List<M2Client.PcClassData> pcList = Player.Instance.PcClassDic.List;
        for (int i = 0; i < pcList.Count; ++i)
            ClassIdList.Add(pcList[i].DbId);
        ClassCount = ClassIdList.Count;

		// Appends the table id of each class the player lacks; OnClickHasNotClassInvenSlot reads
		// such a slot key as a class id.
		foreach ( var classdata in M2TableDB.PC_Class.rowsByID )
		{
			if ( !Player.Instance.HasPcClassByClassId(classdata.Key) )
			{
				ClassIdList.Add(classdata.Key);
			}
		}
	}
	
	public void RefreshList()
	{
		RefreshPcList();
		
		DefenceNpcDbIdList.Clear();
		NpcDbIdList.Clear();
		
		// Same padding as the class row; for example, a saved [5, 7] with four NPC slots becomes
		// [5, 7, 0, 0].
		List<long> npcDb = Player.Instance.GetNpcDbIdDeckList();
		for( int i = 0; i < NpcSlots.Length; ++i )
		{
			if( npcDb.Count > i )
			{
				DefenceNpcDbIdList.Add(npcDb[i]);
			}
			else
			{
				DefenceNpcDbIdList.Add(0);
			}
		}
		
		List<M2Client.NpcClassData> npcList = Player.Instance.NpcDic.List;
		for( int i = 0; i < npcList.Count; ++i )
			NpcDbIdList.Add(npcList[i].DbId);
		
		// sorting in NPC
		if( NpcSortList != null )
			NpcDbIdList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, NpcSortList));
		
		UIIndicatorHelper.SafeSetVisible(AutoSettingIndicator, IsAutoSettingEnable());
	}
	
	private void UpdateSortInfo()
	{
		// The sort control is shown only for the NPC row, the only list this page re-sorts.
		ContentSort.SafeSetActive(mCurrentSelectSlotType==PVP_SLOT_TYPE.NPC);
		if( mCurrentSelectSlotType==PVP_SLOT_TYPE.NPC )
		{
			ListInfoLabel.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_CHAR_LIST_TITLE_NPC, StringType.UI);
		}
		else
		{
			ListInfoLabel.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_CHAR_LIST_TITLE_PC, StringType.UI);
		}
	}

	/// <summary>
	/// UI 초기화
	/// </summary>
	public void RefreshUI(bool updatePosition)
	{
		// The count check lets this run with lists shorter than the slot array; missing entries
		// show as empty slots with a hint.
		for( int i = 0; i < ClassSlots.Length; ++i )
		{
			if( DefenceClassDbIdList.Count > i )
			{
				M2Client.PcClassData data = Player.Instance.GetPcClassDataByDbId(DefenceClassDbIdList[i]);
				SetSlotData(PVP_SLOT_TYPE.PC_CLASS, i, data);
			}
			else
			{
				SetSlotData(PVP_SLOT_TYPE.PC_CLASS, i, null);
			}
		}
		
		for( int i = 0; i < NpcSlots.Length; ++i )
		{
			if( DefenceNpcDbIdList.Count > i )
			{
				M2Client.NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, DefenceNpcDbIdList[i]);
				SetSlotData(PVP_SLOT_TYPE.NPC, i, data);
			}
			else
			{
				SetSlotData(PVP_SLOT_TYPE.NPC, i, null);
			}
		}
		
		// 아무것도 선택이 안되어 있다면 그에 맞는 곳을 검색하여 설정한다.
		UpdateSelectSlot(PagePvpDefenceParty.PVP_SLOT_TYPE.PC_CLASS);
		
		// Buff and combat power are recomputed from the lists, not from the slots.
		RefreshDefencePartyBuff();
		RefreshDefenseDeckCombatPower();
		
		// Callers pass true after opening, auto setting and honor title events, and false after a
		// class acquisition.
		if( updatePosition )
	        RecyclingContent.SortAlphabetically();
		else
			RecyclingContent.ResetChild();
		
		UIIndicatorHelper.SafeSetVisible(AutoSettingIndicator, IsAutoSettingEnable());
	}
	
	private void RefreshDefencePartyBuff()
	{
		// Builds stat characters for every filled entry in both rows; zeros are skipped.
		List<ICharacter> pcModelList = new List<ICharacter>();
		
		bool enableNormalAttack = false;
		for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
		{
			if( DefenceClassDbIdList[i] > 0 )
			{
				// Normal attack is enabled only when at least one class slot is filled, regardless
				// of NPCs.
				if( !enableNormalAttack )
					enableNormalAttack = true;
				
				pcModelList.Add(new PcClassStatCharacter(DefenceClassDbIdList[i]));
			}
		}
		
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
		{
			if( DefenceNpcDbIdList[i] > 0 )
			{
				pcModelList.Add(new NpcStatCharacter(DefenceNpcDbIdList[i]));
			}
		}
		
		PartyBuffInfo.SetBuffList(pcModelList, enableNormalAttack);
	}
	
	private void RefreshDefenseDeckCombatPower()
	{
		// Sums the combat power of placed characters; for example, classes of 1200 and 800 plus an
		// NPC of 500 show 2500, formatted.
		int combatPower = 0;
		for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
		{
			if( DefenceClassDbIdList[i] == 0 )
				continue;
			
			M2Client.PcClassData data = Player.Instance.GetPcClassDataByDbId(DefenceClassDbIdList[i]);			
			combatPower += data.GetCombatPower();
		}
		
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
		{
			if( DefenceNpcDbIdList[i] == 0 )
				continue;
			
			M2Client.NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, DefenceNpcDbIdList[i]);
			combatPower += data.GetCombatPower();
		}
		
		CombatPowerInfo.text = GUIHelper.GetLabelByNumberFormat(combatPower);
	}

	/// <summary>
	/// 슬롯에 캐릭터 정보 설정
	/// </summary>
	/// <param name="index">슬롯 인덱스.</param>
	/// <param name="data">캐릭터 데이터.</param>
	public void SetSlotData(PVP_SLOT_TYPE slotType, int index, M2Client.BaseClassData data)
	{
		// npc
		if (slotType == PVP_SLOT_TYPE.NPC)
		{
			// An index beyond the slot array is ignored silently.
			if (NpcSlots.Length <= index)
				return;
			
			if( data != null )
			{
				NpcSlots[index].SetClassByClassData(data);
				// Key doubles as the occupancy marker: the character's DbId when filled, 0 when
				// empty. Other methods test Key against 0 to find free slots.
				NpcSlots[index].Key = data.DbId;
			}
			else
			{
				NpcSlots[index].ResetSlot();
				NpcSlots[index].Key = 0;
				// The hint shows a 1-based position, so index 0 displays 1.
				NpcSlots[index].SetCenterText( M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, index + 1));
			}			
		}
		// class
		else if (slotType == PagePvpDefenceParty.PVP_SLOT_TYPE.PC_CLASS)
		{
			if( ClassSlots.Length <= index )
				return;
			
			if( data != null )
			{
				ClassSlots[index].SetClassByClassData(data);
				ClassSlots[index].Key = data.DbId;
			}
			else
			{
				ClassSlots[index].ResetSlot();
				ClassSlots[index].Key = 0;
				
				string hintMsg = string.Empty;
				
				// Only indices 0 to 2 have their own hint; any later empty class slot gets an
				// empty string.
				if(index == 0)
				{
					hintMsg = M2Util.OutputString(M2StrID.PARTY_SELECT_CLASS_0, StringType.UI);
				}
				else if(index == 1)
				{
					hintMsg = M2Util.OutputString(M2StrID.PARTY_SELECT_CLASS_1, StringType.UI);
				}
				else if(index == 2)
				{
					hintMsg = M2Util.OutputString(M2StrID.PARTY_SELECT_CLASS_2, StringType.UI);
				}
				
				ClassSlots[index].SetCenterText(hintMsg);
			}
		}
	}
	
	
	/// <summary>
	/// Edits the row chosen by CurrentSelectSlotType, then refreshes the list, buff, power and
	/// indicator from the updated lists.
	/// </summary>
	public void OnClickInvenSlot(GameObject obj)
	{
		if( CurrentSelectSlotType == PVP_SLOT_TYPE.PC_CLASS )
			OnClickClassInvenSlot(obj);
		else
			OnClickNpcInvenSlot(obj);
			
		RecyclingContent.ResetChild();
		
		RefreshDefencePartyBuff();
		RefreshDefenseDeckCombatPower();
		
		UIIndicatorHelper.SafeSetVisible(AutoSettingIndicator, IsAutoSettingEnable());
	}
	
	/// <summary>
	/// Reuses the deck slot press handlers, which show a tooltip only for a key above 0.
	/// </summary>
	public void OnPressInvenSlot(GameObject obj, bool state)
	{
		if( CurrentSelectSlotType == PVP_SLOT_TYPE.PC_CLASS )
			OnPressDefenceClassSlot(obj, state);
		else
			OnPressDefenceNpcSlot(obj, state);
	}
	
	public void OnClickHasNotClassInvenSlot(GameObject obj)
	{
		var slot = obj.GetComponent<UISlot>();
	
		// Here the key is a table class id, not a DbId; the gain page opens only for classes not
		// yet owned.
		int pcClassId = (int)slot.Key;
		if ( !Player.Instance.HasPcClassByClassId(pcClassId) )
		{			
			GUIHelper.ShowGainPcClassPage(pcClassId);
		}
	}
	
	public void OnClickClassInvenSlot(GameObject obj)
	{	
		UISlot slot = obj.GetComponent<UISlot>();		
		if( slot == null )
			return;
		
		// 이미 캐릭터가 배치된 캐릭터 슬롯인 경우 이를 해제하는 구문
		for( int i = 0; i < ClassSlots.Length; ++i )
		{
			// Clicking an inventory class that is already placed removes it, and its emptied slot
			// becomes the selection. This returns before UpdateSelectSlot, so the freed slot stays
			// selected.
			if( ClassSlots[i].Key == slot.Key )
			{
				SetSlotData(PVP_SLOT_TYPE.PC_CLASS, i, null);
				DefenceClassDbIdList[i] = 0;
				
				SelectedSlot.SetSelect(false);
				SelectedSlot = ClassSlots[i];
				SelectedSlot.SetSelect(true);
				return;
			}
		}

		// Places the clicked class into the selected deck slot. The ownership check rejects the
		// appended unowned class ids.
		if( SelectedSlot.Key != slot.Key )
		{
			if( !Player.Instance.HasPcClassByDbId(slot.Key) )
				return;
						
			for( int i = 0; i < ClassSlots.Length; ++i )
			{				
				if( ClassSlots[i] == SelectedSlot )
				{
					M2Client.PcClassData data = Player.Instance.GetPcClassDataByDbId(slot.Key);
					
					SetSlotData(PVP_SLOT_TYPE.PC_CLASS, i, data);
					DefenceClassDbIdList[i] = slot.Key;
					// SelectedSlot now points at the inventory slot, so UpdateSelectSlot below
					// calls SetSelect(false) on it and then moves the selection to the next empty
					// class slot.
					SelectedSlot = slot;
					break;
				}
			}
		}
		else
		{
			// Reached when the selected slot already has the clicked key; a nonzero key clears
			// every class entry that holds it.
			if( SelectedSlot.Key != 0 )
			{
				for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
				{
					if( DefenceClassDbIdList[i] == SelectedSlot.Key)
					{
						 SetSlotData(PVP_SLOT_TYPE.PC_CLASS, i, null);
						 DefenceClassDbIdList[i] = 0;
					}
				}
			}
		}
		
		// Moves the selection to the first empty class slot, or to the last slot when the row is
		// full.
		UpdateSelectSlot(PVP_SLOT_TYPE.PC_CLASS);
	}
	
	public void OnClickNpcInvenSlot(GameObject obj)
	{	
		UISlot slot = obj.GetComponent<UISlot>();		
		if( slot == null )
			return;
		
		// 이미 캐릭터가 배치된 캐릭터 슬롯인 경우 이를 해제하는 구문
		for( int i = 0; i < NpcSlots.Length; ++i )
		{
			if( NpcSlots[i].Key == slot.Key )
			{
				SetSlotData(PVP_SLOT_TYPE.NPC, i, null);
				DefenceNpcDbIdList[i] = 0;
				
				SelectedSlot.SetSelect(false);
				SelectedSlot = NpcSlots[i];
				SelectedSlot.SetSelect(true);
				return;
			}
		}

		// Mirrors the class flow, but instead of an ownership check it refuses any NPC whose group
		// already appears in DefenceNpcDbIdList.
		if( SelectedSlot.Key != slot.Key )
		{
			// 같은 그룹이 있는지 Check -> 같은 그룹이 있다면 세팅이 안되도록!!
			if(Player.Instance.IsEqualNpcGroupByNpcList(slot.Key, DefenceNpcDbIdList))
				return;
				
			for( int i = 0; i < NpcSlots.Length; ++i )
			{				
				if( NpcSlots[i] == SelectedSlot )
				{
					M2Client.NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, slot.Key);
					
					SetSlotData(PVP_SLOT_TYPE.NPC, i, data);
					DefenceNpcDbIdList[i] = slot.Key;
					SelectedSlot = slot;
					break;
				}
			}
		}
		else
		{
			if( SelectedSlot.Key != 0 )
			{
				for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
				{
					if( DefenceNpcDbIdList[i] == SelectedSlot.Key)
					{
						 SetSlotData(PVP_SLOT_TYPE.NPC, i, null);
						 DefenceNpcDbIdList[i] = 0;
					}
				}
			}
		}
		
		// Keeps the selection on the NPC row after the edit.
		UpdateSelectSlot(PVP_SLOT_TYPE.NPC);
	}
	
	public void OnClickDefenceClassSlot(GameObject obj)
	{
		UISlot slot = obj.GetComponent<UISlot>();		
		if( slot == null )
			return;
		
		// Clicking any class deck slot switches the inventory list to classes.
		CurrentSelectSlotType = PVP_SLOT_TYPE.PC_CLASS;
		
		// An empty slot or a different slot is only selected. A second click on the already
		// selected filled slot removes its character.
		if( slot.Key == 0 || SelectedSlot != slot)
		{
			SelectedSlot.SetSelect(false);
			SelectedSlot = slot;
			SelectedSlot.SetSelect(true);
		}
		else if( SelectedSlot == slot)
		{
			// The slot index is not stored on the slot, so it is found by matching the key.
			for( int i = 0; i < ClassSlots.Length; ++i )
			{
				if( ClassSlots[i].Key == slot.Key )
				{
					SetSlotData(CurrentSelectSlotType, i, null);
					DefenceClassDbIdList[i] = 0;
					
					SelectedSlot.SetSelect(false);
					SelectedSlot = ClassSlots[i];
					SelectedSlot.SetSelect(true);
					break;
				}
			}
		}
		
		RecyclingContent.ResetChild();
		
		RefreshDefencePartyBuff();
		RefreshDefenseDeckCombatPower();
		
		UIIndicatorHelper.SafeSetVisible(AutoSettingIndicator, IsAutoSettingEnable());
	}
	
	/// <summary>
	/// Shows the class tooltip on press and hides it on release through state; empty slots show
	/// nothing.
	/// </summary>
	public void OnPressDefenceClassSlot(GameObject obj, bool state)
	{
		UISlot slot = obj.GetComponent<UISlot>();
		if( slot.Key <= 0 )
			return;
		
		M2.UI.OnPress(new M2ToolTip.PcDbIdData(obj, Player.Instance, slot.Key, state));
	}
	
	/// <summary>
	/// Same behaviour as OnClickDefenceClassSlot, applied to the NPC row and DefenceNpcDbIdList.
	/// </summary>
	public void OnClickDefenceNpcSlot(GameObject obj)
	{
		UISlot slot = obj.GetComponent<UISlot>();		
		if( slot == null )
			return;
		
		CurrentSelectSlotType = PVP_SLOT_TYPE.NPC;
		
		if( slot.Key == 0 || SelectedSlot != slot)
		{
			SelectedSlot.SetSelect(false);
			SelectedSlot = slot;
			SelectedSlot.SetSelect(true);
		}
		else if( SelectedSlot == slot)
		{
			for( int i = 0; i < NpcSlots.Length; ++i )
			{
				if( NpcSlots[i].Key == slot.Key )
				{
					SetSlotData(CurrentSelectSlotType, i, null);
					DefenceNpcDbIdList[i] = 0;
					
					SelectedSlot.SetSelect(false);
					SelectedSlot = NpcSlots[i];
					SelectedSlot.SetSelect(true);
					break;
				}
			}
		}
		
		RecyclingContent.ResetChild();
		
		RefreshDefencePartyBuff();
		RefreshDefenseDeckCombatPower();
		
		UIIndicatorHelper.SafeSetVisible(AutoSettingIndicator, IsAutoSettingEnable());
	}
	
	public void OnPressDefenceNpcSlot(GameObject obj, bool state)
	{
		UISlot slot = obj.GetComponent<UISlot>();
		if( slot.Key <= 0 )
			return;
		
		M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, slot.Key, BaseClassEnum.NPC, state));
	}
	
	/// <summary>
	/// Null until Initialze reads it from ContentSort; RefreshList skips sorting while it is null.
	/// </summary>
	private ContentDetailSortType[] NpcSortList;
	/// <summary>
	/// Callback given to ContentSort.Initialze. It stores the new sort order, re-sorts the owned
	/// NPC ids and redraws the list.
	/// </summary>
	public void RefreshSortInvenList(ContentDetailSortType[] sortType)
	{
		NpcSortList = sortType;
		
		NpcDbIdList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, NpcSortList));
		
		RecyclingContent.ResetChild();
	}
	
	private bool CheckFirstPcDbId()
	{
		// The first class slot must be filled; an empty list also fails.
		if( DefenceClassDbIdList.Count <= 0 || DefenceClassDbIdList[0] <= 0 )
		{
			return false;
		}
		return true;
	}
	
	
	/// <summary>
	/// Returns false and shows a dialog when the first class slot is empty or nothing differs from
	/// the saved deck; only true lets OnClickSave send.
	/// </summary>
	bool CheckPartySave()
	{
		// 수비 무리는 0번 Class가 NULL인 경우 개표시 하지 않음
		if( !CheckFirstPcDbId() )
		{				
			SystemDialogData.Create(
				M2Util.OutputString(M2StrID.ERROR_PCDECK_CANNOT_SELECT, StringType.UI), 
				DialogButtonType.ONE_BUTTON).Show();			
			return false;
		}
	
		bool changed = false;
		
		// The saved class row has exactly three fields, and the loop below indexes pcList by slot,
		// so it relies on DefenceClassDbIdList having at most three entries.
		List<long> pcList = new List<long>();
		pcList.Add(Player.Instance.DeckData.PcDbId0);
		pcList.Add(Player.Instance.DeckData.PcDbId1);
		pcList.Add(Player.Instance.DeckData.PcDbId2);
		
		List<long> npcList = Player.Instance.DeckData.GetDeckNpcList();
		
		for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
		{
			if( DefenceClassDbIdList[i] != pcList[i] )
			{
				changed = true;
				break;
			}
		}
		
		// The saved NPC list may be shorter than the slot count. Beyond its end, any nonzero local
		// entry counts as a change; for example, saved [5, 7] against local [5, 7, 9, 0] differs
		// at index 2, while trailing zeros do not.
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
		{
			if( i >= npcList.Count )
			{
				if( DefenceNpcDbIdList[i] > 0 )
				{
					changed = true;
					break;
				}
			}
			else
			{
				if( DefenceNpcDbIdList[i] != npcList[i] )
				{
					changed = true;
					break;
				}
			}
		}

		// 방어덱 편성 정보가 변경되지 않은 경우
		if( !changed )
		{
			SystemDialogData.Create(
				M2Util.OutputString(M2StrID.ERROR_PCDECK_CANNOT_REFRESH, StringType.UI), 
				DialogButtonType.ONE_BUTTON).Show();			
			return false;
		}
		
		return true;
	}
	
	void OnClickSave(GameObject obj)
	{
		if(!CheckPartySave())
			return;

		SendUpdateDeckPacket();
	}
	
	
	
	/* AutoSetting */
	
	public void OnClickAutoSetting(GameObject obj)
	{		
		// 내림차순 제상함.
		List<M2Client.PcClassData> pcList = Player.Instance.PcClassDic.List;
		// Collects owned class DbIds only, so unowned class ids in ClassIdList never reach auto
		// setting.
		List<long> pcDbIdList = new List<long>();
		for(int i = 0; i < pcList.Count; ++i )
		{
			pcDbIdList.Add(pcList[i].DbId);
		}
		
		// 편성 정보 초기화
		for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
			DefenceClassDbIdList[i] = 0;
		
		// Highest attribute-adjusted combat power first, so the strongest classes fill slots from
		// index 0.
		pcDbIdList.Sort(GetPcCombatpowerComparison());
		
		bool flag = false;
		for( int i = 0; i < pcDbIdList.Count; ++i )
		{
			if( i > ClassCount )
				break;
			
			// flag stays true only when no empty slot remains. For example, with five owned
			// classes and three slots, the top three are placed and the fourth ends the loop.
			flag = true;
			for( int j = 0; j < DefenceClassDbIdList.Count; ++j )
			{
				if( DefenceClassDbIdList[j] == 0 )
				{
					flag = false;
					DefenceClassDbIdList[j] = pcDbIdList[i];
					break;
				}
			}
			
			if( flag )
				break;
		}
		
		// 편성 정보 초기화
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
			DefenceNpcDbIdList[i] = 0;
		
		// The NPC entries were just zeroed, so the filter sees only NPCs picked in this call.
		// DefenceClassDbIdList[0] was just refilled, so the healer sub option depends on the
		// strongest class.
		List<long> npcList = GClassHelper.GetNpcPickList(
			GetPickOptionList(),			// 슬롯을 채우기 위한 조건 해당하는 값 가져옴.
			GetPickListFilter, 				// 필터를 걸어 값 가져옴
			GetNpcCombatpowerComparison,		// 내림차순 정렬.
			GetPickSubOptionList() // 필터를 걸어 값 가져옴
		);
		
		// Same fill-until-full scheme as the classes; candidates whose group is already in the row
		// are skipped.
		flag = false;
		for( int i = 0; i < npcList.Count; ++i )
		{
			if(Player.Instance.IsEqualNpcGroupByNpcList(npcList[i], DefenceNpcDbIdList))
				continue;
			
			flag = true;
			for( int j = 0; j < DefenceNpcDbIdList.Count; ++j )
			{
				if( DefenceNpcDbIdList[j] == 0 )
				{
					flag = false;
					DefenceNpcDbIdList[j] = npcList[i];
					break;
				}
			}
			
			if( flag )
				break;
		}		
		
		// One full refresh after both rows change realigns the list and resets the selection to
		// the class row.
		RefreshUI(true);
	}
	
	/// <summary>
	/// Scales combat power by the attribute buff percent against a neutral attribute. For example,
	/// 1000 with a 10 percent buff gives 1000 * 110 / 100 = 1100; integer division truncates.
	/// </summary>
	private int GetReplaceCombatPower(long dbId)
	{
		int percent = 0;
		
		M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(dbId);		
		// 속성 버프 대체 전투력 산정
		percent = GUIHelper.GetAttributeBuffPercent(pcClassData.Attribute, ClassAttribute.NONE);
		
		return (int)pcClassData.CombatPower * (100 + percent) / 100;
	}
	
	private Comparison<long> GetPcCombatpowerComparison()
	{
		// Descending comparator; both powers are recomputed on every comparison.
		return delegate(long x, long y)
		{
			int x_combatpower = GetReplaceCombatPower(x);
			int y_combatpower = GetReplaceCombatPower(y);
			if (x_combatpower > y_combatpower)
			{
				return -1;
			}
			else if (x_combatpower < y_combatpower)
			{
				return 1;
			}
			
			return 0;
		};		
	}
	
	#region Npc Pick Func
	
	///
	/// 자동장착시 장착할 NPC 방식 정의
	///
	public List<GClassHelper.NpcPickOption> GetPickOptionList()
	{       
		 // Returns a single option built by SetNpcPickOptionData.
		 List<GClassHelper.NpcPickOption> result = new List<GClassHelper.NpcPickOption>();

		SetNpcPickOptionData(ref result, true);

		return result;
	}

	///
	/// 자동장착 NPC 선택 조건 추가
	///
	public void SetNpcPickOptionData(ref List<GClassHelper.NpcPickOption> list, bool normalPush)
	{
		// Passes the NPC slot count, DefenceNpcDbIdList.Count, as the option's count.
		list.Add(
			GClassHelper.CreateNpcPickOptionData(
				SkillTargetCondition.ALLY, 		// 모든 값 가져옴.
				-1, 			// 모든 대상자
				DefenceNpcDbIdList.Count, 		// 다음 타겟 수.
				GClassHelper.NPC_PICK_TYPE.NPC				// NPC 가져옴.
			)
		);
	}
	
	///
	/// 기존에 편성된 그룹 대장은 체크하지 않는다.
	///
	public virtual bool GetPickListFilter(List<long> list, long id)
	{
		// Rejects an id already in the deck, or one sharing a break group with the deck or with an
		// id already in list. The dictionary serves as a set of group names, so one NPC per group
		// survives.
		Dictionary<string, bool> buffeDic = new Dictionary<string, bool>();

		//중복된 NPC 제거 : 왼족 va 현재
		if(! IsSettingEnableId(id)) return false;

		// 장착된 NPC들
		for (int i = 0; i < list.Count; ++i)
		{
			var nameStr = GClassHelper.GetNpcBreakGroupName(list[i]);
			buffeDic[nameStr] = true;
		}

		// 필터링할 대상
		var checkName = GClassHelper.GetNpcBreakGroupName(id);
		if (buffeDic.ContainsKey(checkName)) return false;

		return true;
	}

	public bool IsSettingEnableId(long Id)
	{
		// Both a direct duplicate and a group clash disqualify the id.
		if(DefenceNpcDbIdList.Contains(Id)) return false;
		if(! IsSettingEnableIdByBreakGroup(Id)) return false;
		return true;
	}

	public bool IsSettingEnableIdByBreakGroup(long Id)
	{
		string nameStr = GClassHelper.GetNpcBreakGroupName(Id);
		// An NPC with no usable group name is never eligible, so auto setting skips it.
		if (nameStr.IsNullOrEmtpyOrZero()) return false;

		for (int i = 0; i < DefenceNpcDbIdList.Count; ++i)
		{
			for (int j = 0; j < DefenceNpcDbIdList.Count; ++j)
			{
				// Empty slots hold 0 and have no group to compare.
				if (DefenceNpcDbIdList[j] <= 0) continue;

				long Id2 = DefenceNpcDbIdList[j];
				if (GClassHelper.GetNpcBreakGroupName(Id2) == nameStr) return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Same adjustment formula as GetReplaceCombatPower, applied to NPC data.
	/// </summary>
	protected int GetReplaceNpcCombatPower(long dbId)
	{
		int percent = 0;
		
		M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(dbId);		
		// 속성 버프 대체 전투력 산정
		percent = GUIHelper.GetAttributeBuffPercent(npcClassData.Attribute, ClassAttribute.NONE);
		
		return (int)npcClassData.CombatPower * (100 + percent) / 100;
	}

	///
	/// 전투력 정렬
	///
	protected Comparison<long> GetNpcCombatpowerComparison()
	{
		// Descending, mirroring the class comparator, and passed to GClassHelper.GetNpcPickList.
		return delegate(long x, long y)
		{
			int x_combatpower = GetReplaceNpcCombatPower(x);
			int y_combatpower = GetReplaceNpcCombatPower(y);
			if (x_combatpower > y_combatpower)
			{
				return -1;
			}
			else if (x_combatpower < y_combatpower)
			{
				return 1;
			}
			
			return 0;
		};
	}

	///
	/// NPC 자동장착 시 추가로 필터 적용 조건 (ex :  선두에 힐러 타입 설정 x 등의 조건)
	///
	public virtual List<GClassHelper.NpcPickOption> GetPickSubOptionList()
	{
		// Adds a heal NPC option with argument 1 unless the first class slot holds a healer. An
		// empty first slot counts as no healer.
		List<GClassHelper.NpcPickOption> result = new List<GClassHelper.NpcPickOption>();

		//첫번째가 힐러 타입이 아니라면
		bool isHealerFirst = false;
		// 첫번째 pc 가져옴
		if (DefenceClassDbIdList.Count > 0 && DefenceClassDbIdList[0] > 0)
		{
			M2Client.PcClassData firstTarget = Player.Instance.GetPcClassDataByDbId(DefenceClassDbIdList[0]);
			if (firstTarget != null)
			{
				if (firstTarget.Role == ClassRole.HEALER)
					isHealerFirst = true;
			}
		}

		// 첫번째 pc가 힐러가 아닌 경우 힐러 npc 조건 추가
		if (!isHealerFirst) result.Add(GClassHelper.CreateIsHealNpcOption(1));

		return result;
	}

	#endregion
	
	/// <summary>
	/// The indicator is lit when either row has a gap that some unplaced candidate could fill.
	/// </summary>
	public bool IsAutoSettingEnable()
	{
		if(IsAutoSettingEnableByClass())
			return true;
		
		if(IsAutoSettingEnableByNpc())
			return true;
		
		return false;
	}
	
	bool IsAutoSettingEnableByClass()
	{
		// Entries that fail HasPcClassByDbId, such as the appended class ids, are skipped below.
		List<long> pcDbIdList = new List<long>(ClassIdList);
		
		// A full row never lights the indicator, whatever candidates remain.
		bool flag = false;
		for( int i = 0; i < DefenceClassDbIdList.Count; ++i )
		{
			if( DefenceClassDbIdList[i] <= 0 )
			{
				flag = true;
				break;
			}
		}
		
		if( !flag )
			return false;
		
		// True once any owned class is not already in the row.
		for(int i = 0; i < pcDbIdList.Count; ++i )
		{
			if(!Player.Instance.HasPcClassByDbId(pcDbIdList[i]))
				continue;
			
			// 존재하지 않는 Class가 있다면!! -> on
			if (DefenceClassDbIdList.IndexOf(pcDbIdList[i]) < 0)
			{
				return true;
			}
		}
		
		return false;
	}
	
	bool IsAutoSettingEnableByNpc()
	{
		// An NPC counts as a candidate only if its group is absent from the row and it is not
		// placed.
		List<long> npcDbIdList = new List<long>(NpcDbIdList);		// 정렬된 Npc DB ID
		
		// 편성 완료 조건
		bool flag = false;
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
		{
			if( DefenceNpcDbIdList[i] <= 0 )
			{
				flag = true;
				break;
			}
		}
		
		if( !flag )
			return false;
		
		for(int i = 0; i < npcDbIdList.Count; ++i )
		{
			if( Player.Instance.IsEqualNpcGroupByNpcList(npcDbIdList[i], DefenceNpcDbIdList) )
				continue;
			
			// 존재하지 않는 Class가 있다면!! -> on
			if (DefenceNpcDbIdList.IndexOf(npcDbIdList[i]) < 0)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/* Packet */
	
	/// <summary>
	/// 방어덱 편성 변경 요청
	/// </summary>
	private void SendUpdateDeckPacket()
	{
		// Classes are sent by position with zeros kept, while NPC zeros are removed. For example,
		// NPC entries [5, 0, 7, 0] are sent as [5, 7]; the first three class entries must exist.
		List<long> NpcIdList = new List<long>();
		
        CGUpdateDeckReqPacket packet = new CGUpdateDeckReqPacket();
		
		packet.PcDbId0 = DefenceClassDbIdList[0];
		packet.PcDbId1 = DefenceClassDbIdList[1];
		packet.PcDbId2 = DefenceClassDbIdList[2];
		
		for( int i = 0; i < DefenceNpcDbIdList.Count; ++i )
		{
			if( DefenceNpcDbIdList[i] > 0 )
				NpcIdList.Add(DefenceNpcDbIdList[i]);
		}
		
		packet.NpcIdList = NpcIdList;
		
		// The answer arrives through HandlePacket.
		GGameServer.Instance.Send(
			packet,
			HandlePacket
		);
	}
	
	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket multiPacket = (GCRequestAnsPacket) recvedPacket.RecvedPacket;
		// The answer may bundle several results; only the deck update result is acted on, and
		// others are ignored.
		foreach(PacketBase packet in multiPacket.ResultList)
		{
			switch (packet.PacketId)
			{
			case (int) CGPacketId.GC_UpdateDeckAnsPacketId:
				UpdateDeckAnsPacketHandler(packet);
				break;
			}
		}		
	}
	
	/// <summary>
	/// 방어덱 편성 변경 응답
	/// </summary>
	/// <param name="packetBase">Packet base.</param>
	private void UpdateDeckAnsPacketHandler(PacketBase packetBase)
	{
		// The local lists are left as edited in both cases, so a failed save can be retried
		// without re-editing.
		GCUpdateDeckAnsPacket packet = (GCUpdateDeckAnsPacket)packetBase;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SystemDialogData.Create(
				M2Util.OutputString(M2StrID.SUCCESS_PVPDECK_CHANGE, StringType.UI), 
				DialogButtonType.ONE_BUTTON).Show();
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(
				packet.ErrorCode);
		}
	}

	/// <summary>
	/// PC Class 영입 응답
	/// </summary>
	/// <param name="packetBase">Packet base.</param>
	private void AcquirePcClassAnsPacketHandler(PacketBase packetBase)
	{	
		// On success the purchase page is closed. The refresh waits for the acquisition cutscene
		// when this page is on top, and runs at once otherwise.
		GCAcquirePcClassAnsPacket packet = (GCAcquirePcClassAnsPacket)packetBase;
		if ( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			// 구매 페이지는 무조건 꺼준다.
			M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
			
			if ( M2.UI.GetCurrentAdditivePageKind() == GetPageKind() )
			{		
				CutSceneClassAcquire.CutSceneData cutsceneData = new CutSceneClassAcquire.CutSceneData(
					()=>
					{
						// RefreshPcList reloads the class row from the player's saved deck, so
						// unsaved class edits are lost while NPC edits are kept.
						RefreshPcList();
						
						ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, true, RefreshSortInvenList);
						NpcSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
						
						PartyBuffInfo.Initalize(0, StageType.PVP3_ASYNC);
						
						RefreshUI(false);
					},
					packet.PcClassData.ClassId,
					Vector3.zero);				
				
				NotifyMgr.Instance.AddNotifyData(cutsceneData);
				// Plays the queued cutscene now instead of waiting for the notification queue.
				NotifyMgr.Instance.UpdateImmedeately();
			}
			else
			{
				RefreshPcList();

				ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, true, RefreshSortInvenList);
				NpcSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
				
				PartyBuffInfo.Initalize(0, StageType.PVP3_ASYNC);
				RefreshUI(false);
			}
		}
	}

	private void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
	{
		GCCheckHonorTitleExpireAnsPacket packet = (GCCheckHonorTitleExpireAnsPacket)recvedPacket;
		// Refreshes only on success, which also moves the selection back to the class row.
		if(packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			RefreshUI(true);
		}
	}
	
	private void HonorTitleNotifyPacketHandler(PacketBase recvedPacket)
	{
		// Refreshes on every notification, whatever the packet holds.
		GCHonorTitleNotifyPacket packet = (GCHonorTitleNotifyPacket)recvedPacket;						
		RefreshUI(true);
	}
}
