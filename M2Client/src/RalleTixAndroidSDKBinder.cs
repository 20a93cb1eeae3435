/*
 * Connects the game's SDKBinder interface to the Android SDK through a Java object made on first
 * use, and supplies that vendor's fixed feature flags. Login, logout, token, tracking, push and
 * menu calls are forwarded to that Java object. Purchases flow from TryBilling to the SDK payment
 * call, then through PayCallback, which queues the order number and starts Co_ObserveBilling. That
 * coroutine sends purchase requests to the game server until OnBillingSuccess moves the order from
 * the pending list to the succeeded list or the retries run out. The pending and succeeded order
 * lists, the coroutine handle and LastBillingErrorCode are shared by these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using SytaVia;
using M2Share.Packet;
using M2Network;

public class RalleTixAndroidSDKBinder : SDKBinder
{
	private AndroidJavaObject _RalleTixSDKInstance = null;
	/// <summary>
	/// Creates the Java SDK singleton on first access and registers init, logout, and screenshot
	/// listeners once. A logout reported by the SDK is forwarded to SDKBinderManager.OnLogout. If
	/// getInstance yields null the field stays null and the next access tries again.
	/// </summary>
	private AndroidJavaObject mRalleTixSDKInstance {
		get {
			if (_RalleTixSDKInstance == null) {
				var jc = new AndroidJavaClass("com.dalbeza.RalleTixSDK");
				_RalleTixSDKInstance = jc.CallStatic<AndroidJavaObject>("getInstance");
				if (_RalleTixSDKInstance != null) {
					_RalleTixSDKInstance.Call("Init", M2PlatformUtil.CurrentActivity, new RalleTixInitListener(), new RalleTixLogoutListener((success) => {
						SDKBinderManager.Instance.OnLogout(success);
					}));
					_RalleTixSDKInstance.Call("SetScreenShotListener", new OnWidgetScreenshotClickListener(_RalleTixSDKInstance));
				}
			}
			return _RalleTixSDKInstance;
		}
	}

	public RalleTixAndroidSDKBinder() : base(VendorType.RALLETIX)
	{
	}

	public override void Init()
	{
		// Touching the property here builds the Java object early; a null result is only logged.
		if (mRalleTixSDKInstance == null)
			Debug.LogError("mRalleTixSDKInstance init failed");
	}

	public override void InitPush()
	{
	}

	public override string ToXml()
	{
		return string.Empty;
	}

	public override void FromXml(System.Xml.XmlDocument xml)
	{
	}

	static private System.Action<bool> asd;

	private string mLastAccessToken = string.Empty;
	public override IEnumerator Co_GetToken(Action<string> callback)
	{
		// The token is read synchronously, with null turned into an empty string, so the coroutine
		// finishes in its first step.
		mLastAccessToken = mRalleTixSDKInstance.Call<string>("GetAccessToken");
		if (mLastAccessToken == null)
			mLastAccessToken = string.Empty;
		if (callback != null)
			callback(mLastAccessToken);
		yield break;
	}

	public override void TryLogin(Action<bool> callback)
	{
		mRalleTixSDKInstance.Call("Login", new RalleTixLoginListener(callback));
	}

	public override void TryLogout(Action<bool> callback)
	{
		mRalleTixSDKInstance.Call("Logout", new RalleTixLogoutListener(callback));
	}

	public override void TryLeaveAccount(Action<bool> callback)
	{
		if (callback != null)
			callback(true);
	}

	public override void SubmitCurrentUserData(SubmitUserDataReason reason)
	{
		// Data is only submitted once both a user and a player exist.
		if (User.Instance == null)
			return;
		if (Player.Instance == null)
			return;
		var submitReason = RalleTixSDKHelper.GetDataSubmitType(reason);
		// Reasons with no SDK mapping produce an empty or zero string and are skipped without
		// calling the SDK.
		if (string.IsNullOrEmpty(submitReason) || submitReason.IsNullOrEmtpyOrZero())
			return;
		var mainId = User.Instance.GetVendorId();
		var townLevel = Player.Instance.TownLevel.ToString();
		var characterName = Player.Instance.Name;
		var serverId = User.Instance.ServerCode;
		var characterId = User.Instance.Id.ToString();
		var vipLevel = Player.Instance.VipLevel.ToString();
		var currentServerName = User.Instance.ServerName;
		var characterCreateTime = TimeUtil.ToUnixTimestamp(Player.Instance.CreationTime);
		mRalleTixSDKInstance.Call("SubmitGameUserInfo", M2PlatformUtil.CurrentActivity,
			mainId, townLevel, characterName, serverId, characterId, vipLevel, currentServerName, characterCreateTime, submitReason);
	}

	public override void SendTracking(GTrackingHelper.TrackingType type, string extype = null)
	{
		var statisticsEvent = RalleTixSDKHelper.GetStatisticsEvent(type, extype);
		// Tracking types with no SDK event are dropped here.
		if (string.IsNullOrEmpty(statisticsEvent) || statisticsEvent.IsNullOrEmtpyOrZero())
			return;
		mRalleTixSDKInstance.Call("SendTracking", statisticsEvent);
	}

	public override void OpenIntro()
	{
		mRalleTixSDKInstance.Call("OpenIntro");
	}

	public override void OpenCafe()
	{
		mRalleTixSDKInstance.Call("OpenCafe");
	}

	public override void OpenHomepage()
	{
		mRalleTixSDKInstance.Call("OpenHomepage");
	}

	public override bool GetProperty(SDKBoolProperty property)
	{
		// Properties not listed fall through to the base class; IS_LOGIN_SUCCESS asks the SDK on
		// every call, and HAS_UNTREAT_ORDERNUMBER reflects the pending order list that
		// Co_ObserveBilling polls.
		switch (property) {
			case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT: return false;
			case SDKBoolProperty.ENABLE_LOGOUT: return false;
			case SDKBoolProperty.IS_LOGIN_SUCCESS: return mRalleTixSDKInstance.Call<bool>("IsLogin");
			case SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER: return mOrderNumberList.Count > 0;
			case SDKBoolProperty.ENABLE_EXITPOPUP: return false;
			case SDKBoolProperty.ENABLE_COUPON_BUTTON: return true;
			case SDKBoolProperty.ENABLE_COUPON: return false;
			case SDKBoolProperty.ENABLE_HOMEPAGE: return true;
			case SDKBoolProperty.ENABLE_HELP: return false;
			case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI: return true;
			case SDKBoolProperty.ENABLE_LINKING: return false;
			case SDKBoolProperty.ENABLE_PLATFORM_ICON: return false;
			case SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE: return true;
			case SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU: return false;
			case SDKBoolProperty.ENABLE_REVOCATION_UI: return false;
			case SDKBoolProperty.ENABLE_ENDING_CREDIT: return false;
			case SDKBoolProperty.ENABLE_INSPECT_LOADER: return true;
			case SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT: return false;
			case SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT: return false;
			case SDKBoolProperty.ACCOUNT_TAB: return false;
			case SDKBoolProperty.ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN: return false;
			case SDKBoolProperty.ENABLE_WEB_CHATTING: return false;
			case SDKBoolProperty.SHOW_PRICE_DISCOUNT: return false;
			case SDKBoolProperty.ENABLE_RANDOM_NAME: return true;
			case SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD: return true;
			case SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU: return false;
			case SDKBoolProperty.ENABLE_ABYSSAL_RANK: return true;
			case SDKBoolProperty.ENABLE_NOTICE_UI: return true;
		}

		return base.GetProperty(property);
	}

	public override string GetLastLoginError()
	{
		return string.Empty;
	}

	public override string GetUserId()
	{
		return mRalleTixSDKInstance.Call<string>("GetPlayId");
	}

	public override int GetUserIdHashCode()
	{
		// The hash comes from MachineId rather than from the SDK's user id.
		return MachineId.GetHashCode();
	}

	public override string GetDeviceId()
	{
		return SDKBinderManager.Instance.PushTokenId;
	}

	public override int GetServiceMarketType()
	{
		return (int)ServiceMarketType.GOOGLE;
	}

	public override string GetFindCharacterId()
	{
		// Needs Player.Instance to exist; GetAccountId returns the same value.
		return Player.Instance.PcDbId.ToString();
	}

	public override string GetAccountId()
	{
		return GetFindCharacterId();
	}

    public override Dictionary<SytaVia.SDKType, string> GetSDKMap() {
		Dictionary<SytaVia.SDKType, string> map = new Dictionary<SytaVia.SDKType, string>();
		map.Add(SytaVia.SDKType.RALLETIX, mRalleTixSDKInstance.Call<string>("GetUserId"));
		return map;
	}


	public override void TryBilling(string orderNumber, SytaVia.ShopType type, int productId)
	{
		M2.UI.ShowSDKPaymentConnectingUI(true);
		// Clearing both order lists first means only the order started here is tracked.
		OnGameServerBillingFailed();
		SytaVia.SaleDataBase productData = null;
		float price = 0;
		if (type == ShopType.CashShop) {
			foreach (var data in TableDataMgr.Instance.SaleCashTable) {
				if (data.Value.Id == productId) {
					productData = data.Value;
					// Table prices are in hundredths, so a Price of 1099 is sent as 10.99.
					price = data.Value.Price / 100f;
					break;
				}
			}
		} else if (type == ShopType.PackageShop) {
			foreach (var data in TableDataMgr.Instance.SalePackageTable) {
				if (data.Value.Id == productId) {
					productData = data.Value;
					price = data.Value.Price / 100f;
					break;
				}
			}
		}

		if (productData == null) {
			return;
		}

		// Kept so PayCallback, which receives only a flag, knows which order the SDK finished.
		mTempOrderNumber = orderNumber;
		var serverId = User.Instance.ServerCode.ToString();
		var mOrderNumber = orderNumber;
		var productName = productData.Name;
		var priceString = price.ToString();
		var entPrice = productData.String;
		var entName = productData.StringDesc;
		var pCharacterLv = string.Empty;
		mRalleTixSDKInstance.Call("TryBilling", serverId, mOrderNumber, productName, priceString, entPrice, entName,
		             pCharacterLv, new RalleTixPayListener(PayCallback));
	}

	void PayCallback(bool success)
	{
		if (success) {
			// On SDK success the order is queued as pending and observation starts with the
			// payment UI shown.
			AddOrderNumber(mTempOrderNumber);
			ProcessUntreatOrderNumber(true);
		} else {
			M2.UI.ShowSDKPaymentConnectingUI(false);
			OnGameServerBillingFailed();
			SystemDialogData.Create(M2StrID.PHOENIX_BUY_FAILED, DialogButtonType.ONE_BUTTON).Show(true);
		}
	}

	public override void OnBillingSuccess(params string[] args)
	{
		// Only the first argument is used as the order number; it is moved from pending to
		// succeeded, which ends the Co_ObserveBilling loop once no pending orders remain.
		if (mOrderNumberList.Count <= 0) {
			return;
		}
		if (args == null || args.Length <= 0) {
			return;
		}
		mOrderNumberList.Remove(args[0]);
		mSucceedOrderNumberList.Add(args[0]);
	}

	public override void OnGameServerBillingFailed()
	{
		mOrderNumberList.Clear();
		mSucceedOrderNumberList.Clear();
	}

	public override void AddOrderNumber(string orderNumber)
	{
		mOrderNumberList.Add(orderNumber);
	}

	public override bool IsSucceedOrderNumber(string orderNumber)
	{
		return mSucceedOrderNumberList.Exists(x => x == orderNumber);
	}

	public override void ProcessUntreatOrderNumber(bool isNewOrder)
	{
		// Only one observation coroutine runs at a time; further calls while one is active do
		// nothing.
		if (mBillingCheckCoroutine == null) {
			mBillingCheckCoroutine = CommonCoroutineManager.Instance.StartCoroutine(Co_ObserveBilling(isNewOrder));
		}
	}

	private IEnumerator Co_ObserveBilling(bool isNewOrder)
	{
		float startTime = Time.realtimeSinceStartup;
		int retryCount = 0;
		while (true) {
			if (!GetProperty(SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER)) {
				break;
			}
			if (isNewOrder) {
				M2.UI.ShowSDKPaymentConnectingUI(true);
			} else {
				M2.UI.ShowConnecting(true);
			}
			// While the game server has queued work no request is sent, but the clock keeps
			// running.
			if (M2Network.GGameServer.Instance.HaveJob()) {
				yield return null;
				continue;
			}
			float nowTime = Time.realtimeSinceStartup;
			float pastTime = nowTime - startTime;
			// A request goes out each time 5 seconds have passed with no job pending, for at most
			// 5 requests. Traced from start: sends near 5, 10, 15, 20 and 25 seconds, then at
			// about 30 seconds retryCount is 5 and the loop exits.
			if (pastTime > 5f) {
				if (retryCount >= 5) {
					break;
				}
				startTime = nowTime;
				retryCount += 1;
				// -1 marks that no result has replaced the code since this request; leaving the
				// loop with it still set counts as a lost connection.
				LastBillingErrorCode = (ContentsErrorCode)(-1);

				var req = new M2Share.Packet.CGPacket.CGBillingPurchaseReqPacket();
				// Only the first pending order is requested; later orders wait until it leaves the
				// list.
				req.OrderNumber = mOrderNumberList[0];
				req.Silence = !isNewOrder;
				M2Network.GGameServer.Instance.Send(req, order: -1, _forceSend: true);
			}
			yield return null;
		}
		// The handle is cleared before the result dialogs so a later call can start a new
		// observation.
		mBillingCheckCoroutine = null;
		if (LastBillingErrorCode == ContentsErrorCode.SUCCESS) {
		} else if (LastBillingErrorCode == (ContentsErrorCode)(-1)){
			OnGameServerBillingFailed();
			SystemDialogData.Create(M2Util.OutputString(M2StrID.FAILED_SERVER_CONNECT_BY_LOADING), DialogButtonType.ONE_BUTTON).SetPositiveListener((obj) => {
				GameManager.Instance.ReturnToTitle();
			}).SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY).Show(true);
		} else {
			OnGameServerBillingFailed();
			SystemDialogData.Create(M2Util.OuputShareErrorString(LastBillingErrorCode), DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY).Show(true);
		}

		if (isNewOrder) {
			M2.UI.ShowSDKPaymentConnectingUI(false);
		} else {
			M2.UI.ShowConnecting(false);
		}
	}

	public override void AchievementUnlock(string code)
	{
		mRalleTixSDKInstance.Call("AchievementUnlock", code);
	}

	public override void LeaderBoardSubmitScore(string code, int value)
	{
		mRalleTixSDKInstance.Call("LeaderBoardSubmitScore", code, value);
	}

	public override void SetPlatformIcon(UITexture icon)
	{
		icon.mainTexture = ResourceMgr.LoadTexture("ICON_SYSTEM@ICON_CONTROLLER");
	}

	public override void ShowAchievement()
	{
		mRalleTixSDKInstance.Call("ShowAchievement");
	}

	public override void ShowLeaderboard()
	{
		mRalleTixSDKInstance.Call("ShowLeaderboard");
	}

	public override void ShowExitPopup()
	{
	}

	public override void InsertCoupon(string coupon, Action<string, bool> callback)
	{
	}

	public override string GetShopBannerUrl()
	{
		return "https://banner.example/ingame/01.jpg";
	}

	public override bool GetPushStatus(PushType type)
	{
		if (type == PushType.NIGHT_PUSH) {
			return false;
		}
		// Night push is always reported off; other push types share one SDK status.
		return mRalleTixSDKInstance.Call<bool>("GetPushStatus");
	}

	public override void SetPushStatus(PushType type, bool value, Action<bool> callback)
	{
		// Night push and unchanged values return without calling the SDK or the callback.
		if (type == PushType.NIGHT_PUSH) {
			return;
		}
		if (GetPushStatus(type) == value) {
			return;
		}
		mRalleTixSDKInstance.Call("SetPushStatus", value, new RalleTixSetPushStatusListener(callback));
	}
}
