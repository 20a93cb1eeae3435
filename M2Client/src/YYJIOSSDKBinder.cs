/// <summary>
/// iOS guest binder that overrides only the feature flags listed here; everything else falls back
/// to GuestSDKBinder.
/// </summary>
public class YYJIOSSDKBinder : GuestSDKBinder
{
    public override bool GetProperty(SDKBoolProperty property)
    {
        switch (property)
        {
            //지우기 버튼(PlayerPieceSelectDialog)
            case SDKBoolProperty.ENABLE_LEAVE_ACCOUNT:
                return false;
            //로그아웃 버튼(정보변경창 및 타이틀 우측상단)
            case SDKBoolProperty.ENABLE_LOGOUT:
                return false;
            //나가기 버튼은 Z키 입력 또는 안드로이드 백버튼 이벤트, Phoenix에서만 지원되는 메시지이므로 iOS에서는 생략되도록.
            case SDKBoolProperty.ENABLE_EXITPOPUP:
                return false;
            //쿠폰 버튼
            case SDKBoolProperty.ENABLE_COUPON_BUTTON:
                return true;
            //쿠폰 창
            case SDKBoolProperty.ENABLE_COUPON:
                return false;
            //홈페이지 바로가기(Alt + H 버튼)
            case SDKBoolProperty.ENABLE_HOMEPAGE:
                return false;
            case SDKBoolProperty.ENABLE_HELP:
                return false;
            //로그인창 조각을 터치할때 SDK기능(VendorItemDialog) 대신 GuestItemDialog로 이용할지 여부
            case SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI:
                return true;
            //연동계정 기능 및 GetPcServerGroup에서 special코드 보여줌.
            case SDKBoolProperty.ENABLE_LINKING:
                return false;
            //게스트계정 생성시 상단 플랫폼 아이콘을 보여줌.
            case SDKBoolProperty.ENABLE_PLATFORM_ICON:
                return true;
            //공지 알림 이미지가 800이하면 풀로 보여줌.
            case SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE:
                return false;
            //게임 기간 한정메뉴 및 이벤트 알림 이미지 비활성 처리
            case SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU:
                return false;
            //SDK 회원탈퇴 UI
            case SDKBoolProperty.ENABLE_REVOCATION_UI:
                return false;
            case SDKBoolProperty.ENABLE_ENDING_CREDIT:
                return false;
            //원본체크 패치를 Dev에서 가능하도록
            case SDKBoolProperty.ENABLE_INSPECT_LOADER:
                return true;
            case SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT:
                return false;
            case SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT:
                return false;
            //회원가입 PC동의서 우측상단에 회원탈퇴, 메일변경, 비밀번호변경 탭을 활성화한다
            case SDKBoolProperty.ACCOUNT_TAB:
                return false;
            case SDKBoolProperty.ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN:
                return false;
            case SDKBoolProperty.ENABLE_WEB_CHATTING:
                return false;
            //메인 타이틀 공지 보이기
            case SDKBoolProperty.ENABLE_NOTICE_MAIN_TITLE:
                return true;
            // False makes ConvertDiscount show the remaining price in tenths rather than a
            // percent.
            case SDKBoolProperty.SHOW_PRICE_DISCOUNT:
                return false;
            //랜덤닉네임 사용하기
            case SDKBoolProperty.ENABLE_RANDOM_NAME:
                return true;
            //타운배틀 티어보상 ui 표시하기
            case SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD:
                return false;
            //어비스 랭크 ui 표시하기 
            case SDKBoolProperty.ENABLE_ABYSSAL_RANK:
                return false;
            default:
                return base.GetProperty(property);
        }
    }
}
