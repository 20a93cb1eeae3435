/*
 * Toggle flips this object's active state, starting from whether it was active in the hierarchy
 * when Start ran.
 */
using UnityEngine;

public class UIToggleShow : MonoBehaviour
{
    bool mShow;

    void Start()
    {
        mShow = gameObject.activeInHierarchy;
    }

    public void Toggle()
    {
        mShow = !mShow;
        gameObject.SetActive(mShow);
    }
}
