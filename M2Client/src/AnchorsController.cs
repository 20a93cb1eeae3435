/*
 * Finds every UIRect under this object, inactive ones included, on the first call and caches them.
 * Each call then sets their anchor update mode and forces an anchor update. The static overloads
 * route a component or GameObject to its AnchorsController, fetched through SafeGetComponent.
 */
using UnityEngine;

public class AnchorsController : MonoBehaviour
{
    private UIRect[] mRects;

    public void SetAnchors(UIRect.AnchorUpdate updateAnchor = UIRect.AnchorUpdate.OnEnable)
    {
        if (mRects == null)
        {
            // The cache is filled only once, so UIRects added to the hierarchy later are not
            // updated.
            mRects = this.transform.GetComponentsInChildren<UIRect>(true);
        }

        for (int i =0; i<mRects.Length; i++ )
        {
            mRects[i].updateAnchors = updateAnchor;
            mRects[i].UpdateAnchors();
        }
    }

    public static void SetAnchors(Component comp, UIRect.AnchorUpdate updateAnchor = UIRect.AnchorUpdate.OnEnable)
    {
        SetAnchors(comp.gameObject, updateAnchor);
    }

    public static void SetAnchors(GameObject obj, UIRect.AnchorUpdate updateAnchor = UIRect.AnchorUpdate.OnEnable)
    {
        if (obj == null)
        {
            return;
        }
        var comp = obj.SafeGetComponent<AnchorsController>();
        comp.SetAnchors(updateAnchor);
    }
}
