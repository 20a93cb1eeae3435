/*
 * Virtual joystick. A press or drag moves the stick Target to the touch point, clamped to
 * ClampRadius in local space, and stores the offset divided by ClampRadius as inputs in -1..1.
 * Each frame, Update forwards nonzero inputs to the player's TryMove as an X/Z direction. Release,
 * disable, and app pause or refocus call Reset, which stops the fade-in, restores DefaultAlpha and
 * recenters; pause and refocus skip it while the focus system reports the joystick. Co_Alpha fades
 * both sprites toward full opacity while the stick is held.
 */
using System.Collections;
using UnityEngine;
using M2;

public class M2UIJoystick : MonoBehaviour
{
    public UIWidget Widget;

    public Transform Target;
    public UISprite Background;
    public UISprite Stick;
    public UIEventListener InputListener;

    UIPageKind mCurrentPageKind;

    public float DefaultAlpha;
    public float AlphaSpeed;

    float mJoyStickPosX;
    float mJoyStickPosY;

    float mPosDivision;
    public float ClampRadius;

    void Awake()
    {
        InputListener.onPress = OnPress;
        InputListener.onDrag = OnDrag;
    }

    void Start()
    {
        // This is the reciprocal used to scale the clamped offset; a ClampRadius of 0 makes it
        // infinite.
        mPosDivision = 1.0f / ClampRadius;

        Reset();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause == true)
        {
            if (UIMgr.Instance != null && UIMgr.Instance.FocusSystem.GetCurrentFocusKind() == UIFocusKind.JOYSTICK)
            {
                return;
            }

            Reset();
        }
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus == true)
        {
            if (UIMgr.Instance != null && UIMgr.Instance.FocusSystem.GetCurrentFocusKind() == UIFocusKind.JOYSTICK)
            {
                return;
            }

            Reset();
        }
    }

    public void Reset()
    {
        StopAllCoroutines();

        SetAlpha(DefaultAlpha);
        SetPosition(mCurrentPageKind);
    }

    void OnPress(GameObject go, bool pressed)
    {
        if (pressed == true)
        {
            StartCoroutine(Co_Alpha());
            MoveTarget();
        }
        else
        {
            Reset();
        }
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        if (enabled == true && NGUITools.GetActive(gameObject) == true)
        {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            MoveTarget();
        }
    }

    void MoveTarget()
    {
        Target.position = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);

        Vector3 vec = Target.localPosition;
        var magnitude = vec.magnitude;

        if (magnitude > ClampRadius)
        {
            // For example, with ClampRadius 100 a touch at local (300,400) has length 500 and
            // clamps to (60,80), giving inputs 0.6 and 0.8.
            Target.localPosition = vec.normalized * ClampRadius;
        }

        mJoyStickPosX = Target.localPosition.x * mPosDivision;
        mJoyStickPosY = Target.localPosition.y * mPosDivision;
    }

    void Update()
    {
        // Both inputs are zero only when the stick is centered, as after Reset, so no move is
        // requested.
        if (mJoyStickPosX == 0.0f && mJoyStickPosY == 0.0f)
        {
            return;
        }

        if (M2.Player.Instance)
        {
            M2.Player.Instance.TryMove(new Vector3(mJoyStickPosX, 0.0f, mJoyStickPosY));
        }
    }

    void OnEnable()
    {
        if (M2.Player.Instance)
        {
            M2.Player.Instance.ResetInputQueue();
        }
    }

    void OnDisable()
    {
        Reset();
    }

    public void SetPosition(UIPageKind pageKind)
    {
        mCurrentPageKind = pageKind;

        transform.localPosition = Vector3.zero;

        Target.localPosition = Vector3.zero;

        mJoyStickPosX = 0.0f;
        mJoyStickPosY = 0.0f;
    }

    public void SetAlpha(float amount)
    {
        Background.alpha = amount;
        Stick.alpha = amount;
    }

    public IEnumerator Co_Alpha()
    {
        float alpha = DefaultAlpha;
        while (Background.alpha < 1.0f)
        {
            // Alpha rises by AlphaSpeed per frame, not per second, and is capped at 1.
            alpha = Mathf.Min(Background.alpha + AlphaSpeed, 1.0f);
            SetAlpha(alpha);
            yield return null;
        }
    }
}
