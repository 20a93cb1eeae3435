/*
 * Answers feature-flag queries for the iOS build with a fixed true/false value per listed
 * SDKBoolProperty, passing unlisted flags to GuestSDKBinder. Compared with the Android binder it
 * turns off the exit popup and both coupon flags, leaves ENABLE_PLATFORM_ICON to the base class,
 * and adds explicit false answers for the town battle tier reward and abyssal rank flags.
 */
using UnityEngine;

public class CalraroIOSSDKBinder : GuestSDKBinder
{
	public override bool GetProperty(SDKBoolProperty property)
	{
		switch (property)
		{
        case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT: return true;
		case SDKBoolProperty.ENABLE_LOGOUT: return false;
		// Exit popup, coupon button and coupon input are all off on this platform, while the
		// Android binder reports true for all three.
		case SDKBoolProperty.ENABLE_EXITPOPUP: return false;
		case SDKBoolProperty.ENABLE_COUPON_BUTTON: return false;
		case SDKBoolProperty.ENABLE_COUPON: return false;
		case SDKBoolProperty.ENABLE_HOMEPAGE: return true;
		case SDKBoolProperty.ENABLE_HELP: return true;
		case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI: return false;
		case SDKBoolProperty.ENABLE_LINKING: return true;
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
        // These two flags have no case in the Android binder, which therefore gets the base class
        // answer for them.
        case SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD: return false;
        case SDKBoolProperty.ENABLE_ABYSSAL_RANK: return false;
		default: return base.GetProperty(property);
		}
	}
}
