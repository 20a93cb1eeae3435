using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

public class CreatePlayerCharacterInfoEx : CreatePlayerCharacterInfo {
    private CreatePlayerCharacterInfoEx() { }

    public CreatePlayerCharacterInfoEx( SimpleJSON.JSONClass jClass ) {

        Name = (string)( jClass[ "Name" ] );
        GroupName = (string)( jClass[ "GroupName" ] );
        Faction = (Faction)( jClass[ "Faction" ].AsInt );
        PcId = jClass[ "PcId" ].AsLong;
        VendorId = (string)( jClass[ "VendorId" ] );
    }
}

public class UserRoleListInfoEx : UserRoleListInfo {
    private UserRoleListInfoEx() { }

    public UserRoleListInfoEx( SimpleJSON.JSONClass jClass ) {

        GroupName = (string)( jClass[ "GroupName" ] );

        LastLogoutTime = DateTime.MinValue;
        DateTime.TryParse( (string)( jClass[ "LastLogoutTime" ] ), out LastLogoutTime );

        Name = (string)( jClass[ "Name" ] );
        PcId = jClass[ "PcId" ].AsLong;
        PcLevel = (short)( jClass[ "PcLevel" ].AsInt );
        VipLevel = (short)( jClass[ "VipLevel" ].AsInt );
    }

    public static UserRoleListInfoEx CreateDummy( int idx ) {

        UserRoleListInfoEx info = new UserRoleListInfoEx();
        info.GroupName = "Group" + idx;
        info.Name = "Name" + idx;
        info.PcId = idx;
        info.PcLevel = (short)idx;
        info.VipLevel = (short)idx;

        return info;
    }
}

public class InfoServerHelper {
    public static PatchVersionInfo PatchInfo { get; private set; } // 패치 정보
    public static List<KeyValuePair<string, ServerCommonInfoEx>> ServerGroupList { get; private set; } // 서버 정보(그룹화)
    public static List<CreatePlayerCharacterInfoEx> CharacterList { get; private set; } // 캐릭터 리스트
    public static List<UserRoleListInfoEx> UserRoleList { get; private set; } // 생성된 캐릭터 리스트

    public static void Reset() {
        if (InfoServerConnector.Instance != null) {
            InfoServerConnector.Instance.Reset();
        }
    }

