/*
 * Static settings for patching and server addresses. Revision and version numbers persist in
 * PlayerPrefs. Base URLs start from hard-coded defaults and can be reassigned. Derived URLs are
 * rebuilt with UrlCombine on every read, so changing PatchServerUrl or InfoServerUrl changes every
 * URL built on it.
 */
using SytaVia;
using UnityEngine;

public static class PatchConfig
{
    public static bool HasBuiltInPatch
    {
        get
        {
            return BuiltInPatchVersion > 0;
        }
    }
    public static readonly int BuiltInPatchVersion = 0;

    /* Patch Config */
    public static string LevelBundleUrl { get; set; }
    public static bool IsApproval = false;
    public static bool IsPatchVersion { get { return true; } }

    public static bool IsApplied { get; set; }

    public static int PatchRevision
    {
        get
        {
            if (IsPatchVersion)
            {
                // The stored value is read once and cached; a cached value of 0 or less triggers a
                // fresh read, so a stored 0 is read again on every access.
                if (mPatchRevision <= 0)
                {
                    mPatchRevision = PlayerPrefs.GetInt("patchRevision", 0);
                }

                return mPatchRevision;
            }

            return 0;
        }
        set
        {
            mPatchRevision = value;
            // The setter updates the cache and saves PlayerPrefs at once, so the value survives a
            // restart.
            PlayerPrefs.SetInt("patchRevision", value);
            PlayerPrefs.Save();
        }
    }

    static int mPatchRevision = 0;
    public static int CurrentPatchVersion
    {
        get
        {
            if (IsPatchVersion)
            {
                // Unlike PatchRevision, this value is not cached; every read goes to PlayerPrefs.
                return PlayerPrefs.GetInt("currentVersion", 0);
            }

            return 0;
        }

        set
        {
            PlayerPrefs.SetInt("currentVersion", value);
            PlayerPrefs.Save();
        }
    }
    
    public static PlatformType CurrentPlatformType
    {
        set
        {
            mCurrentPlatformType = value;
        }
        get
        {
            return mCurrentPlatformType;
        }
    }

    static PlatformType mCurrentPlatformType = PlatformType.NONE;

    public static bool IsExternalNetwork
    {
        get { return true; }
    }

    public static string PlatformName
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "android";

                // The macOS editor is treated as iOS, and any platform not listed, including the
                // Windows editor, falls back to android.
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.IPhonePlayer:
                    return "ios";

                case RuntimePlatform.WindowsPlayer:
                    return "standalonewindows64";

                default:
                    return "android";
            }
        }
    }

    static readonly string HardInfoServerUrl = "https://info.example";
    public static string HardPatchServerUrl { get { return HardExternalPatchServerUrl; } }

    static readonly string HardExternalPatchServerUrl = "http://patch-cdn.example/QA3/";                         // QA 패치서버
    public static readonly string HardInternalPatchServerUrl = "http://ci.example:82/M2AssetBundles/Trunk/Local/";

    /// <summary>
    /// Static initializers run in textual order, so this works only while the hard-coded fields it
    /// reads stay above it; placed below them, it would start as null.
    /// </summary>
    static string mPatchServerUrl = HardPatchServerUrl;
    public static string PatchServerUrl
    {
        get { return mPatchServerUrl;}
        set { mPatchServerUrl = value; }
    }

    public static string PlatformUrl
    {
        get { return UrlCombine(PatchServerUrl, PlatformName); }
    }

    public static string MainPatchInfoUrl
    {
        get { return UrlCombine(PlatformUrl, "MainPatchInfo"); }
    }

    public static string ShopBannerUrl
    {
        get
        {
            // Comes from the SDK binder, so it depends on SDKBinderManager having a current binder
            // set.
            return SDKBinderManager.Instance.CurrentBinder.GetShopBannerUrl();
        }
    }

    public static string WebtoonUrl
    {
        get { return UrlCombine(PlatformUrl, "patchimage/patchimage.zip"); }
    }

    public static string MovieUrl
    {
        get { return UrlCombine(PatchServerUrl, "movie/movie.zip"); }
    }

    public static string InspectUrl(int serviceMarketId)
    {
        System.Text.StringBuilder stb = new System.Text.StringBuilder();

        stb.Append("http://patch.example/app/ForceUpdate/");
        stb.Append("live/");
        stb.Append("InspectMessage.xml");

        return stb.ToString();
    }

    public static string UrlCombine(string url1, string url2)
    {
        // All trailing slashes of the first part and all leading slashes of the second are
        // removed, then one slash joins them: "a//" and "/b" give "a/b".
        return string.Format("{0}/{1}", url1.TrimEnd('/'), url2.TrimStart('/'));
    }

    /// <summary>
    /// A table time given in GMT, as the device's local time.
    /// </summary>
    public static System.DateTime ReverseGMTDateTimeToLocal(System.DateTime gmtTime)
    {
        // SpecifyKind relabels the value as UTC without shifting it, then ToLocalTime applies the
        // device's zone: 12:00 on a UTC+9 device becomes 21:00.
        return System.DateTime.SpecifyKind(gmtTime, System.DateTimeKind.Utc).ToLocalTime();
    }

    static string mInfoServerUrl = HardInfoServerUrl;
    public static string InfoServerUrl
    {
        get
        {
            // Platform metadata, when present and not empty or zero, takes priority over the
            // stored value; in that case the setter and SetFirstConnectUrl do not change what is
            // returned.
            string serverUrl = M2PlatformUtil.GetStringMetaData("INFO_SERVER_URL");
            if (!serverUrl.IsNullOrEmtpyOrZero())
                return serverUrl;

            return mInfoServerUrl;
        }
        set
        {
            mInfoServerUrl = value;
        }
    }

    public static string MaintenanceUrl
    {
        get { return UrlCombine(InfoServerUrl, "infoserver/maintenance"); }
    }

    public static string PatchInfoUrl
    {
        get { return UrlCombine(InfoServerUrl, "infoserver/patchInfo"); }
    }

    /* Server List */
    public static string CharacterListUrl
    {
        get { return UrlCombine(InfoServerUrl, "RoleList"); }
    }
    public static string UserRoleListUrl
    {
        get { return UrlCombine(InfoServerUrl, "RoleList/PhoenixUserList"); }
    }

    /// <summary>
    /// Separate from the InfoServerUrl backing field: SetFirstConnectUrl does not update it, and
    /// GetUrlInfo reports this field.
    /// </summary>
    public static string InGameInfoServerUrl = HardInfoServerUrl;
    public static void SetFirstConnectUrl(string url)
    {
        InfoServerUrl = url;
    }

    public static string GetUrlInfo()
    {
        return string.Format("InfoServerUrl : {0}\nPatchServerUrl:{1}", InGameInfoServerUrl, PatchServerUrl);
    }
}
