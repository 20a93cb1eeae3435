/*
 * Defines system message data and the handler that routes it to PageSystem's message displays.
 * Each message type sets its own color and stay time through SetMsgInfo. The handler sends
 * combat-power messages to the combat display, splits announcements into one entry per line, and
 * shows everything else as a single message. Messages are never tracked as playing and never
 * report showing, so they never hold back the notify pump.
 */
using UnityEngine;

public class SystemMessageData : PriorityNotifyData
{
    public Color32 MsgColor;
    public float StayDuration;
    public string Text;
    public bool EnableFx;
    public SystemMessageType SysMsgType;

    /// <summary>
    /// Multi-show defaults to true here, unlike dialogs, so consecutive messages can pass through
    /// the pump while a dialog is up.
    /// </summary>
    public SystemMessageData(NotifyType notifyType, PriorityType priorityType, int minorPriority = 0, bool isMultiShow = true)
        : base(notifyType, priorityType, minorPriority, isMultiShow)
    {

    }

    public SystemMessageData(string text, NotifyType notifyType = NotifyType.SYSTEM_MESSAGE, SystemMessageType sysMsgType = SystemMessageType.NORMAL, PriorityType priority = PriorityType.REALTIME_PRIORITY,
                                      int minorPriority = 0, bool isMultiShow = true)
        : base(notifyType, priority, minorPriority, isMultiShow)
    {
        SetData(text, sysMsgType);
    }

    public static SystemMessageData Create(M2StrID strID, SystemMessageType sysMsgType = SystemMessageType.NORMAL)
    {
        return Create(M2Util.OutputString(strID, StringType.UI), sysMsgType);
    }

    /// <summary>
    /// Always uses SYSTEM_MESSAGE at REALTIME_PRIORITY; callers such as NotifyMgr change the
    /// priority afterwards with SetPriority.
    /// </summary>
    public static SystemMessageData Create(string text, SystemMessageType sysMsgType = SystemMessageType.NORMAL)
    {
        SystemMessageData data = new SystemMessageData(NotifyType.SYSTEM_MESSAGE, PriorityType.REALTIME_PRIORITY);
        data.SetData(text, sysMsgType);
        return data;
    }

    public SystemMessageData SetEnableFx(bool enable)
    {
        EnableFx = enable;
        return this;
    }

    /// <summary>
    /// Color and stay time are derived from the message type before the text is stored.
    /// </summary>
    public void SetData(string text, SystemMessageType sysMsgType)
    {
        SetMsgInfo(sysMsgType);

        Text = text;
        SysMsgType = sysMsgType;
    }

    /// <summary>
    /// NORMAL and WARNING stay for 1 second, and the other listed types for 2 seconds. Any unlisted
    /// type keeps the instance's current color and duration.
    /// </summary>
    public void SetMsgInfo(SystemMessageType sysMsgType)
    {
        switch (sysMsgType)
        {
            case SystemMessageType.NORMAL:
                MsgColor = Color.yellow;
                StayDuration = 1f;
                break;

            case SystemMessageType.WARNING:
                MsgColor = Color.red;
                StayDuration = 1f;
                break;
            case SystemMessageType.ANNOUNCEMENT:
                MsgColor = Color.yellow;
                StayDuration = 2f;
                break;
            case SystemMessageType.COMBAT_POWER_UP:
                MsgColor = GUIColor.COMBATPOWER_UP;
                StayDuration = 2f;
                break;
            case SystemMessageType.COMBAT_POWER_DOWN:
                MsgColor = GUIColor.COMBATPOWER_DOWN;
                StayDuration = 2f;
                break;
            case SystemMessageType.OUTPOST_QUEST_COMPLETE: // 변경전: AMBUSH_OUTPOST_SETTING
                MsgColor = Color.yellow;
                StayDuration = 2f;
                break;
        }
    }
}

public class NotifySystemMessageHandler : INotifyHandler
{
    public bool UseCurrentNotifyType { get { return false; } }

    public bool IsReset { get { return false; } }

    public bool IsShow()
    {
        // Always false, so messages never block the pump.
        return false;
    }

    public bool IsRestrict()
    {
        // Restricted both on pages that block all notifications and on pages that block only
        // system messages.
        if (M2UIDefine.IsRestrictNotifyPage(M2.UI.GetCurrentPageKind()))
        {
            return true;
        }

        if (M2UIDefine.IsRestrictSystemMessageNotifyPage(M2.UI.GetCurrentPageKind()))
        {
            return true;
        }

        return false;
    }

    public void Show(PriorityNotifyData data)
    {
        SystemMessageData msgInfo = data as SystemMessageData;

        // The combat types expect a CombatSystemMessageData, the subtype NotifyMgr creates for
        // combat diffs.
        if (msgInfo.SysMsgType == SystemMessageType.COMBAT_POWER_UP || msgInfo.SysMsgType == SystemMessageType.COMBAT_POWER_DOWN)
        {
            ShowCombatPowerMessage(data as CombatSystemMessageData);
        }
        else if (msgInfo.SysMsgType == SystemMessageType.ANNOUNCEMENT)
        {
            ShowAnnouncementSystemMessage(msgInfo);
        }
        else
        {
            ShowMessage(msgInfo);
        }
    }

    public void ShowAnnouncementSystemMessage(SystemMessageData data)
    {
        string grid = data.Text;
        // Each line is handed over separately; for example, text containing one newline produces
        // two entries.
        string[] strArray = grid.Split('\n');

        for (int i = 0; i < strArray.Length; i++)
        {
            PageSystem.Instance.SystemMessage.SetArraySystemMessage(data, strArray[i]);
        }
    }

    public void ShowMessage(SystemMessageData data)
    {
        PageSystem.Instance.SystemMessage.SetSystemMessage(data);
    }

    public void ShowCombatPowerMessage(CombatSystemMessageData data)
    {
        PageSystem.Instance.SetCombatPowerMessage(data);
    }
}
