/*
 * An on-screen action button that turns presses into "Action" key data for InputController.
 * OnPress and OnHover track whether the button is held, and while it is held Update queues another
 * key-down every frame. Update also switches the icon between battle and gathering depending on
 * whether the player has a gathering target, and plays a change effect whenever the icon changes.
 */
using UnityEngine;

public class UIActionButton : MonoBehaviour
{
    private enum ButtonType
    {
        Battle = 0,
        Gathering,
    }

    public UISprite ButtonIcon;

    private bool    mIsDown = false;

    private string mKeyName = "Action";

    private ActionType  mButtonType = ActionType.ATK;

    private Fx          mChangeFx = null;

    /// <summary>
    /// The icon and mButtonType are both reset to battle, so a gathering target switches the
    /// icon back on the next update.
    /// </summary>
    private void OnEnable()
    {
        ButtonIcon.spriteName = "BUTTON_ACTION_ICON_BATTLE_001";
        mButtonType = ActionType.ATK;

        mIsDown = false;
    }

    private void Update()
    {
        var targetGathering = M2.Player.Instance.GetTargetGatheringForAction();

        // A non-null gathering target selects HARVEST and anything else selects ATK. The icon and
        // effect change only on the frame the type differs from the previous one.
        ActionType type = (targetGathering != null) ? ActionType.HARVEST : ActionType.ATK;
        if(type != mButtonType)
        {
            mButtonType = type;
            switch(mButtonType)
            {
                case ActionType.ATK:
                    ButtonIcon.spriteName = "BUTTON_ACTION_ICON_BATTLE_001";
                    break;
                case ActionType.HARVEST:
                    ButtonIcon.spriteName = "BUTTON_ACTION_ICON_GATHERING_001";
                    break;
                default:
                    ButtonIcon.spriteName = "BUTTON_ACTION_ICON_BATTLE_001";
                    break;
            }

            PlayChangeFx();
        }

        // 버튼이 눌려 있으면 입력 시뮬레이션
        if (mIsDown)
        {
            // Repeats the key-down for every frame the button stays held.
            OnAddInput();
        }
    }

    public void OnAddInput()
    {
        //키 인풋 만들고
        KeyData newKey = new KeyData(mKeyName);

        // A held button produces IsKeyDown; otherwise IsKeyUp is set, so OnPress(false) queues the
        // release.
        if (mIsDown)
        {
            newKey.IsKeyDown = true;
        }
        else
        {
            newKey.IsKeyUp = true;
        }

        //입력 목록에 추가
        if (InputController.mInstance != null)
        {
            InputController.mInstance.AddInput(newKey);
        }
    }

    private void OnPress(bool isDown)
    {
        mIsDown = isDown;

        OnAddInput();
    }

    /// <summary>
    /// Moving off the button ends the per-frame key-down in Update. No key-up is queued from here.
    /// </summary>
    private void OnHover(bool isOver)
    {
        if (!isOver)
        {
            mIsDown = false;
        }
    }

    /// <summary>
    /// Stops any running change effect first, so only one effect instance is attached at a time.
    /// </summary>
    private void PlayChangeFx()
    {
        if (mChangeFx != null)
            Fx.StopImmediately(ref mChangeFx);

        mChangeFx = Fx.CreateAndPlay("UI_EFFECT@Change_01", this.gameObject.transform, FxUsage.UI);
    }
}
