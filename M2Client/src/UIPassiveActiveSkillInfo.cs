/*
 * Shows the passive skills of a character that carry passive-active content, one per bundle
 * widget. The character is stored as a class kind plus an id. RefreshUI uses these to look the
 * class data up again in the player data given to SetCharacterPlayerData, then redraws through
 * SetData.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class UIPassiveActiveSkillInfo : MonoBehaviour
{
	public UIPassiveActiveSkillIconBundleData[] Datas;

	private BasePlayer mPlayerData;

	private BaseClassEnum mClassEnum;

	private M2Int64 mId;

	/// <summary>
	/// Picks the lookup id by kind: the class id for PC classes, DbId for NPCs and stored NPCs, and
	/// the item table id for soul stones; other kinds keep the previous id.
	/// </summary>
	public void SetCharacterData(M2Client.BaseClassData classData)
	{
		if (classData.ClassEnum == BaseClassEnum.PCCLASS)
		{
			this.SetCharacterId((long)classData.ClassId);
		}
		else if (classData.ClassEnum == BaseClassEnum.NPC || classData.ClassEnum == BaseClassEnum.NPCSTORAGE)
		{
			this.SetCharacterId((long)classData.DbId);
		}
		else if (classData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
		{
			this.SetCharacterId((long)((M2Client.NpcSoulStoneData)classData).ItemTableData.ID);
		}
		this.SetCharacterClassEnum(classData.ClassEnum);
	}

	public void SetCharacterId(long id)
	{
		this.mId = (M2Int64)id;
	}

	public void SetCharacterClassEnum(BaseClassEnum classEnum)
	{
		this.mClassEnum = classEnum;
	}

	public void SetCharacterPlayerData(BasePlayer playerData)
	{
		this.mPlayerData = playerData;
	}

	public void SetData(M2Client.BaseClassData classData)
	{
		int num = 0;
		if (classData != null)
		{
			List<M2Client.SkillData> passiveSkillList = classData.GetPassiveSkillList();
			for (int i = 0; i < passiveSkillList.Count; i++)
			{
				M2Client.SkillData skillData = passiveSkillList[i];
				if (!skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS.IsNullOrEmtpyOrZero())
				{
					// Skills beyond the number of widgets are not shown.
					if (num >= this.Datas.Length)
					{
						break;
					}
					Skill_Passive_Active_Contents_Data dataByNAME = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(skillData.SkillTableData.PASSIVE_ACTIVE_CONTENTS);
					this.Datas[num++].SetData(classData, skillData);
				}
			}
		}
		// Hides every widget left unfilled, which is all of them when classData is null.
		while (num < this.Datas.Length)
		{
			this.Datas[num].gameObject.SetActive(false);
			num++;
		}
	}

	/// <summary>
	/// Needs SetCharacterPlayerData first; an unhandled kind leaves baseClassData null, so every
	/// widget is hidden.
	/// </summary>
	public void RefreshUI()
	{
		M2Client.BaseClassData baseClassData = null;
		switch (this.mClassEnum)
		{
		case BaseClassEnum.PCCLASS:
		{
			int classId = (int)(long)this.mId;
			baseClassData = this.mPlayerData.GetPcClassDataByClassId(classId);
			break;
		}
		case BaseClassEnum.NPC:
			baseClassData = this.mPlayerData.GetNpcClassData((long)this.mId);
			break;
		case BaseClassEnum.NPCSTORAGE:
			baseClassData = this.mPlayerData.GetNpcStorageData((long)this.mId);
			break;
		case BaseClassEnum.NPCSOULSTONE:
			baseClassData = this.mPlayerData.GetNpcSoulStoneData((int)(long)this.mId);
			break;
		}
		this.SetData(baseClassData);
	}
}
