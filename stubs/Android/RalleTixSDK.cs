// Stand-in for the sign-in and billing SDK behind RalleTixAndroidSDKBinder (com.dalbeza.RalleTixSDK).
// Init reports success and Login signs in at once through the client's own listeners, handing out
// a fresh access token for the account's user id; Logout signs out the same way. SignOut is the
// SDK's own account menu (outside the game's pages): it signs out and tells the client through the
// logout listener that Init registered. Billing answers unpaid: the pay listener always hears
// failure. Push status is kept; tracking, intro, cafe, homepage, achievements, leaderboards and
// screenshots show nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace M2Android
{
    public class RalleTixSDK
    {
        static readonly RalleTixSDK sInstance = new RalleTixSDK();

        /// <summary>The signed-in account's id (the stand-in servers' account vendor id).</summary>
        public string UserId = "standin-vendor";
        /// <summary>The order numbers of the purchases the client asked for, in order.</summary>
        public readonly List<string> PayOrders = new List<string>();

        public bool PushOn = true;

        string mAccessToken;
        AndroidJavaProxy mLogoutListener;

        public static RalleTixSDK getInstance()
        {
            return sInstance;
        }

        public void Init(DalbezaActivity activity, AndroidJavaProxy initListener, AndroidJavaProxy logoutListener)
        {
            mLogoutListener = logoutListener;
            initListener.Invoke("OnInitSuccess", new object[] { true });
        }

        /// <summary>The sign-out of the SDK's own account menu, which a player taps outside the game's pages.</summary>
        public void SignOut()
        {
            mAccessToken = null;
            mLogoutListener.Invoke("OnLogoutSuccess", new object[] { true });
        }

        public void SetScreenShotListener(AndroidJavaProxy listener) { }
        public void StartImageWrite(string uri) { }

        public void Login(AndroidJavaProxy listener)
        {
            mAccessToken = Guid.NewGuid().ToString("N");
            listener.Invoke("OnLoginSuccess", new object[] { true });
        }

        public void Logout(AndroidJavaProxy listener)
        {
            mAccessToken = null;
            listener.Invoke("OnLogoutSuccess", new object[] { true });
        }

        public bool IsLogin()
        {
            return mAccessToken != null;
        }

        public string GetAccessToken()
        {
            return mAccessToken;
        }

        public string GetUserId()
        {
            return IsLogin() ? UserId : null;
        }

        public string GetPlayId()
        {
            return GetUserId();
        }

        public void TryBilling(string serverId, string orderNumber, string productName, string price, string entPrice, string entName, string characterLevel, AndroidJavaProxy payListener)
        {
            PayOrders.Add(orderNumber);
            payListener.Invoke("OnPaySuccess", new object[] { false });
        }

        public bool GetPushStatus()
        {
            return PushOn;
        }

        public void SetPushStatus(bool on, AndroidJavaProxy listener)
        {
            PushOn = on;
            listener.Invoke("OnSetPushStatusSuccess", new object[] { on });
        }

        public void SubmitGameUserInfo(DalbezaActivity activity, string mainId, string townLevel, string characterName, string serverId, string characterId, string vipLevel, string serverName, long createTime, string reason) { }
        public void SendTracking(string statisticsEvent) { }
        public void OpenIntro() { }
        public void OpenCafe() { }
        public void OpenHomepage() { }
        public void AchievementUnlock(string code) { }
        public void LeaderBoardSubmitScore(string code, int value) { }
        public void ShowAchievement() { }
        public void ShowLeaderboard() { }
    }
}
