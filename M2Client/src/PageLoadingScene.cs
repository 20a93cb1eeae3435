/*
 * Shows a loading screen that runs a queue of load work items and then switches to a target page.
 * LoadingSceneData holds the ordered work list and the page to open. SetPageData may add a
 * skill-effect load at the front and sums the work sizes; OnPostEnable picks a background and
 * starts Load. Update then moves the progress bar toward the target that Load sets for each item.
 * Load waits for sequential items, collects parallel ones and waits for them at the end, runs the
 * resource manager's after-work and pushes the target page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using SytaVia;
using UnityEngine.Rendering;
using M2Client;

public class PageLoadingScene : PageView
{
    /// <summary>
    /// Work items run in list order; AddWorkFirst puts an item ahead of all existing ones.
    /// </summary>
    public class LoadingSceneData : PageBaseData
    {
        private List<WorkerLoadBase> mWorkList = new List<WorkerLoadBase>();

        /// <summary>
        /// Creating the data already sets the world controller type to NONE, before the page is
        /// shown.
        /// </summary>
        public LoadingSceneData() : base(UIPageKind.Page_Loading_Default) 
        {
            WorldMgr worldMgr = WorldMgr.Instance;
            if (worldMgr != null)
            {
                //월드 스크립트 사용 중지
                worldMgr.SetCurrentControllerType(WorldControllerType.NONE);
            }
        }

        public PushPageData TopPageData { get; set; }

        public void AddWorkFirst(WorkerLoadBase work)
        {
            mWorkList.Insert(0, work);
        }

        public void AddWork(WorkerLoadBase work)
        {
            mWorkList.Add(work);
        }

        public List<WorkerLoadBase> GetWorkList()
        {
            return mWorkList;
        }

        /// <summary>
        /// Returns the text before the first underscore of the target page kind's name. It throws
        /// when TopPageData is null.
        /// </summary>
        public string GetSceneName()
        {
            return TopPageData.PageKind.ToString().Split('_')[0];
        }

        /// <summary>
        /// A target page is the only requirement; an empty work list still passes.
        /// </summary>
        protected override bool VerifyData()
        {
            if (TopPageData == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Targets a new PushPageData for kind, with the given works appended in argument order.
        /// </summary>
        public static LoadingSceneData CreateLoadingData(UIPageKind kind, params WorkerLoadBase[] args)
        {
            LoadingSceneData loadingData = new LoadingSceneData();
            loadingData.TopPageData = new PushPageData(kind);

            for (int i = 0; i < args.Length; ++i)
            {
                loadingData.AddWork(args[i]);
            }

            return loadingData;
        }
    }

    public UISlider Loading;
    public UITexture BackgroundTexture;
    /// <summary>
    /// Sum of every work item's Size; the denominator of all progress fractions.
    /// </summary>
    private float mAllWorkSize;
    /// <summary>
    /// Running sum of sizes up to and including the item currently started.
    /// </summary>
    private float mCurrentWorkedSize;
    /// <summary>
    /// Fraction the bar may reach while the current item runs.
    /// </summary>
    private float mDestProgress;
    /// <summary>
    /// Amount UpdateProgress adds to the bar each frame, taken from the current item.
    /// </summary>
    private float mProgressStep;
    /// <summary>
    /// While true, Update advances the bar toward mDestProgress.
    /// </summary>
    private bool mUpdateProgressFlag;
    private float mTotalLoadingTime;
    private List<Loading_Image_Data> mLoadingImageDataList = new List<Loading_Image_Data>();
    private LoadingSceneData mLoadingData;
    bool mSavedVisibleSkipButton;


    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Loading_Default;
    }

    /// <summary>
    /// Resets the progress state for a new load. The skill-effect work is inserted before the size
    /// sum, so its Size counts toward mAllWorkSize.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mLoadingData = pageData as LoadingSceneData;

        Application.targetFrameRate = 0;

        Loading.value = 0.001f;
        mAllWorkSize = 0;
        mCurrentWorkedSize = 0;
        mDestProgress = 0;
        mProgressStep = 0;
        mUpdateProgressFlag = false;

        // 스킬이펙트가 초기화되지 않았다면 초기화 시켜준다.
        if (!SkillFxManager.Instance.IsInit())
        {
            mLoadingData.AddWorkFirst(new WorkerLoadBase("Load SkillFx", delegate () 
            {
                SkillFxManager.Instance.Init();
            }));
        }

        List<WorkerLoadBase> workList = mLoadingData.GetWorkList();
        for (int i = 0; i < workList.Count; ++i)
        {
            mAllWorkSize += workList[i].Size;
        }
    }

    /// <summary>
    /// Stops continuous battle and pauses Xffect effects globally. It also hides the tutorial skip
    /// object and remembers whether it was visible, for OnPostDisable.
    /// </summary>
    public override void OnPreEnable()
    {
        PageSystem.Instance.UpdateStopContinuousBattle(false);
        Xft.XffectComponent.GlobalPaused = true;

        mSavedVisibleSkipButton = PageSystem.Instance.TutorialSkipObj.activeSelf;
        PageSystem.Instance.TutorialSkipObj.SetActive(false);
    }

    public override void OnPostEnable()
    {
        if (CutSceneMgr.Instance.IsShowCutScene)
        {
            CutSceneMgr.Instance.ReserveSkip();
        }

        //로딩화면에서 return 했을 때 로딩 화면뒤에 보여지는 페이지의 UI를 초기 위치로 돌림.
        if (OrbitGameObject.Instance != null)
        {
            OrbitGameObject.Instance.Reset();
        }

        mTotalLoadingTime = Time.realtimeSinceStartup;

        // 로딩 화면 출력
        SetBackgroundTexture();
        // The background is set before Load starts, so it is in place for the frame Load yields
        // first.
        StartCoroutine(Load());

        if (PageSystem.Instance != null)
        {
            PageSystem.Instance.ClearAllMessage();
        }
    }

    /// <summary>
    /// Shows the skip button again only if it was visible before and a tutorial is still playing.
    /// Also restores effects, UI depth and the frame rate from the options.
    /// </summary>
    public override void OnPostDisable()
    {
        if(Player.Instance != null)
        {
            SceneInfo.SetFaction(Player.Instance.Faction);
        }
        
        if (mSavedVisibleSkipButton && GameManager.Instance.TutorialSystem.IsPlayingTutorial())
        {
            PageSystem.Instance.TutorialSkipObj.SetActive(true);
        }

        Xft.XffectComponent.GlobalPaused = false;

        if (UIMgr.Instance != null)
        {
            UIMgr.Instance.ResetUIObjectDepth();
        }

        Application.targetFrameRate = OptionData.Instance.MaxFrameRateValue;

        mLoadingData = null;
    }

    void OnEnable()
    {
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on during loading.
        Screen.sleepTimeout = -1;
        WorldMgr.Instance.ShowWorldCamera(false);

        if (WorldMapController.Instance != null && WorldMapController.Instance.WorldMapCamera != null)
        {
            WorldMapController.Instance.WorldMapCamera.enabled = false;
        }
    }

    void OnDisable()
    {
        Resources.UnloadAsset(BackgroundTexture.mainTexture);
        BackgroundTexture.mainTexture = null;

        // -2 is SleepTimeout.SystemSetting; it is restored unless the option keeps the screen
        // always on.
        if (!OptionData.Instance.AlwaysScreen) Screen.sleepTimeout = -2;

        // 어플리케이션이 메모리 해제 중이면 mgr을 사용하지 않는다.
        if (!AppController.ShuttingDown)
        {
            WorldMgr.Instance.ShowWorldCamera(WorldMgr.Instance.IsShowWorld);

            if (WorldMapController.Instance != null && WorldMapController.Instance.WorldMapCamera != null)
            {
                WorldMapController.Instance.WorldMapCamera.enabled = true;
            }

        }
    }

    void Update()
    {
        UpdateProgress();
    }

    /// <summary>
    /// Picks a random row among Loading_Image rows whose level range contains the player's highest
    /// class level, using level 1 when there is no player. For example, level 25 with rows covering
    /// 1-20 and 21-40 picks only the second row. If no row matches, every row becomes a candidate.
    /// </summary>
    public void SetBackgroundTexture()
    {
        mLoadingImageDataList.Clear();

        int highestLevel = 1;

        if (Player.Instance != null)
        {
            highestLevel = Player.Instance.GetHighestPcClassLevel();
        }

        foreach (Loading_Image_Data row in M2TableDB.Loading_Image.rowsByID.Values)
        {
            if (highestLevel >= row.MIN_LEVEL && highestLevel <= row.MAX_LEVEL)
            {
                mLoadingImageDataList.Add(row);
            }
        }

        if (mLoadingImageDataList.Count <= 0)
        {
            mLoadingImageDataList.AddRange(M2TableDB.Loading_Image.rowsByID.Values);
        }

        int idx = UnityEngine.Random.Range(0, mLoadingImageDataList.Count);
        string key = mLoadingImageDataList[idx].LOADING_IMAGE;

        BackgroundTexture.mainTexture = LocalizeMgr.Instance.LoadTexture(key);
    }

    public IEnumerator Load()
    {
        SoundMgr.AnimationSoundEnabled = false;

        // unitygpu ui은 로드 후 1프레임 랜더링 되는데 
        // 리소스 해제에 많은 시간이 걸릴 경우 1프레임 랜더링 시 로딩화면이 보이지 않을 수 있음
        // UI가 1프레임 랜더링 된 이후 리소스 해제 시작
        yield return null;

        //필드몬스터 관리 자료 초기화
        ObjDiffMgr.Instance.Clear(false);

        ResourceMgr.Instance.BeforeLoadingWork();

        List<WorkerLoadBase> workList = mLoadingData.GetWorkList();
        List<Coroutine> remainCoroutine = new List<Coroutine>();
        // Example: sizes 2, 3 and 5 give mAllWorkSize 10. The second item sets the bar to 0.2, and
        // UpdateProgress climbs by ProgressStep per frame up to 0.5.
        for (int i = 0; i < workList.Count; ++i)
        {
            float startTime = Time.realtimeSinceStartup;
            float startValue = mCurrentWorkedSize / mAllWorkSize;

            mCurrentWorkedSize += workList[i].Size;
            mDestProgress = mCurrentWorkedSize / mAllWorkSize;
            mProgressStep = workList[i].ProgressStep;

            Loading.value = startValue;

            // Only the first item waits one extra frame after its start value is set.
            if (i == 0)
            {
                yield return null;
            }

            mUpdateProgressFlag = true;

            Coroutine coroutine = StartCoroutine(workList[i].Routine);

            //병렬처리인 경우 코루틴 종료를 기다리지 않고 다음 작업으로 넘어감
            if (workList[i].Parallel)
            {
                remainCoroutine.Add(coroutine);
            }
            else
            {
                yield return coroutine;

                yield return null;

                // After a sequential item ends, the bar stops at or below mDestProgress until the
                // next item begins.
                mUpdateProgressFlag = false;

                ProfileUtil.ForceMemoryLog(workList[i].Message);
            }
        }

        //병렬처리인 경우 모든 코루틴이 끝날때까지 대기 
        for (int i = 0; i < remainCoroutine.Count; ++i)
        {
            yield return remainCoroutine[i];
        }

        // The bar is forced full, then held for 0.3 real seconds regardless of timeScale.
        Loading.value = 1;
        yield return new WaitForSecondsRealtime(0.3f);

        yield return StartCoroutine(ResourceMgr.Instance.Co_AfterLoadingWork());

        // Only battle and town-main targets fade the screen to black before the switch.
        if(mLoadingData.TopPageData.PageKind == UIPageKind.Page_BattleZone_Battle || mLoadingData.TopPageData.PageKind == UIPageKind.Page_Town_Main)
        {
            PageSystem.Instance.StartFade(FadeType.SCREEN_TO_BLACK, true, 0);
        }

        yield return null;

        //시간 초기화
        TimeMgr.Instance.InitTimeMgr();
        SoundMgr.AnimationSoundEnabled = true;
        // Clears the page stack and pushes the target page with its own data.
        SceneSwitchManager.Instance.ClearAndPushPage(mLoadingData.TopPageData.PageKind, mLoadingData.TopPageData.PageData);

        //현재 콘텐츠가 멀티플레이라면
        if (GBattleZoneHelper.IsMultiPlayContents())
        {
            //보스레이드면 보스 인트로, 아니면 PvP 인트로
            if(GBattleZoneHelper.IsRaidContents())
            {
                LevelController.Instance.StartBossIntro();
            }
            else
            {
                LevelController.Instance.StartPvpIntro();
            }
        }
    }

    /// <summary>
    /// After two frames, lerps the bar from curValue to destValue over 0.3 seconds of scaled time
    /// and never lets it exceed destValue.
    /// </summary>
    private IEnumerator Co_UpdateLoadingBar(float curValue, float destValue, string message)
    {
        yield return null;
        yield return null;
        float time = 0;
        while (time < 0.3f)
        {
            time += Time.deltaTime;
			Loading.value = Mathf.Min(Mathf.Lerp(curValue, destValue, time / 0.3f), destValue);
            yield return null;
        }
    }

    /// <summary>
    ///  미니 바 업데이트
    /// </summary>
    private void UpdateProgress()
    {
        if (!mUpdateProgressFlag)
        {
            return;
        }

        // Never overshoots the current item's target. With mProgressStep 0 the value stays put and
        // the method returns early.
        float value = Mathf.Min(Loading.value + mProgressStep, mDestProgress);

        if (value == Loading.value)
        {
            return;
        }

        Loading.value = value;
    }

}
