/*
 * Holds the visual state of one floor entry in the abyssal tower list. SetData stores the entry's
 * list index and zero-based floor index and writes the floor number. One of four state methods
 * then sets the look for a closed, cleared, current or next floor: side colours, current or next
 * marker alpha, effect tweens and floor label style. IsIn tests whether a panel-space point lies
 * within the entry's vertical band.
 */
using UnityEngine;

public class UIAbyssalStageBundleData : MonoBehaviour
{
    /// <summary>
    /// Zero-based floor index; the label shows this value plus one.
    /// </summary>
    [System.NonSerialized]
    public int RealIndex;

    /// <summary>
    /// Position of this entry in the list, kept apart from RealIndex.
    /// </summary>
    [System.NonSerialized]
    public int Index;

    public UIWidget RootWidget;

    public UISprite Left;
    public UISprite Right;
    public UIWidget Current;
    public UIWidget Next;
    public TweenAlpha Effect;
    public TweenAlpha SelectEffect;
    public UILabel FloorLabel;
    public UISprite FloorGradation;

    private UIFocusFx mCurrentStageForcusFx;

    UIAbyssalStageData mCurrentUIAbysalStageData;

    public void SetData(int index, int realIndex, bool isClear)
    {
        Index = index;
        RealIndex = realIndex;

        SetFloorInfo();
    }

    void OnDisable()
    {
        // The focus effect is despawned when the entry is disabled, and by every state method
        // except the current-floor one.
        UIMgr.DespawnFocusFx(ref mCurrentStageForcusFx);
    }

    void SetFloorInfo()
    {
        // NGUI bold tags wrap the floor number, so RealIndex 0 shows a bold 1.
        FloorLabel.text = string.Format("[b]{0}[/b]", (RealIndex + 1));
    }

    public void SetCloseStageAbyssalData()
    {
        Left.color = GUIColor.AbyssalTower_CleardColor;
        Right.color = GUIColor.AbyssalTower_CleardColor;

        Current.alpha = 0;
        Next.alpha = 0;

        Effect.SafeSetActive(false);
        ClearSelectEffect();

        // A closed floor hides its number but keeps the cleared floor colour.
        FloorLabel.SafeSetActive(false);
        FloorGradation.color = GUIColor.AbyssalTower_CleardFloorSpriteColor;

        UIMgr.DespawnFocusFx(ref mCurrentStageForcusFx);
    }

    public void SetClearStageAbyssalData()
    {
        Left.color = GUIColor.AbyssalTower_CleardColor;
        Right.color = GUIColor.AbyssalTower_CleardColor;

        Current.alpha = 0;
        Next.alpha = 0;

        Effect.SafeSetActive(false);
        ClearSelectEffect();

        FloorLabel.SafeSetActive(true);
        FloorLabel.applyGradient = false;

        FloorLabel.color = GUIColor.AbyssalTower_CleardFloorLabelColor;
        FloorGradation.color = GUIColor.AbyssalTower_CleardFloorSpriteColor;

        UIMgr.DespawnFocusFx(ref mCurrentStageForcusFx);
    }

    public void SetCurrentStageAbyssalData()
    {
        Left.color = GUIColor.AbyssalTower_Color;
        Right.color = GUIColor.AbyssalTower_Color;

        Current.alpha = 1;
        Next.alpha = 0;

        // The loop effect restarts only when it was inactive, so calling this again on the current
        // floor leaves the running tween alone; the select effect restarts on every call.
        if (Effect.gameObject.activeSelf == false)
        {
            Effect.SafeSetActive(true);
            Effect.ResetToBeginning();
            Effect.PlayForward();
        }

        SetSelectEffect();

        FloorLabel.SafeSetActive(true);
        FloorLabel.applyGradient = true;
        
        FloorLabel.color = GUIColor.AbyssalTower_CurFloorLabelColor;
        FloorLabel.gradientTop = GUIColor.AbyssalTower_CurFloorLabelGradationColor1;
        FloorLabel.gradientBottom = GUIColor.AbyssalTower_CurFloorLabelGradationColor2;

        FloorGradation.color = GUIColor.AbyssalTower_CurFloorSpriteColor;
    }

    public void SetNextStageAbyssalData()
    {
        Left.color = GUIColor.AbyssalTower_Color;
        Right.color = GUIColor.AbyssalTower_Color;

        Next.alpha = 1;
        Current.alpha = 0;

        Effect.SafeSetActive(false);
        ClearSelectEffect();

        FloorLabel.SafeSetActive(true);
        FloorLabel.applyGradient = true;

        FloorLabel.color = GUIColor.AbyssalTower_NextFloorLabelColor;
        FloorLabel.gradientTop = GUIColor.AbyssalTower_NextFloorLabelGradationColor1;
        FloorLabel.gradientBottom = GUIColor.AbyssalTower_NextFloorLabelGradationColor2;

        FloorGradation.color = GUIColor.AbyssalTower_NextFloorSpriteColor;

        UIMgr.DespawnFocusFx(ref mCurrentStageForcusFx);
    }

    public void SetSelectEffect()
    {
        SelectEffect.SafeSetActive(true);
        SelectEffect.ResetToBeginning();
        SelectEffect.PlayForward();
    }

    public void ClearSelectEffect()
    {
        SelectEffect.SafeSetActive(false);
    }

    public bool IsIn(UIPanel panel, Vector3 pos)
    {
        // This entry's world position is moved into the panel's local space, so pos must be given
        // in that space too.
        var localPos = panel.transform.InverseTransformPoint(transform.position);

        var height = RootWidget.height;

        var top = localPos.y + (height * 0.5f);

        var bottom = localPos.y - (height * 0.5f);

        // Only y is tested, and both edges count as outside; with a centre at 100 and height 80
        // the band is 60 to 140, and 60 itself is outside.
        if (pos.y > bottom && pos.y < top)
        {
            return true;
        }


        return false;
    }
}
