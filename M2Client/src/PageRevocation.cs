using SytaVia;

/// <summary>
/// A notice popup whose only action is closing.
/// </summary>
public class PageRevocation : PageViewWithPageWindow
{
    public UIEventListener ConfirmListener;
    public override UIPageKind GetPageKind() { return UIPageKind.Page_Revocation; }

    public override UIEventListener.VoidDelegate CloseCallback { get { return OnClickClose; } }
    public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.POPUP_OFFER_REVOCATION_TITLE, StringType.UI); } }

    private void Awake()
    {
        // The confirm button and the window's close button share one handler, so both just close
        // the page.
        ConfirmListener.onClick = OnClickClose;
    }
    private void OnClickClose(UnityEngine.GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Revocation);
    }
}
