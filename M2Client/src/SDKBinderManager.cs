/*
 * Keeps one lazily created manager that owns the active login SDK binder and the platform
 * local-push handler. Init loads the saved login file, initialises the binder it produces and then
 * creates the push handler. Loading first resets to the RALLETIX binder; if the file parses, it
 * fills that binder and turns on auto-login. During login, Co_GetToken stores the token as LastId,
 * and the packet builders send it with market and vendor values read from the binder.
 * OnLoginSuccess writes the binder back to the file, and TryLogout routes the binder's result to
 * OnLogout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Share;

/// <summary>
/// 바인더 로그인 관리하는 메니저
/// </summary>
public class SDKBinderManager
{
    /// <summary>
    /// Created on the first read of Instance and then reused for every later call.
    /// </summary>
    static SDKBinderManager mInstance;
    public static SDKBinderManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SDKBinderManager();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Created only by InitLocalPush, so the Register and Unregister wrappers do nothing until Init
    /// has run.
    /// </summary>
    LocalPush mLocalPush;
    
    SDKBinder currentBinder;
    public SDKBinder CurrentBinder
    {
        get { return currentBinder; }
        private set { currentBinder = value; }
    }

    bool isAutoLogin;
    public bool IsAutoLogin
    {
        get { return isAutoLogin; }
        private set { isAutoLogin = value; }
    }

    /// <summary>
    /// Written only by Co_GetToken. It is sent as MachineIdOrAccessToken in the server-group and
    /// select-pc packets, and as VendorId in the dev login packet.
    /// </summary>
    string lastId;
    public string LastId
    {
        get { return lastId; }
        private set { lastId = value; }
    }

    /// <summary>
    /// Has a public setter and is not filled anywhere in this class; CreateLoginReqPacket copies it
    /// into Uuid.
    /// </summary>
    string lastUUID;
    public string LastUUID
    {
        get { return lastUUID; }
        set { lastUUID = value; }
    }

    /// <summary>
    /// Asks the current activity for the token on every read; the value is not cached here.
    /// </summary>
    public string PushTokenId
    {
        get
        {
            return M2PlatformUtil.CallOfCurrentActivity<string>("GetGCMToken", string.Empty);
        }
    }

    /// <summary>
    /// Falls back to GUEST when there is no binder, so the packet builders still get a vendor name.
    /// </summary>
    public VendorType LoginVendorType
    {
        get
        {
            if (null != CurrentBinder)
            {
                return CurrentBinder.VendorType;
            }

            return VendorType.GUEST;
        }
    }

    public string MachineId
    {
        get
        {
            if (null != CurrentBinder)
            {
                return CurrentBinder.MachineId;
            }

            return string.Empty;
        }

        set 
        {
            if (null != CurrentBinder)
            {
                CurrentBinder.MachineId = value;
            }
        }
    }

    /// <summary>
    /// Gives 999 when there is no binder, so MarketTypeString then reads "999".
    /// </summary>
    public int MarketType
    {
        get
        {
            if (null != CurrentBinder)
            {
                return CurrentBinder.GetServiceMarketType();
            }

            return 999;
        }
    }

    public string MarketTypeString
    {
        get { return MarketType.ToString(); }
    }


    public string FindCharacterId
    {
        get 
        {
            if (null != CurrentBinder)
                return CurrentBinder.GetFindCharacterId();

            return string.Empty;
        }
    }

    public string PlatformCode
    {
        get
        {
            return CurrentBinder.GetPlatformCode().ToString();
        }
    }

    /// <summary>
    /// Lets Init run only once, and tells ReloadXml whether startup has already happened.
    /// </summary>
    public bool IsInit;

    /// <summary>
    /// LoadXml must run before the binder is initialised, because it replaces CurrentBinder;
    /// initialising earlier would only touch a binder that then gets discarded.
    /// </summary>
    public void Init()
    {
        if (IsInit)
        {
            return;
        }

        IsInit = true;

        LoadXml();

        if (null != CurrentBinder)
        {
            CurrentBinder.Init();
        }

        InitLocalPush();
    }

    /// <summary>
    /// Resets to the RALLETIX binder as the starting vendor; LoadXml calls this before reading the
    /// saved file so a binder always exists to parse into.
    /// </summary>
    private void InitDefaultVendor()
    {
        isAutoLogin = false;
        CurrentBinder = null;

        // SetVender force-creates a fresh RALLETIX binder and calls its Init.
        SetVender(VendorType.RALLETIX);
    }

    public void SetVender(VendorType type)
    {
        // With forceCreate set, a new object is built even when the current binder already has
        // this vendor type. A type missing from the switch leaves CurrentBinder null.
        CurrentBinder = CreateSDKBinder(type, true);

        if (null != CurrentBinder)
        {
            CurrentBinder.Init();
        }
    }

    /// <summary>
    /// With forceCreate false, the current binder is reused when its VendorType already matches.
    /// For example, a GUEST binder asked for GUEST returns the same object, while asking for
    /// PHOENIX builds a new PhoenixAndroidSDKBinder.
    /// </summary>
    private SDKBinder CreateSDKBinder(VendorType type, bool forceCreate = false)
    {
        SDKBinder binder = null;
        if (false == forceCreate)
        {
            binder = CurrentBinder;
        }

        switch (type)
        {
            case VendorType.GUEST:
                if (null == binder || binder.VendorType != VendorType.GUEST)
                {
                    binder = new GuestSDKBinder();
                }
                break;
            case VendorType.PHOENIX:
                if (null == binder || binder.VendorType != VendorType.PHOENIX)
                {
                    binder = new PhoenixAndroidSDKBinder();
                }
                break;
            case VendorType.CALRARO:
                if (null == binder || binder.VendorType != VendorType.CALRARO)
                {
                    binder = new CalraroAndroidSDKBinder();
                }
                break;
            case VendorType.FACEBOOK:
                if (null == binder || binder.VendorType != VendorType.FACEBOOK)
                {
                    binder = new PhoenixAndroidSDKBinder();
                }
                break;
            case VendorType.RALLETIX:
                if (null == binder || binder.VendorType != VendorType.RALLETIX)
                {
                    binder = new RalleTixAndroidSDKBinder();
                }
                break;
            default:
                break;
        }

        // Reached for enum values that have no case in the switch; the caller receives null.
        if (null == binder)
        {
            Debug.LogErrorFormat("Error CreateSDKBinder is NULL : enumType({0})", type);
        }

        return binder;
    }

    /// <summary>
    /// True only when there is a binder, auto-login is off, the binder has not reported a
    /// successful login, and it enables ENABLE_LOGIN_VENDOR_UI.
    /// </summary>
    public bool EnableGuestLogin()
    {
        if (CurrentBinder == null)
        {
            return false;
        }
        {
            if (isAutoLogin == false)
            {
                if (CurrentBinder.GetProperty(SDKBoolProperty.IS_LOGIN_SUCCESS) == false)
                {
                    if (CurrentBinder.GetProperty(SDKBoolProperty.ENABLE_LOGIN_VENDOR_UI))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }        

    string GetXmlFileName()
    {
        // SaveXml, LoadXml and RemoveXml all use this name, taken from the decimal text of a
        // constant string's hash code.
        return "Login".GetHashCode().ToString();
    }

    public void RemoveXml()
    {
        // With the file gone, the next LoadXml keeps the default RALLETIX binder and leaves
        // auto-login off.
        GFileUtility.DeleteFile(GetXmlFileName());
    }
    
    /// <summary>
    /// Rebuilds the binder from the file and initialises it. If Init has already run, any InitState
    /// other than FAILED is then forced to SUCCESS.
    /// </summary>
    public void ReloadXml()
    {
        LoadXml();

        if (null != CurrentBinder)
        {
            CurrentBinder.Init();
        }

        if (IsInit)
        {
            if (CurrentBinder.InitState != SDKInitState.FAILED)
            {
                CurrentBinder.InitState = SDKInitState.SUCCESS;
            }
        }
    }

    /// <summary>
    /// Wraps the binder's ToXml fragment in a LoginData root under an XML declaration and writes it
    /// to the hashed file name. Nothing is written when there is no binder.
    /// </summary>
    void SaveXml()
    {
        if (null == CurrentBinder)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        builder.AppendLine("<?xml version='1.0' encoding='ISO-8859-15'?>");
        builder.AppendLine("<LoginData>");

        builder.Append(CurrentBinder.ToXml());

        builder.AppendLine("</LoginData>");

        GFileUtility.WriteStringToFile(builder.ToString(), GetXmlFileName(), true);        
    }

    /// <summary>
    /// Always starts from the default vendor, so a missing, empty or unparsable file leaves the
    /// RALLETIX binder with auto-login off.
    /// </summary>
    void LoadXml()
    {
        CurrentBinder = null;

        InitDefaultVendor();//임시 디폴트벤더.

        string xmlString = GFileUtility.ReadStringFromFile(GetXmlFileName(), true);

        if (string.IsNullOrEmpty(xmlString))
        {
            return;
        }

        try
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlString);
            // IsAutoLogin turns on only after FromXml returns normally; if parsing or FromXml
            // throws, the empty catch leaves it false.
            if (null != CurrentBinder)
            {
                CurrentBinder.FromXml(doc);
                IsAutoLogin = true;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Runs the binder's token coroutine through SafeCoroutine and waits for it to finish. Without
    /// a binder, the callback gets an empty string at once and LastId stays unchanged.
    /// </summary>
    public IEnumerator Co_GetToken(Action<string> callback = null)
    {
        if (null != CurrentBinder)
        {
            // The caller's callback runs before LastId is updated, so code inside that callback
            // still sees the previous LastId.
            Action<string> tokenCallback = (token) =>
            {
                if (null != callback)
                {
                    callback(token);
                }

                // A token for which IsNullOrEmtpyOrZero is true reaches the callback but never
                // replaces LastId.
                if (false == token.IsNullOrEmtpyOrZero())
                {
                    LastId = token;
                }
            };
            yield return CommonCoroutineManager.Instance.SafeCoroutine(CurrentBinder.Co_GetToken(tokenCallback));
        }
        else
        {
            if (null != callback)
            {
                callback(string.Empty);
            }
        }
    }

    /// <summary>
    /// Saving only on success means the next LoadXml restores this binder and turns on auto-login.
    /// </summary>
    public void OnLoginSuccess()
    {
        SaveXml();
    }

    /// <summary>
    /// 로그아웃으로 OptionData를 수정하는 함수.
    /// </summary>
    public void OnLogout(bool success)
    {
        if (success)
        {
            OptionData.Instance.TermsAgreeVersion = -1;//로그아웃 했으면 악셉 버전 초기화(신버전 출시시 적용을 위함)
            OptionData.Instance.Save();//저장해야되.

            GameManager.Instance.SafeReturnToTitle();
        }
        else
        {
            // When logout fails, the player stays on the current screen with a one-button dialog.
            var loginFail = SystemDialogData.Create(M2StrID.MAIN_RESOURCESLOAD_DESCRIPTION, DialogButtonType.ONE_BUTTON);
            loginFail.Show(false);
        }
    }

    public void TryLogout()
    {
        if (CurrentBinder == null)
        {
            return;
        }

        // The binder reports the logout result by calling OnLogout with a success flag.
        CurrentBinder.TryLogout(OnLogout);
    }

    /// <summary>
    /// Expects a binder and a LastId already obtained through Co_GetToken.
    /// </summary>
    public CLGetRepresentPcServerGroupReqPacket CreatePcServerGroupReqPacket()
    {
        CLGetRepresentPcServerGroupReqPacket packet = new CLGetRepresentPcServerGroupReqPacket();

        packet.MachineIdOrAccessToken = LastId;
        packet.ServiceMarketType = MarketTypeString;
        packet.VendorType = LoginVendorType.ToString();
        packet.SDKMap = CurrentBinder.GetSDKMap();

        return packet;
    }

    public CLSelectPcReqPacket CreateSelectPacket(long selectedPcId)
    {       
        CLSelectPcReqPacket packet = new CLSelectPcReqPacket();

        packet.MachineIdOrAccessToken = LastId;

        packet.ServiceMarketType = MarketTypeString;
        packet.VendorType = LoginVendorType.ToString();
        packet.SDKMap = CurrentBinder.GetSDKMap();

        packet.PcId = selectedPcId;

        return packet;
    }

    /// <summary>
    /// Public entry point for the login request; it always builds the normal CGLoginReqPacket.
    /// </summary>
    public PacketBase CreateLoginPacket()
    {
        return CreateLoginReqPacket();
    } 

    private CGLoginReqPacket CreateLoginReqPacket()
    {
        CGLoginReqPacket packet = new CGLoginReqPacket();

        packet.DevelopmentVersion = 211;
        packet.DeviceId = CurrentBinder.GetDeviceId();
        packet.IsPushOn = OptionData.Instance.Notice;
        packet.Language = OptionData.Instance.SelectLanguage;
        packet.PatchVersion = PatchConfig.CurrentPatchVersion;
        packet.ServiceMarketType = CurrentBinder.GetServiceMarketType();
        packet.Type = PatchConfig.CurrentPlatformType;
        packet.Uuid = LastUUID;
        // MachineId comes from the platform UUID, not from the binder's MachineId property.
        packet.MachineId = M2PlatformUtil.GetUUID();

        return packet;
    }

    private CGDevLoginReqPacket CreateDevLoginReqPacket()
    {
        CGDevLoginReqPacket packet = new CGDevLoginReqPacket();

        packet.DevelopmentVersion = 211;
        packet.DeviceId = CurrentBinder.GetDeviceId();
		packet.IsPushOn = OptionData.Instance.Notice;
        packet.Language = OptionData.Instance.SelectLanguage;
        packet.PatchVersion = PatchConfig.CurrentPatchVersion;
        packet.ServiceMarketType = CurrentBinder.GetServiceMarketType();
        packet.Type = PatchConfig.CurrentPlatformType;
        packet.VendorId = LastId;
        packet.MachineId = M2PlatformUtil.GetUUID();

        return packet;
    }
    
    /// <summary>
    /// Picks the push implementation by runtime platform: Android, iPhone, or the editor version
    /// for any other platform. The handler is built and initialised only once.
    /// </summary>
    void InitLocalPush()
    {
        if( mLocalPush == null )
        {
            switch( Application.platform )
            {
                case RuntimePlatform.Android :
                    mLocalPush = new LocalPushAndroid();
                    break;
                case RuntimePlatform.IPhonePlayer :
                    mLocalPush = new LocalPushIOS();
                    break;
                default :
                    mLocalPush = new LocalPushEditor();
                    break;
            }

            mLocalPush.Init();
        }
    }

    public void RegisterLocalPush( LocalPushType type, object data = null )
    {
        if( mLocalPush != null )
        {
            mLocalPush.Register( type, data );
        }
    }

    public void UnregisterLocalPush( LocalPushType type, object data = null )
    {
        if( mLocalPush != null )
        {
            mLocalPush.Unregister( type, data );
        }
    }

    public void UnregisterDependenciesLocalPush( LocalPushType type )
    {
        if( mLocalPush != null )
        {
            mLocalPush.UnregisterDependencies( type );
        }
    }

    public void UnregisterAllLocalPush()
    {
        if( mLocalPush != null )
        {
            mLocalPush.UnregisterAll();
        }
    }

    public void SetNoDisturbMode()
    {
        if( mLocalPush != null )
        {
            mLocalPush.SetNoDisturbMode();
        }
    }

    /// <summary>
    /// Removes the CompleteBuildingSearch push for each building still in the BUILDING state and
    /// leaves buildings in other states alone.
    /// </summary>
    public void ClearRestoreBuildingLocalPush( TownData townData )
    {
        foreach( KeyValuePair<int, BuildingDataBase> data in townData.BuildingMap )
        {
            BuildingDataBase building = data.Value;

            if( building.State == BuildingState.BUILDING )
            {
                // 건물 건설시간
                mLocalPush.Unregister( LocalPushType.CompleteBuildingSearch, building );
            }
        }
    }

    /// <summary>
    /// Registers the push for COMPLETE buildings and removes it for BUILDING ones, so calling this
    /// after states change keeps pushes in step with the town; other states are skipped.
    /// </summary>
    public void UpdateBuildingSearchLocalPush( TownData townData )
    {
        // 건물 탐색
        foreach( KeyValuePair<int, BuildingDataBase> data in townData.BuildingMap )
        {
            BuildingDataBase building = data.Value;
            if( building.State == BuildingState.COMPLETE )
            {
                mLocalPush.Register( LocalPushType.CompleteBuildingSearch, building );
            }
            else if( building.State == BuildingState.BUILDING )
            {
                mLocalPush.Unregister( LocalPushType.CompleteBuildingSearch, building );
            }
        }
    }

    /// <summary>
    /// Only the two named PVP key items map to ticket pushes; any other item registers nothing.
    /// </summary>
    public void RegisterEventKeyLocalPush( int itemTableId )
    {
        Item_Data itemData = M2TableDB.Item.GetDataByID( itemTableId );
        if( itemData.NAME == "REALTIME_1VS1_KEY_01" )
        {
            RegisterLocalPush( LocalPushType.FilledPVP1Ticket, null );
        }
        else if( itemData.NAME == "REALTIME_3VS3_KEY_01" )
        {
            RegisterLocalPush( LocalPushType.FilledPVP3Ticket, null );
        }
    }

    /// <summary>
    /// SDK 고유 기능 구별 필드값 전환
    /// </summary>
    /// <param name="attribute">구별 필드</param>
    /// <returns>구별 필드의 bool값</returns>
    public bool GetSdkProperty(SDKBoolProperty attribute)
    {
        if (CurrentBinder == null)
            return false;

        return CurrentBinder.GetProperty(attribute);
    }

    /// <summary>
    /// %할인율 스트링으로 반환. SDK 종류에 따라 %단위가 다름
    /// </summary>
    public string ConvertDiscount(int discount)
    {
        // For example, with discount 30 the property being true gives "30", otherwise (100 - 30) *
        // 0.1 gives "7.0".
        if (GetSdkProperty(SDKBoolProperty.SHOW_PRICE_DISCOUNT))
        {
            return discount.ToString();
        }
        else
        {
            return ((100 - discount) * 0.1f).ToString("0.0");
        }
    }

    public void Pause( bool paused )
    {
        // Forwards the pause state to the binder; does nothing when there is no binder.
        if( currentBinder != null )
        {
            currentBinder.Pause( paused );
        }
    }
}
