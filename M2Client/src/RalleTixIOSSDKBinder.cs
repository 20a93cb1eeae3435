/*
 * Gives the iOS build its vendor feature flags on top of GuestSDKBinder, which handles every other
 * binder call. Property queries answer from a fixed table, and the character and account ids both
 * come from the player's database id.
 */
using System.Security.Cryptography;
using UnityEngine;

public class RalleTixIOSSDKBinder : GuestSDKBinder
{
	public RalleTixIOSSDKBinder() : base()
	{
	}

	/// <summary>
	/// Unlisted properties, including IS_LOGIN_SUCCESS and HAS_UNTREAT_ORDERNUMBER, fall through to
	/// GuestSDKBinder, unlike the Android binder, which answers those from the SDK and its order
	/// list.
	/// </summary>
	public override bool GetProperty(SDKBoolProperty property)
	{
		switch (property) {
			case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT: return false;
			case SDKBoolProperty.ENABLE_LOGOUT: return false;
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

	public override void SendTracking(GTrackingHelper.TrackingType type, string extype = null)
	{
		// The event is looked up the same way as on Android, but no SDK call follows it here.
		var statisticsEvent = RalleTixSDKHelper.GetStatisticsEvent(type, extype);
		if (string.IsNullOrEmpty(statisticsEvent) || statisticsEvent.IsNullOrEmtpyOrZero())
			return;
	}

	public override string GetFindCharacterId()
	{
		// Requires Player.Instance to be set; GetAccountId returns this same string.
		return Player.Instance.PcDbId.ToString();
	}

	public override string GetAccountId()
	{
		return GetFindCharacterId();
	}
}
