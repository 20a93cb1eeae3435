/*
 * Keeps a dimming panel's clip region on a target box collider. SetDimmed is ignored while this
 * object is active or for colliders that are not boxes. Otherwise it caches the panel and target,
 * places the panel once through Update and then activates it. Update follows the target every
 * frame after that, and OnDisable drops the target.
 */
using UnityEngine;

public class UIFocusDimmed : MonoBehaviour
{
    private UIPanel mPanel;
    private BoxCollider mTargetCollider;

    void OnDisable()
    {
        mTargetCollider = null;
    }

    void Update()
    {
        if (mTargetCollider == null)
            return;

        if (mPanel == null)
            return;

        if (UICamera.mainCamera == null)
            return;

        var clipRegion = mPanel.baseClipRegion;
        var size = mTargetCollider.size;
        // Square clip 1.2 times the larger side: a 100 by 40 collider gives 120 by 120.
        clipRegion.z = clipRegion.w = Mathf.Max(size.x, mTargetCollider.size.y) * 1.2f;
        mPanel.baseClipRegion = clipRegion;

        transform.position = mTargetCollider.transform.position +
            Vector3.Scale(mTargetCollider.transform.lossyScale, mTargetCollider.center);
    }

    public void SetDimmed(Collider collider)
    {
        if (gameObject.activeSelf)
            return;

        if (mPanel == null)
            mPanel = GetComponent<UIPanel>();

        var box = collider as BoxCollider;
        if (box != null)
        {
            mTargetCollider = box;
            Update();

            gameObject.SetActive(true);
        }
     }
}
