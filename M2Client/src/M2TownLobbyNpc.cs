/*
 * Town NPC used in the lobby, with lobby NPC animations, a display index and a height offset taken
 * from a gauge value.
 */
using System;
using UnityEngine;

public class M2TownLobbyNpc : M2TownNpc
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.TownLobbyNpc;
		}
	}

	public override void SetCombatType(SytaVia.CombatType combatType)
	{
		this.CombatType = combatType;
		base.AnimSystem.InitAnimationControllerUI(this.BasicForm, combatType, CharacterAnimationType.LOBBY_NPC);
		base.UpdateHeight();
	}

	public int ShowIndex { get; private set; }

	public void SetShowIndex(int index)
	{
		this.ShowIndex = index;
	}

	public void SetGaugeUpper(int gaugeUpper)
	{
		// The gauge value is in hundredths, so 150 gives an offset of 1.5.
		this.mHeightOffset = (float)gaugeUpper * 0.01f;
	}

	public void StartLobbyAnimation()
	{
		base.PartsSystem.HideWeapons();
		base.AnimSystem.StartUIIdle();
	}
}
