/*
 * Abstract base for the per-vendor SDK binders that the client calls for login tokens, login and
 * logout, billing, tracking, linking, push settings and feature switches. Subclasses must
 * implement the abstract members. The virtual members default to doing nothing, returning false or
 * zero, or returning shared values. Billing fields are kept here for subclasses to use: pending
 * and succeeded order numbers, a temporary order number, a check coroutine, the last billing
 * error, and expiry, refresh and retry limits. The machine ID is resolved on first read and
 * cached, and DeleteClientData removes local save files and local pushes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using System.IO;
using System.Xml;
using System.Web;
using M2;

public abstract class SDKBinder
{
    /// <summary>
    /// Backing field for MachineId; it stays empty until the first read or a non-empty set.
    /// </summary>
    private string mMachineId;

    protected string mTempOrderNumber;
    protected Coroutine mBillingCheckCoroutine;

    protected List<string> mOrderNumberList = new List<string>();
    protected List<string> mSucceedOrderNumberList = new List<string>();

    /// <summary>
    /// None of these three limits is read in this class; subclasses decide how they apply.
    /// </summary>
    protected const float mExpireTime = 20.0f;
    protected const float mRefreshInterval = 5.0f;
    protected const int mRetryCountMax = 5;

    public ContentsErrorCode LastBillingErrorCode = ContentsErrorCode.NONE;

    /// <summary>
    /// Shared default for GetTownSlideTypes. Because it is a public static array, changing its
    /// elements affects every binder that does not override that method.
    /// </summary>
    public static UITownSlideMenu.SlideType[] CheckdefaultTownSlideTypes = new UITownSlideMenu.SlideType[] { UITownSlideMenu.SlideType.Quest, UITownSlideMenu.SlideType.Event, UITownSlideMenu.SlideType.Notice };

    /// <summary>
    /// The vendor type is fixed at construction because its setter is private. InitState starts at
    /// NONE and can be set from outside.
    /// </summary>
    protected SDKBinder(VendorType type)
    {
        VendorType = type;
        InitState = SDKInitState.NONE;
    }

    public VendorType VendorType { get; private set; }

    public SDKInitState InitState { get; set; }

    /// <summary>
    /// On the first read with nothing set, the getter uses the device's unique identifier and
    /// caches it. The setter ignores null or empty values, so the ID can be replaced but never
    /// cleared.
    /// </summary>
    public string MachineId
    {
        get
        {
            if (string.IsNullOrEmpty(mMachineId))
                mMachineId = M2Util.GetDeviceUniqueIdentifier();

            return mMachineId;
        }
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                mMachineId = value;
            }
        }
    }

    public abstract void Init();
    public abstract void InitPush();
    public abstract string ToXml();
    public abstract void FromXml(XmlDocument xml);

    public abstract IEnumerator Co_GetToken(Action<string> callback);

    public abstract void TryLogin(Action<bool> callback);
    public abstract void TryLogout(Action<bool> callback);
    public abstract void TryLeaveAccount(Action<bool> callback);
    public abstract void SubmitCurrentUserData(SubmitUserDataReason reason);

    public abstract string GetLastLoginError();
    public abstract string GetUserId();
    public abstract int    GetUserIdHashCode();
    public abstract string GetDeviceId();
    public abstract int    GetServiceMarketType();
    public abstract string GetFindCharacterId();
    public abstract string GetAccountId();

    public abstract Dictionary<SDKType, string> GetSDKMap();

    public abstract void TryBilling(string orderNumber, ShopType type, int productId);
    public abstract void OnBillingSuccess(params string[] args);
    public abstract void OnGameServerBillingFailed();
    public abstract void AddOrderNumber(string orderNumber);
    public abstract bool IsSucceedOrderNumber(string orderNumber);
    public abstract void ProcessUntreatOrderNumber(bool isNewOrder = false);
    public abstract void ShowExitPopup();
    public abstract void InsertCoupon(string coupon, System.Action<string, bool> callback);

    #region Interfaces
    #region Optional

    /// <summary>
    /// Every feature switch is off by default; the platform binders override this to turn on what
    /// they need.
    /// </summary>
    public virtual bool GetProperty(SDKBoolProperty property)
    {
        return false;
    }

    public virtual int GetPlatformCode()
    {
        return 0;
    }

    /// <summary>
    /// By default, both the homepage and the cafe open the same web view kind.
    /// </summary>
    public virtual void OpenHomepage()
    {
        UIWebHelp.ShowWebView(UIWebHelpKind.NOTICE_AOS_01, null, null);
    }

    public virtual void OpenCafe()
    {
        UIWebHelp.ShowWebView(UIWebHelpKind.NOTICE_AOS_01, null, null);
    }

    public virtual void OpenHelp() { }

    public virtual void OpenIntro() { }

    public virtual void HealthCheckServer() { }

    public virtual void SendTracking(TrackingReason reason) { }

    public virtual void SendTracking(GTrackingHelper.TrackingType type, string extype = null) { }
    public virtual void SendTrackingEX(string key, string value) { }

    public virtual void ShowLinking() { }

    public virtual void AchievementUnlock(string code) { }
    public virtual void LeaderBoardSubmitScore(string code, int value) { }

    public virtual void SetPlatformIcon(UITexture icon) { }
    public virtual void ShowAchievement() { }
    public virtual void ShowLeaderboard() { }
    public virtual void OpenDeep() { }

    public virtual void SetLinkingPlatformIcon(UITexture icon) { }

    public virtual void LinkingStatus(Action<bool> platform1, Action<bool> facebook) { }
    public virtual void Platform1Linking(Action<string> onMoveToLogin, Action<string> onLoadFromServer, Action<string> onSuccess, Action<string> onFail) { }
    public virtual void FacebookLinking(Action<string> onMoveToLogin, Action<string> onLoadFromServer, Action<string> onSuccess, Action<string> onFail) { }

    public virtual void OnClickLinkingLoadFromServer(bool value) { }

    public virtual void LoadAchievements(Action<string> callback)
    {

    }

    #region Push
    public virtual bool GetPushStatus(PushType type)
    {
        return false;
    }

    public virtual void SetPushStatus(PushType type, bool value, Action<bool> callback)
    {
    }
    #endregion Push
    public virtual void ShowReviewPopup(int tutorialId)
    {
    }

    public virtual bool EnablePlayCG()
    {
        return true;
    }

    public virtual void GameAccountLogin(string serverCode, string userId, M2Int64 roleId, string roleName, int roleLevel, int roleVip) { }

    public virtual void GameAccountLevelUp(int prevLevel, M2Short roleLevel, int roleVip) { }

    public virtual void OnUpdatePlayerAsset(SytaVia.PlayerAssetInfo assetInfo, bool initialize) { }

    public virtual void GameRewardsByItemId(int itemId, int rewardAmount, string rewardReason) { }
    public virtual void GameRewardsByItemName(string itemName, int rewardAmount, string rewardReason) { }
    public virtual void GameRewards(string rewardType, int rewardNumber, string rewardReason) { }

    public virtual void GameCurrencyConsumption(SytaVia.SaleDataBase data, int buyCount) { }
    public virtual void GameCurrencyConsumption(string itemName, int itemNumber, string currencyItemName, int currencyNumber) { }
    public virtual void GameItemConsumption(string itemName, int itemNumber, SytaVia.AssetUpdateReason consumeReason) { }
    
    public virtual void PrepareGameItemConsumption(string itemName, int itemNumber, SytaVia.AssetUpdateReason consumeReason) { }
    public virtual void SendGameItemConsumption(bool success) { }

    public virtual void AccountMissionStart(string missionId) { }
    public virtual void AccountMissionCompleted(MissionType type, string missionId, int missionSeconds, int missionCompletion, params string[] param) { }
    public virtual void AccountMissionFailed(MissionType type, string missionId, SytaVia.StageFinishReason failedReason) { }

    public virtual void CustomEvent(string eventId, string eventJson) { }

    /// <summary>
    /// Returns BoardMenuType.END's value minus one; for example, if END is 7, the result is 6.
    /// </summary>
    public virtual int GetMaxPackageIconCount()
    {
        return (int)(UIBoard.BoardMenuType.END - 1);
    }

    public virtual void Pause(bool paused)
    {

    }

    public virtual void PreProcessReturnToTitle()
    {
    }

    public virtual UITownSlideMenu.SlideType[] GetTownSlideTypes()
    {
        return CheckdefaultTownSlideTypes;
    }
    public virtual string GetShopBannerUrl()
    {
        // The default banner URL is built by combining a fixed path with the patch server URL.
        return PatchConfig.UrlCombine(PatchConfig.PatchServerUrl, "/banner/shop_banner.jpg");
    }
    #endregion Optional
    #endregion Interfaces

    /// <summary>
    /// 클라이언트 쪽 저장 파일을 삭제 처리 합니다.
    /// </summary>
    public void DeleteClientData()
    {
        // Looks only in the top level of the documents folder for names with at least two
        // underscores. It deletes those that have no extension, so a_b_c is removed but a_b_c.dat
        // is kept.
        string cacheDir = GFileUtility.PathForDocumentsFile(string.Empty);
        foreach (string filePath in Directory.GetFiles(cacheDir, "*_*_*"))
        {
            if (string.IsNullOrEmpty(Path.GetExtension(filePath)))
            {
                File.Delete(filePath);
            }
        }

        // Local push registrations are cleared together with the files.
        SDKBinderManager.Instance.UnregisterAllLocalPush();
    }

    /// <summary>
    /// Returns an empty string for every reason; no key is derived from the reason.
    /// </summary>
    public string GetTrackingKey(TrackingReason reason)
    { 
        return string.Empty;
    }
}
