/*
 * Shows the player's class experience gain on the battle-zone result screen. Initialize takes the
 * first PC level-up entry from GBattleZoneHelper.BattleResultData, fills the name, class and the
 * pre-battle bar, and copies the NPC level-up list for the recycling content. SetCutSceneData
 * queues a coroutine with NotifyMgr. The coroutine starts the NPC bar effects on active bundles,
 * then animates the PC bar level by level. It ends in ExpEffectEnd, which redraws the post-battle
 * state. The pooled UISlot is created lazily through Slot and returned to the pool on OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2Client;

public class UIBattleZoneResultRewardEXPSlot : UIBattleZoneResultBaseSlot, IUseUIPool {
	UISlot mSlot;
	public Transform PcClassSlot;
	public UILabel Name;
	public UILabel Class;
	public UILabel Level;
	public UISlider ExpSlider;
	public UILabel ExpLabel;
	public UILabel LevelUp;
	public GameObject LevelUpEffect;

	ClassLevelUpData mPcLevelUPData;

	public UIRecyclingContent RecylingContent;
	public UIBattleZoneResultNpcSlotBundle[] SlotBundleList;

	public List<ClassLevelUpData> ResultNpcClassLevelUpList = new List<ClassLevelUpData>();

	/// <summary>
	/// Reads go through this property so the pooled slot is fetched by SetPool on first use and
	/// again after it has been freed.
	/// </summary>
	public UISlot Slot {
		get {
			if(mSlot == null)
				SetPool();
			return mSlot;
		}
	}

	public void SetPool() {
		UIMgr.Instance.SetPool<UISlot, UIBattleZoneResultRewardEXPSlot>(ref mSlot, this, PcClassSlot);
		Slot.SetSize(90, 90);
	}

	public void FreePool() {
		UIMgr.FreePool<UISlot>(ref mSlot);
	}

	/// <summary>
	/// Returns the slot to the pool each time the object is disabled, so a later Slot read pulls a
	/// fresh one.
	/// </summary>
	void OnDisable() {
		FreePool();
	}

	public void ResetUI() {
		Name.text = string.Empty;
		Class.text = string.Empty;
		Level.text = string.Empty;
		ExpSlider.value = 0.0f;
		ExpLabel.text = string.Empty;

		// Clearing the data makes SetPcClassData and SetPcClassExpData return early until
		// Initialize supplies a new entry.
		mPcLevelUPData = null;
	}

	public override void Initialize () {
		ResetUI();
		// Only the first PC entry is shown. With an empty list the slot hides itself and the data
		// stays null, so the two setters below do nothing.
		if(GBattleZoneHelper.BattleResultData.PCClassLevelUpDataList.Count > 0)
			mPcLevelUPData = GBattleZoneHelper.BattleResultData.PCClassLevelUpDataList[0];
		else
			gameObject.SafeSetActive(false);

		LevelUp.SafeSetActive(false);

		SetPcClassData();
		SetPcClassExpData(true);

		// Clearing first keeps repeated Initialize calls from duplicating NPC entries.
		ResultNpcClassLevelUpList.Clear();
		ResultNpcClassLevelUpList.AddRange(GBattleZoneHelper.BattleResultData.NpcClassLevelUpDataList);

		RecylingContent.SortAlphabetically();
	}

    public void SetPcClassData()
    {
		if(null == mPcLevelUPData)
			return;

		Slot.SetClassByClassData(mPcLevelUPData.ClassData);
        Slot.SetLabelLevel(0, true);

        Name.text = Player.Instance.Name;
		Class.text = mPcLevelUPData.Name;

		LevelUpEffect.SafeSetActive(mPcLevelUPData.BeforeLevel < mPcLevelUPData.AfterLevel);
    }

	/// <summary>
	/// The before flag picks the pre-battle or post-battle grade, level and exp. The bar counts as
	/// full only at the grade's cap level with exp equal to that level's REQUIRE_EXP. Otherwise the
	/// fill is exp / REQUIRE_EXP, for example 300 of 1200 gives 0.25.
	/// </summary>
	public void SetPcClassExpData(bool before) {
		if(null == mPcLevelUPData)
			return;

		int grade = before ? mPcLevelUPData.BeforeGrade : mPcLevelUPData.AfterGrade;
		int level = before ? mPcLevelUPData.BeforeLevel : mPcLevelUPData.AfterLevel;
		int exp = before ? mPcLevelUPData.BeforeExp : mPcLevelUPData.AfterExp;

		int maxLevel = GM2DefineValue.GetMaxClassLevel(grade);
		int maxExp = (int)M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(level).REQUIRE_EXP;
		bool isMaxLevel = maxLevel == level && maxExp == exp;

		if(isMaxLevel) {
			ExpLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EXP_MAX, StringType.UI);
			ExpSlider.value = 1.0f;
		} else {
			// A zero requirement would divide by zero, so it shows 0 like an empty exp value does.
			if(maxExp == 0 || exp == 0) {
				ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, 0);
				ExpSlider.value = 0.0f;
			} else {
				ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, GClassHelper.GetPercentExp(exp, maxExp));
				ExpSlider.value = (float)exp / (float)maxExp;
			}
		}

		// After a level change the label shows the starting level and the current one (before or
		// after), each with the cap. Otherwise it shows the final level and the cap.
		if(mPcLevelUPData.BeforeLevel != mPcLevelUPData.AfterLevel)
			Level.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_LEVEL_UP, mPcLevelUPData.BeforeLevel, before ? mPcLevelUPData.BeforeLevel : mPcLevelUPData.AfterLevel, maxLevel);
		else
			Level.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_LEVEL, mPcLevelUPData.AfterLevel, maxLevel);
	}

	/// <summary>
	/// The skip flag is ignored, and the post-battle state is always drawn. The cutscene's end
	/// callback and the coroutine's last step both call this.
	/// </summary>
	public void ExpEffectEnd(bool skip) {
		SetPcClassExpData(false);
	}

	/// <summary>
	/// Wraps the effect coroutine with ExpEffectEnd as its end callback, blocks input and escape
	/// while it runs, and queues it with RESULT_EXP priority.
	/// </summary>
	public void SetCutSceneData() {
		CutSceneEndFuncData cutSceneEndFuncData = new CutSceneEndFuncData(Co_PlayExpEffect(), ExpEffectEnd, PriorityType.RESULT_EXP);
		cutSceneEndFuncData.SetFlag(new CutSceneBitFlag[]{CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC});
		cutSceneEndFuncData.SetContinuousCutSceneImmedeately(true);
		NotifyMgr.Instance.AddNotifyData(cutSceneEndFuncData);
	}

	IEnumerator Co_PlayExpEffect() {
		// The NPC effects are started without waiting; only the PC animation is awaited.
		PlayNpcExpEffect();
		yield return StartCoroutine(Co_PlayPcExpEffect());
	}

	IEnumerator Co_PlayPcExpEffect() {
		int maxLevel = GM2DefineValue.GetMaxClassLevel(mPcLevelUPData.BeforeGrade);
		int maxExp = (int)M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(mPcLevelUPData.BeforeLevel).REQUIRE_EXP;
		bool isMaxLevel = maxLevel == mPcLevelUPData.BeforeLevel && maxExp == mPcLevelUPData.BeforeExp;
		// A bar already full before the battle skips straight to the final state.
		if(isMaxLevel) {
			ExpEffectEnd(false);
			yield break;
		}

		// One pass per level from BeforeLevel to AfterLevel inclusive. The first level fills from
		// BeforeExp/req, middle levels fill 0→1, and the last fills to AfterExp/req. For example,
		// going from level 3 at 300/1200 to level 5 animates 0.25→1, then 0→1, then
		// 0→AfterExp/req5.
		for(int level = mPcLevelUPData.BeforeLevel ; level <= mPcLevelUPData.AfterLevel ; ++ level) {
			float startValue = 0.0f;
			float endValue = 0.0f;
			int levelMaxExp = (int)M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(level).REQUIRE_EXP;

			// A zero requirement would divide by zero, so that step gets no fill animation.
			if(levelMaxExp == 0) {
				startValue = 0.0f;
				endValue = 0.0f;
			} else {
				startValue = level == mPcLevelUPData.BeforeLevel ? (float)mPcLevelUPData.BeforeExp / (float)levelMaxExp : 0.0f;
				endValue = level == mPcLevelUPData.AfterLevel ? (float)mPcLevelUPData.AfterExp / (float)levelMaxExp : 1.0f;
			}

			// Each pass after the first stands for a level gained, so the level-up label and
			// effect play then.
			if(level > mPcLevelUPData.BeforeLevel) {
				LevelUp.SafeSetActive(true);
				Fx.CreateAndPlay("UI_EFFECT@LEVEL_UP_00", LevelUp.transform, FxUsage.UI);
			}

			if(mPcLevelUPData.BeforeLevel != mPcLevelUPData.AfterLevel)
				Level.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_LEVEL_UP, mPcLevelUPData.BeforeLevel, level, maxLevel);
			else
				Level.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_LEVEL, mPcLevelUPData.AfterLevel, maxLevel);
				
			// A one-second budget is split by the number of levels gained, and Max(…,1) avoids
			// division by zero when none is gained. Going from 3 to 5 gives 0.5 s per pass over
			// three passes.
			float effectTime = 1.0f / Mathf.Max(mPcLevelUPData.AfterLevel - mPcLevelUPData.BeforeLevel, 1);
			float time = 0.0f;

			// Only a growing bar is animated. Unscaled time keeps it running under a paused
			// timeScale, and Lerp clamps at 1 so the last frame lands on endValue.
			if(startValue < endValue) {
				while(time < effectTime) {
					time += Time.unscaledDeltaTime;
					float expValue = Mathf.Lerp(startValue, endValue, time / effectTime);
					ExpSlider.value = expValue;
					ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, GClassHelper.GetPercentExpBySlider(expValue));
					SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT, 1.0f);
					yield return null;
				}
			}
		}

		ExpEffectEnd(false);
	}

	/// <summary>
	/// The skip flag is ignored. Only bundles whose GameObject is active are updated.
	/// </summary>
	public void SetExpValue(bool skip) {
		for(int i = 0 ; i < SlotBundleList.Length ; ++ i) {
			if(SlotBundleList[i].gameObject.activeSelf == false)
				continue;

			SlotBundleList[i].SetExpValue();
		}
	}

	void PlayNpcExpEffect() {
		for(int i = 0 ; i < SlotBundleList.Length ; ++ i) {
			if(SlotBundleList[i].gameObject.activeSelf == false)
				continue;

			SlotBundleList[i].PlayNpcExpEffect();
		}
	}

}
