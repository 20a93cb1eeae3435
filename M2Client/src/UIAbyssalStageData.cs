/*
 * Sets a tower floor marker's look to cleared, current or next through its side colours, the alpha
 * of its current and next markers and its effect tweens. It works like UIAbyssalStageBundleData,
 * but without floor labels or focus effects.
 */
using UnityEngine;


public class UIAbyssalStageData : MonoBehaviour
{
    public UISprite Left;
    public UISprite Right;
    public UIWidget Current;
    public UIWidget Next;
    public TweenAlpha Effect;
    public TweenAlpha SelectEffect;

    public void SetClearStageAbysalData()
    {
        Left.color = GUIColor.AbyssalTower_CleardColor;
        Right.color = GUIColor.AbyssalTower_CleardColor;

        Current.alpha = 0;
        Next.alpha = 0;

        Effect.SafeSetActive(false);
        ClearSelectEffect();
    }

    public void SetCurrentStageAbysalData()
    {
        Left.color = GUIColor.AbyssalTower_Color;
        Right.color = GUIColor.AbyssalTower_Color;

        Current.alpha = 1;
        Next.alpha = 0;

        // The loop effect restarts only from an inactive state, so repeated calls leave it
        // running, while the select effect restarts every time.
        if (Effect.gameObject.activeSelf == false)
        {
            Effect.SafeSetActive(true);
            Effect.ResetToBeginning();
            Effect.PlayForward();
        }

        SetSelectEffect();
    }

    public void SetNextStageAbyssalData()
    {
        Left.color = GUIColor.AbyssalTower_Color;
        Right.color = GUIColor.AbyssalTower_Color;

        Next.alpha = 1;
        Current.alpha = 0;

        Effect.SafeSetActive(false);
        ClearSelectEffect();
    }

    public void ClearSelectEffect()
    {
        SelectEffect.SafeSetActive(false);
    }

    public void SetSelectEffect()
    {
        SelectEffect.SafeSetActive(true);
        SelectEffect.ResetToBeginning();
        SelectEffect.PlayForward();
    }
}
