/*
 * At start, shows both arrows when the object has three or more children and hides them otherwise.
 * It deactivates itself and logs an error if either arrow is unassigned. ShowArrow and HideArrow
 * always switch both arrows together.
 */
using UnityEngine;

public class UIToggleMissionArrow : MonoBehaviour
{
    public GameObject UpArrow;
    public GameObject DownArrow;

    void Start()
    {
        if (UpArrow == null | DownArrow == null)
        {
            Debug.LogError("UpArrow or DownArrow not setted.");
            gameObject.SetActive(false);
            return;
        }

        if (gameObject.transform.childCount >= 3)
            ShowArrow();
        else
            HideArrow();
    }

    public void ShowArrow()
    {
        SetArrow(true);
    }

    public void HideArrow()
    {
        SetArrow(false);
    }

    void SetArrow(bool show)
    {
        UpArrow.SetActive(show);
        DownArrow.SetActive(show);
    }

}
