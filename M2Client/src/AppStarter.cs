/*
 * Bootstraps the app. Awake loads config and initialises logging, system info and screen helpers.
 * The Start coroutine shows the splash and installs certificate validation. It then loads the Main
 * scene additively and waits for both that load and the splash before notifying GameManager and
 * destroying itself.
 */
using System.Security.Cryptography.X509Certificates;

using UnityEngine;
using UnityEngine.SceneManagement;

public class AppStarter : MonoBehaviour
{
    public UIPanel Panel;
    
    void Awake()
    {
        AppConfig.LoadAppConfigXml();
        Debug.InitLogFileName();

        M2SystemInfo.Init();
        ScreenUtil.Init();
    }

    System.Collections.IEnumerator Start()
    {
        yield return null;

        var splashObj = LocalizeMgr.Instance.LoadPrefab<UISplash>("LOCALIZATION@SPLASH_IMAGE");
        var splash = (UISplash)Instantiate(splashObj, Panel.transform);
        var splashCoroutine = StartCoroutine(splash.Co_Start());

        yield return null;

        // The delegate is stored in a static field, so later runs reuse the same instance.
        if (ValidatorDelegate == null)
            ValidatorDelegate = Validator;
        System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidatorDelegate;

        var op = SceneManager.LoadSceneAsync("Main", LoadSceneMode.Additive);

        yield return op;        
        yield return splashCoroutine;
                
        GameManager.Instance.OnFinishSplash();

        Destroy(gameObject);
    }

    void OnApplicationPause(bool paused)
    {
        // A pause before the first frame on Android finishes the activity.
        if (paused && Time.frameCount == 0 && Application.platform == RuntimePlatform.Android)
        {
            M2PlatformUtil.CurrentActivity.Call("finish");
        }        
    }

    static System.Net.Security.RemoteCertificateValidationCallback ValidatorDelegate = null;
    public static bool Validator(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {        
        // Accepts a server certificate only when no SSL policy errors are reported.
        return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;        
    }
}
