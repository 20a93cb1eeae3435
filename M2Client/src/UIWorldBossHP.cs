/*
 * Shows the world boss damage gauge. SetHpValue reads the boss row for the player's world boss and
 * fills three arrays indexed by grade: point thresholds, gauge colors and rank icons. Each frame,
 * Update reads the total damage the boss has received and eases mSlideValue toward a grade
 * position. In that position the integer part is the grade index and the fraction is the progress
 * to the next threshold. Rising damage also shakes the gauge and tweens the damage label.
 * SetHpValue must run before Update, which indexes those arrays.
 */
using UnityEngine;

public class UIWorldBossHP : MonoBehaviour
{
	public UIWidget TargetEffectRoot;
	public UILabel DamageLabel;
	Fx mBackgroundFx = null;    
    /// <summary>
    /// Damage total already shown; Update compares against it to find the new hit size and tween
    /// start.
    /// </summary>
    long mLastRecvDamage = 0L;

    public TweenPositionShake PositionShake;

    public UISprite SlideGauge;
    public UISprite ColoredGauge;
    public UISprite RankMark;
    /// <summary>
    /// Animated grade position; it only moves up, at a fixed rate, until it reaches the target from
    /// GetDamagePercentage.
    /// </summary>
    float mSlideValue;

    /// <summary>
    /// Parallel arrays with one slot per boss grade; a grade with no reward row keeps count 0 and a
    /// null icon name but still gets its color.
    /// </summary>
    int[] mRankCount;
    Color[] mRankColor;
    string[] mRankMarkString;

    void OnDisable()
    {
        OnHideUI();
    }

    public void SetHpValue()
    {
        // Without a valid boss row the method returns before resetting anything, leaving the
        // arrays as they were.
        if (Player.Instance.WorldBossTableId <= 0)
            return;

        World_Boss_Data boss = M2TableDB.World_Boss.GetDataByID(Player.Instance.WorldBossTableId);
        if (boss == null || boss.ID <= 0)
            return;

        OnShowUI();
        mLastRecvDamage = 0;
        mSlideValue = 0;
        SlideGauge.fillAmount = 1;
        PositionShake.Strength = 0;
        DamageLabel.text = "[b]0[/b]";

        mRankCount = new int[boss.GRADE_.Length];
        mRankColor = new Color[boss.GRADE_.Length];
        mRankMarkString = new string[boss.GRADE_.Length];

        for(int i = 0; i < boss.GRADE_.Length; ++ i)
        {
            mRankColor[i] = StringExt.RgbToColor(boss.GRADE_HP_GAUGE_RGB_[i]);
            string grade = boss.GRADE_[i];
            if (grade.IsNullOrEmtpyOrZero())
                continue;

            World_Boss_Reward_Grade_Data rewardData = M2TableDB.World_Boss_Reward_Grade.GetDataByGRADE(grade);      
            if(rewardData == null)
                continue;

            mRankCount[i] = (int)rewardData.GRADE_POINT;
            mRankMarkString[i] = rewardData.RANK_ICON;
        }

        //for slide and ColorGauge(slide leading)
        SlideGauge.color = mRankColor[0];
        // The slide bar takes the first grade's color and the leading bar the next one's, so the
        // boss row needs at least two grades.
        ColoredGauge.color = mRankColor[1];

        RankMark.spriteName = mRankMarkString[0];
    }

    public void OnShowUI()
    {
        if (mBackgroundFx == null)
        {
            mBackgroundFx = Fx.CreateAndPlay("UI_EFFECT@WORLD_BOSS_HP_01", TargetEffectRoot.transform, FxUsage.UI);
            UIAutoRenderQueue.SetAutoRenderQueueWidgetForward(TargetEffectRoot, mBackgroundFx.gameObject);
        }
    }

    public void OnHideUI()
    {
        Fx.StopImmediately(ref mBackgroundFx);        
    }    

    void Update()
    {
        // The effect follows the root's final alpha: fully transparent stops it, and any visible
        // alpha recreates it if it is missing.
        if (TargetEffectRoot.finalAlpha == 0.0f)
        {
            OnHideUI();            
        }
        else
        {
            OnShowUI();            
        }

        long currentDamage = LevelController.Instance.StageActionController.GetTotalBossRecvedDamage();
        
        UpdateSlide(currentDamage);

        // Damage only ever adds; a lower total than last seen is ignored and keeps the old label
        // value.
        if (mLastRecvDamage < currentDamage)
        {
            OnDamaged(currentDamage - mLastRecvDamage);
            GUIHelper.UpdateLongValueByEffect(DamageLabel, mLastRecvDamage, currentDamage, true, 0.5f, 0.0f, "[b]{0:n0}[/b]");	                        

            mLastRecvDamage = currentDamage;            
        }
    }

    void UpdateSlide(long currentDamage)
    {
        float tempPercentage = GetDamagePercentage(mLastRecvDamage);
        float currentPercentage = GetDamagePercentage(currentDamage);

        const float slideSpeed = 0.5f;        
        int prevValue = (int)mSlideValue;
        // At 0.5 per unscaled second, crossing one grade takes 2 seconds. Colors and the rank icon
        // change only when the integer part rises, and each index is clamped to the last grade.
        mSlideValue = Mathf.Min(mSlideValue + Time.unscaledDeltaTime * slideSpeed, currentPercentage);
        if ((int)mSlideValue > prevValue)
        {
            SlideGauge.color = mRankColor[Mathf.Min((int)mSlideValue, mRankColor.Length - 1)];
            ColoredGauge.color = mRankColor[Mathf.Min((int)mSlideValue + 1, mRankColor.Length - 1)];
            RankMark.spriteName = mRankMarkString[Mathf.Min((int)mSlideValue, mRankColor.Length - 1)];
        }

        // The bar empties as progress grows: a position of 1.5 gives a fill of 0.5.
        SlideGauge.fillAmount = 1f - M2Math.Fraction(mSlideValue);
    }
    void OnDamaged(long damage)
    {
        // The larger threshold is tested first, so a hit passing both gets strength 30. A hit
        // below BOSS_HP_GAUGE_SHAKE_01 does not shake.
        if (damage >= (int)M2SharedConfig.Instance.BOSS_HP_GAUGE_SHAKE_02)
        {
            PositionShake.Strength = 30.0f;
            UITweenReset.Reset(PositionShake.gameObject);
            PositionShake.PlayForward();
        }            
        else if (damage >= (int)M2SharedConfig.Instance.BOSS_HP_GAUGE_SHAKE_01)
        {
            PositionShake.Strength = 10.0f;
            UITweenReset.Reset(PositionShake.gameObject);
            PositionShake.PlayForward();
        }
    }

    /// <summary>
    /// With thresholds [0, 100, 300], damage 200 falls in 100..300 and returns 1 + 100/200 = 1.5.
    /// Damage of 300 or more returns the grade count, 3. Damage below the first threshold returns
    /// 0.
    /// </summary>
    float GetDamagePercentage(long damage)
    {
        if (damage >= mRankCount[mRankCount.Length - 1])
            return mRankCount.Length;

        float returnValue = 0.0f;

        for (int i = 0; i < mRankCount.Length - 1 ; ++i)
        {
            if (damage >= mRankCount[i] && damage < mRankCount[i + 1])
            {
                returnValue += i;
                returnValue += ((float)(damage - mRankCount[i]) / (mRankCount[i + 1] - mRankCount[i]));
                break;
            }
        }

        return returnValue;
    }
}
