/*
 * One row of a recycling scroll list in the party setup screen: it takes a starting content index
 * and fills its pooled slots with consecutive entries. Content is the owned list
 * `PartySettingCharList.PartySettingCharList` followed by `PartySettingNoneCharList`, and the list
 * type picks the fill routine (player class, class not owned, or NPC). Slots are pooled lazily on
 * first access to `Slots` and returned to the pool when the row is disabled.
 * `PartySettingCharList` must be assigned before `UpdateWrapContent` runs, since every fill reads
 * selection state and click handlers from it.
 */
using UnityEngine;
using System;
using M2Client;

public class UIPartySettingCharBundle : UIRecyclingUpdater,IUseUIPool
{
	 UISlot[] mSlots;
	/// <summary>
	/// Accessing this property builds the pool whenever `mSlots` is empty, so callers never see an
	/// empty array after a `FreePool`.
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
		// One pooled slot per item on a line, so the row holds exactly `ItemCountPerLine` slots,
		// spaced 90 units on both axes.
		int Line = Content.ItemCountPerLine;
		int SlotGab = 90;
		int PositionCenter = 1;
		UIMgr.Instance.SetPools(ref mSlots, this, transform,Line,SetSlotsPostProcess);
		GUIHelper.SetPositionSlot(SlotGab, SlotGab, Line, PositionCenter,mSlots, false );
	}
	
	private void SetSlotsPostProcess( UISlot slot, int index )
	{
		// Adds a drag-scroll component to each slot so that dragging on a slot still scrolls the
		// surrounding list.
		slot.SafeGetComponent<UIDragScrollView>();
	}
	public void FreePool()
	{		
		UIMgr.FreePools(ref mSlots,null );
	}	
	///////////////////////////////////////////////
	
	void OnDisable()
	{
		// Because `Slots` re-pools when empty, a row that is disabled and later reused rebuilds
		// its slots on the next update.
		FreePool();
	}
	///////////////////////////////////////////////
	public UIPartySettingCharList PartySettingCharList;
	
	/// <summary>
	/// Valid indices cover the owned list and then the not-owned list: with 5 owned and 3 not
	/// owned, indices 0 to 7 exist.
	/// </summary>
	public override bool IsExistenceContent( int index )
	{
		if( null != PartySettingCharList )
		{
			if( index >= 0 && index < PartySettingCharList.PartySettingCharList.Count + PartySettingCharList.PartySettingNoneCharList.Count )
				return true;
		}
		return false;
	}		
	
	/// <summary>
	/// `index` is the row's first content index, and slot `i` shows entry `index + i`.
	/// </summary>
	public override void UpdateWrapContent( int index )
	{		
		if( IsExistenceContent( index ) )
		{
			gameObject.SetActive( true );						
			for( int i = 0; i < Slots.Length ; i ++ )
			{
				int contIndex = index + i;
				if( IsExistenceContent( contIndex ) )
				{
					Slots[i].gameObject.SetActive( true );			
					// Handlers are reassigned on every update because `SetPartySettingNonePcClass`
					// overwrites them for locked slots; a recycled slot would otherwise keep the
					// locked handler.
					Slots[i].Listener.onClick = PartySettingCharList.OnClickSelectChar;	
					Slots[i].Listener.onPress = PartySettingCharList.OnPressSelectChar;	
					// Re-enable the button and drop any guide info, since a recycled slot may have
					// last shown a class that was not acquired.
					GUIHelper.UpdateButtonEnable( Slots[i].GetComponent<UIEventListener>(), true, true );		
					UIGuideInfo.RemoveGuideInfo( Slots[i].gameObject );	
					switch( PartySettingCharList.PartySettingCharListType )
					{
					case UIPartySettingCharList.CHAR_LIST_TYPE.PC_CLASS:
					case UIPartySettingCharList.CHAR_LIST_TYPE.TEAM_PVP:
						// Indices past the owned list map into the not-owned list: with 5 owned,
						// `contIndex` 6 becomes not-owned entry 1.
						if( PartySettingCharList.PartySettingCharList.Count <= contIndex )
						{
							int Indexing = contIndex - PartySettingCharList.PartySettingCharList.Count;
							SetPartySettingNonePcClass( Slots[i],PartySettingCharList.PartySettingNoneCharList[Indexing] );	
						}
						else
						{
							SetPartySettingPc( Slots[i],PartySettingCharList.PartySettingCharList[contIndex] );	
						}
						break;
					case UIPartySettingCharList.CHAR_LIST_TYPE.NPC:
						SetPartySettingNpc( Slots[i],PartySettingCharList.PartySettingCharList[contIndex] );	
						break;
					case UIPartySettingCharList.CHAR_LIST_TYPE.NPC_DISPATCH:
						SetPartySettingNpc( Slots[i],PartySettingCharList.PartySettingCharList[contIndex] );	
						break;
					case UIPartySettingCharList.CHAR_LIST_TYPE.WORLD_BOSS_NPC:
						SetPartySettingNpc( Slots[i],PartySettingCharList.PartySettingCharList[contIndex] );	
						break;
					}
				}
				else
				{
					// Slots beyond the content are hidden and keyed 0 so they carry no stale
					// entry.
					Slots[i].gameObject.SetActive( false );
					Slots[i].ResetSlot( );
					Slots[i].Key = 0;
				}
			}								
		}
		else
		{
			// The whole row is out of range, so hide it and clear every slot.
			this.gameObject.SetActive(false);
			for( int i = 0; i < Slots.Length ; i ++ )
			{
				Slots[i].Key = 0;
				Slots[i].ResetSlot( );
			}		
		}
	}				
				
	/// <summary>
	/// If the class is owned, it shows as selectable, and a selected class gets a formation label
	/// from its position in `SelectCharList`. If it is not owned, it shows locked and dimmed, with
	/// its button disabled and a not-acquired guide attached.
	/// </summary>
	public void SetPartySettingPc( UISlot slot, long key )
	{		
		slot.ResetSlot( );
		slot.Key = key;
		if( Player.Instance.HasPcClassByDbId( key ) )
		{			
			M2Client.PcClassData pcData = Player.Instance.GetPcClassDataByDbId( key );		
			slot.SetClassByClassData( pcData );			
			if( PartySettingCharList.SelectCharList.Contains( key ) )
			{
				slot.SetSelect( true );
				int index = PartySettingCharList.SelectCharList.IndexOf( key );
				// The position is zero-based, so the first selected class uses
				// `CODE_CHARACTER_FORMATION_0`.
				string format = string.Format("CODE_CHARACTER_FORMATION_{0}",index);
				slot.SetCenterText( M2Util.OutputString( format, StringType.UI ) );
			}
			else
			{
				slot.SetDimmed( false );
				slot.SetSelect( false );
			}
		}
		else
		{
			// The class is not owned, so the DB id is converted to a class id to draw its class
			// icon in the player's faction attribute.
			int ClassId = Player.Instance.ConvertPcClassDbIdToClassId( key );
			
			slot.SetClassByPcClassId( ClassId, GClassHelper.GetPcClassAttributeByFaction( Player.Instance.Faction ) );
			slot.SetLock( true );
			slot.SetDimmed( true );
			GUIHelper.UpdateButtonEnable( slot.GetComponent<UIEventListener>(), false, true );
			UIGuideInfo.SetGuideInfo( slot.gameObject, UIGuideKind.ICONLIST_PC_CLASS_NOT_ACQUIRE, ClassId );	
		}
	}
	
	/// <summary>
	/// A class the player lacks is shown locked and dimmed; clicking it goes to
	/// `OnClickSelectNonePcClass` and pressing does nothing. If the class is owned after all, the
	/// slot stays reset with only its key set.
	/// </summary>
	public void SetPartySettingNonePcClass( UISlot slot, int key )
	{	
		slot.ResetSlot( );
		slot.Key = key;
		if( false == Player.Instance.HasPcClassByClassId(key) )
		{
			slot.SetClassByPcClassId( key, GClassHelper.GetPcClassAttributeByFaction( Player.Instance.Faction ) );
			slot.SetLock( true );
			slot.SetDimmed( true );
			slot.Listener.onClick = PartySettingCharList.OnClickSelectNonePcClass;
			slot.Listener.onPress = null;
			if( GClassHelper.IsAcquireablePcClass( key ) )
			{
				slot.SetCenterText( M2Util.OutputString( M2StrID.COMMON_TEXT_ACQUIREABLE, StringType.UI ) );
			}
		}
	}
	
	/// <summary>
	/// Only NPCs the player owns are drawn. An NPC that is dead in the abyssal tower, out on
	/// dispatch, or dead in a world boss fight is shown at level 0, dimmed and dead. Any other NPC
	/// shows its 1-based pick number if selected, or is dimmed when the currently selected info
	/// slot rejects it.
	/// </summary>
	public void SetPartySettingNpc( UISlot slot, long key )
	{	
		slot.ResetSlot( );
		slot.Key = key;
		if( Player.Instance.HasNpc(key) )
		{
			M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData( key );		
			NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByID( npcData.ClassId );
			slot.SetClassByClassData( npcData );		
			
			if( PartySettingCharList.PartyStageType == SytaVia.StageType.BATTLE_ABYSSAL_TOWER && Player.Instance.AbyssalTowerData.IsDeadNpc(key) == true)
			{
				slot.SetLabelLevel( 0, true );
				slot.SetDimmed(true);
				slot.SetDeath( true );                    
			}
			else if( PartySettingCharList.PartyStageType == SytaVia.StageType.NPC_DISPATCH && 
				true == Player.Instance.IsDispatchingNpc(key))
			{
				slot.SetLabelLevel( 0, true );
				slot.SetDimmed(true);
				slot.SetDeath( true );
				slot.SetCenterText(M2Util.OutputString(M2StrID.STAGE_DISPATCHING_LABEL, StringType.UI));
			}
			else if( PartySettingCharList.PartyStageType == SytaVia.StageType.WORLDBOSS &&
		        true == Player.Instance.IsWorldBossDeadNpc(key))
			{
				slot.SetLabelLevel( 0, true );
				slot.SetDimmed(true);
				slot.SetDeath(true);
			}
            else
			{			
				slot.SetDeath( false );
				int index = PartySettingCharList.SelectCharList.IndexOf( key );
				bool select = index > -1;
				slot.SetSelect( select );
				// The info slot currently being edited decides whether this NPC may go into that
				// position.
				int curSLotIndex = PartySettingCharList.SelectPartySettingInfoSlot.SelectSlotIndex;
				if( select )
				{	
					slot.SetDimmed(false);
					slot.SetCenterText( M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, index + 1) );
				}
				else if( false == PartySettingCharList.SelectPartySettingInfoSlot.IsSettingEnableId(curSLotIndex, key) )
				{
					slot.SetDimmed(true);
					slot.SetCenterText(M2Util.OutputString( M2StrID.PARTY_NOT_SELECT_EQUAL_GROUP_NPC, StringType.UI));
				}
				else
				{					
					slot.SetDimmed(false);
				}
			}			
		}
	}
}
