/*
 * Shows a notice page whose localized title comes from the string table and whose two buttons open
 * outside pages through the platform binder, while closing removes the page from the additive page
 * stack.
 */
using UnityEngine;

using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CBPacket;

public class PageNotice : PageViewWithPageWindow {
    public UIEventListener NoticeButton;
    public UIEventListener NaverCafeButton;

    public override string TitleLabelInfo {
        get { return M2Util.OutputString(M2StrID.TOWN_NOTIFY_LABEL, StringType.UI, true); }
    }

    public override UIEventListener.VoidDelegate CloseCallback {
        // The close handler pops whatever kind GetPageKind reports, so it follows any change to
        // that value.
        get { return (go) => { M2.UI.PopAdditivePage(GetPageKind()); }; }
    }

    public override UIPageKind GetPageKind() {
        return UIPageKind.Page_Notice; 
    }

    private void Awake() {
        // Both buttons hand off to the current platform binder; the page itself never closes on
        // them.
        NoticeButton.onClick = go => {
            SDKBinderManager.Instance.CurrentBinder.OpenHomepage();
        };
        NaverCafeButton.onClick = go => {
            SDKBinderManager.Instance.CurrentBinder.OpenCafe();
        };
    }
}
