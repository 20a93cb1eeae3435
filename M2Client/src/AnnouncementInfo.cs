/*
 * Stores one announcement's text and repeat settings; ShowMessage always adds the text to the chat
 * history and also shows it as a system message popup.
 */
using UnityEngine;

public class AnnouncementInfo
{
    public long Key;
    public float Interval;
    public int Intervalcount;
    public string Message;
    public bool IgnoreFirstInterval;

    public AnnouncementInfo(long key, float interval, int intervalcount, string message, bool ignoreFirstInterval)
    {
        Key = key;
        Interval = interval;
        Intervalcount = intervalcount;
        Message = message;
        IgnoreFirstInterval = ignoreFirstInterval;
    }

    public void ShowMessage()
    {
        ChattingMgr.Instance.AddAnnouncementMessage(Message, Key);

        // The popup is skipped while the default loading page is up, but the chat entry above is
        // still added.
        if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_Loading_Default)
        {
            SystemMessageData data = SystemMessageData.Create(Message, SystemMessageType.ANNOUNCEMENT);
            data.Show(false);
        }
    }
}
