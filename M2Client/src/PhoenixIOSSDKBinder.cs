/// <summary>
/// iOS binder that answers feature switches with fixed values on top of GuestSDKBinder. Compared
/// with the Android list, it turns off logout, the exit popup and both push event switches. Every
/// other listed property has the same value as on Android.
/// </summary>
public class PhoenixIOSSDKBinder : GuestSDKBinder
{
	public PhoenixIOSSDKBinder()
	{
	}

	public override bool GetProperty(SDKBoolProperty property)
	{
		switch (property)
		{
			case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT     : return false;
			case SDKBoolProperty.ENABLE_LOGOUT            : return false;
			case SDKBoolProperty.ENABLE_EXITPOPUP         : return false;
			case SDKBoolProperty.ENABLE_COUPON_BUTTON     : return true;
			case SDKBoolProperty.ENABLE_COUPON            : return false;
			case SDKBoolProperty.ENABLE_HOMEPAGE          : return false;
			case SDKBoolProperty.ENABLE_HELP              : return false;
			case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI   : return true;
			case SDKBoolProperty.ENABLE_LINKING           : return false;
			case SDKBoolProperty.ENABLE_PLATFORM_ICON     : return true;
			case SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE  : return false;
			case SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU: return false;
            case SDKBoolProperty.ENABLE_REVOCATION_UI     : return false;
            case SDKBoolProperty.ENABLE_ENDING_CREDIT     : return false;
            case SDKBoolProperty.ENABLE_INSPECT_LOADER    : return true;
            case SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT: return false;
            case SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT  : return false;
            case SDKBoolProperty.ACCOUNT_TAB              : return false;
            case SDKBoolProperty.ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN: return false;
            case SDKBoolProperty.ENABLE_WEB_CHATTING       : return false;
            case SDKBoolProperty.ENABLE_NOTICE_MAIN_TITLE : return true;
            case SDKBoolProperty.SHOW_PRICE_DISCOUNT: return false;
            case SDKBoolProperty.ENABLE_RANDOM_NAME      : return true;
            case SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD : return false;
            case SDKBoolProperty.ENABLE_ABYSSAL_RANK		: return false;
        }

		// Unlisted properties take GuestSDKBinder's answer.
		return base.GetProperty(property);
	}
}
