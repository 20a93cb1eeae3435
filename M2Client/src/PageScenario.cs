/*
 * Plays a scenario page: on enable it loads the scenario's background and music from the quest
 * scenario table and fades in. It then queues a stage-name cut scene that pauses game time while
 * the title slides in and out. When that cut scene ends, the story dialog runs, and closing the
 * dialog sends a scenario completion request. An error answer closes the page and opens the quest
 * mission page, while a quest mission update from the server opens the scenario result page.
 */
using UnityEngine;
using System.Collections;
using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using CGPacket = M2Share.Packet.CGPacket;

public class PageScenario : PageView
{
    public class PageData : PageBaseData
    {
        public PageData(int id, string dialogName, string bgName) : base(UIPageKind.Page_Scenario)
        {
            ScenarioId = id;
            DialogName = dialogName;
            BGName = bgName;
        }

        public int ScenarioId { get; private set; }
        public string DialogName { get; private set; }
        public string BGName { get; private set; }
    }

    public GameObject BackgroundRoot;
    public MeshRenderer BackgroundMeshRenderer;
    public Transform Background;
    public GameObject StageTargetRoot;
    public GameObject StageNameRootTween;
    public UILabel StageName;
    public UIEventListener StageTargetSkipListener;

    /// <summary>
    /// The first tap sets it to cut the slide-in short. Once it is true, by a tap or by the
    /// coroutine after the slide-in, the next tap skips the whole cut scene.
    /// </summary>
    bool mStageTargetSkip1 = false;

    CutSceneEndFuncData stageTargetInfoCutSceneData = null;

