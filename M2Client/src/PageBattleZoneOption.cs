/*
 * In-battle options menu offering quit, return and settings. While open it pauses 3D sound effects
 * and, when the content is not synced, freezes time under this object's hash code; OnDisable
 * undoes both. Quit raises a two-button confirmation whose text depends on the stage type, and
 * only confirming sends the give-up.
 */
using SytaVia;
using UnityEngine;

public class PageBattleZoneOption : PageViewWithPageWindow
{
    public UIEventListener QuitListener;
    public UIEventListener ReturnListener;
    public UIEventListener OptionListener;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_Option;
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();

        // Paused before the page is shown and resumed in OnDisable.
        SoundMgr.Instance.Pause3DEffect(true);
    }

    public override void OnPostEnable()
    {
        // Synced content keeps running; time freezes only otherwise.
        if (GBattleZoneHelper.IsSyncContents() == false)
        {
            TimeMgr.Instance.AddTimeScale(GetHashCode(), 0.0f);
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        // The window close and the return button share the same handler.
        get { return OnClickClose; }
    }

    private void Awake()
    {
        QuitListener.onClick = OnClickQuit;
        ReturnListener.onClick = OnClickClose;
        OptionListener.onClick = OnClickOption;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // 시간 정지 해제.
        if (TimeMgr.Instance != null)
        {
            // Removed unconditionally, even when synced content never added the time scale.
            TimeMgr.Instance.RemoveTimeScale(GetHashCode());
        }

        if (SoundMgr.Instance != null)
        {
            SoundMgr.Instance.Pause3DEffect(false);
        }
    }

    private void OnClickQuit(GameObject obj)
    {
        // The generic give-up text is the default; the first matching stage type below replaces
        // it.
        string message = M2Util.OutputString(M2StrID.GAME_GIVEUP_ALERT_MESSAGE, StringType.UI);


        // Town battle gets its own text only for practice; other town battle types keep the
        // generic message.
        if (Player.Instance.CurrentStageType == StageType.TOWNBATTLE &&
            GBattleZoneHelper.CurrentTownBattleType == TownBattleType.PRACTICE)
        {
            // 타운전 연습.
            message = M2Util.OutputString(M2StrID.TOWNBATTLE_PRACTICE_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP_TEST)
        {
            // PVP 연습.
            message = M2Util.OutputString(M2StrID.PVP_PRACTICE_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP1)
        {
            // PVP 1
            message = M2Util.OutputString(M2StrID.PVP1_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP3)
        {
            // PVP 3
            message = M2Util.OutputString(M2StrID.PVP3_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP1_ASYNC)
        {
            // PVP 1 비동기.
            message = M2Util.OutputString(M2StrID.PVP1_ASYNC_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP3_ASYNC)
        {
            // PVP 3 비동기.
            message = M2Util.OutputString(M2StrID.PVP3_ASYNC_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }
        else if (Player.Instance.CurrentStageType == StageType.PVP_RANK_ROB_ASYNC)
        {
            // PVP 순위 뺏기 비동기
            message = M2Util.OutputString(M2StrID.RANK_ROB_GIVEUP_ALERT_MESSAGE, StringType.UI);
        }


        // Two-button system dialog; confirming calls OnConfirmQuit, and the other button has no
        // callback.
        var data = new SystemDialogData(
            message,
            DialogButtonType.TWO_BUTTON,
            DialogType.NORMAL,
            PriorityType.DIALOG_PRIORITY,
            OnConfirmQuit,
            null,
           NotifyType.SYSTEM_DIALOG, 0, false);

        if (WorldMgr.Instance.IsTownBattle == true)
        {
            // In a town battle the dialog is created with SetTimeScale(false) before it is queued.
            data.SetTimeScale(false);
        }
        NotifyMgr.Instance.AddNotifyData(data);
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleZone_Option);
    }

    private void OnClickOption(GameObject obj)
    {
        // The settings page is pushed on top of this one, which stays open underneath.
        M2.UI.PushAdditivePage(UIPageKind.Page_Config, new PageConfig.PageData(false));
    }

    private void OnConfirmQuit(GameObject obj)
    {
        // Only the give-up is sent here; this page is not popped.
        GBattleZoneHelper.SendGiveUp();
    }
}
