/*
 * Fills and animates the NPC experience rows of the battle result list.
 * UIBattleZoneResultNpcSlotBundle is a recycling row: UpdateWrapContent checks the index against
 * the exp slot's ResultNpcClassLevelUpList and hands that entry to BundleData, or hides the row
 * when the index is out of range. BundleData borrows a UISlot from the UI pool on first use and
 * shows the NPC's before-battle state in SetData. PlayNpcExpEffect then runs the bar from the
 * before values to the after values level by level.
 */
using UnityEngine;
using System.Collections;
using M2Client;

public class UIBattleZoneResultNpcSlotBundle : UIRecyclingUpdater
{
    #region Variable
	public UIBattleZoneResultRewardEXPSlot BattleZoneResultExpSlot;
	public UIBattleZoneResultNpcSlotBundleData BundleData;

	#endregion
	#region Function

	public override void Init()
	{

	}

	// 해당 인덱스의 컨텐츠가 존재하는지 체크하고
	// 존재 한다면 UpdateWrapContent 로 컨텐츠를 갱신해준다.
	public override bool IsExistenceContent(int index)
	{
		// Valid indices are 0 to Count - 1; with three entries, index 3 or -1 hides the row.
		if (index < 0 || index >= BattleZoneResultExpSlot.ResultNpcClassLevelUpList.Count)
		{
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			this.gameObject.SafeSetActive(true);
			BundleData.SetData(BattleZoneResultExpSlot.ResultNpcClassLevelUpList[index]);
		}
		else
		{
			this.gameObject.SafeSetActive(false);
		}
	}

    public void SetExpValue()
    {
        BundleData.SetExpValue();
    }

    public void PlayNpcExpEffect()
    {
        BundleData.PlayNpcExpEffect();
    }

	#endregion

}

public class UIBattleZoneResultNpcSlotBundleData : MonoBehaviour, IUseUIPool
{
    UISlot mSlot;
    /// <summary>
    /// The pooled slot is borrowed lazily on first access and handed back to the pool in OnDisable.
    /// </summary>
    public UISlot Slot { get { if (mSlot == null) SetPool();return mSlot; } }
	public Transform NpcSlot;
	public GameObject LevelUp;
	public UISlider ExpSlider;
	public UILabel ExpLabel;
	public GameObject BadgeDeath;
    public GameObject NpcSlotEffect;

	M2Client.ClassLevelUpData mNpcLevelUpData;

	public void SetPool()
	{
		UIMgr.Instance.SetPool(ref mSlot, this, NpcSlot);
        Slot.SetSizeDefault();
	}

	public void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	void OnDisable()
	{
		FreePool();
	}

    public void SetData(M2Client.ClassLevelUpData data)
    {
        mNpcLevelUpData = data;
        BadgeDeath.SafeSetActive(false);
        LevelUp.SafeSetActive(false);

        M2Client.NpcClassData classData = Player.Instance.GetNpcClassData(mNpcLevelUpData.Id);
        Slot.SetClassByClassData(classData);
        // In ABYSSAL_TOWER a dead NPC keeps its before-battle level label and is shown dimmed with
        // the death badge.
        if (Player.Instance.CurrentStageType == SytaVia.StageType.ABYSSAL_TOWER)
        {
            bool dead = Player.Instance.AbyssalTowerData.IsDeadNpc(mNpcLevelUpData.Id);
            Slot.SetLabelLevel(dead ? mNpcLevelUpData.BeforeLevel : mNpcLevelUpData.AfterLevel);
            BadgeDeath.SafeSetActive(dead);
            Slot.SetDimmed(dead);
        }
        // Starts from the before values so Co_PlayNpcExpEffect can animate up to the after values;
        // the effect object shows only when the NPC gained a level.
        SetExpValue(true);

        NpcSlotEffect.SafeSetActive(mNpcLevelUpData.BeforeLevel < mNpcLevelUpData.AfterLevel);
    }

