/*
 * One member card in a battle-zone team panel: a pooled UISlot icon plus server, name and
 * combat-power labels. Each of the four Set methods calls ResetInfo first and then fills the card
 * from a different source: a battle player record, a class record with given names, a rank-rob
 * preset monster, or an NPC class record. The slot is taken from UIMgr's pool under SlotRoot the
 * first time Slot is read, and FreePool releases it.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using StageNpcData = M2Client.StageNpcData;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;
using BaseClassData = M2Client.BaseClassData;

public class UIBattleZoneMemberInfo : UseUIPool
{
    /// <summary>
    /// Null until Slot is first read or SetPool runs. FreePool releases it by ref.
    /// </summary>
    private UISlot mSlot;

	public GameObject   SlotRoot;
	public GameObject   HighClassNpc;
	public UILabel      ServerName;
	public UILabel		UserName;
	public UILabel		CombatPowerName;
	public UILabel		PartyCombatPower;

	//=========================================================================================
	public UISlot Slot
	{
		get
		{
			if(null == mSlot)
			{
				// The getter takes a slot from the pool on demand, so the first ResetInfo call
				// allocates it.
				SetPool();
			}
			return mSlot;
		}
	}

	//=========================================================================================
	public override void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, UIBattleZoneMemberInfo>( ref mSlot, this, SlotRoot );
	}

	//=========================================================================================
	public override void FreePool()
	{
		UIMgr.FreePool<UISlot>( ref mSlot );
	}

	//=========================================================================================
	private void ResetInfo()
	{
		// CombatPowerName is not cleared here, so SetMemberInfo's early return leaves its previous
		// text.
		Slot.ResetSlot();
		HighClassNpc.SetActive(false);
		ServerName.text = string.Empty;
		UserName.text = string.Empty;
		PartyCombatPower.text = string.Empty;
	}

	//=========================================================================================
	public void SetMemberInfo(BattlePlayerInfo playerInfo)
	{
		ResetInfo();

		// A null player, or a player without stage Pc data, leaves the card blank.
		if (null == playerInfo || null == playerInfo.GetStagePcData())
		{
			return;
		}

		// Grade is narrowed to byte, and Level is narrowed to short before widening to int.
		Slot.SetClassByPcClassId(playerInfo.GetStagePcData().PpcClassData.ClassId, (byte)playerInfo.GetStagePcData().PpcClassData.Grade, (int)(short)playerInfo.GetStagePcData().PpcClassData.Level, playerInfo.GetStagePcData().PpcClassData.GetRebirthCount(), playerInfo.GetStagePcData().PpcClassData.Attribute);
        int combatPower = 0;

        // Combat power comes from SimplePcData, not the stage Pc data, and is truncated to int.
        combatPower = (int)playerInfo.SimplePcData.CombatPower;

        string free_value = InfoServerHelper.GetDisplayServerName(playerInfo.GroupName);

        // The server line stays empty when the display name is empty or zero. Otherwise the name
        // is formatted into the team-server text.
        if (free_value.IsNullOrEmtpyOrZero())
        {
            ServerName.text = string.Empty;
        }
        else
        {
            ServerName.text = M2Util.OutputStringFormat(M2StrID.PVP_TEAM_SERVER_NAME, free_value);
        }

		// Only the member card uses the summed-combat label. The other Set methods use the plain
		// combat label.
		CombatPowerName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SUM_COMBAT, StringType.UI);
        UserName.text = playerInfo.SimplePcData.Name;
        // "n0" adds group separators and drops decimals using the current culture, so 1234567
        // becomes "1,234,567" in en-US.
        PartyCombatPower.text = combatPower.ToString("n0");
    }

	//=========================================================================================
	public void SetPlayerInfo(BaseClassData classData, string userName, string serverName)
	{
		ResetInfo();
        
        Slot.SetClassByClassData(classData);
        int combatPower = (int)classData.CombatPower;

        if (serverName.IsNullOrEmtpyOrZero())
        {
            ServerName.text = string.Empty;
        }
        else
        {
            ServerName.text = M2Util.OutputStringFormat(M2StrID.PVP_TEAM_SERVER_NAME, serverName);
        }

		UserName.text = userName;
		CombatPowerName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT, StringType.UI);
		PartyCombatPower.text = combatPower.ToString("n0");
	}

	//=========================================================================================
	public void SetRankRobPresetPlayerInfo(string tableName, string name, int combatPower)
    {
        ResetInfo();

        // The icon, level, grade, attribute and role come from the monster row found by tableName.
        // The combat power shown is the caller's value.
        Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(tableName);
        Slot.SafeSetActive(true);
        Slot.SetIconWithoutMask(monsterData.ICON);
        Slot.SetLabelLevel((int)monsterData.LEVEL, true);
        Slot.SetGrade(monsterData.GRADE);

        ClassAttribute value_ClassAttrbute = ClassAttribute.NONE;

        string value_Attribute = monsterData.ATTRIBUTE;
        if (value_Attribute.IsNullOrEmtpyOrZero())
        {
            value_ClassAttrbute = ClassAttribute.NONE;
            Slot.SetAttribute(value_ClassAttrbute);
        }
        else
        {
            Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(value_Attribute);
            value_ClassAttrbute = M2Util.GetClassAttribute(attributeData.ATTRIBUTE_TYPE);
            Slot.SetAttribute(value_ClassAttrbute);
        }

        Slot.SetRole(M2Util.GetClassRole(monsterData.CLASS_TYPE));

        // A non-empty name is passed to OutputString as a key. Otherwise the monster's own STRING
        // is shown.
        if(false == name.IsNullOrEmtpyOrZero())
        {
            UserName.text = M2Util.OutputString(name, StringType.NORMAL);
        }
        else
        {
		    UserName.text = M2Util.OutputString(monsterData.STRING, StringType.NORMAL);
        }

		CombatPowerName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT, StringType.UI);
		PartyCombatPower.text = combatPower.ToString("n0");
	}

	//=========================================================================================
	public void SetNpcInfo(BaseClassData classData)
	{
		ResetInfo();

		Slot.SetClassByClassData(classData);
		HighClassNpc.SetActive(GClassHelper.IsHighClassNpc(classData.ClassId));

        // The explicit cast throws InvalidCastException if classData is not a StageNpcData.
        StageNpcData stageNpc = (StageNpcData)classData;
        int combatPower = 0;

        // The simple battle object's combat power is preferred when present. Otherwise the NPC's
        // own value is truncated to int.
        if (null != stageNpc.GetSimpleBattleObjInfo())
        {
            combatPower = stageNpc.GetSimpleBattleObjInfo().CombatPower;
        }
        else
        {
            combatPower = (int)stageNpc.CombatPower;
        }

        UserName.text = GClassHelper.GetNpcClassName(classData);
        CombatPowerName.text = M2Util.OutputString(M2StrID.COMMON_TEXT_COMBAT, StringType.UI);
        PartyCombatPower.text = combatPower.ToString("n0");
    }
}
