/*
 * Shows a gathered item's slot and resource value, lifts it with a spring, and then animates the
 * value toward a new amount. ShowResult fills the slot and label, and Co_ShowResult plays the
 * motion and value change and then invokes the caller's action. Both paths end in OnDespawn, which
 * OnDisable also triggers.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIGatheringResult : UIObject
{
    public UISlot ItemSlot;
    public UILabel Value;

    public override UI3DObjectType Type
    {
        get
        {
            return UI3DObjectType.GatheringResult;
        }
    }

    public override void Init(M2Object obj)
    {
        base.Init(obj);

        // Tweeners left enabled by an earlier run are switched off, and the label's alpha, color
        // and scale are restored before reuse.
        foreach (UITweener tweener in GetComponentsInChildren<UITweener>(true))
        {
            tweener.enabled = false;
        }

        ItemSlot.transform.ResetLocal();
        Value.alpha = 1.0f;
        Value.color = Color.white;
        Value.transform.localScale = Vector3.one;
    }

    public override void UpdatePosition()
    {
    }

    public override bool CheckVisible()
    {
        return true;
    }

    void OnDisable()
    {
        OnDespawn();
    }

    public void ShowResult(M2Gathering gathering, int value, Action action)
    {
        Gathering_Item_Data itemData = M2TableDB.Gathering_Item.GetDataByID(gathering.GatheringItemTableId);
        // A non-positive ID is treated as no table entry, and the result despawns without showing
        // anything.
        if(itemData.ID <= 0)
        {
            OnDespawn();
            return;
        }

        ItemSlot.SetItemByGatheringTableData(itemData, 0);
        GUIHelper.UpdateLabelByNumberFormat(Value, (long)gathering.ResourceValue);

        if (gameObject.activeInHierarchy)
        {
            // The label starts at the current ResourceValue, which becomes the original value the
            // tween starts from.
            StartCoroutine(Co_ShowResult(gathering.GatheringItemCategory, (int)gathering.ResourceValue, value, action));
        }
        else
        {
            OnDespawn();
        }
    }

    IEnumerator Co_ShowResult(SytaVia.ItemCategory type, int originalValue, int value, Action action)
    {
        // Calls the base position update once, because this class's own UpdatePosition override
        // does nothing.
        base.UpdatePosition();

        PageBattleZoneBattle battleZoneUI = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
        // Without a battle zone page the coroutine despawns at once, and the action is never
        // invoked.
        if (battleZoneUI != null)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_BA_SKILL_BUFF04);

            float springDuration = 1.0f;
            // Springs the object 100 units above its current local position with strength 10.
            SpringPosition springPosition = SpringPosition.Begin(gameObject, Tm.localPosition + Vector3.up * 100.0f, 10.0f);
            springPosition.ignoreTimeScale = false;

            float timer = 0.0f;
            // Counts unscaled time. While no additive page is shown, each frame is capped at
            // maximumDeltaTime, so a long hitch cannot finish the wait in one step.
            while (timer < springDuration)
            {
                if (M2.UI.IsShowAdditivePage())
                {
                    timer += Time.unscaledDeltaTime;
                }
                else
                {
                    timer += Mathf.Min(Time.unscaledDeltaTime, Time.maximumDeltaTime);
                }

                yield return null;
            }

            float valueDuration = 0.75f;
            // A gain animates green and grows to 1.25 scale. A loss animates red and shrinks to
            // 0.75. An equal value leaves the label unchanged.
            if (value > originalValue)
            {
                GUIHelper.UpdateValueByEffect(Value, originalValue, value, false, valueDuration);
                TweenColor.Begin(Value.gameObject, valueDuration, Color.green);
                TweenScale.Begin(Value.gameObject, valueDuration, new Vector3(1.25f, 1.25f));
            }
            else if (value < originalValue)
            {
                GUIHelper.UpdateValueByEffect(Value, originalValue, value, false, valueDuration);
                TweenColor.Begin(Value.gameObject, valueDuration, Color.red);
                TweenScale.Begin(Value.gameObject, valueDuration, new Vector3(0.75f, 0.75f));
            }

            timer = 0.0f;
            while (timer < valueDuration)
            {
                if (M2.UI.IsShowAdditivePage())
                {
                    timer += Time.unscaledDeltaTime;
                }
                else
                {
                    timer += Mathf.Min(Time.unscaledDeltaTime, Time.maximumDeltaTime);
                }

                yield return null;
            }

            if (action != null)
            {
                action();
                action = null;
            }
        }

        OnDespawn();
    }
} // UIGatheringResult
