/*
 * Runs the startup loading page. It shows the title background and logo effect, waits for the SDK
 * to initialise, then runs the patch process. After that it steps through the queued load works
 * while animating a progress bar, and finally clears the page stack and pushes the title page.
 * Co_Load reads the work list that SetPageData stored, so SetPageData has to be called first. The
 * static Show and Update methods let patch and load code drive the message label and bar through
 * the Instance set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILoading : PageView
{
    /// <summary>
    /// Carries the ordered list of load works; the order of AddWork calls is the order in which
    /// Co_Load runs them.
    /// </summary>
    public class LoadingSceneData : PageBaseData
    {
        private List<WorkerLoadBase> mWorkList = new List<WorkerLoadBase> ();

        public LoadingSceneData () : base (UIPageKind.Main_Loading)
        {
        }

        public void AddWork (WorkerLoadBase work)
        {
            mWorkList.Add (work);
        }

        public List<WorkerLoadBase> GetWorkList ()
        {
            return mWorkList;
        }
    }

    private const float TITLE_FX_DURATION = 2.5f;

    public UITexture Background;
    public Transform TitlePosition;

    private LoadingSceneData mLoadingData;
    /// <summary>
    /// Sum of all work sizes; each work's target bar fraction is its cumulative size divided by
    /// this total.
    /// </summary>
    private float mAllWorkSize;
    private float mCurrentWorkedSize;
    private float mDestProgress;
    private float mProgressStep;
    /// <summary>
    /// True only while Co_Load runs the work list; Update does nothing while it is false.
    /// </summary>
    private bool mUpdateProgressFlag;

    public GameObject Connecting;
    public UISlider LoadingBar;
    public UILabel MessageLabel;
    public UIPatchDialog PatchDialog;
    public UIWebtoon Webtoon;

    /// <summary>
    /// Set in Awake; every static method below dereferences it, so a UILoading must already exist
    /// when they are called.
    /// </summary>
    public static UILoading Instance;

    public Fx TitleFx;

    public override UIPageKind GetPageKind ()
    {
        return UIPageKind.Main_Loading;
    }

    public override void SetPageData (PageBaseData pageData)
    {
        mLoadingData = pageData as LoadingSceneData;

        LoadingBar.value = 0.001f;

        mAllWorkSize = 0f;
        mCurrentWorkedSize = 0f;
        mDestProgress = 0f;
        mProgressStep = 0f;
        mUpdateProgressFlag = false;

        // Sizes are totalled up front so progress can be a fraction; sizes 2, 3 and 5 give a total
        // of 10.
        var workList = mLoadingData.GetWorkList ();
        for (int i = 0; i < workList.Count; ++i) {
            mAllWorkSize += workList [i].Size;
        }
    }

    public override void OnPreEnable ()
    {
        // Unity's SleepTimeout.NeverSleep (-1) keeps the screen on during loading.
        Screen.sleepTimeout = -1;
        SoundMgr.Instance.PlayBGM (GM2Enum.BGM_TITLE_01);
        Connecting.SetActive (false);
        Webtoon.SafeSetActive (false);
        LoadingBar.gameObject.SetActive (false);
        MessageLabel.gameObject.SetActive (false);
    }

    public override void OnPostEnable ()
    {
        GUIHelper.SetWidgetFullSizeAspect (Background, transform);
        StartCoroutine (Co_PlayTitleFx ());
    }

    public override void OnPreDisable ()
    {
        if (!OptionData.Instance.AlwaysScreen) {
            // -2 is SleepTimeout.SystemSetting, which hands screen sleep back to the device unless
            // the player chose always-on.
            Screen.sleepTimeout = -2;
        }

        Background.mainTexture = null;
    }

    public override void OnPostDisable ()
    {
        ShowWebtoon (false);
        mLoadingData = null;
    }

    void Awake ()
    {
        Instance = this;
    }

    IEnumerator Co_LoadLoadingBGImage ()
    {
        var bgPath = GFileUtility.GetStreamingAssetsPath ("movie/ZH_CN/BG_TITLE_001.png");
        using (var bgRequest = new WWW (bgPath)) {
            yield return bgRequest;

            if (!string.IsNullOrEmpty (bgRequest.error)) {
                Background.mainTexture = null;
                yield break;
            }

            Background.mainTexture = bgRequest.texture;
        }
    }

    IEnumerator Co_PlayTitleFx ()
    {
        Background.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType ("LOCALIZATION@BG_TITLE_001", true);
        if (TitleFx == null) {
            // The logo effect is created on the first enable and replayed on later ones.
            TitleFx = LocalizeMgr.Instance.CreateAndPlayFxFromLocal ("LOCALIZATION@TITLE_LOGO", TitlePosition, FxUsage.UI);
        } else {
            TitleFx.Play ();
        }

        UIAutoRenderQueue.SetAutoRenderQueueWidgetForward (Background, TitleFx.gameObject);

        // Lets the logo play for TITLE_FX_DURATION (2.5 seconds of scaled time) before loading
        // starts.
        yield return new WaitForSeconds (TITLE_FX_DURATION);

        yield return Co_Load ();
    }

    IEnumerator Co_Load ()
    {
        GameManager.Instance.ClearScene (true);

        yield return null;
        yield return null;

        SDKBinderManager.Instance.Init ();
        SDKBinderManager.Instance.CurrentBinder.InitPush();

        // Polls every frame until SDK initialisation finishes; a NEED_UPDATE result ends the
        // sequence here and leaves the page as it is.
        while (SDKBinderManager.Instance.CurrentBinder.InitState == SDKInitState.INITIALIZING) {
            yield return null;
        }

        if (SDKBinderManager.Instance.CurrentBinder.InitState == SDKInitState.NEED_UPDATE) {
            yield break;
        }

        ShowConnecting ();

        // Patching finishes before any load work starts.
        yield return Co_StartPatch ();

        mUpdateProgressFlag = true;

        var workList = mLoadingData.GetWorkList ();
        // With sizes 2, 3 and 5 the targets are 0.2, 0.5 and 1.0. Each target is raised before
        // that work's routine is yielded, so Update animates the bar toward it while the work
        // runs.
        for (int i = 0; i < workList.Count; ++i) {
            mCurrentWorkedSize += workList [i].Size;
            mDestProgress = mCurrentWorkedSize / mAllWorkSize;
            mProgressStep = workList [i].ProgressStep;

            yield return workList [i].Routine;
        }
        // After the last work the bar is set to 0.99 and held for 0.3 seconds of real time. Then
        // progress updates stop and the title page replaces the whole page stack.
        LoadingBar.value = 0.99f;
        yield return new WaitForSecondsRealtime (0.3f);
        mUpdateProgressFlag = false;

        yield return null;
        M2.UI.ClearAndPushPage (UIPageKind.Main_Title, null);
    }

    IEnumerator Co_StartPatch ()
    {
        // The patch component runs on its own GameObject. The loop ends once that component is
        // destroyed, because Unity's null check then returns true. After one more frame, unused
        // assets are freed and garbage collection is forced.
        var go = new GameObject ("PatchFSMSystem");
        var patch = go.AddComponent<PatchFSMSystem> ();

        while (patch != null) {
            yield return null;
        }

        yield return null;

        Resources.UnloadUnusedAssets ();
        System.GC.Collect ();
    }

    void Update ()
    {
        if (mUpdateProgressFlag == false)
            return;
        
        // Moves the bar by mProgressStep each frame but never past mDestProgress. For example,
        // value 0.30, step 0.05 and target 0.32 give 0.32; the bar then stays there until the next
        // work raises the target.
        float progress = Mathf.Min (LoadingBar.value + mProgressStep, mDestProgress);
        // Once the target is reached, the label and bar are not rewritten.
        if (progress == LoadingBar.value)
            return;
        
        UpdateInitProgress (progress);
    }

    public static void ShowWebtoon (bool show)
    {
        Instance.Webtoon.SafeSetActive (false);
    }

    public static void ShowConnecting ()
    {
        // Hides the Connecting object but shows the label and bar; ShowReconnecting instead shows
        // Connecting and changes only the text and the bar.
        Instance.Connecting.SetActive (false);
        Instance.MessageLabel.gameObject.SetActive (true);
        Instance.LoadingBar.gameObject.SetActive (true);
        Instance.MessageLabel.text = M2Util.OutputString (M2StrID.PATCH_TEXT_CONNECTING, StringType.UI);
        Instance.LoadingBar.value = 0.001f;
    }

    public static void ShowReconnecting ()
    {
        Instance.Connecting.SetActive (true);
        Instance.MessageLabel.text = M2Util.OutputString (M2StrID.PATCH_TEXT_RECONNECTING, StringType.UI);
        Instance.LoadingBar.value = 0.001f;
    }

    public static void ShowVerify ()
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_VERIFYING, 0);
        Instance.LoadingBar.value = 0.001f;
    }

    public static void UpdateDownloadProgress (int currentKb, int totalKb)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_DOWNLOADING, currentKb, totalKb);
        // The float divisor makes this a float division, so 512 of 2048 gives 0.25. Max keeps a
        // total of 0 from dividing by zero: 0 / 0.001 gives 0.
        Instance.LoadingBar.value = currentKb / Mathf.Max (0.001f, totalKb);
    }

    public static void UpdateDecompressProgress (float progress)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_DECOMPRESSING, progress);
        Instance.LoadingBar.value = progress;
    }

    public static void UpdateVerifyProgress (float progress)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_VERIFYING, progress);
        Instance.LoadingBar.value = progress;
    }

    public static void UpdateInitProgress (float progress)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.LOADING_TEXT_INITIALIZING, progress);
        Instance.LoadingBar.value = progress;
    }

    public static void UpdatePatchInitProgress (float progress)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_INITIALIZING, progress);
        Instance.LoadingBar.value = progress;
    }

    public static void UpdateLoadingResourcesProgress (int currentWork, int totalWork, float progress)
    {
        Instance.MessageLabel.text = M2Util.OutputStringFormat (M2StrID.PATCH_TEXT_LOADING_RESOURCES, currentWork, totalWork);
        Instance.LoadingBar.value = progress;
    }

    public static void ShowDialog (string msg,
                                   DialogButtonType buttonType = DialogButtonType.ONE_BUTTON,
                                   DialogType dialogType = DialogType.NORMAL,
                                   PriorityType priorityType = PriorityType.DIALOG_PRIORITY,
                                   UIEventListener.VoidDelegate positiveDelegate = null,
                                   UIEventListener.VoidDelegate negativeDelegate = null)
    {
        // Packs the message, buttons, dialog type, priority and callbacks into a system dialog and
        // shows it through this page's PatchDialog.
        var data = new SystemDialogData (NotifyType.SYSTEM_DIALOG, priorityType);
        data.Message = msg;
        data.DialogType = dialogType;
        data.ButtonType = buttonType;
        data.PositiveDelegate = positiveDelegate;
        data.NegativeDelegate = negativeDelegate;

        Instance.PatchDialog.ShowSystemDialog (data);
    }
}
