/*
 * Keeps one persistent AppController that survives scene loads and sets up configuration and
 * logging when it wakes. Each frame it copies Unity's timing values into TimeUtil. On quit it
 * marks the app as shutting down and releases file writers. On pause it stops voice recording,
 * releases touch and may open the battle option page. On resume it either asks to return to the
 * title screen after a long absence or sends a reconnect packet during battle.
 */
using System;

using SytaVia;
using M2Network;

using UnityEngine;

public class AppController : MonoBehaviour
{
    public static AppController Instance { get; private set; }

    static bool mShuttingDown = false;
    public static bool ShuttingDown
    {
        get
        {
            // Reads true only after OnApplicationQuit has run and while Application.isPlaying is
            // still true.
            return mShuttingDown && Application.isPlaying;
        }
    }

    DateTime PauseTime;

    public static void HandleException(string condition, string stackTrace, LogType type )
    {
        Debug.WriteLog(condition, stackTrace, type);
    }

    void Awake()
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        Instance = this;

        DontDestroyOnLoad(gameObject);
        AppConfig.LoadAppConfigXml();
        Debug.InitLogFileName();
        Debug.SendLogFiles();
        Debug.InitLogStackTrace();        
    }

    void Update()
    {
        TimeUtil.DeltaTime = Time.unscaledDeltaTime;
        TimeUtil.RealtimeSinceStartUp = Time.realtimeSinceStartup;
        TimeUtil.TimeSinceStart = Time.timeSinceLevelLoad;        
        TimeUtil.FrameCount = Time.frameCount;
    }

    void OnApplicationQuit()
    {
        // From here on ShuttingDown reads true for any code that runs during teardown.
        Instance = null;
        mShuttingDown = true;

        GFileUtility.DestroyAllStreamWriters();

        GC.Collect();

        OptionData.Instance.OnApplicationQuit();
    }

    void OnApplicationPause(bool paused)
    {
        // Refreshes the TimeUtil fields before the pause or resume handling below runs.
        Update();

        if (paused)
        {
            VoiceMgr.Instance.PlayRecordStop();

            UICamera.ReleaseTouch();

            UpdateBattleZonePause();

            PauseTime = TimeUtil.GetCurrentDateTime();
        }
        else
        {            
            // Seconds since the recorded pause. For example, 700 seconds away reaches the 600
            // limit and asks to return to the title screen, while 300 seconds away goes to the
            // reconnect check.
            var pauseTime = TimeUtil.GetCurrentDateTime().Subtract(PauseTime).TotalSeconds;
            if (pauseTime >= 600d)
            {
                GameManager.Instance.ConfirmReturnToTitleWithMessage(M2Util.OutputString(M2StrID.RETURN_TO_MAIN_REASON_PAUSE_LONG_TIME, StringType.UI));
            }
            else
            {                
                // A reconnect is sent only when server data exists and the battle page is current.
                if (User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
                {
                    var server = GGameServer.Instance;
                    var pkt = new M2Share.Packet.CGPacket.CGReconnectPacket();
                    pkt.Key = User.Instance.Key;
                    pkt.MachineId = SDKBinderManager.Instance.LastId;
                    pkt.ReconnectOtp = User.Instance.ReconnectOtp;
                    pkt.UserId = (long)User.Instance.Id;
                    pkt.PcId = Player.Instance.PcDbId;
                    pkt.DevelopmentVersion = 211;
                    
                    server.Send(pkt, null, null, null, -1, true);
                }
            }
        }

        SDKBinderManager.Instance.Pause(paused);
        OptionData.Instance.OnApplicationPause(paused);
    }

    void UpdateBattleZonePause()
    {
        // Opens the battle option page only on the battle page, outside tutorial mode and cut
        // scenes, before a result packet is sent, and only if that page is not already stacked.
        var kind = M2.UI.GetCurrentPageKind();

        if (kind != UIPageKind.Page_BattleZone_Battle)
            return;

        if (LevelController.Instance.IsTutorialMode)
            return;

        if (CutSceneMgr.Instance.IsShowCutScene)
            return;
        
        if (GBattleZoneHelper.SentResultPacket)
            return;

        if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Option))
            return;

        M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_Option);
    }
}
