/*
 * Builds the stage buff picker of the party setup screen. For normal stages, SetPlusBuffData fills
 * the slots from the stage's BUFF_SKILL names and then adds an optional auto-play entry. For world
 * boss stages, the overload picks its buffs from a table row chosen by defeat count. Each slot
 * keeps its own Select flag: the player's last used choices are applied back by skill name, and
 * UpdateBuffLabel joins the selected descriptions into one label. plusBuff turns the selection
 * into a bit mask, and GetBuffCostDataList totals the costs per item category. The defeat-count
 * bounds found by the world boss setup are reused by its click handler.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using SytaVia;
using M2Client;
using M2;

public class UIPartySettingPlusBuffInfoSlot : UIPartySettingInfoSlot
{
	public UIPartySettingPlusBuffSlot[] PlusBuffList;
	public UILabel PlusBuffDesc;
    public GameObject WorldBossBuffDesc;
	
	/// <summary>
	/// Smallest and largest DEFEAT_COUNT keys in the world boss buff table. They only narrow while
	/// the panel stays enabled, and OnDisable resets them to the extreme int values.
	/// </summary>
	M2Int WorldBossBuffMinDefeatCount = int.MaxValue;
	M2Int WorldBossBuffMaxDefeatCount = int.MinValue;

	StringBuilder mDescBuilder = new StringBuilder();

	/// <summary>
	/// Clears only the Select flags, without calling UpdateUI, and resets the defeat-count bounds
	/// so the next world boss setup scans the table again.
	/// </summary>
	void OnDisable()
	{
		for (int i = 0; i < PlusBuffList.Length; i++)
		{
			PlusBuffList[i].Select = false;
		}

		WorldBossBuffMinDefeatCount = int.MaxValue;
		WorldBossBuffMaxDefeatCount = int.MinValue;
	}

	/// <summary>
	/// Reused result of GetBuffCostDataList; it is cleared on each call, so callers get the same
	/// instance every time.
	/// </summary>
	Dictionary<ItemCategory, int> mTempCostDataList = new Dictionary<ItemCategory, int>(new ItemCategoryComparer());

	public override void Initalize(int stageId, StageType stageType, SytaVia.ClassAttribute stageBossAttribute = ClassAttribute.NONE)
	{
		SetStageInitData(stageId, stageType, stageBossAttribute);
		
		for(int i = 0; i < PlusBuffList.Length; i++)
		{
			PlusBuffList[i].gameObject.SafeSetActive(false);
		}
		
		PlusBuffDesc.text = string.Empty;
	}

	/// <summary>
	/// 디멘젼 모험 프리셋창에 정보
	/// </summary>
	public void SetPlusBuffData()
	{
		WorldBossBuffDesc.SafeSetActive(false);

		if(mStageData == null)
		{
			return;
		}

		int i;
		// Slots fill in table order until the first empty or unknown skill name; i then points
		// just after the last filled slot.
		for(i = 0; i < mStageData.BUFF_SKILL.Length; i++)
		{
			string skillString = mStageData.BUFF_SKILL[i];
			if(skillString.IsNullOrEmtpyOrZero() == true)
			{
				break;
			}

			Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(skillString);
			if(skillData == null)
			{
				break;
			}

			PlusBuffList[i].gameObject.SafeSetActive(true);
			PlusBuffList[i].Initalize(skillData, i, mStageData.BUFF_COST_TYPE[i], (int)mStageData.BUFF_COST_AMOUNT[i], true);
			PlusBuffList[i].SelectListener.onClick = OnClickSelect;
		}

		bool autoPlaySkillEnable = mStageData.AUTO_SKILL.ToBool();
		// The auto-play entry takes the slot right after the stage buffs, so with two valid buffs
		// it sits at index 2.
		PlusBuffList[i].gameObject.SafeSetActive(autoPlaySkillEnable);
		if(autoPlaySkillEnable == true)
		{
			PlusBuffList[i].InitalizeAutoBuff("ICON_SKILL@AUTO_PLAY",
				M2Util.OutputString(M2StrID.STAGE_BUFF_AUTO_PLAY, StringType.UI, true), 
				i,
				(int)mStageData.AUTO_COST_RUBIT_01,
				(int)mStageData.ID,
				true);
			
			// A locked auto entry is dimmed, and its click only explains the clear requirement
			// instead of toggling.
			if (IsAutoSkillBuffLock())
			{
				PlusBuffList[i].SetAutoBuffLock(true);
				PlusBuffList[i].SelectListener.onClick = OnClickSelectLock;
			}
			else
			{
				PlusBuffList[i].SetAutoBuffLock(false);
				PlusBuffList[i].SelectListener.onClick = OnClickSelect;
			}
			
			++i;
		}
		
		for(; i < PlusBuffList.Length; i++)
		{
			PlusBuffList[i].gameObject.SafeSetActive(false);
		}

		// Applies the last used choices after all slots are initialized, because initialization
		// resets every Select flag.
		SetPlusSelectList(Player.Instance.GetLastUsedStageBuffList());
		UpdateBuffLabel(mStageData.BUFF_SKILL, true);
	}

	/// <summary>
	/// Walks the skill names with the same stop rules as the setup, so i ends on the auto-play
	/// slot. Selected descriptions are joined with commas; with slots 0 and 2 selected, for
	/// example, the label reads "desc0,desc2". The label is left untouched when nothing is selected
	/// and useEmptyString is false.
	/// </summary>
	public void UpdateBuffLabel(string[] buffSkills, bool useEmptyString)
	{
		if (buffSkills == null || buffSkills.Length <= 0)
		{
			return;
		}

		mDescBuilder.Clear();
		int i;
		for (i = 0; i < buffSkills.Length; i++)
		{
			string skillString = buffSkills[i];
			if (skillString.IsNullOrEmtpyOrZero() == true)
			{
				break;
			}

			Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(skillString);
			if (skillData == null)
			{
				break;
			}

			if (PlusBuffList[i].Select == false)
			{
				continue;
			}
			if (mDescBuilder.Length > 0)
			{
				mDescBuilder.Append(",");
			}
			mDescBuilder.Append(PlusBuffList[i].GetDescString());
		}
		
		if (mStageData.AUTO_SKILL.ToBool())
		{
			if (PlusBuffList[i].Select)
			{
				if (mDescBuilder.Length > 0)
				{
					mDescBuilder.Append(",");
				}

				mDescBuilder.Append(PlusBuffList[i].GetDescString());
			}
		}

		if (mDescBuilder.Length > 0 || useEmptyString)
		{
			PlusBuffDesc.text = mDescBuilder.ToString();
		}
	}

	static Comparison<World_Boss_Buff_Data> sDefeatCountComparison;
	/// <summary>
	/// Creates the DEFEAT_COUNT ascending comparison once and keeps it in a static field, so the
	/// same delegate is returned on each call.
	/// </summary>
	protected Comparison<World_Boss_Buff_Data> GetTableDataComparison()
	{
		if (null == sDefeatCountComparison)
			sDefeatCountComparison = CompareDefeatCount;
		return sDefeatCountComparison;
	}

	// SetPlusBuffData() does not use this function.
	public void SetPlusBuffData(int defeatCount)
	{
		if(mStageData == null)
		{
			return;
		}

		mDescBuilder.Clear();

		// 정보 가져오는 곳
		M2IntColumn<World_Boss_Buff_Data> WorldBossBuffRows = M2TableDB.World_Boss_Buff.rowsByDEFEAT_COUNT;

		// Scans every defeat-count key of the table to update the cached minimum and maximum.
		foreach (var pair in WorldBossBuffRows)
		{
			M2Int definitionKeyResult = pair.Key;
			if(WorldBossBuffMinDefeatCount > definitionKeyResult)
			{
				WorldBossBuffMinDefeatCount = definitionKeyResult;
			}

			if(WorldBossBuffMaxDefeatCount < definitionKeyResult)
			{
				WorldBossBuffMaxDefeatCount = definitionKeyResult;
			}
		}

		// Buffs are usable only once the player reaches the smallest defined defeat count.
		// Example: keys 5, 10 and 20 with defeatCount 3 give canUseBuff false and show the row for
		// 5 dimmed, while defeatCount 25 shows the row for 20.
		bool canUseBuff = WorldBossBuffMinDefeatCount <= defeatCount;

		// 현재 정의된 최소보다 적으면 최소값으로, 최대보다 많으면 최대값으로 하여 체크한다.
		// WorldBossDefeatCount
		int defeatCountResult = Mathf.Clamp(defeatCount, WorldBossBuffMinDefeatCount, WorldBossBuffMaxDefeatCount);
		World_Boss_Buff_Data findData = M2TableDB.World_Boss_Buff.GetDataByDEFEAT_COUNT(defeatCountResult);

		WorldBossBuffDesc.SafeSetActive(!canUseBuff);

		int i;
		for(i = 0; i < findData.BUFF_SKILL.Length; i++)
		{
			if(findData.BUFF_SKILL[i].IsNullOrEmtpyOrZero())
			{
				PlusBuffList[i].gameObject.SafeSetActive(false);
				continue;
			}

			Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(findData.BUFF_SKILL[i]);

			PlusBuffList[i].gameObject.SafeSetActive(true);
			// World boss buffs are created with saveEnable false, so GetPlusSelectList and
			// SetPlusSelectList skip them, and with no click handler, so the player can't toggle
			// them.
			PlusBuffList[i].Initalize(skillData, i, null, 0, false);
			PlusBuffList[i].SelectListener.onClick = null;
			PlusBuffList[i].SetDimmed(!canUseBuff);
			if(canUseBuff)
			{
				// The slot was just reset to unselected, so this toggle selects it.
				PlusBuffList[i].SelectPlusBuff();
			}
		}

		if (!canUseBuff)
		{
			// UpdateBuffLabel is later called with useEmptyString false, so this message stays
			// unless some buff is selected.
			PlusBuffDesc.text = M2Util.OutputString(M2StrID.PARTY_SETTING_WORLD_BOSS_BUFF_NOT_ENABLE, StringType.UI, true);
		}
		
		bool autoPlaySkillEnable = mStageData.AUTO_SKILL.ToBool();
		PlusBuffList[i].gameObject.SafeSetActive(autoPlaySkillEnable);
		if(autoPlaySkillEnable == true)
		{
			PlusBuffList[i].InitalizeAutoBuff("ICON_SKILL@AUTO_PLAY",
				M2Util.OutputString(M2StrID.STAGE_BUFF_AUTO_PLAY, StringType.UI, true), 
				i,
				(int)mStageData.AUTO_COST_RUBIT_01,
				(int)mStageData.ID,
				true);
			PlusBuffList[i].SelectListener.onClick = OnClickWorldBossSelect;
		}
		
		SetPlusSelectList(Player.Instance.GetLastUsedStageBuffList());
		UpdateBuffLabel(findData.BUFF_SKILL, false);
	}

	void OnClickSelect(GameObject obj)
	{
		UIPartySettingPlusBuffSlot clickedSlot = obj.GetComponent<UIPartySettingPlusBuffSlot>();
		if(clickedSlot == null)
		{
			return;
		}

		clickedSlot.SelectPlusBuff();

		if(mStageData == null)
		{
			return;
		}

		UpdateBuffLabel(mStageData.BUFF_SKILL, true);
	}

	/// <summary>
	/// Toggles the clicked slot, then rebuilds the label from the row for the clamped defeat count.
	/// The clamp uses the bounds cached by SetPlusBuffData(int), so that method must run first.
	/// </summary>
	void OnClickWorldBossSelect(GameObject obj)
	{
		UIPartySettingPlusBuffSlot clickedSlot = obj.GetComponent<UIPartySettingPlusBuffSlot>();
		if(clickedSlot == null)
		{
			return;
		}

		clickedSlot.SelectPlusBuff();

		// 현재 정의된 최소보다 적으면 최소값으로, 최대보다 많으면 최대값으로 하여 체크한다.
		// WorldBossDefeatCount
		int defeatCount = Mathf.Clamp(Player.Instance.DefeatCount, WorldBossBuffMinDefeatCount, WorldBossBuffMaxDefeatCount);
		World_Boss_Buff_Data findData = M2TableDB.World_Boss_Buff.GetDataByDEFEAT_COUNT(defeatCount);

		UpdateBuffLabel(findData.BUFF_SKILL, true);
	}	
	
	/// <summary>
	/// Shows the requirement for unlocking auto play: Invasion stages and Normal or Battle stages
	/// each get their own message naming the stage. Other stage types show nothing.
	/// </summary>
	void OnClickSelectLock(GameObject obj)
	{
		if (StageType == StageType.INVASION)
		{
			var systemDialogData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_ALLCLEAR_REQIRE_DISPATCH, GStageHelper.GetStageNameWithDifficulty((int)mStageData.ID)),
				DialogButtonType.ONE_BUTTON,
				DialogType.NORMAL,
				PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG);
			NotifyMgr.Instance.AddNotifyData(systemDialogData);
		}
		else if (StageType == StageType.NORMAL || StageType == StageType.Battle)
		{
			var systemDialogData = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty((int)mStageData.ID)),
				DialogButtonType.ONE_BUTTON,
				DialogType.NORMAL,
				PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG);
			NotifyMgr.Instance.AddNotifyData(systemDialogData);
		}
	}

	public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if(gameObject.activeSelf == false)
		{
			return;
		}
	}

	public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if(gameObject.activeSelf == false)
		{
			return;
		}
	}

	/// <summary>
	/// Returns the Select flag of the first active auto-play slot, and false when no such slot is
	/// active.
	/// </summary>
	public bool IsAutoPlay()
	{
		for (int i = 0; i < PlusBuffList.Length; i++)
		{
			if (PlusBuffList[i].gameObject.activeSelf == false)
			{
				continue;
			}

			if (PlusBuffList[i].AutoBuff == true)
			{
				return PlusBuffList[i].Select;
			}
		}

		return false;
	}

	/// <summary>
	/// Sets bit i for each active, selected slot that isn't auto play. Example: slots 0 and 2
	/// selected give 1 + 4 = 5. The result is narrowed to short.
	/// </summary>
	public short plusBuff()
	{
		int ret = 0;
		for (int i = 0; i < PlusBuffList.Length; i++)
		{
			if (PlusBuffList[i].gameObject.activeSelf == false)
			{
				continue;
			}

			if (PlusBuffList[i].AutoBuff == true)
			{
				continue;
			}

			if(PlusBuffList[i].Select)
			{
				ret += (1 << i);
			}
		}

		return (short)ret;
	}

	/// <summary>
	/// Maps the skill name of each active, saveable slot to its Select flag; the auto entry uses
	/// the name "AUTO". Dictionary.Add throws if two such slots share a name.
	/// </summary>
	public Dictionary<string, bool> GetPlusSelectList()
	{
		Dictionary<string, bool> returnList = new Dictionary<string, bool>();

		for (int i = 0; i < PlusBuffList.Length; i++)
		{
			if (PlusBuffList[i].gameObject.activeSelf == false ||
				PlusBuffList[i].SaveEnable == false)
			{
				continue;
			}

			returnList.Add(PlusBuffList[i].SkillName, PlusBuffList[i].Select);
		}

		return returnList;
	}

	/// <summary>
	/// Toggles each active, saveable slot whose name is saved with true. This relies on the slots
	/// being unselected beforehand, since SelectPlusBuff flips the flag. Entries saved as false
	/// change nothing, and a locked auto entry is skipped.
	/// </summary>
	public void SetPlusSelectList(Dictionary<string, bool> setList)
	{
		var enumer = setList.GetEnumerator();
		while(enumer.MoveNext())
		{
			for (int i = 0; i < PlusBuffList.Length; i++)
			{
				if (PlusBuffList[i].gameObject.activeSelf == false ||
					PlusBuffList[i].SaveEnable == false)
				{
					continue;
				}

				if (PlusBuffList[i].AutoBuff == true)
				{
					// 오토버프를 사용할 수 없다면 패스
					if (IsAutoSkillBuffLock())
						continue;
				}

				if (enumer.Current.Key == PlusBuffList[i].SkillName)
				{
					if (enumer.Current.Value)
					{
						PlusBuffList[i].SelectPlusBuff();
					}
				}
			}
		}
	}

	/// <summary>
	/// Totals the cost of the selected slots per category; for example, two selected slots costing
	/// RUBIT 10 and 20 give RUBIT 30.
	/// </summary>
	public Dictionary<ItemCategory, int> GetBuffCostDataList()
	{
		mTempCostDataList.Clear();
		for(int i = 0 ; i < PlusBuffList.Length; i++)
		{
			if(PlusBuffList[i].Select)
			{
				var costData = PlusBuffList[i].GetCost();
				if (costData.Key == ItemCategory.NONE)
				{
					// Selected entries with no cost category are skipped, and costs after them
					// are still summed.
					continue;
				}
				if(!mTempCostDataList.ContainsKey(costData.Key))
				{
					mTempCostDataList[costData.Key] = costData.Value;
				}
				else
				{
					var temp = mTempCostDataList;
					var key = costData.Key;
					temp[key] = temp[key] + costData.Value;
				}
			}
		}
		return mTempCostDataList;
	}

	/// <summary>
	/// A goddess membership with the stage auto-skill power unlocks auto play, and so does a
	/// disabled AUTO_SKILL_USE_LIMIT. Otherwise Invasion stages need a clear at the maximum level,
	/// Normal and Battle stages need a plain clear, and all other stage types stay unlocked.
	/// </summary>
	public bool IsAutoSkillBuffLock()
	{
		if (Player.Instance.HasGoddessMemberShip())
		{
			if (Player.Instance.IsGoddessSetPowerEnable(VIPPowerType.STAGE_AUTO_SKILL_ALLCLEAR))
			{
				return false;
			}
		}
		
		if (M2SharedConfig.Instance.AUTO_SKILL_USE_LIMIT == false)
			return false;

		if (StageType == StageType.INVASION)
		{
			return !GStageHelper.IsClearStageByMaxClearLevel((int)mStageData.ID);
		}
		else if (StageType == StageType.NORMAL ||
			StageType == StageType.Battle)
		{
			return !GStageHelper.IsClearStage((int)mStageData.ID);
		}
		
		return false;
	}

	public bool IsAutoSkillBuffUseEnable()
	{
		// 자동버프를 사용할 수 있고, 해당 던젼이 자동버프가 가능하다면 Enable
		return !IsAutoSkillBuffLock() && mStageData.AUTO_SKILL.ToBool();
	}

	/// <summary>
	/// Orders world boss buff rows by ascending DEFEAT_COUNT.
	/// </summary>
	static int CompareDefeatCount(World_Boss_Buff_Data x, World_Boss_Buff_Data y)
	{
		if ((int)x.DEFEAT_COUNT < (int)y.DEFEAT_COUNT)
		{
			return -1;
		}
		if ((int)x.DEFEAT_COUNT > (int)y.DEFEAT_COUNT)
		{
			return 1;
		}
		return 0;
	}
}
