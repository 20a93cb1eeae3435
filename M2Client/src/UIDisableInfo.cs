/*
 * Tags a UI object with a disable kind and hides or restores it: hiding sets the widget alpha to 0
 * and moves the collider's object onto the disable layer, and restoring reverses both.
 * SetDisableInfo tags the object and caches its parts, and UIDisableSystem does the toggling.
 */
using M2;
using UnityEngine;

public class UIDisableInfo : MonoBehaviour
{
    public UIDisableKind Kind;
    private Collider mCollider;
    private UIWidget mWidget;

    public UIDisableInfo()
    {
    }

    private void Init()
    {
        mCollider = GetComponentInChildren<Collider>(true);
        mWidget = GetComponentInChildren<UIWidget>(true);
    }

    public void SetDisableUI(bool disable)
    {
        if (mWidget == null) 
        {
            Init();
        }

        if (disable) 
        {
            // A widget already at alpha 0 is left untouched, so it never goes onto the disable
            // layer and a later restore skips it as well.
            if (mWidget.alpha <= 0f)
            {
                return;
            }
            mCollider.gameObject.layer = GM2Enum.INT_LAYER_DISABLE_UI;
            mWidget.alpha = 0f;
        }
        else
        {
            if (mCollider.gameObject.layer != GM2Enum.INT_LAYER_DISABLE_UI)
            {
                return;
            }
            mCollider.gameObject.layer = GM2Enum.INT_LAYER_DEFAULT;
            mWidget.alpha = 1f;
        }
    }

    public static void SetDisableInfo(Component obj, UIDisableKind kind)
    {
        if (obj == null)
        {
            return;
        }
        UIDisableInfo disableInfo = obj.SafeGetComponent<UIDisableInfo>();
        disableInfo.Kind = kind;
        disableInfo.Init();
    }
}
