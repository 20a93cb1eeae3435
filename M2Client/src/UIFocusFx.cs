/*
 * Overlays a focus effect on a target widget. SetFocus reparents this object under the widget,
 * copies its size, re-anchors the textures and lifts their depths above every other widget under
 * the target. Awake caches the child tweeners and calls SetNotUpdateInClipping(true) on them, and
 * ResetTweener restarts them. RemoveAllFocusFx despawns an effect found under an object.
 */
using UnityEngine;

public class UIFocusFx : MonoBehaviour
{
    public UIWidget RootWidget;
    public UITexture[] Textures;

    private UITweener[] mTweener;

    void Awake()
    {
        mTweener = gameObject.GetComponentsInChildren<UITweener>();

        for (int i = 0; i < mTweener.Length; ++i)
        {
            mTweener[i].SetNotUpdateInClipping(true);
        }
    }

    public void ResetTweener()
    {
        if (mTweener == null)
            return;

        for (int i = 0; i < mTweener.Length; ++i)
        {
            mTweener[i].ResetToBeginning();
            mTweener[i].PlayForward();
        }
    }

    public void SetFocus(UIWidget parentWidget)
    {
        // Reparenting must come first, because SetDepth then scans the target's children, which
        // now include this effect.
        SetTexture(parentWidget);
        SetDepth(parentWidget);

        RootWidget.SetDirty();
    }

    void SetTexture(UIWidget parentWidget)
    {
        transform.SetParent(parentWidget.transform);
        transform.ResetLocal();

        RootWidget.width = parentWidget.width;
        RootWidget.height = parentWidget.height;

        for (int i = 0; i < Textures.Length; ++i)
        {
            Textures[i].ResetAndUpdateAnchors();
        }
    }

    void SetDepth(UIWidget parentWidget)
    {
        int parentDepth = parentWidget.depth;
        var childrens = parentWidget.gameObject.GetComponentsInChildren<UIWidget>(true);

        for (int i = 0; i < childrens.Length; ++i)
        {
            // Skipping the effect's own widgets keeps repeated focus calls from raising the depth
            // each time.
            if (childrens[i].transform.IsChildOf(transform))
                continue;

            if (childrens[i].depth > parentDepth)
                parentDepth = childrens[i].depth;
        }

        for (int i = 0; i < Textures.Length; ++i)
        {
            // Example: with parent depth 5 and highest other child 8, three textures get 9, 10 and
            // 11.
            Textures[i].depth = parentDepth + 1 + i;
        }
    }

    public static void RemoveAllFocusFx(GameObject obj)
    {
        if (obj == null)
            return;

        // Only the first effect found, active or not, is despawned.
        var fx = obj.GetComponentInChildren<UIFocusFx>(true);
        if (fx != null)
            ResourceMgr.Instance.DespawnObject(fx.gameObject);
    }
}
