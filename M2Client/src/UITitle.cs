/*
 * Runs the title screen page. Awake binds the background, cancel, linking and notice clicks to
 * LoginFSM, creates the server selector and passes both to LoginFSM.Init. Each activation runs
 * InitPage, which loads the background and refreshes the title effect and SDK buttons. It starts
 * the looping title movie when the binder allows it, plays the BGM and calls LoginFSM.Ready. Once
 * the movie is prepared, its texture is attached and the title effect's render order is moved in
 * front of the movie.
 */
using UnityEngine;
using System.Collections;

public class UITitle : PageView
{
    public GameObject Touch;

    public UITexture BackgroundTexture;

    public BoxCollider BackgroundCollider;

    public UILabel AppVersion;

    public UILabel MachineId;

    public UIEventListener BackgroundListener;
    
    public UIEventListener ShowLinking;

    public UIEventListener NoticeListener;

    public GameObject BackgroundRoot;

    // 登入伺服器中, 一般顯示訊息
    public UIPanel ConnectingRoot;

    // 連線一般玩家滿了, 等待
    public UIPanel WaitingRoot;
    public UILabel WaitingCount;
    public UIEventListener WaitingCancelListener;

    BaseVideoPlayer mVideoPlayer;
    public UITexture MovieTexture;

    // 版權聲明
    public GameObject Copyright;

    public LoginFSMSystem LoginFSM;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Main_Title;
    }

    public override void OnPostEnable()
    {
        InitPage();
    }

    void InitPage()
    {
        // Awake already loads this texture; it is reloaded only after OnDisable has cleared it.
        if (BackgroundTexture.mainTexture == null)
        {
            BackgroundTexture.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@BG_TITLE_001", true);
        }

        // The movie is not prepared yet at this point; Co_RefreshTitleFx repeats this call once
        // the movie texture is set.
        RefreshTitleFx();
        RefreshLinkingButton();
        RefreshNoticeButton();

        GUIHelper.SetWidgetFullSizeAspect(BackgroundTexture, transform);
        GUIHelper.SetWidgetFullSizeAspect(MovieTexture, transform);

        if (SDKBinderManager.Instance.CurrentBinder.EnablePlayCG())
        {
            mVideoPlayer = GVideoHelper.GetVideoPlayer();

            // The path is the movie folder plus the lower-cased file name from the shared config.
            mVideoPlayer.SetURL(ResourceMgr.MovieFolderPath + M2SharedConfig.Instance.TITLE_MOVE_FILE.ToLower());
            mVideoPlayer.SetLooped(true);
            mVideoPlayer.SetOnPrepareCompleted(OnPrepareMovie);
            mVideoPlayer.Play();

            Copyright.SetActive(true);
        }
        else
        {
            Copyright.SetActive(false);
        }

        SoundMgr.Instance.PlayBGM(GM2Enum.BGM_TITLE_01, true, true);

        AppVersion.text = M2Define.GetAppVersion(true);
        MachineId.text = string.Empty;

        LoginFSM.Ready();
    }

    public override void OnChangePage(UIPageKind pageKind)
    {
        if (pageKind == UIPageKind.Main_MoviePlayer)
        {
            ReleaseVideo();
        }
    }

    // UILoading 在場景結束時釋放
    public void ReleaseResources()
    {
        Fx.DestroyLocalFx(ref UILoading.Instance.TitleFx);
    }

    void Awake()
    {
        ESCHandler.SetESCHandler_AskQuit(gameObject);

        BackgroundListener.onClick = LoginFSM.OnClickBackground;
        WaitingCancelListener.onClick = LoginFSM.OnClickCancelWaiting;
        ShowLinking.onClick = LoginFSM.OnClickLinking;
        NoticeListener.onClick = LoginFSM.OnClickNotice;

        LoginFSM.Init(this, CreateServerSelector());

        UIAutoTestButton.SetAutoTestButton(BackgroundListener, AutoTestSystem.ButtonKind.TITLE_BACKGROUND);

        BackgroundTexture.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@BG_TITLE_001", true);
    }

    /// <summary>
    /// Clears the background and releases the video, so the next InitPage loads both again.
    /// </summary>
    void OnDisable()
    {
        InfoServerHelper.Reset();

        BackgroundTexture.mainTexture = null;

        ReleaseVideo();
    }

    public Coroutine ReleaseVideo()
    {
        // Cleared first so RefreshTitleFx falls back to the background until a new movie sets it.
        MovieTexture.mainTexture = null;
        return GVideoHelper.ReleaseVideoPlayer(ref mVideoPlayer);
    }

    public void ShowTitleFx(bool show)
    {
        if (UILoading.Instance.TitleFx != null)
        {
            UILoading.Instance.TitleFx.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Puts the title effect in front of whichever texture is showing: the movie if it has a
    /// texture, otherwise the background.
    /// </summary>
    void RefreshTitleFx()
    {
        if (UILoading.Instance.TitleFx != null)
        {
            if (MovieTexture.mainTexture != null)
            {
                UIAutoRenderQueue.SetAutoRenderQueueWidgetForward(MovieTexture, UILoading.Instance.TitleFx.gameObject, true);
            }
            else
            {
                UIAutoRenderQueue.SetAutoRenderQueueWidgetForward(BackgroundTexture, UILoading.Instance.TitleFx.gameObject, true);
            }
        }
    }

    public void RefreshLinkingButton()
    {
        var LinkingEnable = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_LINKING);
        ShowLinking.SafeSetActive(LinkingEnable);

        bool IsLogin = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.IS_LOGIN_SUCCESS);
        // An enabled linking button stays active but fully transparent until the SDK reports a
        // successful login.
        GUIHelper.UpdateButtonAlpha(ShowLinking, IsLogin ? 1.0f: 0.0f);
    }

    void RefreshNoticeButton()
    {
        var EnableNoticeButton = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_NOTICE_MAIN_TITLE);
        NoticeListener.SafeSetActive(EnableNoticeButton);
    }

    public void ShowTouch(bool show)
    {
        BackgroundCollider.enabled = show;
        Touch.SetActive(show);
    }

    public void ShowConnecting(bool show)
    {
        ConnectingRoot.gameObject.SetActive(show);

        if (show)
        {
            // For example, if the highest page depth is 10, connecting goes to 11 and waiting to
            // 12.
            ConnectingRoot.depth = SceneSwitchManager.Instance.GetHighestPageDepth(this) + 1;
        }
    }

    public void ShowWaiting(bool show)
    {
        WaitingRoot.gameObject.SetActive(show);

        if (show)
        {
            // This uses ConnectingRoot's depth even when the connecting panel is hidden.
            WaitingRoot.depth = ConnectingRoot.depth + 1;
        }
    }

    UIServerSelectorBase CreateServerSelector()
    {
        var prefabGo = ResourceMgr.LoadUIPrefab2D("SERVER_SELECTOR");
        var go = NGUITools.AddChild(gameObject, prefabGo);
        go.SetActive(true);
        return go.GetComponent<UIServerSelectorBase>();
    }
    void OnPrepareMovie(BaseVideoPlayer video)
    {
        video.SetTexture(MovieTexture);
        StartCoroutine(Co_RefreshTitleFx());
    }
    /// <summary>
    /// Waits one frame at a time until the player's texture is set. It keeps looping until the
    /// object is deactivated, which stops the coroutine.
    /// </summary>
    IEnumerator Co_RefreshTitleFx()
    {
        while (MovieTexture.mainTexture == null)
        {
            yield return null;
        }
        RefreshTitleFx();
    }
}
