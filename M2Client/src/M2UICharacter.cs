/*
 * Character model for UI screens: no collider or navigation agent, UI animation controller, and
 * equipment built from a class ID and four model item IDs.
 */
using System;
using M2;

public class M2UICharacter : M2CharacterBase
{
	public override M2ObjectType Type
	{
		get
		{
			return M2ObjectType.UICharacter;
		}
	}

	public override void InitComponent()
	{
		base.InitComponent();
		// Collider and nav agent are turned off, so the model takes no hits and does no
		// pathfinding.
		base.SetCollider(false);
		base.MoveSystem.Agent.enabled = false;
	}

	public override void SetCombatType(SytaVia.CombatType combatType)
	{
		this.CombatType = combatType;
		base.AnimSystem.InitAnimationControllerUI(this.BasicForm, combatType, CharacterAnimationType.UI);
		base.UpdateHeight();
	}

	public void SetPartsByModelEquip(int classId, M2Int64[] modelEquipIds)
	{
		// An unknown gender leaves the current parts unchanged.
		if (this.Gender == SytaVia.Gender.UNKNOWN)
		{
			return;
		}
		this.UnequipWeaponsAndWing();
		PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(classId);
		// The IDs are read in order main weapon, sub weapon, armor, wing, so the array needs at
		// least four entries.
		long mainWeaponId = (long)modelEquipIds[0];
		long subWeaponId = (long)modelEquipIds[1];
		long armorId = (long)modelEquipIds[2];
		long wingId = (long)modelEquipIds[3];
		// An ID of 0 falls back to the class's default weapons or the shared default armor name.
		string mainWeaponName = (mainWeaponId != 0L) ? M2TableDB.Item.GetDataByID((int)mainWeaponId).NAME : classData.MAIN;
		string subWeaponName = (subWeaponId != 0L) ? M2TableDB.Item.GetDataByID((int)subWeaponId).NAME : classData.SUB;
		string armorItemName = (armorId != 0L) ? M2TableDB.Item.GetDataByID((int)armorId).NAME : M2SharedConfig.Instance.DefaultArmorItemName;
		this.EquipWeaponItems(mainWeaponName, subWeaponName);
		this.EquipArmorItem(armorItemName);
		// A zero wing ID hides and unequips the wing; otherwise the wing item is set and made
		// visible.
		if (wingId != 0L)
		{
			Item_Data wingItemData = M2TableDB.Item.GetDataByID((int)wingId);
			base.PartsSystem.SetParts(SytaVia.PartsNameDef.WING, wingItemData);
			base.PartsSystem.SetVisibleParts(SytaVia.PartsNameDef.WING, true, 0f);
		}
		else
		{
			base.PartsSystem.SetVisibleParts(SytaVia.PartsNameDef.WING, false, 0f);
			this.UnEquipWing();
		}
		base.PartsSystem.ResetAlpha();
	}
}
