/*
 * Plays a single reusable touch effect at screen positions, converted to world space through the
 * current UI camera, and stops it whenever the global effect pause action fires; the subscription
 * made in Awake is removed in OnDestroy.
 */
using UnityEngine;

public class M2Touch : MonoBehaviour {
    public UIPanel Panel;

    Fx TouchFx;

    void Awake()
    {
        Xft.XffectComponent.GlobalPausedAction += StopTouchFx;
    }

    void OnDestroy() {
        Xft.XffectComponent.GlobalPausedAction -= StopTouchFx;
    }

    public void PlayTouchFx(Vector3 pos)
    {
        if (Xft.XffectComponent.GlobalPaused)
            return;

        // The effect is created on the first touch and reused afterwards: stopped, moved and
        // replayed.
        if (TouchFx == null)
        {
            TouchFx = Fx.CreateAndPlay("UI_EFFECT@Touch_Click_02", UICamera.currentCamera.ScreenToWorldPoint(pos), FxUsage.UI);
            TouchFx.PositionOffset = Vector3.zero;
        }
        else
        {
            TouchFx.Stop(false);
            TouchFx.SetPosition(UICamera.currentCamera.ScreenToWorldPoint(pos), true);
            TouchFx.Play();
        }

        // 策划需求特效归类到当前panel下最顶层
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(Panel, TouchFx.gameObject, true);
    }

    public void StopTouchFx()
    {
        if (TouchFx != null)
        {
            TouchFx.Stop(true);
        }
    }
}
