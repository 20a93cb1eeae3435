/*
 * Drives a health bar slider over an ICombatable target and shows its attribute and class role.
 * Update writes the HP fraction each frame it is visible, toggles a warning object below a
 * configured threshold, and starts a short color flash when HP drops. Init must run before Update,
 * because it sets the target, the flash flag and the starting HP baseline.
 */
using UnityEngine;
using System.Collections;

public class UIHealthBar : UIObject
{
    public UIClassAttributeRole AttributeRole;
    public UISlider HealthBarSlider;
    public GameObject WarningObject;

    ICombatable mCharacter;
    bool mEnableWarning;

    bool mFlashEnable;

    const float mFlashDuration = 0.2f;
    /// <summary>
    /// Holds the HP seen on the previous Update, so a drop can be detected. Init seeds it with
    /// MAX_HP.
    /// </summary>
    int CharacterHp;
    Coroutine FlashCoroutine;
    public AnimationCurve LerpCurve;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.HealthBar;
        }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);
        mCharacter = obj as ICombatable;

        // A flash still running from the previous target is stopped before the new target is set
        // up.
        if (FlashCoroutine != null)
        {
            StopCoroutine(FlashCoroutine);
            FlashCoroutine = null;
        }

        SetColor();

        // The low-HP warning can appear only for Player, Npc and BreakInNpc targets.
        switch (mCharacter.Type)
        {
            case M2ObjectType.Player:
            case M2ObjectType.Npc:
            case M2ObjectType.BreakInNpc:
            {
                mEnableWarning = true;
            }
                break;
            default:
            {
                mEnableWarning = false;
            }
                break;
        }

        // Only targets on layer 16 flash when hit.
        mFlashEnable = (mCharacter.IntLayer == 16);
        WarningObject.SetActive(false);

        // Town buildings hide the attribute and role widget. UpdateAttribute then does nothing
        // because that widget is inactive.
        if (GBuildingHelper.IsTownBuilding(obj.Type))
        {
            AttributeRole.gameObject.SetActive(false);
        }
        else
        {
            AttributeRole.gameObject.SetActive(true);
            AttributeRole.SetAttribute(mCharacter.Attribute);
            AttributeRole.SetRole(mCharacter.ClassRole);
        }
        if (mCharacter.Stat != null)
            CharacterHp = mCharacter.Stat.MAX_HP;
    }

    public void UpdateAttribute()
    {
        if (mCharacter == null)
            return;

        if (!this.AttributeRole.gameObject.activeSelf)
            return;

        AttributeRole.SetAttribute(mCharacter.Attribute);
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
        mCharacter = null;
    }

    public override bool CheckVisible()
    {
        if (base.CheckVisible())
        {
            // The player's own bar is hidden in burst mode; otherwise the distance check decides.
            if (Target.Type == M2ObjectType.Player && M2.Player.Instance.IsBurstMode)
            {
                return false;
            }

            return CheckDistance();
        }

        return false;
    }

    void Update()
    {
        if (!Visible)
        {
            return;
        }

        if (mCharacter != null && mCharacter.Stat != null)
        {
            // reset coroutine if health changed
            if (mFlashEnable && mCharacter.Stat.CUR_HP < mCharacter.Stat.MAX_HP && mCharacter.Stat.CUR_HP < CharacterHp)
            {
                if (FlashCoroutine != null)
                {
                    StopCoroutine(FlashCoroutine);
                    FlashCoroutine = null;
                }
                FlashCoroutine = StartCoroutine(Co_FlashHealthBar());
            }

            CharacterHp = mCharacter.Stat.CUR_HP;
            // For example, 30 of 120 HP gives 0.25, which is compared with HP_WORRYING_PERCENT.
            HealthBarSlider.value = (float)mCharacter.Stat.CUR_HP / (float)mCharacter.Stat.MAX_HP;


            if (mEnableWarning && HealthBarSlider.value <= M2SharedConfig.Instance.HP_WORRYING_PERCENT)
            {
                if (WarningObject.activeSelf == false)
                {
                    WarningObject.SetActive(true);
                }
            }
            else
            {
                if (WarningObject.activeSelf)
                {
                    WarningObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The player gets its own color, layer 15 gets the friendly color, and every other target gets
    /// the enemy color.
    /// </summary>
    public void SetColor()
    {
        if (mCharacter.Type == M2ObjectType.Player)
        {
            HealthBarSlider.foregroundWidget.color = GUIColor.PC_HEALTH_BAR_COLOR;
        }
        else if (mCharacter.IntLayer == 15)
        {
            HealthBarSlider.foregroundWidget.color = GUIColor.FRIENDLY_HEALTH_BAR_COLOR;
        }
        else
        {
            HealthBarSlider.foregroundWidget.color = GUIColor.ENEMY_HEALTH_BAR_COLOR;
        }
    }

    public IEnumerator Co_FlashHealthBar()
    {
        // SetColor runs first, so the flash always returns to the base color even if a previous
        // flash was cut off mid-lerp.
        SetColor();
        Color myColor = HealthBarSlider.foregroundWidget.color;
        yield return null;
        float time = 0.0f;

        float reverseDurate = 5f;
        while (time <= mFlashDuration)
        {
            time += TimeUtil.DeltaTime;
            // The curve is sampled at time times 5, so the 0.2 s flash covers inputs 0 to 1. At
            // 0.1 s it samples 0.5.
            HealthBarSlider.foregroundWidget.color =
                Color.Lerp(GUIColor.HEALTH_BAR_FLASH_COLOR, myColor, LerpCurve.Evaluate(time * reverseDurate));
            yield return null;
        }

        SetColor();
        FlashCoroutine = null;
    }
} // UIHealthBar
