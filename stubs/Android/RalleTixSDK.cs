// Stand-in for the sign-in and billing SDK behind RalleTixAndroidSDKBinder (com.dalbeza.RalleTixSDK).
// Init reports success and Login signs in at once through the client's own listeners, handing out
// a fresh access token for the account's user id; Logout signs out the same way. Billing answers
// unpaid: the pay listener hears failure unless a test sets PaySucceeds itself. Push status is kept;
// tracking, intro, cafe, homepage, achievements, leaderboards and screenshots show nothing.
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
        /// <summary>What a purchase reports to the pay listener; only a test may set it to true.</summary>
        public bool PaySucceeds;
        /// <summary>The order numbers of the purchases the client asked for, in order.</summary>
        public readonly List<string> PayOrders = new List<string>();

        public bool Initialized { get; private set; }
        public bool PushOn = true;
        public AndroidJavaProxy ScreenShotListener { get; private set; }
        public string LastImageUri { get; private set; }

        string mAccessToken;

        public static RalleTixSDK getInstance()
        {
            return sInstance;
        }

        public void Init(DalbezaActivity activity, AndroidJavaProxy initListener, AndroidJavaProxy logoutListener)
        {
            Initialized = true;
            initListener.Invoke("OnInitSuccess", new object[] { true });
        }

        public void SetScreenShotListener(AndroidJavaProxy listener)
        {
            ScreenShotListener = listener;
        }

        public void StartImageWrite(string uri)
        {
            LastImageUri = uri;
        }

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
            payListener.Invoke("OnPaySuccess", new object[] { PaySucceeds });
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
