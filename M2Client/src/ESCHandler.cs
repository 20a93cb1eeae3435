using System;
using UnityEngine;

/// <summary>
/// 뒤로가기(ESC) 처리기
/// Sits on a page (or a part of it) and answers the back button for it. SceneSwitchManager asks
/// the top page's handler first; true means the press was used up, false lets the default close
/// the page.
/// </summary>
public class ESCHandler : MonoBehaviour
{
    private Func<bool> mHandler;
    private bool mDisable;

    public static void SetESCHandler(GameObject go, Func<bool> handler)
    {
        ESCHandler escHandler = go.SafeGetComponent<ESCHandler>();
        escHandler.mHandler = handler;
        escHandler.mDisable = false;
    }

    /// <summary>
    /// The back button does nothing while this object's page is on top.
    /// </summary>
    public static void SetDisableESCHandler(GameObject go)
    {
        ESCHandler escHandler = go.SafeGetComponent<ESCHandler>();
        escHandler.mHandler = null;
        escHandler.mDisable = true;
    }

    public static void SetESCHandler_AskQuit(GameObject go)
    {
        SetESCHandler(go, () =>
        {
            AskQuit();
            return true;
        });
    }

    /// <summary>
    /// The SDK binder shows its own exit dialog.
    /// </summary>
    public static void AskQuit()
    {
        if (SDKBinderManager.Instance != null && SDKBinderManager.Instance.CurrentBinder != null)
            SDKBinderManager.Instance.CurrentBinder.ShowExitPopup();
    }

    public bool HandleESC()
    {
        if (mDisable)
            return true;

        if (mHandler != null)
            return mHandler();

        return false;
    }
}
