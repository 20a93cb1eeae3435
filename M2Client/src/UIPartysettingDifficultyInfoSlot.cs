/*
 * Rates how hard a stage looks for the current party by comparing its combat power against a list
 * of power thresholds. A SetStagePowerList overload loads the thresholds first, from stage, land
 * event or dispatch data. RefreshInfoSlot then totals combat power from the other party slots and
 * calls SetStageDifficulty, which lights icons and sets the label text, color and sprite. With no
 * thresholds loaded, the display is left as it was.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2;

public class UIPartysettingDifficultyInfoSlot : UIPartySettingInfoSlot
{
	public UISprite[] DifficultIcon;

	public UILabel DifficultLabel;

	/// <summary>
	/// Power thresholds in table order; entry 0 also serves as the minimum behind MinPowerValue and
	/// OverMinPower.
	/// </summary>
	public List<M2Int> StagePowerList = new List<M2Int>();

	public bool OverMinPower { get; private set; }

	public int MinPowerValue;

	public override void Initalize(int stageId, StageType stageType, ClassAttribute stageBossAttribute = (ClassAttribute)(-1))
	{
		base.SetStageInitData(stageId, stageType, stageBossAttribute);
	}

	public void SetStagePowerList()
	{
		this.StagePowerList.Clear();
		for (int i = 0; i < this.mStageData.POWER.Length; i++)
		{
			this.StagePowerList.Add(this.mStageData.POWER[i]);
		}
	}

	public void SetStagePowerList(int landEventLevel, LandEventStageType landEventStageType)
	{
		this.StagePowerList.Clear();
		Land_Event_Data dataByLEVELTYPEPair = M2TableDB.Land_Event.GetDataByLEVELTYPEPair(landEventLevel, landEventStageType.ToString());
		for (int i = 0; i < dataByLEVELTYPEPair.POWER.Length; i++)
		{
			this.StagePowerList.Add(dataByLEVELTYPEPair.POWER[i]);
		}
	}

	public void SetStagePowerList(int dispatchTableId)
	{
		Dispatch_Data dataByID = M2TableDB.Dispatch.GetDataByID(dispatchTableId);
		this.StagePowerList.Clear();
		for (int i = 0; i < dataByID.POWER_.Length; i++)
		{
			this.StagePowerList.Add(dataByID.POWER_[i]);
		}
	}

	public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
	}

	public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		int combatPoint = 0;
		int memberCount = 0;
		int slotCount = 0;
		// Team PvP slots also count how many are active and how many hold a member, so the
		// thresholds can be scaled to the filled share of the team.
		using (Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot>.Enumerator enumerator = slotList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				switch (enumerator.Current.Key)
				{
				case PagePartySetting.INFO_SLOT_TYPE.PC_CLASS:
				case PagePartySetting.INFO_SLOT_TYPE.NPC:
				case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
				case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
				case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
				case PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC:
				{
					UIPartySettingCharListSlot uIPartySettingCharListSlot = enumerator.Current.Value as UIPartySettingCharListSlot;
					if (!(uIPartySettingCharListSlot != null) || !uIPartySettingCharListSlot.isActiveAndEnabled)
					{
						break;
					}
					combatPoint += uIPartySettingCharListSlot.GetCombatPower();
					break;
				}
				case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1:
				case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2:
				case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3:
				case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_4:
				case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_ASYNC:
				{
					UIPartySettingTeamPvPInfoSlot uIPartySettingTeamPvPInfoSlot = enumerator.Current.Value as UIPartySettingTeamPvPInfoSlot;
					if (!(uIPartySettingTeamPvPInfoSlot != null) || !uIPartySettingTeamPvPInfoSlot.isActiveAndEnabled)
					{
						break;
					}
					combatPoint += uIPartySettingTeamPvPInfoSlot.GetCombatPower();
					uIPartySettingTeamPvPInfoSlot.RefreshInfoSlot();
					if (uIPartySettingTeamPvPInfoSlot.TeamPcId != 0u)
					{
						memberCount++;
					}
					slotCount++;
					break;
				}
				}
			}
		}
		// Both counts are kept at 1 or more, which keeps the division in SetStageDifficulty from
		// dividing by zero when there are no team slots.
		if (memberCount <= 0)
		{
			memberCount = 1;
		}
		if (slotCount <= 0)
		{
			slotCount = 1;
		}
		this.SetStageDifficulty(combatPoint, memberCount, slotCount);
	}

	public void SetStageDifficulty(int combatPoint, int memberCount, int slotCount)
	{
		if (this.StagePowerList.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < this.DifficultIcon.Length; i++)
		{
			GameObjectExt.SafeSetActive(this.DifficultIcon[i], false);
		}
		int difficultyLevel = 0;
		this.MinPowerValue = (int)this.StagePowerList[0];
		// Thresholds are scaled by memberCount / slotCount in integer math, multiplying first; a
		// threshold of 1000 with 2 of 4 members gives 500.
		this.OverMinPower = (combatPoint >= this.MinPowerValue * memberCount / slotCount);
		// The level counts the thresholds met from the start and stops at the first one missed;
		// thresholds [100, 200, 300] with power 250 give level 2, and power 50 gives 0.
		for (int j = 0; j < this.StagePowerList.Count; j++)
		{
			int threshold = (int)this.StagePowerList[j] * memberCount / slotCount;
			if (threshold > combatPoint)
			{
				break;
			}
			// Cake events double every level after the first, so in the same example j = 1 still
			// gives level 2, and a third met threshold gives 4.
			if (this.StageType == StageType.CAKE_EVENT)
			{
				if (j > 0)
				{
					difficultyLevel = j * 2;
				}
				else
				{
					difficultyLevel = j;
				}
			}
			else
			{
				difficultyLevel = j + 1;
			}
		}
		// Meeting every threshold gives a level equal to the list length, which is replaced by the
		// last icon index; with 3 thresholds and 5 icons it becomes 4.
		if (this.StagePowerList.Count <= difficultyLevel)
		{
			difficultyLevel = this.DifficultIcon.Length - 1;
		}
		// Higher levels light fewer icons, Length - difficultyLevel in total.
		for (int k = 0; k <= this.DifficultIcon.Length - 1 - difficultyLevel; k++)
		{
			if (this.DifficultIcon.Length <= k)
			{
				break;
			}
			GameObjectExt.SafeSetActive(this.DifficultIcon[k], true);
		}
		// The level indexes the sprite, name and color tables, and every icon takes the same
		// sprite.
		string spriteName = GM2Enum.PARTY_SETTING_DIFFICULTY_IMG[difficultyLevel];
		this.DifficultLabel.text = M2Util.OutputString(GM2Enum.PARTY_SETTING_DIFFICULTY_NAME[difficultyLevel], StringType.UI, true);
		GUIHelper.UpdateLabelColor(this.DifficultLabel, GM2Enum.PARTY_SETTING_DIFFICULTY_COLOR[difficultyLevel]);
		for (int l = 0; l < this.DifficultIcon.Length; l++)
		{
			this.DifficultIcon[l].spriteName = spriteName;
		}
	}
}
