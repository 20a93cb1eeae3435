/*
 * One toggleable row in the list of auto-battle stop conditions. Initialze labels the row from its
 * end type and hides it when the type is unknown. Rows whose change flag is false are forced on,
 * drawn with a half-transparent check, and ignore clicks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIAutoBattleEndTypeSlot : MonoBehaviour
{
	public UIEventListener Listener;
	public UILabel TypeName;
	public UISprite CheckImg;

	[NonSerialized]
	public GBattleZoneHelper.AUTO_BATTLE_END_TYPE EndType;
	[NonSerialized]
	public bool AutoBattleEndTypeCheck = false;
	[NonSerialized]
	public bool AutoBattleEndTypeCheckChangeEnable = false;	
	
	void Awake()
	{
		Listener.onClick = OnClickSlot;
	}
	
	public void ResetUI()
	{
		AutoBattleEndTypeCheck = false;
		CheckImg.SafeSetActive(false);
		CheckImg.alpha = 1;
	}
	
	/// <summary>
	/// checkEnable sets the initial check state, while data.Value decides whether the user may
	/// toggle the row.
	/// </summary>
	public void Initialze(KeyValuePair<GBattleZoneHelper.AUTO_BATTLE_END_TYPE, bool> data, bool checkEnable = true)
	{
		AutoBattleEndTypeCheck = checkEnable;
		CheckImg.SafeSetActive(AutoBattleEndTypeCheck);		
		
		EndType = data.Key;
		AutoBattleEndTypeCheckChangeEnable = data.Value;
		
		switch (EndType)
		{
		case GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT:
			TypeName.text = M2Util.OutputString(M2StrID.AUTO_BATTLE_END_TYPE_BATTLE_DEFEAT);
			break;			
		case GBattleZoneHelper.AUTO_BATTLE_END_TYPE.ASSET_FULL:
			TypeName.text = M2Util.OutputString(M2StrID.AUTO_BATTLE_END_TYPE_ASSET_FULL);
			break;
		case GBattleZoneHelper.AUTO_BATTLE_END_TYPE.CHARACTER_MAX_LEVEL:
			TypeName.text = M2Util.OutputString(M2StrID.AUTO_BATTLE_END_TYPE_CHARACTER_MAX_LEVEL);
			break;
		case GBattleZoneHelper.AUTO_BATTLE_END_TYPE.INVENTORY_FULL:
			TypeName.text = M2Util.OutputString(M2StrID.AUTO_BATTLE_END_TYPE_INVENTORY_FULL);
			break;
		case GBattleZoneHelper.AUTO_BATTLE_END_TYPE.DEAD_NPC:
			TypeName.text = M2Util.OutputString(M2StrID.AUTO_BATTLE_END_TYPE_DEAD_NPC);
			break;
		// Unlisted end types deactivate the whole row.
		default:
			gameObject.SafeSetActive(false);
			break;
		}		

		// 자동전투 중단 Force On
		if (AutoBattleEndTypeCheckChangeEnable == false)
		{
			// Forced rows end up checked whatever checkEnable said; the 0.5 alpha marks the check
			// as fixed, and ResetUI restores full alpha.
			AutoBattleEndTypeCheck = true;
			CheckImg.alpha = 0.5f;
			CheckImg.SafeSetActive(true);
		}	
	}

	public void OnClickSlot( GameObject obj )
	{
		// Locked rows keep their state.
		if (AutoBattleEndTypeCheckChangeEnable == false)
		{
			return;
		}		

		AutoBattleEndTypeCheck = !AutoBattleEndTypeCheck;
		CheckImg.SafeSetActive(AutoBattleEndTypeCheck);		
	}
}
