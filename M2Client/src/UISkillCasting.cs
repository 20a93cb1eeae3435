/*
 * Shows a skill icon with a cooldown fill while a cast runs. ShowSkillCasting sets the icon,
 * activates the object and counts down the casting time using game-play delta time. The fill
 * drains toward full as the remaining time falls.
 */
using UnityEngine;
using System.Collections;
using M2;

public class UISkillCasting : UIObject
{
    public UISprite SkillIcon;
    public UIBasicSprite CooltimeTexture;

    protected M2Float mCooltime;
    protected int mLastCooltimeValue;

    /// <summary>
    /// While false, UpdatePosition skips the base positioning. Init and OnDespawn set it back to
    /// true.
    /// </summary>
    protected bool mEnableUpdate3DPosition = true;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.SkillCasting;
        }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);
        // The object stays hidden after Init until ShowSkillCasting activates it.
        gameObject.SetActive(false);

        mEnableUpdate3DPosition = true;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Each enable clears the fill and the stored second count, so a reused instance starts
        // empty.
        if (CooltimeTexture != null)
        {
            CooltimeTexture.fillAmount = 0.0f;
        }

        mLastCooltimeValue = 0;
    }

    public override void OnDespawn()
    {
        base.OnDespawn();

        mEnableUpdate3DPosition = true;
    }

    public override void UpdatePosition()
    {
        if (mEnableUpdate3DPosition)
        {
            base.UpdatePosition();
        }
    }

    public void SetIcon(string name)
    {
        SkillIcon.spriteName = name;
    }

    public void ShowSkillCasting(Skill_Data data, float castingTime)
    {
        SetIcon(data.ICON);
        gameObject.SetActive(true);

        StartCoroutine(Co_ShowSkillCasting(castingTime));
    }

    protected IEnumerator Co_ShowSkillCasting(float castingTime)
    {
        float time = castingTime;
        // For example, a cast time of 2 with 1.5 left gives fill 1 - 0.75 = 0.25. The loop ends
        // with an explicit zero update.
        while (time > 0.0f)
        {
            UpdateCooltime(time, time / castingTime);
            time -= (float)LevelController.Instance.GamePlayDeltaTime;

            yield return null;
        }

        UpdateCooltime(0.0f, 0.0f);
    }

    public void UpdateCooltime(float remainTime, float fillAmount)
    {
        CooltimeTexture.fillAmount = 1.0f - fillAmount;

        // The remaining time is rounded up to whole seconds. For example, 1.5 becomes 2. The
        // method returns early when that count has not changed since the last call.
        int currentCooltime = Mathf.CeilToInt(remainTime);
        if (currentCooltime == mLastCooltimeValue)
        {
            return;
        }
        mLastCooltimeValue = currentCooltime;
    }
} // UISkillCasting