    private PageData mPageData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Scenario;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        var data = pageData as PageData;
        mPageData = data;
    }

    public override void OnPostEnable()
    {
        StartCoroutine(StartScenratio());
        PageSystem.Instance.SetScreenShotMakerForceInvisible(true);
    }

    public override void OnPostDisable()
    {
        PageSystem.Instance.SetScreenShotMakerForceInvisible(false);
    }

    private void Awake()
    {
        // Registered once per page object, so each quest mission update opens the result page
        // using the current ScenarioId.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UpdateQuestMissionPacketId, UpdateQuestMissionPacketHandler);

        StageTargetSkipListener.onClick = OnClickStageTargetSkip;
        StageTargetRoot.SetActive(false);
    }

    private void OnEnable()
    {
        PageSystem.Instance.StopFade();
        BackgroundRoot.SetLayer("2DLayer");
    }

    private void OnDisable()
    {
        // Removes the zero time scale keyed by this page's hash in case the page is disabled while
        // the cut scene has time paused.
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        PageSystem.Instance.StopFade();
    }

    private void EndDialog()
    {
        var packet = new CGCompleteScenarioQuestReqPacket();
        packet.ScenarioId = mPageData.ScenarioId;
        GGameServer.Instance.Send(packet, HandlePacket);

        return;
    }

    public IEnumerator StartScenratio()
    {
        UIPanel panel = GetComponent<UIPanel>();
        Vector2 windowSize = panel.GetWindowSize();

        // ScenarioId must exist in the table, since its background, music and title string are
        // read without a check.
        var data = M2TableDB.Quest_Scenario.GetDataByID(mPageData.ScenarioId);
        BackgroundMeshRenderer.sharedMaterial.mainTexture = ResourceMgr.LoadTexture(data.BG_IMG, false, false);
        Background.localScale = new Vector3(windowSize.x, windowSize.y, 1f);

        if (SoundMgr.Instance != null)
        {
            SoundMgr.Instance.PlayBGM(data.BGM, false, false);
        }

        PageSystem.Instance.StartFade(FadeType.BLACK_TO_SCREEN, false, GM2Enum.SCENARIO_DAILYTIME);
        // Waits the same duration as the fade before the stage-name cut scene is queued.
        yield return new WaitForSeconds(GM2Enum.SCENARIO_DAILYTIME);

        StartStageClearInfo(data);
    }

    public bool StartStageClearInfo(Quest_Scenario_Data data)
    {
        StageName.text = M2Util.OutputString(data.STRING);

        // The end callback runs whether or not the cut scene was skipped: it hides the title,
        // starts the dialog and restores the time scale.
        stageTargetInfoCutSceneData = new CutSceneEndFuncData(Co_StartStageClearInfo(), delegate (bool skip) {
            StageTargetRoot.SetActive(false);
            StartDialog();
            TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        }, PriorityType.CUTSCENE_FIRST_PRIORITY);
        stageTargetInfoCutSceneData.SetTag(CutSceneTag.SCENARIO_CLEAR);
        NotifyMgr.Instance.AddNotifyData(stageTargetInfoCutSceneData);

        return true;
    }

    public void StartDialog()
    {
        GBattleZoneHelper.ShowStoryDialog(null, mPageData.DialogName, new System.Action(EndDialog));
    }

    IEnumerator Co_StartStageClearInfo()
    {
        StageTargetRoot.SetActive(true);
        // With time scale 0, the animation below relies on unscaledDeltaTime and
        // WaitForSecondsRealtime to keep running.
        TimeMgr.Instance.AddTimeScale(GetHashCode(), 0f);

        float waitTime = 0.5f;
        float elapsedTime = 0f;

        Vector3 tempPos;
        tempPos = StageNameRootTween.transform.localPosition;
        tempPos.y = 520f;
        StageNameRootTween.transform.localPosition = tempPos;
        tempPos.y = -620f;

        mStageTargetSkip1 = false;

        // Slides the title from y 520 to 250 over 0.5 s; for example, after 0.25 s the title sits
        // at y 385. A first tap breaks out early.
        while (elapsedTime < waitTime)
        {
            elapsedTime += Time.unscaledDeltaTime;
            tempPos = StageNameRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(520f, 250f, elapsedTime / waitTime);
            StageNameRootTween.transform.localPosition = tempPos;

            if (mStageTargetSkip1)
            {
                break;
            }

            yield return null;
        }

        // Snaps to 250 whether the slide finished or was cut short, then holds for two real
        // seconds before sliding back to 520.
        tempPos = StageNameRootTween.transform.localPosition;
        tempPos.y = 250f;
        StageNameRootTween.transform.localPosition = tempPos;
        mStageTargetSkip1 = true;

        yield return new WaitForSecondsRealtime(2f);

        elapsedTime = 0f;

        while (elapsedTime < waitTime)
        {
            elapsedTime += Time.unscaledDeltaTime;
            tempPos = StageNameRootTween.transform.localPosition;
            tempPos.y = Mathf.Lerp(250f, 520f, elapsedTime / waitTime);
            StageNameRootTween.transform.localPosition = tempPos;
            yield return null;
        }
    }

    void OnClickStageTargetSkip(GameObject go)
    {
        // The first tap only finishes the slide-in, so the title is never skipped by a single
        // accidental tap.
        if (mStageTargetSkip1 == false)
        {
            mStageTargetSkip1 = true;
            return;
        }

        CutSceneMgr.Instance.Skip(CutSceneTag.SCENARIO_CLEAR);
    }

    /// <summary>
    /// Only the completion answer is acted on; other result packets in the bundle are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; i++)
        {
            var packet = ansPacket.ResultList[i];
            switch ((CGPacket.CGPacketId)packet.PacketId)
            {
                case CGPacket.CGPacketId.GC_CompleteScenarioQuestAnsPacketId:
                    CompleteScenarioQuestAnsPacketHandler(packet);
                    break;
            }
        }
    }


    public void CompleteScenarioQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCCompleteScenarioQuestAnsPacket;
        // Nothing is done on success here; the page moves on when the quest mission update
        // arrives.
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            SystemDialogData data = new SystemDialogData(
                M2Util.OuputShareErrorString(packet.ErrorCode),
                DialogButtonType.ONE_BUTTON,
                DialogType.ERROR,
                PriorityType.RESULT_ERRORMESSAGE_PRIORITY,
                delegate (GameObject obj){
                    M2.UI.PopAdditivePage(UIPageKind.Page_Scenario);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission, null);
                 }
            , null);
            NotifyMgr.Instance.AddNotifyData(data);
        }
    }

    public void UpdateQuestMissionPacketHandler(PacketBase recvedPacket)
    {
        var data = M2TableDB.Quest_Scenario.GetDataByID(mPageData.ScenarioId);
        var str = M2Util.OutputString(data.STRING);
        var pageData = new PageBattleZoneScenarioResult.PageData(true, true, str);
        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_Scenario_Result, pageData);
    }
}
