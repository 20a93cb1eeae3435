/*
 * Answers feature-flag queries for the Android build by overriding GuestSDKBinder.GetProperty with
 * a fixed true/false value for each listed SDKBoolProperty, and passes every unlisted flag to the
 * base class, so callers get the base answer for anything not in this switch.
 */
using UnityEngine;

public class CalraroAndroidSDKBinder : GuestSDKBinder
{
	public override bool GetProperty(SDKBoolProperty property)
	{
		switch (property)
		{
		case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT: return true;
		// Logout is turned off while leaving the account stays on, so the only account exit
		// offered through these flags is the leave flow.
		case SDKBoolProperty.ENABLE_LOGOUT: return false;
		case SDKBoolProperty.ENABLE_EXITPOPUP: return true;
		// Both coupon flags are on here, whereas the iOS binder turns both off, so coupon entry
		// points differ between the two platforms.
		case SDKBoolProperty.ENABLE_COUPON_BUTTON: return true;
		case SDKBoolProperty.ENABLE_COUPON: return true;
		case SDKBoolProperty.ENABLE_HOMEPAGE: return true;
		case SDKBoolProperty.ENABLE_HELP: return true;
		case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI: return false;
		case SDKBoolProperty.ENABLE_LINKING: return true;
		// ENABLE_PLATFORM_ICON is answered only in this binder; the iOS binder has no case for it
		// and falls through to the base value.
		case SDKBoolProperty.ENABLE_PLATFORM_ICON: return true;
		case SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE: return true;
		case SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU: return true;
		case SDKBoolProperty.ENABLE_REVOCATION_UI: return true;
		case SDKBoolProperty.ENABLE_ENDING_CREDIT: return false;
		case SDKBoolProperty.ENABLE_INSPECT_LOADER: return false;
		case SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT: return true;
		case SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT: return true;
		case SDKBoolProperty.ACCOUNT_TAB: return true;
		case SDKBoolProperty.ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN: return true;
		case SDKBoolProperty.ENABLE_WEB_CHATTING: return false;
		case SDKBoolProperty.SHOW_PRICE_DISCOUNT: return true;
		case SDKBoolProperty.ENABLE_RANDOM_NAME: return false;
		default: return base.GetProperty(property);
		}
	}
}
