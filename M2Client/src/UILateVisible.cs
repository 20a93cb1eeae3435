/*
 * Makes the UIWidget on the same object fully transparent each time the object is enabled, then
 * fully opaque after Duration seconds. The delay uses unscaled real time, so the game's time scale
 * does not stretch or shrink it.
 */
using UnityEngine;
using System.Collections;

public class UILateVisible : MonoBehaviour
{
    public float Duration = 0.5f;

    private UIWidget mTargetWidget;

    void Awake ()
    {
        mTargetWidget = GetComponent<UIWidget> ();
    }

    void OnEnable ()
    {
        if (mTargetWidget != null)
            StartCoroutine (Co_LateVisible ());
    }

    IEnumerator Co_LateVisible ()
    {
        mTargetWidget.alpha = 0f;

        yield return new WaitForSecondsRealtime (Duration);

        mTargetWidget.alpha = 1f;
    }
}
