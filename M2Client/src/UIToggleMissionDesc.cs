/*
 * Hides the object at start. Each Toggle flips its visibility and, when showing, replays the
 * object's TweenAlpha from the beginning.
 */
using UnityEngine;

public class UIToggleMissionDesc : MonoBehaviour
{
    bool mShow;

    void Start()
    {
        mShow = false;
        gameObject.SetActive(false);
    }

    public void Toggle()
    {
        mShow = !mShow;
        gameObject.SetActive(mShow);

        if (mShow)
        {
            gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }
}
