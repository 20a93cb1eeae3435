/*
 * Account deletion page guarded by a confirmation code: each enable shows a new six-digit code,
 * and the leave button stays disabled until the typed number equals it. Pressing the button opens
 * a confirm dialog, then asks the platform SDK binder to leave the account. Only a successful
 * callback sends the user delete request to the game server.
 */
using UnityEngine;
using System;

public class PageConfigLeaveAccount : PageViewWithPageWindow
{
    public UILabel CheckCode;
    public UIInput InputCode;
    public UIEventListener LeaveAccountEventListener;
    public UIEventListener CancelEventListener;

    /// <summary>
    /// 확인용 코드.
    /// </summary>
    int mCode;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_ConfigLeaveAccount;
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (globalObject) => OnClickClose(globalObject);
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT, StringType.UI);
        }
    }

    void Awake()
    {
        // Listeners are attached once in Awake; OnEnable resets the state for each showing.
        CancelEventListener.onClick = OnClickClose;
        LeaveAccountEventListener.onClick = OnClickLeaveAccount;
        InputCode.AddOnChangeAction(OnChangeCode);
        InputCode.defaultText = string.Empty;
    }

    void OnEnable()
    {
        // The int overload of Random.Range excludes its upper bound, so the code runs from 1 to
        // 999998. The format pads it to six digits, so 42 shows as 000042.
        mCode = UnityEngine.Random.Range(1, 999999);
        CheckCode.text = string.Format("{0:000000}", mCode);
        InputCode.value = string.Empty;
        InputCode.label.text = string.Empty;

        // Starts disabled because the input was just emptied.
        GUIHelper.UpdateButtonEnable(LeaveAccountEventListener, false);
    }

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_ConfigLeaveAccount);
    }

    void OnClickLeaveAccount(GameObject go)
    {
        SystemDialogData.Create(M2StrID.CONFIG_LEAVE_ACCOUNT_DESC, DialogButtonType.TWO_BUTTON)
                        .SetPositiveListener((obj) =>
                            {
                                SDKBinderManager.Instance.CurrentBinder.TryLeaveAccount(LeaveAccountCallback);
                            })
                        .Show(false);
    }

    void LeaveAccountCallback(bool isSuccess)
    {
        // A failed SDK leave sends nothing and shows nothing here, and the page stays open.
        if (isSuccess)
        {
            M2Share.Packet.CGPacket.CGDeleteUserReqPacket sendPacket = new M2Share.Packet.CGPacket.CGDeleteUserReqPacket();
            sendPacket.UserDeleteType = SytaVia.UserDeleteType.UDT_REALY;

            M2Network.GGameServer.Instance.Send(sendPacket);
        
        }        
    }

    void OnChangeCode()
    {
        // Compares numbers rather than text, so with 000042 displayed, typing either 42 or 000042
        // enables the button.
        int checkResult = 0;
        // Non-numeric or empty input disables the button.
        if (Int32.TryParse(InputCode.value, out checkResult))
        {
            GUIHelper.UpdateButtonEnable(LeaveAccountEventListener, checkResult == mCode);
        }
        else
        {
            GUIHelper.UpdateButtonEnable(LeaveAccountEventListener, false);
        }
    }    

}
