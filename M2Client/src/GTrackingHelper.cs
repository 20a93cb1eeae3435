/*
 * Forwards tracking events to the current SDK binder. The plain form passes the enum and an
 * optional subtype through, while the extended form builds the event name string itself before
 * sending it with a value.
 */
using UnityEngine;

/// <summary>
/// Defines the <see cref="GTrackingHelper" />
/// </summary>
public static class GTrackingHelper
{
    #region 열거형

    public enum TrackingType
    {
        #region 열거형 값

        CDN_START_DOWNLOAD,
        CDN_END_DOWNLOAD,
        CDN_START_DECOMPRES,
        CDN_END_DECOMPRES,

        CINEMATIC_START,
        CINEMATIC_SKIP,
        CINEMATIC_END,

        TOWN_LEVEL,

        TUTORIAL_START,
        TUTORIAL_SKIP,
        TUTORIAL_END,

        STAGE_START,
        STAGE_CLEAR,
        STAGE_DEFEAT,

        CREATE_CHARACTER

        #endregion 열거형 값
    }

    #endregion 열거형

    #region 메서드

    public static void SendTrcking(TrackingType type, string extype = null)
    {
        SDKBinderManager.Instance.CurrentBinder.SendTracking(type, extype);
    }

    public static void SendTrckingEX(TrackingType type, string value)
    {
        // Passes a null subtype, so the event name becomes the bare enum name.
        SendTrckingEX(type, null, value);
    }

    public static void SendTrckingEX(TrackingType type, string extype, string value)
    {
        string eventName = string.Empty;
        // STAGE_CLEAR with subtype "3" becomes "STAGE_CLEAR-3"; any subtype that this check
        // accepts leaves just "STAGE_CLEAR".
        if (StringExt.IsNullOrEmtpyOrZero(extype))
            eventName = type.ToString();
        else
            eventName = string.Format("{0}-{1}", type, extype);

        SDKBinderManager.Instance.CurrentBinder.SendTrackingEX(eventName, value);
    }

    #endregion 메서드
}
