/*
 * Shows a slider above a combat character that fills from 0 to 1 over a given duration, scaled by
 * the owner's TimeScale, and hides itself when full.
 */
using UnityEngine;
using System.Collections;

public class UIGatheringProgress : UIObject
{
    public UISlider Slider;

    M2CombatCharacterBase mOwner;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.GatheringProgress;
        }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);
        mOwner = obj as M2CombatCharacterBase;
        SetOffsetByType(this.Target.Type);
    }

    public override void OnDespawn()
    {
        base.OnDespawn();
        mOwner = null;
    }

    void SetOffsetByType(M2ObjectType type)
    {
        // The type is ignored; every target gets the same offset of 17 units down.
        this.LocalOffset = new Vector3(0.0f, -17.0f, 0.0f);
    }

    public void ShowProgress(float duration)
    {
        gameObject.SetActive(true);
        StartCoroutine(Co_ShowProgress(duration));
    }

    IEnumerator Co_ShowProgress(float duration)
    {
        Slider.value = 0.0f;

        float time = 0.0f;
        // Progress advances by deltaTime times TimeScale. For example, duration 2 with TimeScale
        // 0.5 takes 4 real seconds. A duration of 0 or less skips the loop and jumps straight to
        // full.
        while (time < duration)
        {
            Slider.value = time / duration;

            float deltaTime = Time.deltaTime;
            if (mOwner != null)
            {
                deltaTime *= mOwner.TimeScale;
            }
            time += deltaTime;

            yield return null;
        }

        Slider.value = 1.0f;
        gameObject.SetActive(false);
    }
} // UIGatheringProgress
