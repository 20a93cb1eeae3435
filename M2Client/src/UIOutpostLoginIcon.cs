/*
 * Shows the login status icon only in an outpost town. It sets the failed-login alpha tween's
 * range from the outpost controller's login state: steady full alpha when offline, 0 to 1 while
 * trying to log in, and steady zero when online.
 */
using UnityEngine;

public class UIOutpostLoginIcon : MonoBehaviour
{
    public GameObject IconRoot;

    public TweenAlpha FailedLoginTweenAlpha;

    public void UpdateIcon()
    {
        if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
        {
            IconRoot.SetActive(true);
            
            // Any state not listed here leaves the tween's range as it was.
            switch (OutpostController.Instance.CurrentLoginState)
            {
                case OutpostController.LoginState.Offline:
                    FailedLoginTweenAlpha.from = 1.0f;
                    FailedLoginTweenAlpha.to = 1.0f;
                    break;

                case OutpostController.LoginState.TryLogin:
                    FailedLoginTweenAlpha.from = 0.0f;
                    FailedLoginTweenAlpha.to = 1.0f;
                    break;

                case OutpostController.LoginState.Online:
                    FailedLoginTweenAlpha.from = 0.0f;
                    FailedLoginTweenAlpha.to = 0.0f;
                    break;
            }
        }
        else
        {
            IconRoot.SetActive(false);
        }
    }
}
