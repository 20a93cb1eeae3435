/*
 * Shows an info popup whose label is rebuilt on each opening with the app and patch versions,
 * operating system, device model and graphics device, one per line. Both the close and confirm
 * buttons only pop the page.
 */
using UnityEngine;

public class PageInfoDetail : PageView
{
    public UILabel Info;
    public UIEventListener CloseListener;
    public UIEventListener ConfirmListener;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_InfoDetail;
    }

    public override void OnPostEnable()
    {
        string lineEnding = "\n";

        // The two version strings come first, then three labelled system lines, joined with "\n"
        // and with no trailing newline.
        string textContents = M2Define.GetAppVersion(true) + lineEnding +
            M2Define.GetPatchVersion(true) + lineEnding +
            "OS : " + SystemInfo.operatingSystem + lineEnding +
            "Device : " + SystemInfo.deviceModel + lineEnding +
            "Graphic Device : " + SystemInfo.graphicsDeviceName;

        Info.text = textContents;
    }

    private void Awake()
    {
        CloseListener.onClick = OnClickClose;
        ConfirmListener.onClick = OnClickClose;
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_InfoDetail);
    }
}
