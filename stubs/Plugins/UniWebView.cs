// Stand-in for the UniWebView plug-in (its enums are built here from the client's
// UniWebViewEnums.cs): the web view component, which keeps its settings, fetches the page it loads
// for real (http(s) or file URLs) and reports the outcome through OnLoadComplete, keeping a history
// for going back; it draws nothing. Also the helper types: the screen height and streaming-asset
// URLs, the insets of a view, and a message a page sends as "uniwebview://path?key=value&...".
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public static class UniWebViewHelper
{
    public static int screenHeight { get { return Screen.height; } }

    /// <summary>The URL of a file under the streaming-assets folder.</summary>
    public static string streamingAssetURLForPath(string path)
    {
        return new Uri(System.IO.Path.Combine(Application.streamingAssetsPath, path)).AbsoluteUri;
    }
}

public struct UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public struct UniWebViewMessage
{
    public string path;
    public Dictionary<string, string> args;

    /// <summary>Reads the path and arguments of "scheme://path?key=value&amp;..."; both URL-decoded.</summary>
    public UniWebViewMessage(string rawMessage)
    {
        args = new Dictionary<string, string>();
        string rest = rawMessage ?? "";
        int schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
        rest = schemeEnd < 0 ? rest : rest.Substring(schemeEnd + 3);
        int query = rest.IndexOf('?');
        path = Uri.UnescapeDataString(query < 0 ? rest : rest.Substring(0, query));
        if (query < 0)
            return;
        foreach (string pair in rest.Substring(query + 1).Split('&'))
        {
            if (pair.Length == 0)
                continue;
            int eq = pair.IndexOf('=');
            string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
            args[key] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
        }
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadCompleteDelegate OnLoadComplete;
    public event ReceivedMessageDelegate OnReceivedMessage;
    public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public string url;
    public UniWebViewEdgeInsets insets;
    public bool backButtonEnable = true;
    public bool immersiveMode = true;

    private bool showSpinnerWhenLoading = true;
    /// <summary>The pages loaded, the current one last.</summary>
    private readonly List<string> history = new List<string>();

    public void SetShowSpinnerWhenLoading(bool show)
    {
        showSpinnerWhenLoading = show;
    }

    /// <summary>Nothing is cached by the stand-in.</summary>
    public void CleanCache()
    {
    }

    /// <summary>Nothing is drawn.</summary>
    public void Show(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f)
    {
    }

    public void Hide()
    {
    }

    /// <summary>Loads url, as a new page of the history.</summary>
    public void Load()
    {
        if (history.Count == 0 || history[history.Count - 1] != url)
            history.Add(url);
        StartCoroutine(Fetch(url));
    }

    public bool CanGoBack()
    {
        return history.Count > 1;
    }

    public void GoBack()
    {
        if (!CanGoBack())
            return;
        history.RemoveAt(history.Count - 1);
        url = history[history.Count - 1];
        StartCoroutine(Fetch(url));
    }

    private IEnumerator Fetch(string pageUrl)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(pageUrl ?? string.Empty))
        {
            yield return request.SendWebRequest();
            bool success = !request.isNetworkError && !request.isHttpError;
            if (OnLoadComplete != null)
                OnLoadComplete(this, success, success ? null : request.error ?? ("HTTP " + request.responseCode));
        }
    }
}
