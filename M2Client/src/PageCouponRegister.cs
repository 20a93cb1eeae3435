/*
 * Lets the player type a coupon code and redeem it. On confirm, the uppercased code goes to the
 * SDK binder when the SDK coupon property is on, or otherwise to the game server as a request
 * packet whose answer arrives in the handler registered in Awake. Success on either route ends in
 * CouponCallBack's reward dialog. The input is cleared whenever the page is enabled.
 */
using SytaVia;
using M2Network;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageCouponRegister : PageViewWithPageWindow
{
    public UIInput InputCode;
    public UIEventListener CancelListener;
    public UIEventListener ConfirmListener;

    /// <summary>
    /// Set as the input's character limit in Awake, so longer codes can't be typed.
    /// </summary>
    private const int CouponCodeMaxLength = 16;

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return new UIEventListener.VoidDelegate(OnClickClose);
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.COMMON_TEXT_COUPON_REGISTER, StringType.UI);
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_CouponRegister;
    }

    void Awake()
    {
        // Registered once at Awake, before any confirm click, so a server answer to
        // OnClickConfirm's request reaches this page.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UseCouponAnsPacketId, UseCouponAnsPacketHandler);

        CancelListener.onClick = OnClickClose;
        ConfirmListener.onClick = OnClickConfirm;

        InputCode.defaultText = M2Util.OutputString(M2StrID.COMMON_TEXT_COUPON_NUMBER, StringType.UI);
        InputCode.characterLimit = CouponCodeMaxLength;
    }

    void OnEnable()
    {
        // Resetting both value and label shows the placeholder rather than the previous code when
        // the page reopens.
        InputCode.value = string.Empty;
        InputCode.label.text = InputCode.defaultText;
    }

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_CouponRegister);
    }

    void OnClickConfirm(GameObject obj)
    {
        // Both routes uppercase the code, so "abc1" and "ABC1" send the same string.
        if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_COUPON))
        {
            SDKBinderManager.Instance.CurrentBinder.InsertCoupon(InputCode.value.ToUpper(), CouponCallBack);
        }
        else
        {
            CGPacket.CGUseCouponReqPacket req = new CGPacket.CGUseCouponReqPacket();
            req.couponStrId = InputCode.value.ToUpper();

            GGameServer.Instance.Send(req);
        }
    }

    /// <summary>
    /// Failure shows errorString as given.
    /// </summary>
    private void CouponCallBack(string errorString, bool isSuccess)
    {
        if (isSuccess)
        {
            SystemDialogData.Create(M2StrID.MESSAGE_RECEIVED_COUPON_REWARD, DialogButtonType.ONE_BUTTON).Show();
        }
        else
        {
            SystemDialogData.Create(errorString, DialogButtonType.ONE_BUTTON).Show();
        }
    }

    void UseCouponAnsPacketHandler(PacketBase recvedPacket)
    {
        CGPacket.GCUseCouponAnsPacket ans = recvedPacket as CGPacket.GCUseCouponAnsPacket;

        if (ans.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The empty error string is never shown, since it is only read on failure.
            CouponCallBack(string.Empty, true);
        }
        else
        {
            // Server failures skip CouponCallBack and show a dialog built from the error code
            // instead.
            NotifyMgr.Instance.AddSystemErrorDialog(ans.ErrorCode);
        }
    }
}
