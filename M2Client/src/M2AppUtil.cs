/*
 * Opens support channels with player and device details attached. OpenInquireWeb appends
 * URL-escaped query parameters to a localized base page. OpenInquireMail builds a mailto link with
 * an escaped subject and body.
 */
using System;

public static class M2AppUtil
{
    public static void OpenInquireWeb()
    {
        string pageName = M2Util.OutputString(M2StrID.IGS_CS_URL, StringType.UI, true);

        // Every parameter starts with "&", so the localized base page must already contain a query
        // string.
        string url = pageName +
            "&consultCn=" + UnityEngine.WWW.EscapeURL(Player.Instance.Name) +
            "&osType=" + UnityEngine.WWW.EscapeURL(UnityEngine.Application.platform.ToString()) +
            "&osVersion=" + UnityEngine.WWW.EscapeURL(UnityEngine.SystemInfo.operatingSystem) +
            "&device=" + UnityEngine.WWW.EscapeURL(UnityEngine.SystemInfo.deviceModel) +
            "&gameVersion=" + UnityEngine.WWW.EscapeURL(M2Define.GetAppVersion(false) + "/" + M2Define.GetPatchVersion(false));

        UnityEngine.Application.OpenURL(url);
    }

    public static void OpenInquireMail()
    {
        // Placeholders are the mail address, the subject and the body, in that order.
        string url = "mailto:{0}?subject={1}&body={2}";
        string subject = M2Util.OutputString(M2StrID.INQUIRY_MAIL_SUBJECT, StringType.UI, true);

        string newLine = "\n";

        // The body ends with an empty line, leaving room below the details.
        string body = M2Define.GetAppVersion(true) + newLine +
                      M2Define.GetPatchVersion(true) + newLine +
                      "Character : " + Player.Instance.Name + newLine +
                      "OS : " + UnityEngine.SystemInfo.operatingSystem + newLine +
                      "Device : " + UnityEngine.SystemInfo.deviceModel + newLine +
                      "Graphic Device : " + UnityEngine.SystemInfo.graphicsDeviceName + newLine +
                      newLine;

        // Uri.EscapeDataString percent-encodes spaces and newlines, so the body keeps its line
        // breaks in the mail client. The address is inserted unescaped.
        string encodeUrl = System.String.Format(url,
                                                M2SharedConfig.Instance.CS_MAIL_ADDRESS,
                                                System.Uri.EscapeDataString(subject),
                                                System.Uri.EscapeDataString(body));

        UnityEngine.Application.OpenURL(encodeUrl);
    }
}