    public static int TotalServerCount {
        get {
            int totalCount = 0;

            for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
                totalCount += ServerGroupList[groupIdx].Value.Count;
            }

            return totalCount;
        }
    }

    public static void SaveLastLoginServerIdx( int groupIdx, int serverIdx ) {
        if (groupIdx < 0 || groupIdx >= ServerGroupList.Count) {
            return;
        }

        var groupInfo = ServerGroupList[groupIdx].Value;
        if (groupInfo == null) {
            return;
        }

        for (int i = 0; i < ServerGroupList[groupIdx].Value.Count; ++i) {
            var srvInfo = ServerGroupList[groupIdx].Value[i];

            if (srvInfo.ServerIndex == serverIdx) {
                UnityEngine.PlayerPrefs.SetString( "LastLoginServerGroup", groupInfo.DisplayGroupName );
                UnityEngine.PlayerPrefs.SetString( "LastLoginServerCode", srvInfo.VendorBasedServerCode );

                User.Instance.ServerName = srvInfo.GroupName;
                User.Instance.ServerCode = srvInfo.VendorBasedServerCode;

                if (srvInfo.ExpandConfig.ContainsKey( "Approval" )) {
                    PatchConfig.IsApproval = srvInfo.ExpandConfig[ "Approval" ].ToBoolIgnoreCase();
                }

                break;
            }
        }
    }

    public static void LoadLastLoginServerIdx( out int groupIdx, out int infoIdx ) {
        ServerListInfoEx info = GetLastLoggdinServerInfo();

        Pair<int, int> lastConnectedInfo = GetServerInfoIdx( info );
        groupIdx = lastConnectedInfo.First;
        infoIdx = lastConnectedInfo.Second;
    }

    public static ServerCommonInfoEx GetServerGroupInfo( int groupIdx ) {
        if (ServerGroupList == null || ServerGroupList.Count <= 0) {
            // 서버 정보응답 실패시에 리스트가 없을 수 있다.
            return null;
        }

        if (groupIdx >= ServerGroupList.Count) {
            Debug.LogErrorFormat( "GetGroupInfo parameter is out of range... groupIdx : {0}.", groupIdx );
            groupIdx = 0;
        }

        return ServerGroupList[groupIdx].Value;
    }

    private static ServerListInfoEx GetLastLoggdinServerInfo() {
        if (ServerGroupList == null || ServerGroupList.Count == 0) {
            return null;
        }

        ServerListInfoEx lastLoggdInfo = null;

        string lastLoggdInfoCode = PlayerPrefs.GetString( "LastLoginServerCode" );
        if (!string.IsNullOrEmpty( lastLoggdInfoCode )) {
            string lastLoggdInfoName = PlayerPrefs.GetString( "LastLoginServerGroup" );
            lastLoggdInfo = GetServerInfo( lastLoggdInfoName, lastLoggdInfoCode );
        }

        if (lastLoggdInfo == null) {
            lastLoggdInfo = GetRecommandedServerInfo();
        }

        if (lastLoggdInfo == null && ServerGroupList[0].Value.Count > 0) {
            lastLoggdInfo = ServerGroupList[0].Value[0];
        }

        return lastLoggdInfo;
    }

    public static ServerListInfoEx GetRecommandedServerInfo() {
        for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
            var serverGroupInfo = ServerGroupList[groupIdx].Value;

            for (int infoIdx = 0; infoIdx < serverGroupInfo.Count; ++infoIdx) {
                if (serverGroupInfo[infoIdx].IsRecommanded) {
                    return serverGroupInfo[infoIdx];
                }
            }
        }

        return null;
    }

    private static ServerListInfoEx GetServerInfo( string displayGroupName, string vendorBasedServerCode ) {
        for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
            if (ServerGroupList[groupIdx].Key == displayGroupName) {
                var serverGroupInfo = ServerGroupList[groupIdx].Value;

                for (int infoIdx = 0; infoIdx < serverGroupInfo.Count; ++infoIdx) {
                    if (serverGroupInfo[infoIdx].VendorBasedServerCode == vendorBasedServerCode) {
                        return serverGroupInfo[infoIdx];
                    }
                }
            }
        }

        return null;
    }

    public static ServerListInfoEx GetServerInfo( Pair<int, int> idxPair ) {
        return GetServerInfo( idxPair.First, idxPair.Second );
    }

    public static ServerListInfoEx GetServerInfo() {
        if (ServerGroupList.Count == 0) {
            return null;
        }

        return ServerGroupList[0].Value[0];
    }

    public static ServerListInfoEx GetServerInfo( int groupIdx, int serverIdx ) {
        if (groupIdx < 0 || groupIdx >= ServerGroupList.Count) {
            return null;
        }

        for (int i = 0; i < ServerGroupList[groupIdx].Value.Count; ++i) {
            if (ServerGroupList[groupIdx].Value[i].ServerIndex == serverIdx) {
                return ServerGroupList[groupIdx].Value[i];
            }
        }

        return null;
    }

    public static ServerListInfoEx GetServerInfo( string groupName ) {
        if (ServerGroupList == null) {
            return null;
        }

        for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
            var serverGroupInfo = ServerGroupList[groupIdx].Value;

            for (int infoIdx = 0; infoIdx < serverGroupInfo.Count; ++infoIdx) {
                if (serverGroupInfo[infoIdx].GroupName == groupName) {
                    return serverGroupInfo[infoIdx];
                }
            }
        }

        return null;
    }

    public static string GetGroupName( int groupIdx, int serverIdx ) {
        if (groupIdx < 0 || groupIdx >= ServerGroupList.Count) {
            return string.Empty;
        }

        for (int i = 0; i < ServerGroupList[groupIdx].Value.Count; ++i) {
            if (ServerGroupList[groupIdx].Value[i].ServerIndex == serverIdx) {
                return ServerGroupList[groupIdx].Value[i].GroupName;
            }
        }

        return string.Empty;
    }

    public static string GetDisplayServerName( string groupName ) {
        ServerListInfoEx info = GetServerInfo( groupName );
        if (info == null) {
            return string.Empty;
        }

        return info.DisplayName;
    }

    public static int GetServerIndex( string groupName ) {
        ServerListInfoEx info = GetServerInfo( groupName );
        if (info == null) {
            return 0;
        }

        return info.ServerIndex;
    }

    // 서버 정보로 부터 서버 정보 인덱스 페어를 만든다.
    private static Pair<int, int> GetServerInfoIdx( ServerListInfoEx info ) {
        Pair<int, int> lastConnectedInfo = new Pair<int, int>();

        if (info == null) {
            return lastConnectedInfo;
        }

        for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
            if (ServerGroupList[groupIdx].Key == info.DisplayGroupName) {
                var serverGroupInfo = ServerGroupList[groupIdx].Value;

                for (int infoIdx = 0; infoIdx < serverGroupInfo.Count; ++infoIdx) {
                    if (serverGroupInfo[infoIdx].VendorBasedServerCode == info.VendorBasedServerCode) {
                        lastConnectedInfo.First = groupIdx;
                        lastConnectedInfo.Second = serverGroupInfo[infoIdx].ServerIndex;
                        return lastConnectedInfo;
                    }
                }
            }
        }

        return lastConnectedInfo;
    }

    public static int GetServerListCount( int groupIdx ) {
        if (ServerGroupList == null || ServerGroupList.Count <= 0) {
            return 0;
        }

        if (groupIdx >= ServerGroupList.Count) {
            return 0;
        }

        return ServerGroupList[groupIdx].Value.Count;
    }

    public static bool TryGetServerIdx( string groupName, out int groupIdx, out int serverIdx ) {
        for (int i = 0; i < ServerGroupList.Count; ++i) {
            var serverGroupInfo = ServerGroupList[i].Value;

            for (int j = 0; j < serverGroupInfo.Count; ++j) {
                if (serverGroupInfo[j].GroupName == groupName) {
                    groupIdx = i;
                    serverIdx = serverGroupInfo[j].ServerIndex;
                    return true;
                }
            }
        }

        groupIdx = 0;
        serverIdx = 0;
        return false;
    }

    public static bool HasServerInfo( int groupIdx, int infoIdx ) {

        return ( GetServerInfo( groupIdx, infoIdx ) != null );
    }

    private static bool HasNewServerInGroup( int groupIdx ) {
        if (groupIdx < ServerGroupList.Count) {
            var serverGroupInfo = ServerGroupList[groupIdx].Value;

            for (int srvIdx = 0; srvIdx < serverGroupInfo.Count; ++srvIdx) {
                if (serverGroupInfo[srvIdx].Tag == ServerTag.NEW) {
                    return true;
                }
            }
        }

        return false;
    }

    public static bool CheckNewServerIndicatorInGroups() {
        for (int groupIdx = 0; groupIdx < ServerGroupList.Count; ++groupIdx) {
            if (CheckNewServerIndicatorInGroup( groupIdx )) {
                return true;
            }
        }

        return false;
    }

    public static bool CheckNewServerIndicatorInGroup( int groupIdx ) {
        if (HasNewServerInGroup( groupIdx )) {
            DateTime nextNewServerCheckTime = new DateTime( LoadNextNewServerCheckTime( groupIdx ) );

            TimeSpan timeGapForNextChecking = nextNewServerCheckTime.Subtract( DateTime.Now );
            if (timeGapForNextChecking <= System.TimeSpan.Zero) {
                return true;
            }
        }

        return false;
    }

    public static void SaveNextNewServerCheckTime( int groupIdx ) {
        if (CheckNewServerIndicatorInGroup( groupIdx )) {
            string nextNewServerCheckedKeyForLocalSave = string.Format( "newservercheckedticks{0}", groupIdx );
            DateTime nextNewServerCheckedDateTime = DateTime.Today.AddDays( 1.0f );
            PlayerPrefs.SetString( nextNewServerCheckedKeyForLocalSave, nextNewServerCheckedDateTime.Ticks.ToString() );
        }
    }

    private static long LoadNextNewServerCheckTime( int groupIdx ) {
        string nextNewServerCheckedKeyForLocalSave = string.Format( "newservercheckedticks{0}", groupIdx );
        string nextNewServerCheckTimeString = PlayerPrefs.GetString( nextNewServerCheckedKeyForLocalSave, DateTime.MinValue.Ticks.ToString() );
        return long.Parse( nextNewServerCheckTimeString );
    }

    private static PatchVersionInfo ConvertJsonToPatchVersionInfo( SimpleJSON.JSONNode jNode, out ContentsErrorCode errorCode ) {
        PatchVersionInfo patchInfo = null;

        if (jNode == null || jNode.Count <= 0) {
            errorCode = ContentsErrorCode.CDN_Error;
            return patchInfo;
        }

        try {
            patchInfo = new PatchVersionInfo( jNode );
            errorCode = patchInfo.ErrorCode;
        } catch (Exception ex) {
            Debug.LogException( ex );
            errorCode = ContentsErrorCode.CDN_Error;
        }

        return patchInfo;
    }

    private static List<KeyValuePair<string, ServerCommonInfoEx>> ConvertJsonToServerGroupList( SimpleJSON.JSONNode jNode, out ContentsErrorCode errorCode ) {
        List<KeyValuePair<string, ServerCommonInfoEx>> serverGroupList = new List<KeyValuePair<string, ServerCommonInfoEx>>();

        if (jNode == null || jNode.Count <= 0) {
            errorCode = ContentsErrorCode.CDN_NoError; // 에러 처리가 불가능하므로.
            return serverGroupList;
        }

        try {
            Dictionary<string, ServerCommonInfoEx> serverGroupListByDisplayGroupName = new Dictionary<string, ServerCommonInfoEx>();

            for (int i = 0; i < jNode.Count; ++i) {
                var info = jNode[i].AsObject;
                var serverGroupInfo = new ServerCommonInfoEx( info );
                serverGroupListByDisplayGroupName[ serverGroupInfo.DisplayGroupName ] = serverGroupInfo;
            }

            serverGroupList = new List<KeyValuePair<string, ServerCommonInfoEx>>( serverGroupListByDisplayGroupName );
            serverGroupList.Sort( delegate (KeyValuePair<string, ServerCommonInfoEx> x, KeyValuePair<string, ServerCommonInfoEx> y) {
                return x.Key.CompareTo( y.Key );
            } );

            errorCode = ContentsErrorCode.CDN_NoError;
        } catch (Exception ex) {
            Debug.LogException( ex );
            errorCode = ContentsErrorCode.CDN_Error;
        }

        return serverGroupList;
    }

    private static List<CreatePlayerCharacterInfoEx> ConvertJsonToCharacterList( SimpleJSON.JSONNode jNode, out ContentsErrorCode errorCode ) {
        List<CreatePlayerCharacterInfoEx> characterList = new List<CreatePlayerCharacterInfoEx>();
        if (jNode == null || jNode.Count <= 0) {
            errorCode = ContentsErrorCode.CDN_NoError;
            return characterList;
        }

        try {
            SimpleJSON.JSONArray jArray = jNode.AsArray;
            for (int i = 0; i < jArray.Count; ++i) {
                var characterInfo = new CreatePlayerCharacterInfoEx( jArray[i].AsObject );
                characterList.Add( characterInfo );
            }

            errorCode = ContentsErrorCode.CDN_NoError;
        } catch (Exception ex) {
            Debug.LogException( ex );
            errorCode = ContentsErrorCode.CDN_Error;
        }

        return characterList;
    }

    private static List<UserRoleListInfoEx> ConvertJsonToUserRoleList( SimpleJSON.JSONNode jNode, out ContentsErrorCode errorCode ) {
        List<UserRoleListInfoEx> userRoleList = new List<UserRoleListInfoEx>();
        if (jNode == null || jNode.Count <= 0) {
            errorCode = ContentsErrorCode.CDN_NoError;
            return userRoleList;
        }

        try {
            errorCode = (ContentsErrorCode)jNode[ "ErrorCode" ].AsInt;
            if (errorCode == ContentsErrorCode.SUCCESS) {
                var jArray = jNode[ "UserRoleList" ].AsArray;
                for (int i = 0; i < jArray.Count; ++i) {
                    var userRoleInfo = new UserRoleListInfoEx( jArray[i].AsObject );
                    userRoleList.Add( userRoleInfo );
                }
            } else {
                var jErrorMessage = jNode[ "ErrorMessage" ];
            }
        } catch (Exception ex) {
            Debug.LogException( ex );
            errorCode = ContentsErrorCode.CDN_Error;
        }

        return userRoleList;
    }

    public static WaitForInfoServerRequest InfoServerRequestAsync( InfoServerReqType type ) {

        InfoServerConnector.Instance.Request( type );

        return new WaitForInfoServerRequest( type );
    }

    public class WaitForInfoServerRequest : CustomYieldInstruction {

        private bool mIsDone = false;
        private readonly InfoServerReqType mRequestType;
        private ContentsErrorCode mErrorCode;

        public WaitForInfoServerRequest( InfoServerReqType requestType ) {

            ErrorCode = (ContentsErrorCode)( -1 );

            mRequestType = requestType;
            if (InfoServerConnector.Instance.CurReqType != requestType) {
                mIsDone = true;
                return;
            }

            CommonCoroutineManager.Instance.StartCoroutine( Co_Sequence() );
        }

        public ContentsErrorCode ErrorCode {
            get { return mErrorCode; }
            private set { mErrorCode = value; }
        }

        public override bool keepWaiting {
            get { return !mIsDone; }
        }

        private System.Collections.IEnumerator Co_Sequence() {

            while (!InfoServerConnector.Instance.RequestSuccessed( mRequestType )) {
                yield return null;
            }

            SimpleJSON.JSONNode jNode = InfoServerConnector.ParseJson( InfoServerConnector.Instance.Text );
            if (jNode != null && jNode.Count == 0) {
#if UNITY_EDITOR && ( TEST_SIMULATE_SERVERLIST || TEST_SIMULATE )
                yield return CommonCoroutineManager.Instance.StartCoroutine( InfoServerHelper.DummyDataRequestForTest( mRequestType ) );
                if (mRequestType != InfoServerReqType.PatchInfo) {
                    mErrorCode = ContentsErrorCode.CDN_NoError;
                    mIsDone = true;
                    yield break;
                }
#endif
            }

            switch (mRequestType) {
                case InfoServerReqType.PatchInfo:
                    InfoServerHelper.PatchInfo = ConvertJsonToPatchVersionInfo( jNode, out mErrorCode );
                    break;
                case InfoServerReqType.Maintenance:
                    InfoServerHelper.ServerGroupList = ConvertJsonToServerGroupList( jNode, out mErrorCode );
                    break;
                case InfoServerReqType.CharacterList:
                    InfoServerHelper.CharacterList = ConvertJsonToCharacterList( jNode, out mErrorCode );
                    break;
                case InfoServerReqType.UserRoleList:
                    InfoServerHelper.UserRoleList = ConvertJsonToUserRoleList( jNode, out mErrorCode );
                    break;
            }

            mIsDone = true;
        }
    }

    // 서버가 500대라 하드코딩 삽입
    public static System.Collections.IEnumerator DummyDataRequestForTest( InfoServerReqType type ) {
        yield return new UnityEngine.WaitForSeconds( 1.0f );
        switch (type) {
            case InfoServerReqType.PatchInfo:
                break;
            case InfoServerReqType.Maintenance:
                ServerGroupList = new List<KeyValuePair<string, ServerCommonInfoEx>>();
                for (int i = 0; i < 20; ++i) {
                    ServerGroupList.Add( new KeyValuePair<string, ServerCommonInfoEx>( i.ToString(), ServerCommonInfoEx.CreateDummy( i ) ) );
                }
                break;
            case InfoServerReqType.CharacterList:
                CharacterList = new List<CreatePlayerCharacterInfoEx>();
                break;
            case InfoServerReqType.UserRoleList:
                UserRoleList = new List<UserRoleListInfoEx>();
                for (int i = 0; i < 20; ++i) {
                    UserRoleList.Add( UserRoleListInfoEx.CreateDummy( i ) );
                }
                break;
        }
    }
}
