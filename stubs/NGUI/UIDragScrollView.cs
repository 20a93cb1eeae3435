// Stand-in for NGUI's UIDragScrollView: passes drags on a widget to a scroll view; SetEnable turns
// this passing on or off for all of them.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    static bool sEnabled = true;

    public UIScrollView scrollView;

    public static bool isEnabled { get { return sEnabled; } }

    public static void SetEnable(bool enable)
    {
        sEnabled = enable;
    }

    void OnDrag(Vector2 delta)
    {
        if (!sEnabled || !enabled) return;
        UIScrollView sv = scrollView != null ? scrollView : GetComponentInParent<UIScrollView>();
        if (sv == null) return;
        Vector3 move = new Vector3(sv.movement == UIScrollView.Movement.Vertical ? 0f : delta.x, sv.movement == UIScrollView.Movement.Horizontal ? 0f : delta.y, 0f);
        sv.MoveRelative(move);
    }
}
