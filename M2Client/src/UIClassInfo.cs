/*
 * Fills a class info panel with a slot icon, name, class name, role, stats and combat power, from
 * one of three sources: a player's PC class, an NPC known only by table id, or an NPC class owned
 * by a player. The slot widget is taken from the pool the first time Slot is read and is released
 * by FreePool. Each setter reads the class table row, fills the shared labels, then works out
 * stats and combat power with PC or NPC helpers.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using NpcStorageData = M2Client.NpcStorageData;
using PcClassData = M2Client.PcClassData;

public class UIClassInfo : UseUIPool
{
    UISlot mSlot = null;
	public UISlot Slot
	{
		get
		{
			// Creates the slot on first access, so the setters need no earlier SetPool call.
			if(mSlot == null)
			{
				SetPool();
			}

			return mSlot;
		}
	}

	//--------------------------------------------------------------------------
	// Inspector variables
	//--------------------------------------------------------------------------
	public UIWidget RootWidget = null;
    public GameObject SlotRoot = null;
    public UILabel Name = null;
	public UINpcRank NpcRank = null;
	public UILabel ClassRole = null;
	public UILabel ClassName = null;

	public UIStatHelper StatHelper = null;
	public UICombatPoint CombatPoint = null;
	//--------------------------------------------------------------------------
	// UI Init / Release
	//--------------------------------------------------------------------------

	public override void SetPool()
	{
		// The slot goes under SlotRoot with this panel as owner, and mSlot is filled through the
		// ref argument.
		UIMgr.Instance.SetPool<UISlot, UIClassInfo>(ref mSlot, this, SlotRoot, null);
	}

	public override void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	//--------------------------------------------------------------------------
	// User define
	//--------------------------------------------------------------------------
	public void SetDataByPcDbId(PcClassData classData,BasePlayer playerData)
	{
		int     ClassId = classData.ClassId;
		PC_Class_Data  classTableData = M2TableDB.PC_Class.GetDataByID(ClassId);

		Slot.SetClassByClassData(classData);
        Name.text = playerData.Name;
        ClassName.text = M2Util.OutputString(classTableData.STRING);
		NpcRank.gameObject.SetActive(false);
		// PCs hide the rank widget, so the role label gets a width of 320 instead of the 280 used
		// when the rank is shown.
		ClassRole.width = 320;
		GClassHelper.UpdateRole(ClassRole, classData.Role);

		UnitStat baseStat = null;
		UnitStat addStat = null;
		PcClassStatCharacter pcClassStat = new PcClassStatCharacter(classData.DbId);
		StatType[] mainStatTypes = GClassHelper.GetPcClassMainStatTypes(ClassId);

		pcClassStat.GetCharacterStat(out baseStat, out addStat);
		StatHelper.SetData(baseStat, addStat, mainStatTypes);

		int combatPower = 0;
		EquipItem[] pcClassEquips = playerData.GetPcClassEquipDatas(ClassId);
		// Combat power is computed from the class data and the player's equipment for this class
		// id in the normal stage type.
		GStatHelper.GetPcClassCombatPower(classData, pcClassEquips , StageType.NORMAL, out combatPower);
        CombatPoint.SetCombat(combatPower);
	}
    
    public void SetDataByNpcTableId(int npcTableId)
	{
		NPC_Class_Data  classTableData = M2TableDB.NPC_Class.GetDataByID(npcTableId);
		// A bare table id brings no equipment or guild skills, so only base stats are shown, with
		// null in place of added stats, and combat power is read from the storage data.
		NpcStorageData classData = new NpcStorageData(npcTableId);

        Slot.SetClassByClassData(classData);
		Name.text = GClassHelper.GetNpcClassName(classData.ClassId);
		ClassName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, M2Util.OutputString(classTableData.STRING));
		NpcRank.gameObject.SetActive(true);
		NpcRank.SetRankWithoutCircle(classData);
		ClassRole.width = 280;
		GClassHelper.UpdateRole(ClassRole, classData.Role);

		NpcStatCharacter npcClassStat = new NpcStatCharacter(classData, null, null);
		UnitStat  npcBaseStat = npcClassStat.GetCharacterBaseStat();
		StatType[] mainStatTypes = GClassHelper.GetNpcClassMainStatTypes(classData.ClassId);
		StatHelper.SetData(npcBaseStat, null, mainStatTypes);

        CombatPoint.SetCombat((int)classData.CombatPower);
	}

	public void SetDataByNpcData(NpcClassBaseData npcData, BasePlayer playerData)
	{
		NPC_Class_Data classTableData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);

		Slot.SetClassByClassData(npcData);
		Name.text = GClassHelper.GetNpcClassName(npcData.ClassId);
		ClassName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, M2Util.OutputString(classTableData.STRING));
		NpcRank.gameObject.SetActive(true);
		NpcRank.SetRankWithoutCircle(npcData);
		ClassRole.width = 280;
		GClassHelper.UpdateRole(ClassRole, npcData.Role);

		EquipItem[] NpcEquips = null;
		List<byte> guildSkillLv = null;
		// Only classes whose ClassEnum is NPC take the player's equipment for this DbId and the
		// guild skill levels; for other classes both stay null and stats are computed without
		// them.
		if (npcData.ClassEnum == BaseClassEnum.NPC)
		{
			NpcEquips = playerData.GetNpcEquipDatas(npcData.DbId);
			guildSkillLv = playerData.GuildSkillLv;
		}

		UnitStat baseStat = null;
		UnitStat addStat = null;
		NpcStatCharacter npcClassStat = new NpcStatCharacter(npcData, NpcEquips, guildSkillLv);
		StatType[] mainStatTypes = GClassHelper.GetNpcClassMainStatTypes(npcData.ClassId);
		npcClassStat.GetCharacterStat(out baseStat, out addStat);
		StatHelper.SetData(baseStat, addStat, mainStatTypes);

		int combatPower = 0;
		// Uses the same equipment list as the stats above, so the combat power matches the stats
		// shown.
		GStatHelper.GetNpcCombatPower(npcData, NpcEquips, StageType.NORMAL, out combatPower);
        CombatPoint.SetCombat(combatPower);
	}
}
