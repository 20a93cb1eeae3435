/*
 * Shows the result of a scenario or of a scenario battle as a chain of cut scenes. For a battle,
 * the win or lose motion plays first, and its end callback reveals the result with clear or defeat
 * colour and text; after a defeat the retry and exit buttons stay up. A clear, and every scenario,
 * then runs a focus effect, a tagged hold that a click on the disable area can skip, and a fade to
 * black. After the fade, a scenario clears the additive pages and opens the quest mission page,
 * while a battle exits through GBattleZoneHelper.
 */
using System.Collections;
using SytaVia;
using UnityEngine;

public class PageBattleZoneScenarioResult : PageView
{
    /// <summary>
    /// Holds the clear flag, whether this is a scenario rather than a battle, and the mission name
    /// used in the clear label.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(bool isClear, bool isScenario, string missionName) : base(UIPageKind.Page_BattleZone_Scenario_Result)
        {
            IsClear = isClear;
            IsScenario = isScenario;
            MissionName = missionName;
        }

        public bool IsClear { get; private set; }
        public bool IsScenario { get; private set; }
        public string MissionName { get; private set; }
    }

    //////////////////////////////

    public UIWidget ResultRoot;
    public UISprite Background;
    public UILabel ResultLabel;

    public GameObject DisablePanel;
    public UIEventListener DisableListener;
    public UIWidget DisableArea;

    public GameObject ButtonRoot;
    public UIEventListener RetryListener;
    public UIEventListener ExitListener;

    private PageData mPageData;
    private CutSceneEndFuncData startClearCutSceneData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_Scenario_Result;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // The page data must be this class's PageData: the cast gives null for any other type, and
        // OnPostEnable reads mPageData.IsScenario directly.
        mPageData = pageData as PageData;
    }

    public override void OnPostEnable()
    {
        if (mPageData.IsScenario)
        {
            SetScenarioProcess();
        }
        else
        {
            SetBattleProcess();
        }
    }

    public override void OnPostDisable()
    {
        // Removes the focus effect that Co_Effect placed on DisablePanel.
        M2.UI.OffFocusFx();
    }

    public new void Awake()
    {
        RetryListener.onClick = OnClickRetry;
        ExitListener.onClick = OnClickExit;
        DisableListener.onClick = OnClickDisable;
    }

    #region BattleProcess
    /// <summary>
    /// The disable area is set opaque but hidden, and the result root is hidden, until
    /// EndCharacterMotion shows them once the motion ends.
    /// </summary>
    public void SetBattleProcess()
    {
        DisableArea.alpha = 1.0f;
        DisableArea.SafeSetActive(false);

        ResultRoot.SafeSetActive(false);

        CutSceneEndFuncData cutSceneData = new CutSceneEndFuncData(Co_PlayCaracterMotion(), EndCharacterMotion, PriorityType.RESULT_READY);
        cutSceneData.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_ESC,
            CutSceneBitFlag.RESTRIC_INPUT
        });

        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

    public IEnumerator Co_PlayCaracterMotion()
    {
        if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.CLEAR)
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_44_STAGE_FINISH_POSE, volumeScale: 1.0f, delay: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_A, volumeScale: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1.0f, delay: 0.5f);
            yield return M2.Player.Instance.PlayWin();
        }
        else
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_16_STAGERESULT_FAIL, volumeScale: 1.0f, delay: 1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1.0f, delay: 0.5f);
            yield return M2.Player.Instance.PlayLose();
        }
    }

    /// <summary>
    /// Runs when the motion cut scene ends or is skipped. After a defeat, the buttons are shown and
    /// nothing more is queued. After a clear, the disable listener takes the place of the buttons
    /// and the effect chain starts.
    /// </summary>
    private void EndCharacterMotion(bool isSkip)
    {
        DisableArea.SafeSetActive(true);
        ResultRoot.SafeSetActive(true);

        ButtonRoot.SetActive(!mPageData.IsClear);
        DisableListener.SafeSetActive(mPageData.IsClear);

        if (mPageData.IsClear)
        {
            Background.color = GUIColor.SCENARIO_CLEAR_COLOR;
            ResultLabel.text = M2Util.OutputStringFormat(M2StrID.PAGESCENARIO_CLEAR_LABEL, mPageData.MissionName);
            CutSceneEffectData();
        }
        else
        {
            Background.color = GUIColor.SCENARIO_DEFEAT_COLOR;
            ResultLabel.text = M2Util.OutputString(M2StrID.PAGESCENARIO_DEFEAT_LABEL);
        }
    }
    #endregion

    #region ScenarioProcess
    public void SetScenarioProcess()
    {
        // The scenario path has no motion step: the disable area is active but fully transparent,
        // and the clear colour and text are set at once.
        DisableArea.SafeSetActive(true);
        DisableArea.alpha = 0.0f;

        ButtonRoot.SetActive(false);
        DisableListener.SafeSetActive(true);

        Background.color = GUIColor.SCENARIO_CLEAR_COLOR;
        ResultLabel.text = M2Util.OutputStringFormat(M2StrID.PAGESCENARIO_CLEAR_LABEL, mPageData.MissionName);

        CutSceneEffectData();
    }

    public void CutSceneEffectData()
    {
        CutSceneEndFuncData cutSceneData = new CutSceneEndFuncData(Co_Effect(), endEffect, PriorityType.RESULT_SCENARIO_EFFECT);
        cutSceneData.SetContinuousCutSceneImmedeately(true);
        cutSceneData.SetFlag(new CutSceneBitFlag[]
        {
            CutSceneBitFlag.RESTRIC_ESC,
            CutSceneBitFlag.RESTRIC_INPUT
        });
        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

    IEnumerator Co_Effect()
    {
        string fxName = "UI_EFFECT@FOCUS_3";
        M2.UI.OnFocusFx(DisablePanel, fxName, true);
        yield return new WaitForSeconds(0.5f);
    }

    void endEffect(bool skip)
    {
        CutSceneClearData();
    }

    public void CutSceneClearData()
    {
        // Tagged with BATTLEZONE_SCENARIO_RESULT so OnClickDisable can skip this hold through
        // CutSceneMgr; its end callback, EndClear, queues the fade.
        startClearCutSceneData = new CutSceneEndFuncData(Co_StartClear(), EndClear, PriorityType.RESULT_SCENARIO_PRIORITY);
        startClearCutSceneData.SetContinuousCutSceneImmedeately(true);
        startClearCutSceneData.SetTag(CutSceneTag.BATTLEZONE_SCENARIO_RESULT);

        NotifyMgr.Instance.AddNotifyData(startClearCutSceneData);
    }

    IEnumerator Co_StartClear()
    {
        yield return new WaitForSeconds(GM2Enum.SCENARIO_DAILYTIME);
    }

    void EndClear(bool isSkip)
    {
        StopAllCoroutines();
        CutSceneEndFuncData cutSceneData = new CutSceneEndFuncData(Co_Fade(), EndFade, PriorityType.RESULT_SCENARIO_FADE_PRIORITY);
        cutSceneData.SetContinuousCutSceneImmedeately(true);
        cutSceneData.SetFlag(new CutSceneBitFlag[1]);

        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

    IEnumerator Co_Fade()
    {
        // The fade duration and the wait both use SCENARIO_DAILYTIME, which also sets the length
        // of the clear hold in Co_StartClear.
        PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, false, GM2Enum.SCENARIO_DAILYTIME, 0, 0, true);
        yield return new WaitForSeconds(GM2Enum.SCENARIO_DAILYTIME);
    }

    void EndFade(bool isSkip)
    {
        // A scenario replaces all additive pages with the quest mission page; a cleared battle
        // leaves the same way the exit button does.
        if (mPageData.IsScenario)
        {
            M2.UI.ClearAdditivePage();
            M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission);
        }
        else
        {
            OnClickExit(null);
        }
    }
    #endregion

    public void OnClickDisable(GameObject obj)
    {
        CutSceneMgr.Instance.Skip(CutSceneTag.BATTLEZONE_SCENARIO_RESULT);
    }

    public void OnClickRetry(GameObject obj)
    {
        // Retry opens party setting for the player's current spot and stage.
        PagePartySetting.PageData pageData = new PagePartySetting.PageData(Player.Instance.CurrentPartySpotId, Player.Instance.CurrentPartyStageId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
    }

    public void OnClickExit(GameObject obj)
    {
        GBattleZoneHelper.ExitBattleZoneResult(Player.Instance.CurrentStageType);
    }
}
