/*
 * Defines the data for a system dialog and the handler that shows it. Callers build a
 * SystemDialogData through the constructors, the Create helpers and the chained setters, then
 * queue it in NotifyMgr. The pump later passes it to NotifySystemDialogHandler, which opens it on
 * PageSystem's system dialog. The handler counts as playing while that dialog is open, and it is
 * held back while the input-restriction object is active or the current page restricts
 * notifications.
 */
using UnityEngine;
using SytaVia;

/// <summary>
/// 시스템 다이얼로그 정보
/// </summary>
public class SystemDialogData : PriorityNotifyData
{
    public DialogType DialogType;
    public DialogButtonType ButtonType;
    public string Message;
    public string RedMessage;

    public string PositiveLabel;
    public UIEventListener.VoidDelegate PositiveDelegate;

    public string NegativeLabel;
    public UIEventListener.VoidDelegate NegativeDelegate;

    public bool FocusFx;
    /// <summary>
    /// Defaults to true; SetTimeScale called with no argument sets it to false.
    /// </summary>
    public bool UseTimeScale = true;

    public bool DisableArea = true;

    public bool EnableClickToPop = true;

    /// <summary>
    /// Set by CreateTwolineMessage, which puts the second line in RedMessage.
    /// </summary>
    public bool useTwoLine = false;

    /// <summary>
    /// Leaves text, button type and delegates at their defaults; the Create helpers fill them in.
    /// </summary>
    public SystemDialogData(NotifyType notifyType, PriorityType priorityType, int minorPriority = 0, bool isMultiShow = false)
        : base(notifyType, priorityType, minorPriority, isMultiShow)
    { }

    /// <summary>
    /// The defaults give a one-button normal dialog at DIALOG_PRIORITY with click-to-pop on and
    /// multi-show off.
    /// </summary>
    public SystemDialogData(string text, DialogButtonType buttonType = DialogButtonType.ONE_BUTTON, DialogType dialogType = DialogType.NORMAL, PriorityType priorityType = PriorityType.DIALOG_PRIORITY,
                            UIEventListener.VoidDelegate positiveDelegate = null, UIEventListener.VoidDelegate negativeDelegate = null, NotifyType notifyType = NotifyType.SYSTEM_DIALOG
                            , int minorPriority = 0, bool isMultiShow = false, bool enableClickToPop = true)
        : base(notifyType, priorityType, minorPriority, isMultiShow)
    {
        this.Message = text;
        DialogType = dialogType;
        this.ButtonType = buttonType;
        PositiveDelegate = positiveDelegate;
        this.NegativeDelegate = negativeDelegate;
        this.EnableClickToPop = enableClickToPop;
    }

    public static SystemDialogData Create(M2StrID strId, DialogButtonType buttonType = DialogButtonType.ONE_BUTTON)
    {
        return Create(M2Util.OutputString(strId, StringType.UI), buttonType);
    }

    /// <summary>
    /// Builds the dialog like Create, then marks it as an error. Priority stays DIALOG_PRIORITY,
    /// unlike NotifyMgr.AddSystemErrorDialog, which uses DIALOG_ERROR_PRIORITY.
    /// </summary>
    public static SystemDialogData CreateErrorDialog(ContentsErrorCode errorCode, DialogButtonType buttonType = DialogButtonType.ONE_BUTTON)
    {
        SystemDialogData data = Create(M2Util.OuputShareErrorString(errorCode), buttonType);
        data.DialogType = DialogType.ERROR;
        return data;
    }

    /// <summary>
    /// Each Create helper uses SYSTEM_DIALOG at DIALOG_PRIORITY, with minor priority 0 and
    /// multi-show off.
    /// </summary>
    public static SystemDialogData Create(string message, DialogButtonType buttonType = DialogButtonType.ONE_BUTTON)
    {
        SystemDialogData dialogData = new SystemDialogData(NotifyType.SYSTEM_DIALOG, PriorityType.DIALOG_PRIORITY);
        dialogData.ButtonType = buttonType;
        dialogData.Message = message;

        return dialogData;
    }

    public static SystemDialogData CreateTwolineMessage(string topMessage, string botMessage, DialogButtonType buttonType)
    {
        SystemDialogData dialogData = new SystemDialogData(NotifyType.SYSTEM_DIALOG, PriorityType.DIALOG_PRIORITY);
        dialogData.ButtonType = buttonType;
        dialogData.Message = topMessage;
        dialogData.RedMessage = botMessage;
        dialogData.useTwoLine = true;

        return dialogData;
    }

    public SystemDialogData SetTimeScale(bool useTimeScale = false)
    {
        this.UseTimeScale = useTimeScale;
        return this;
    }

    public SystemDialogData SetEnableClickToPop(bool enableClickToPop = true)
    {
        EnableClickToPop = enableClickToPop;
        return this;
    }

    /// <summary>
    /// Setters return this so calls can be chained after Create and before queueing.
    /// </summary>
    public SystemDialogData SetPositiveData(M2StrID strId, UIEventListener.VoidDelegate @delegate)
    {
        SetPositiveLabel(strId);
        SetPositiveListener(@delegate);
        return this;
    }

    public SystemDialogData SetPositiveLabel(M2StrID strId)
    {
        PositiveLabel = M2Util.OutputString(strId, StringType.UI);
        return this;
    }

    public SystemDialogData SetPositiveListener(UIEventListener.VoidDelegate @delegate)
    {
        PositiveDelegate = @delegate;
        return this;
    }

    public SystemDialogData SetNegativeData(M2StrID strId, UIEventListener.VoidDelegate @delegate)
    {
        SetNegativeLabel(strId);
        SetNegativeListener(@delegate);
        return this;
    }

    public SystemDialogData SetNegativeLabel(M2StrID strId)
    {
        NegativeLabel = M2Util.OutputString(strId, StringType.UI);
        return this;
    }

    public SystemDialogData SetNegativeListener(UIEventListener.VoidDelegate listener)
    {
        NegativeDelegate = listener;
        return this;
    }

    public void SetBtnPositiveColorChange(UIButton btn, bool isPositive)
    {
    }


}

public class NotifySystemDialogHandler : INotifyHandler
{
    /// <summary>
    /// Counts as playing, so while a dialog is open, entries that are neither realtime nor
    /// multi-show stay queued.
    /// </summary>
    public bool UseCurrentNotifyType { get { return true; } }

    public bool IsReset { get { return false; } }

    public bool IsRestrict()
    {
        if (PageSystem.Instance.RestrictInput.activeSelf)
        {
            return true;
        }

        if (M2UIDefine.IsRestrictNotifyPage(M2.UI.GetCurrentPageKind()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Expects SystemDialogData; the cast gives null for any other type.
    /// </summary>
    public void Show(PriorityNotifyData data)
    {
        SystemDialogData dialogData = data as SystemDialogData;
        ShowDialog(dialogData);
    }

    /// <summary>
    /// Reads the page system's dialog, so any open system dialog counts, whether or not it came
    /// from the queue.
    /// </summary>
    public bool IsShow()
    {
        return PageSystem.Instance.IsShowSystemDialog();
    }

    public void ShowDialog(SystemDialogData dialogInfo)
    {
        PageSystem.Instance.SystemDialog.ShowSystemDialog(dialogInfo);
    }
}
