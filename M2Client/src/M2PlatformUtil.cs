/*
 * Calls into the running Android activity through Unity's Java bridge, with the activity object
 * fetched once and cached for every later call. Window brightness is read and written through the
 * window's layout attributes, where -1 means "follow the system setting". A static flag holds the
 * iPhone X result that M2SystemInfo reads: SetDetectiPhoneX clears it and SetForceIphoneX sets it.
 */
using UnityEngine;

public class M2PlatformUtil
{
    private static bool mDetectiPhoneXCallback = false;
    private static UnityEngine.AndroidJavaObject mCurrentActivity;
    public static UnityEngine.AndroidJavaObject CurrentActivity
    {
        get
        {
            // If the lookup gives null, nothing is cached and the next access tries again.
            if (mCurrentActivity == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                if (jc != null)
                {
                    mCurrentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return mCurrentActivity;
        }
    }

    /// <summary>
    /// Any exception, including a missing activity or a failed Java call, is swallowed, so the
    /// caller just gets defaultValue.
    /// </summary>
    public static T CallOfCurrentActivity<T>(string methodName, T defaultValue, params object[] args)
    {
        T ret = defaultValue;
        try
        {
            if (CurrentActivity != null)
            {
                ret = CurrentActivity.Call<T>(methodName, args);
            }
        }
        catch { }

        return ret;
    }

    public static string GetStringMetaData(string nameId)
    {
        // The cast to string fixes T for the generic call, which a bare null could not infer.
        return CallOfCurrentActivity("GetStringMetaData", (string)null, nameId);
    }

    public static bool GetBoolMetaData(string nameId)
    {
        return CallOfCurrentActivity("GetBoolMetaData", false, nameId);
    }

    public const float BRIGHTNESS_VALUE_MIN = 0f;
    public const float BRIGHTNESS_VALUE_MAX = 1f;
    /// <summary>
    /// Kept out of range on purpose: Android treats a negative screenBrightness as "use the system
    /// brightness".
    /// </summary>
    public const float BRIGHTNESS_VALUE_SYSTEM_BASED = -1f;
    public static float GetWindowBrightness()
    {
        float brightness = 1f;
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                var window = CurrentActivity.Call<AndroidJavaObject>("getWindow");
                var layout = window.Call<AndroidJavaObject>("getAttributes");
                brightness = layout.Get<float>("screenBrightness");
            }
            catch
            {
                UnityEngine.Debug.LogErrorFormat("GetWindowBrightness Reflaction error!");
            }
        }

        // Abs reports the system-based -1 as 1, and off Android or after an error the result is
        // also 1.
        return Mathf.Abs(brightness);
    }
    public static void SetWindowBrightness(float value)
    {
        // Out-of-range values are clamped except exactly -1: 1.5 becomes 1, -0.5 becomes 0, -1 is
        // kept.
        if (value < 0f || value > 1f)
        {
            if (value != BRIGHTNESS_VALUE_SYSTEM_BASED)
                value = Mathf.Clamp(value, 0f, 1f);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                // Window attributes must be changed on the Android UI thread, so the work is
                // queued there with the checked value captured.
                CurrentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    var window = CurrentActivity.Call<AndroidJavaObject>("getWindow");
                    var layout = window.Call<AndroidJavaObject>("getAttributes");
                    // The changed field takes effect only once setAttributes hands the attributes
                    // back to the window.
                    layout.Set("screenBrightness", value);
                    // set    
                    window.Call("setAttributes", layout);
                }));
            }
            catch
            {
                UnityEngine.Debug.LogErrorFormat("SetWindowBrightness Reflaction error!");
            }
        }
    }

    public static string GetUUID()
    {
        return M2Util.GetDeviceUniqueIdentifier();
    }

    public static void InitWindowBrightness()
    {
        // Hands brightness control back to the system setting.
        SetWindowBrightness(M2PlatformUtil.BRIGHTNESS_VALUE_SYSTEM_BASED);
    }



    public static void SetDetectiPhoneX()
    {
        M2PlatformUtil.mDetectiPhoneXCallback= false;
    }

    public static bool GetDetectiPhoneXCallBack()
    {
        return M2PlatformUtil.mDetectiPhoneXCallback;
    }

    public static void SetForceIphoneX(bool value)
    {
        M2PlatformUtil.mDetectiPhoneXCallback = value;
    }
}
