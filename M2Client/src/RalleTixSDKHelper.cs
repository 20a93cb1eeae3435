/*
 * Maps client tracking events and user data submit reasons to the event names and type strings an
 * external SDK expects. Event names come from a fixed map and are filtered by town level or
 * tutorial step before being formatted.
 */
using System.Collections.Generic;
public static class RalleTixSDKHelper
{
    /// <summary>
    /// Base names per tracking type; a type missing here makes GetStatisticsEvent return null.
    /// </summary>
    private static Dictionary<GTrackingHelper.TrackingType, string> mTrackingMap = new Dictionary<GTrackingHelper.TrackingType, string>()
            {
                { GTrackingHelper.TrackingType.CREATE_CHARACTER, "Create_role" },
                { GTrackingHelper.TrackingType.TUTORIAL_START, "Tutorial_begin" },
                { GTrackingHelper.TrackingType.TUTORIAL_SKIP, "Tutorial_skip" },
                { GTrackingHelper.TrackingType.TUTORIAL_END, "Tutorial_complete" },
                { GTrackingHelper.TrackingType.TOWN_LEVEL, "Level" }
            };

    /// <summary>
    /// 주어진 이벤트를 Statistics 로 바쳐줄 스트링을 리턴.
    /// </summary>
    public static string GetStatisticsEvent(GTrackingHelper.TrackingType type, string ext = null)
    {
        if (!mTrackingMap.ContainsKey(type))
            return null;
        string eventName = string.Empty;
        switch (type)
        {
            case GTrackingHelper.TrackingType.TOWN_LEVEL:
                var townLevel = (int)Player.Instance.TownLevel;
                switch (townLevel)
                {
                    case 3:
                    case 5:
                    case 7:
                    case 10:
                    case 20:
                        // Only these town levels report, with a two-digit suffix: level 5 gives
                        // Level05 and level 20 gives Level20.
                        eventName = string.Format("{0}{1:D2}", mTrackingMap[type], townLevel);
                        break;
                }
                break;
            case GTrackingHelper.TrackingType.TUTORIAL_START:
                // Tutorial events fire only when ext equals the configured step value for that
                // stage.
                if (M2SharedConfig.Instance.TUTORIAL_BEGIN == ext)
                    eventName = mTrackingMap[type];
                break;
            case GTrackingHelper.TrackingType.TUTORIAL_SKIP:
                if (M2SharedConfig.Instance.TUTORIAL_SKIP == ext)
                    eventName = mTrackingMap[type];
                break;
            case GTrackingHelper.TrackingType.TUTORIAL_END:
                if (M2SharedConfig.Instance.TUTORIAL_COMPLETE == ext)
                    eventName = mTrackingMap[type];
                break;
            default:
                // Other mapped types, such as CREATE_CHARACTER, use the base name as it is.
                eventName = mTrackingMap[type];
                break;
        }
        // An empty name, from an unreported town level or an unmatched tutorial step, returns
        // null.
        if (StringExt.IsNullOrEmtpyOrZero(eventName))
            return null;
        // Writes the name twice and then 1, e.g. Create_role,Create_role,1.
        return string.Format("{0},{1},1", eventName, eventName);
    }
    /// <summary>
    /// 주어진 SubmitUserData를 SdkKR에 타입으로 변환
    /// </summary>
    public static string GetDataSubmitType(SubmitUserDataReason reason)
    {
        // Reasons other than CREATE_PC and SELECT_PC return an empty string.
        string type = string.Empty;
        switch (reason)
        {
            case SubmitUserDataReason.CREATE_PC:
                type = "createRole";
                break;
            case SubmitUserDataReason.SELECT_PC:
                type = "enterServer";
                break;
        }
        return type;
    }
}
