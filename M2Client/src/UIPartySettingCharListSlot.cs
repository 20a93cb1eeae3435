/*
 * Abstract base for one party-formation panel whose slots hold chosen character ids.
 * `InfoSelectList` keeps one id per open slot, with 0 meaning empty. `SetAutoSet` fills it from a
 * caller list or from the subclass's `GetAutoSetList`, then reports whether it changed since the
 * last snapshot in `LastInfoSelectList`. Clicks move the selected slot index and raise the select
 * or remove callbacks given to `SetInitData`; presses open tooltips. `SetInitData` and
 * `SetSlotEnable` must run before auto-setting, because `SetInfoSelectListBySlotIndex` writes into
 * existing positions of `InfoSelectList` and never appends. Break-group checks look at every
 * active panel of the owning page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using M2;
using M2Client;

public abstract class UIPartySettingCharListSlot : UIPartySettingInfoSlot , IUseUIPool
{	
	UISlot[] mSlots;
	/// <summary>
	/// The pool is built lazily from `SlotList` whenever `mSlots` is empty.
	/// </summary>
	public UISlot[] Slots	
	{
		get 
		{
			if( mSlots.IsEmpty() )
			{
				SetPool();
			}
			return mSlots;
		}
	}
	
	public void SetPool()
	{
		UIMgr.Instance.SetPools(ref mSlots, this, SlotList,SetSlotsPostProcess );
	}
	
	private void SetSlotsPostProcess( UISlot slot, int index )
	{
		slot.SafeGetComponent<UIDragScrollView>();
	}
	public void FreePool()
	{		
		UIMgr.FreePools(ref mSlots,null );
	}	
	///////////////////////////////////////////////
	
	void OnDisable()
	{
    	// Disabling drops the pool and the callbacks, so `SetInitData` has to run again before
    	// clicks raise anything.
    	FreePool();
        ResetData();
	}
	///////////////////////////////////////////////
	public GameObject[] SlotList;
		
	[NonSerialized]
	public int OpenSlotCount = 0;
	protected int LimitSlotCount = 0;

	[NonSerialized]
	public int SelectSlotIndex = -1;
	[NonSerialized]
	public List<long> InfoSelectList = new List<long> ();	
	[NonSerialized]
	public List<long> LastInfoSelectList = new List<long> ();	
	
	protected Action<UIPartySettingCharListSlot> SelectSlotAction;
	protected Action<long, UIPartySettingCharListSlot> RemoveSlotAction;

	public virtual void ResetData()
	{
		OpenSlotCount = 0;
		LimitSlotCount = 0;
		SelectSlotIndex = -1;
		SelectSlotAction = null;
		RemoveSlotAction = null;
        InfoSelectList.Clear();
	}
    public override void Initalize( int stageId, SytaVia.StageType stageType, SytaVia.ClassAttribute stageBossAttribute = SytaVia.ClassAttribute.NONE )
	{
        SetStageInitData( stageId, stageType, stageBossAttribute );
	}
    public abstract void Initalize(int stageId, SytaVia.StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<long, UIPartySettingCharListSlot> removeSlotAction, SytaVia.ClassAttribute stageBossAttribute = SytaVia.ClassAttribute.NONE);
    /// <summary>
    /// Calls the three-argument virtual `Initalize`, then caps slots at the `SlotList` length and
    /// stores the callbacks.
    /// </summary>
    public void SetInitData(int stageId, SytaVia.StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<long, UIPartySettingCharListSlot> removeSlotAction, SytaVia.ClassAttribute stageBossAttribute = SytaVia.ClassAttribute.NONE)
	{
		Initalize( stageId, stageType, stageBossAttribute); 
		LimitSlotCount = SlotList.Length;
		SelectSlotAction = selectSlotAction;
		RemoveSlotAction = removeSlotAction;
	}
	
	public abstract System.Collections.Generic.List<long> PushSelectCharListId( long key );
	public abstract System.Collections.Generic.List<long> RemoveSelectCharListId( long key );
	public virtual bool IsPushEnableId( long Id, int selectIndex = -1)
	{
		return true;
	}
	
	/// <summary>
	/// Adds one zero per open slot, capped by `Slots.Length`: `OpenSlotCount` 3 with 5 slots gives
	/// [0,0,0], and 7 with 5 slots gives five zeros.
	/// </summary>
	public virtual void SetSlotEnable()
	{
		InfoSelectList.Clear();
		for( int i =0; i < Slots.Length; i++ )
		{
			if( i+1 <= OpenSlotCount)
			{
				InfoSelectList.Add( 0 );
			}
		}
	}
	
	public void SaveLastInfoSelectList()
	{
		LastInfoSelectList.Clear();
		for( int i = 0; i < InfoSelectList.Count ;i++ )
		{
			LastInfoSelectList.Add( InfoSelectList[i] );
		}
	}
	
	/// <summary>
	/// Returns true when any position present in both lists holds a different id; extra entries in
	/// either list are ignored. For example, last [1,2] and current [1,3] returns true, while last
	/// [1,2] and current [1,2,9] returns false. It always re-snapshots, so a second call with no
	/// change returns false.
	/// </summary>
	public bool IsEqualSelectList()
	{
		bool ret = false;
		for( int i = 0 ; i < LastInfoSelectList.Count ; i++ )
		{
			if( InfoSelectList.Count <= i )
				break;
			if( LastInfoSelectList[i] != InfoSelectList[i])
			{
				ret = true;
				break;
			}
		}
		SaveLastInfoSelectList();
		return ret;
	}
	
	public abstract void RefreshCharListSlot();
	
	protected abstract System.Collections.Generic.List<long> GetAutoSetList();
	
	/// <summary>
	/// Puts the first id from `list` that passes `IsPushEnableId` and is not already chosen into
	/// `slotIndex`, then removes it from `list` so later slots cannot take it. If none qualifies,
	/// the slot is left unchanged.
	/// </summary>
	public void SetInfoSelectListBySlotIndex( ref System.Collections.Generic.List<long> list, int slotIndex)
	{
		for( int i = 0; i < list.Count; i++ )
		{
			if( true == IsPushEnableId( list[i], slotIndex ) )
			{
				if( InfoSelectList.Contains( list[i] ) == true)
				{
					continue;
				}
				InfoSelectList[slotIndex] = list[i];
				list.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// With `fullAuto`, every position is refilled from the auto list and `setList` is ignored.
	/// Otherwise ids from `setList` are copied by position when `IsSettingEnableId` accepts them,
	/// and then, if `emptyFill` is set, zero positions are filled from the auto list. Returns the
	/// change flag from `IsEqualSelectList`.
	/// </summary>
	public bool SetAutoSet( System.Collections.Generic.List<long> setList, bool emptyFill, bool fullAuto)
	{
		System.Collections.Generic.List<long> AutoList = GetAutoSetList();	
		// 전부
		if( fullAuto )
        {
            for (int i = 0; i < InfoSelectList.Count; i++)
            {
                SetInfoSelectListBySlotIndex(ref AutoList, i);
            }
	    }
		else 
		{
			if( null != setList)
			{	
				for( int i = 0; i < setList.Count; i++ )
				{
					if( true == IsSettingEnableId( i, setList[i] ) )
					{							
						
						// SLOT에 선택할수 있는 최대 카운트를 넘어서는 경우
						if( InfoSelectList.Count <= i )
							break;
						InfoSelectList[i] = setList[i];
					}
					else
					{										
						// A rejected id is zeroed in the caller's own list, which the caller can
						// then see.
						setList[i] = 0;
					}
				}
			}
			
			if( emptyFill )
            {
				for( int i = 0 ; i < InfoSelectList.Count; i++ )
				{
					if( InfoSelectList[i] == 0 )
					{
                        SetInfoSelectListBySlotIndex(ref AutoList, i);
					}
				}	
			}
		}
		// Slots are redrawn before the comparison re-snapshots the selection.
		RefreshCharListSlot( );
		return IsEqualSelectList( );
    }
    public abstract int GetCombatPower();
    public virtual bool IsSelectCharList( )
	{
		return true;
	}
	
	public virtual bool IsAutoPartySettingEnable()
	{
		return false;
	}
	
	public virtual System.Collections.Generic.List<long> GetInfoSelectList( )
	{
		return InfoSelectList;
	}
		
	//////////////////////////////////////////////////////////////////////////////
	// Button Event
	/////////////////////////////////////////////////////////////////////////////
	
	protected virtual void OnClickSlot( GameObject obj )
    {
		// Objects without a `UISlot` are ignored.
		UISlot slot = obj.GetComponent<UISlot>();
		if( null == slot)
		{
			return;
		}	
		int slotIndex = -1;
        for (int i = 0; i < Slots.Length; i++)
        {
            if (slot == Slots[i])
            {
                slotIndex = i;
                break;
            }
        }
		// The first click selects a slot. Clicking the already selected slot asks to remove its
		// key and keeps the selection. Clicking another slot moves the selection there.
		if( SelectSlotIndex <= -1 )
		{
			SelectSlotIndex = slotIndex;
			if( null != SelectSlotAction)
			{							
				SelectSlotAction( this );
			}
		}
		else
		{
			if( slotIndex == SelectSlotIndex )
			{		
				if( null != RemoveSlotAction)
				{	
					RemoveSlotAction( slot.Key, this );
				}
			}
			else
			{
				SelectSlotIndex = slotIndex;
				if( null != SelectSlotAction)
				{		
					SelectSlotAction(  this );
				}
			}
		}
		RefreshSelectSlot();
	}
	
	protected virtual void OnPressSlot( GameObject obj, bool state)
    {
		UISlot slot = obj.GetComponent<UISlot>();
        // Empty slots, with a key of 0 or less, show no tooltip.
        M2Int64 Key = slot.Key;
        if (Key <= 0)
        {
            return;
        }
		switch( SlotType )
        {
            case PagePartySetting.INFO_SLOT_TYPE.PC_CLASS:
                M2ToolTip.PcDbIdData pcPressData = new M2ToolTip.PcDbIdData(obj, Player.Instance, Key, state);
                M2.UI.OnPress( pcPressData );
                break;
            case PagePartySetting.INFO_SLOT_TYPE.NPC:
            case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
            case PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC:
                M2ToolTip.NpcDbIdData npcPressData = new M2ToolTip.NpcDbIdData(obj, Player.Instance, Key, BaseClassEnum.NPC, state);
                M2.UI.OnPress( npcPressData );						
                break;
            // Guild NPC panels show no tooltip on press.
            case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
            case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
                break;
        }
	}
	
	public virtual void CharListInfoSlotDisable( )
	{
		SelectSlotIndex = -1;
		RefreshSelectSlot();
	}
	
	public virtual void RefreshSelectSlot()
    {
		for( int i = 0 ; i < Slots.Length ; i++)
        {
            // Only the selected index is highlighted; -1 clears every slot.
            Slots[i].SetSelect(SelectSlotIndex > -1 ? SelectSlotIndex == i : false );
        }
	}
	
	/// <summary>
	/// Clicks the first empty position, or slot 0 if none is empty. Because this goes through
	/// `OnClickSlot`, the callbacks fire, and if that slot was already selected, removal is
	/// requested.
	/// </summary>
	public virtual void SetFirstSelectSlot( )
	{
		int openSlotIndex = 0;
		for( int i = 0; i < InfoSelectList.Count; i ++ )
		{
			if( InfoSelectList[i] == 0 )
			{
				openSlotIndex = i;
				break;
			}
		}
		OnClickSlot( Slots[openSlotIndex].gameObject );
	}
	
	public virtual System.Collections.Generic.List<long> GetSaveSlotList()
	{
		return new System.Collections.Generic.List<long>();
	}
	
	public virtual bool IsSettingEnableId(long Id)
	{
		return true;
	}
	public virtual bool IsSettingEnableId(int slotIndex, long Id)
	{
		return true;
	}
	/// <summary>
	/// Returns false when the id has no break group, or when any positive id chosen in an active
	/// panel of an NPC or guild NPC type shares that group. This includes this panel itself when it
	/// is active.
	/// </summary>
	public bool IsSettingEnableIdByBreakGroup( long Id )
	{		
			System.Collections.Generic.Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingCharListSlot>.Enumerator result = mPagePartySetting.CharListInfoSlotDic.GetEnumerator( );		
			System.Collections.Generic.List<UIPartySettingCharListSlot> activePagePartySetting = new System.Collections.Generic.List<UIPartySettingCharListSlot>( );		
			while (result.MoveNext( )) {
				if (result.Current.Value.gameObject.activeSelf) {
					activePagePartySetting.Add (result.Current.Value);
				}
			}
			// Panels are checked in ascending `SlotType` order.
			activePagePartySetting.Sort( (x, y) => x.SlotType < y.SlotType ? -1: x.SlotType == y.SlotType ? 0:1 );		
			// Id로 breakgroup알아오기
			string breakGroupName = System.String.Empty;
			switch( SlotType )
			{
				case PagePartySetting.INFO_SLOT_TYPE.NPC:
                case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
                case PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC:
					breakGroupName = GClassHelper.GetNpcBreakGroupName( Id );			
					break;
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
			        breakGroupName = Player.Instance.GetGuildShareNpcBreakGroupName(Id);
                    break;
            }
			
			if( breakGroupName.IsNullOrEmtpyOrZero( ) )
			{
				return false;
			}	
        
		
		// 나머지 Npc 파티셋팅 슬롯에서 현재 Id로 찾은 breakgroup과 겹치는지
			for( int i = 0 ; i < activePagePartySetting.Count ; i ++ )
			{	
				if( 
                    activePagePartySetting[i].SlotType == PagePartySetting.INFO_SLOT_TYPE.NPC ||
                    activePagePartySetting[i].SlotType == PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH ||
                    activePagePartySetting[i].SlotType == PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC)
				{					
					
					for( int j = 0 ; j < activePagePartySetting[i].InfoSelectList.Count ; j ++ )
					{
						// Empty positions (0 or below) have no group to compare.
						if( 0 >= activePagePartySetting[i].InfoSelectList[j] )
						{
							continue;
						}
						long checkId = activePagePartySetting[i].InfoSelectList[j];					
						if(  GClassHelper.GetNpcBreakGroupName( checkId ) == breakGroupName )
						{
							return false;
						}
					}				
				}
                else if(activePagePartySetting[i].SlotType == PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC ||
                    activePagePartySetting[i].SlotType == PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH )
                {
                    for (int j = 0; j < activePagePartySetting[i].InfoSelectList.Count; j++)
                    {
                        if (0 >= activePagePartySetting[i].InfoSelectList[j])
                        {
                            continue;
                        }
                        long checkId = activePagePartySetting[i].InfoSelectList[j];
                        if (Player.Instance.GetGuildShareNpcBreakGroupName(checkId) == breakGroupName )
                        {
                            return false;
                        }
					}
				}
			}			
			return true;
    }
}