    public void SetExpValue(bool before = false)
    {
        int grade = before ? mNpcLevelUpData.BeforeGrade : mNpcLevelUpData.AfterGrade;
        int level = before ? mNpcLevelUpData.BeforeLevel : mNpcLevelUpData.AfterLevel;
        int exp = before ? mNpcLevelUpData.BeforeExp : mNpcLevelUpData.AfterExp;

        int maxLevel = GM2DefineValue.GetMaxClassLevel(grade);
        // REQUIRE_EXP_G is indexed by grade - 1, so grades are 1-based; the value is the
        // experience needed at this level for this grade.
        int maxExp = (int)M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(level).REQUIRE_EXP_G[grade - 1];

        // Max is reported only when the level is the grade's cap and the experience equals that
        // level's requirement; a zero requirement is caught next so the division never divides by
        // zero.
        bool isMaxLevel = maxLevel == level && maxExp == exp;
        if (isMaxLevel)
        {
            ExpLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EXP_MAX, StringType.UI);
            ExpSlider.value = 1;
        }
        else if (exp == 0 || maxExp == 0)
        {
            ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, 0);
            ExpSlider.value = 0;
        }
        else
        {
            ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, GClassHelper.GetPercentExp(exp, maxExp));
            // E.g. exp 300 of a 1200 requirement gives a slider of 0.25.
            ExpSlider.value = (float)exp / (float)maxExp;
        }

        Slot.SetLabelLevelByClass(level, exp, grade, mNpcLevelUpData.BaseGrade, true);
    }

    public void PlayNpcExpEffect()
    {
        StartCoroutine(Co_PlayNpcExpEffect());
    }

    IEnumerator Co_PlayNpcExpEffect()
    {
        int maxLevel = GM2DefineValue.GetMaxClassLevel(mNpcLevelUpData.BeforeGrade);
        int maxExp = (int)M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(mNpcLevelUpData.BeforeLevel).REQUIRE_EXP_G[mNpcLevelUpData.BeforeGrade - 1];
        // An NPC already at the cap before battle skips the animation and just shows the after
        // values.
        bool isMaxLevel = maxLevel == mNpcLevelUpData.BeforeLevel && maxExp == mNpcLevelUpData.BeforeExp;
        if (isMaxLevel)
        {
            SetExpValue();
            yield break;
        }

        // Every level from BeforeLevel to AfterLevel inclusive gets one bar segment, all using the
        // BeforeGrade requirement column.
        for (int i = mNpcLevelUpData.BeforeLevel; i <= mNpcLevelUpData.AfterLevel; i++)
        {
            float startValue = 0;
            float endtValue = 0;

            var q = M2TableDB.NPC_Class_Level_Up.GetDataByLEVEL(i);
            int levelMaxExp = (int)q.REQUIRE_EXP_G[mNpcLevelUpData.BeforeGrade - 1];

            // A zero requirement would divide by zero, so that level gets no bar fill, but the
            // level-up effect still plays.
            if (levelMaxExp == 0)
            {
                startValue = 0;
                endtValue = 0;
            }
            else
            {
                // Only the first segment starts at BeforeExp and only the last ends at AfterExp;
                // middle levels fill 0 to 1. E.g. level 5 with 200 of 400 to level 6 with 100 of
                // 500 runs 0.5 to 1, then 0 to 0.2.
                startValue = i == mNpcLevelUpData.BeforeLevel ? ((float)mNpcLevelUpData.BeforeExp / (float)levelMaxExp) : 0;
                endtValue = i == mNpcLevelUpData.AfterLevel ? ((float)mNpcLevelUpData.AfterExp / (float)levelMaxExp) : 1;
            }

            if (i > mNpcLevelUpData.BeforeLevel)
            {
                LevelUp.SafeSetActive(true);
                Fx.CreateAndPlay("UI_EFFECT@LEVEL_UP_00", LevelUp.transform, FxUsage.UI);
            }

            if (mNpcLevelUpData.BeforeLevel != mNpcLevelUpData.AfterLevel)
            {
                Slot.SetLabelLevel(i);
            }

            // Each segment lasts 1 / (AfterLevel - BeforeLevel) seconds, or 1 s with no level
            // change; with four level-ups each of the five segments takes 0.25 s.
            float effectTime = 1.0f / Mathf.Max(mNpcLevelUpData.AfterLevel - mNpcLevelUpData.BeforeLevel, 1);
            float time = 0;
            if (startValue < endtValue)
            {
                while (time < effectTime)
                {
                    time += Time.unscaledDeltaTime;
                    // Mathf.Lerp clamps the fraction, so the last frame lands on endtValue even
                    // when time overshoots; segments with no gain skip this loop.
                    float expValue = Mathf.Lerp(startValue, endtValue, time / effectTime);
                    ExpSlider.value = expValue;
                    ExpLabel.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_PC_CLASS_EXP, GClassHelper.GetPercentExpBySlider(expValue));
                    SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_42_COUNT);

                    yield return null;
                }
            }
        }

        // Snaps bar, label and level to the after values once all segments are done.
        SetExpValue();
    }
}
