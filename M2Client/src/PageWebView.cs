/*
 * Shows a web page in a native UniWebView laid over the game UI below the page's top bar.
 * SetPageData stores the title, URL, local-file flag and an action to run on close, and
 * OnPostEnable then creates the web view, sizes it and loads the URL. OnDisable destroys the web
 * view, so each enable starts with a new one. The back button, ESC and key events step back
 * through the browser history and close the page once no history remains. Closing pops the page
 * and then runs the stored action.
 */
using UnityEngine;
using SytaVia;
using System;

public class PageWebView : PageView
{
    public class PageData : PageBaseData
    {
        public string Title;
        public string URL;
        public Action PostProcess;
        /// <summary>
        /// When true, URL is a path turned into a streaming-assets URL before loading.
        /// </summary>
        public bool LocalWebView;

        public PageData(string title, string _url, Action postProcess = null, bool localWebView = false)
            : base(UIPageKind.Main_WebView)
        {
            Title = title;
            URL = _url;
            PostProcess = postProcess;
            LocalWebView = localWebView;
        }
    }

    public UIEventListener BackListener;
    public UIEventListener CloseListener;
    public UILabel TitleLabel;
    public UILabel WebViewTestLabel;
    public UIWidget TopBarWidget;
    /// <summary>
    /// Overwritten by SetPageData from the page data each time data is set.
    /// </summary>
    public bool LocalWebView = false;

    private string mTargetURL;
    private Action mPostProcess = null;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Main_WebView;
    }

    private void Awake()
    {
        ESCHandler.SetESCHandler(this.gameObject, HandleESC);

        BackListener.onClick = OnClickBack;
        CloseListener.onClick = OnClickClose;
        WebViewTestLabel.text = string.Empty;
    }

    private void OnClickClose(GameObject obj)
    {
        // The page is popped before the post-process action runs, so the action sees the page
        // already removed.
        M2.UI.PopAdditivePage(UIPageKind.Main_WebView);
        if (mPostProcess != null)
        {
            mPostProcess();
        }
    }

    public UniWebView mWebView { get; private set; }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        TitleLabel.text = data.Title;
        mTargetURL = data.URL;
        mPostProcess = data.PostProcess;
        LocalWebView = data.LocalWebView;

        // A null URL becomes empty so the later URL assignment never receives null.
        if (mTargetURL == null)
            mTargetURL = string.Empty;
    }

    private void OnClickBack(GameObject obj)
    {
        if (mWebView.CanGoBack())
        {
            mWebView.GoBack();
        }
        else
        {
            OnClickClose(null);
        }
    }

    private bool HandleESC()
    {
        OnClickBack(null);
        // Returning true marks ESC as handled, with the same behavior as the back button.
        return true;
    }

    private void InitWebView()
    {
        // After OnDisable the field is null, so a new child object carrying the web view is
        // created here on each enable.
        if (mWebView == null)
        {
            GameObject obj = new GameObject("WebView");
            obj.transform.parent = this.transform;
            mWebView = obj.SafeGetComponent<UniWebView>();

            mWebView.backButtonEnable = false;
            mWebView.immersiveMode = true;
            mWebView.SetShowSpinnerWhenLoading(false);

            mWebView.OnLoadComplete += OnLoadComplete;
            mWebView.OnReceivedMessage += OnReceivedMessage;
            mWebView.OnReceivedKeyCode += OnReceivedKeyCode;
            mWebView.OnWebViewShouldClose += OnWebViewShouldClose;
        }
        else
        {
            Debug.LogError("웹뷰 오브젝트가 제거되지 않았습니다.");
        }
    }

    /// <summary>
    /// Starts from the helper's screen height and replaces it with the display metrics'
    /// heightPixels read through Android Java calls. If any of those calls throws, the exception is
    /// logged and the helper's value is returned.
    /// </summary>
    private int GetScreenHeight()
    {
        int screenHeight = UniWebViewHelper.screenHeight;
        try
        {
            using (AndroidJavaClass unity_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics"))
            using (AndroidJavaObject unity_activity = unity_class.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaObject unity_windowManager = unity_activity.Call<AndroidJavaObject>("getWindowManager"))
            using (AndroidJavaObject unity_display = unity_windowManager.Call<AndroidJavaObject>("getDefaultDisplay"))
            {
                unity_display.Call("getMetrics", displayMetrics);
                screenHeight = displayMetrics.Get<int>("heightPixels");
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return screenHeight;
    }

    public override void OnPostEnable()
    {
        var panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            // The panel depth is set before the web view is shown.
            panel.depth = 10000;
            InitWebView();
            var viewSize = panel.GetWindowSize();
            int screenHeight = GetScreenHeight(); // 실제 해상도 높이를 정확하게 구한다.
            // Converts the top bar height from UI units to screen pixels for the top inset. For
            // example, screen height 1920, bar height 100 and view height 1280 give a 150 pixel
            // inset.
            mWebView.insets = new UniWebViewEdgeInsets((int)(screenHeight * TopBarWidget.height / viewSize.y), 0, 0, 0);
            mWebView.CleanCache();
            mWebView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
            // A local page is loaded from streaming assets, and any other URL is loaded as given.
            mWebView.url = LocalWebView ? UniWebViewHelper.streamingAssetURLForPath(mTargetURL) : mTargetURL;
            mWebView.Load();
            WebViewTestLabel.text = string.Empty;
        }
    }

    void OnDisable()
    {
        if (mWebView != null)
        {
            // Destroying the child object and clearing the field lets the next InitWebView create
            // a new web view without logging an error.
            Destroy(mWebView.gameObject);
            mWebView = null;
        }
    }

    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        if (success)
        {
            WebViewTestLabel.text = string.Empty;
        }
        else
        {
            // A failed load hides the web view but leaves the page open.
            webView.Hide();
        }
    }

    private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        // The page signals actions through message paths: "inquire" opens the inquiry page,
        // "openURL" opens its url argument externally, and other paths, or openURL without a url,
        // are ignored.
        if (message.path == "inquire")
        {
            M2AppUtil.OpenInquireWeb();
        }
        else if (message.path == "openURL")
        {
            string url;
            if (message.args.TryGetValue("url", out url))
            {
                Application.OpenURL(url);
            }
        }
    }

    private void OnReceivedKeyCode(UniWebView webView, int keyCode)
    {
        // For key code 4 this does the same as OnClickBack; other key codes are ignored.
        if (keyCode == 4)
        {
            if (webView.CanGoBack())
            {
                webView.GoBack();
            }
            else
            {
                OnClickClose(null);
            }
        }
    }

    private bool OnWebViewShouldClose(UniWebView webView)
    {
        // Closing goes through OnClickClose so the page is popped and the post-process runs, and
        // false is returned to the web view.
        OnClickClose(null);
        return false;
    }

    void OnApplicationPause(bool pause)
    {
        // The native view is hidden while the app is paused and shown again on resume, when a web
        // view exists.
        if (pause)
        {
            if (mWebView != null)
            {
                mWebView.Hide();
            }
        }
        else
        {
            if (mWebView != null)
            {
                mWebView.Show();
            }
        }
    }
}
