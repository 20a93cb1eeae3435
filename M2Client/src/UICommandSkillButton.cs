/*
 * Each frame, shows the assembled-command skill as ready or not. When the level allows an
 * assembled command, a UI effect plays and the cooldown dim is cleared. Otherwise the effect stops
 * and the button is fully dimmed. The effect is also stopped when the button is disabled or its
 * cooltimer root is fully transparent.
 */
using UnityEngine;
using M2Client;

public class UICommandSkillButton : MonoBehaviour
{
    public UICooltimer Cooltimer;

    private Fx mActiveFx;

    void OnDisable()
    {
        SetEnableFx(false);
    }

    void Update()
    {
        // A fully transparent button stops the effect even when the command is available, and
        // leaves the cooldown fill as it was.
        if (Cooltimer.Root.finalAlpha <= 0)
            SetEnableFx(false);
        else if (LevelController.Instance.EnableAssembleCommand)
        {
            SetEnableFx(true);
            Cooltimer.UpdateCooltime(0f, 0f);
        }
        else
        {
            SetEnableFx(false);
            Cooltimer.UpdateCooltime(0f, 1f);
        }
    }

    private void SetEnableFx(bool enable)
    {
        if (enable)
        {
            // Only one effect instance is kept, so enabling again while it exists does nothing.
            if (mActiveFx == null)
            {
                //활성화
                mActiveFx = Fx.CreateAndPlay("UI_EFFECT@AutoPlayFX", this.transform.position, FxUsage.UI);
            }
        }
        else
        {
            Fx.StopImmediately(ref mActiveFx);
        }
    }
}
