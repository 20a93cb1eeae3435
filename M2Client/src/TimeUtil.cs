/*
 * Tracks server time on the client and derives reset deadlines from it. SetStandardServerTime
 * pairs a server timestamp with the device's UTC clock. GetCurrentDateTime then advances that
 * timestamp by the device time elapsed since. Each new sync first compares the new time with the
 * daily and weekly reset points computed from the previous sync, and sends reset packets for any
 * crossed. Local times are UTC shifted by mGMT hours. A keep-alive deadline five minutes ahead is
 * pushed forward on each sync and by CheckKeepAlive.
 */
using UnityEngine;
using System;

public static class TimeUtil
{
    public static float DeltaTime { get; set; }
    public static float RealtimeSinceStartUp { get; set; }
    public static float TimeSinceStart { get; set; }
    public static float FrameCount { get; set; }

    public static void SetStandardServerTime(DateTime time, bool initialize = false)
    {
        mIsInit = true;

        // The delay is drawn once, at the first sync, somewhere from 1500 to 4999 ms. It then
        // stays fixed and shifts every reset time this class reports.
        if(mAddDailyResetDelayMillisecond < 1500)
        {
            mAddDailyResetDelayMillisecond = UnityEngine.Random.Range(1500, 5000);
        }

        mClientStandardTime = DateTime.UtcNow;

        bool sendProcess1 = false;
        bool sendProcess2 = false;
        bool sendProcess3 = false;

        // Skipped on initialization, so the first sync never triggers reset packets against an
        // unset previous time.
        if (initialize == false)
        {
            sendProcess1 = CheckResetTime03Hour(time);
            sendProcess2 = CheckResetTime00Hour(time);
            sendProcess3 = CheckResetTimeFactionQuest(time);
        }

        // Must come after the checks above, which measure the next reset from the previous server
        // time. Assigning it first would compare the new time with its own next reset and never
        // detect a crossing.
        mServerStandardTime = time;

        if (sendProcess1)
        {
            GameManager.Instance.SendDailyResetPacket03Hour();
        }

        if (sendProcess2)
        {
            GameManager.Instance.SendDailyResetPacket00Hour();
        }

        if (sendProcess3)
        {
            GameManager.Instance.SendFactionQuestResetPacket();
        }

        // A successful sync pushes the keep-alive deadline back five minutes.
        UpdateKeepAliveTime();
    }

    public static bool CheckResetTime03Hour(DateTime utcTime)
    {
        return GetNextResetTime03HourUtc(mServerStandardTime, mAddDailyResetDelayMillisecond) <= utcTime;
    }

    public static bool CheckResetTime00Hour(DateTime utcTime)
    {
        return GetNextResetTime00HourUtc(mServerStandardTime, mAddDailyResetDelayMillisecond) <= utcTime;
    }

    public static bool CheckResetTimeFactionQuest(DateTime utcTime)
    {
        var weekDay = M2EnumHelper.ToEnumFast<DayOfWeek>(M2SharedConfig.Instance.QUEST_OUTPOST_GROUP_RESET_DAY, DayOfWeek.Monday);
        // The weekly faction reset is fixed at 03:00 local, plus the random delay, on the
        // configured weekday.
        var resetHour = 3;

        return GetNextTimeByDayOfWeekAnsHour(mServerStandardTime, weekDay, resetHour, mAddDailyResetDelayMillisecond) <= utcTime;
    }

    public static void SetServerGMT(int gmt)
    {
        mGMT = gmt;
    }

    public static DateTime GetCurrentDateTime()
    {
        // Before any sync both stored times are default, so this reduces to the device's current
        // UTC time.
        return mServerStandardTime + DateTime.UtcNow.Subtract(mClientStandardTime);
    }

    public static DateTime GetCurrentDateTimeGMT9()
    {
        if (mIsInit)
        {
            // Uses a fixed +9 hours regardless of mGMT. Before the first sync it falls back to the
            // device's local clock.
            DateTime localTime = mServerStandardTime.AddHours(9);
            TimeSpan timeDiff = DateTime.UtcNow.Subtract(mClientStandardTime);
            return localTime + timeDiff;
        }

        return DateTime.Now;
    }

    public static DateTime GetCurrentServerLocalDateTime()
    {
        return GetCurrentDateTime().AddHours(mGMT);
    }

    public static TimeSpan GetDiffRemainLocalTime(DateTime time)
    {
        var now = GetCurrentServerLocalDateTime();
        var subTime = time.Subtract(now);
        // Past times clamp to zero, so the remaining time is never negative.
        if (subTime < TimeSpan.Zero)
            subTime = TimeSpan.Zero;

        return subTime;
    }

    public static TimeSpan GetDiffRemainTime(DateTime time)
    {
        var now = GetCurrentDateTime();
        var subTime = time.Subtract(now);
        if (subTime < TimeSpan.Zero)
            subTime = TimeSpan.Zero;

        return subTime;
    }

    public static TimeSpan GetDiffPastTime(DateTime time)
    {
        var now = GetCurrentDateTime();
        var subTime = now.Subtract(time);
        if (subTime < TimeSpan.Zero)
            subTime = TimeSpan.Zero;

        return subTime;
    }

    public static TimeSpan GetDiffPastLocalTime(DateTime time)
    {
        var now = GetCurrentServerLocalDateTime();
        var subTime = now.Subtract(time);
        if (subTime < TimeSpan.Zero)
            subTime = TimeSpan.Zero;

        return subTime;
    }

    public static DateTime ConvertServerLocalTimeToUtc(DateTime serverLocalTime)
    {
        return serverLocalTime.AddHours(-mGMT);
    }

    public static DateTime ConvertUtcToServerLocalTime(DateTime utcTime)
    {
        return utcTime.AddHours(mGMT);
    }

    public static DateTime GetNextResetTime03HourUtc(DateTime standardTime, int milliseconds = 0)
    {
        return TimeUtil.GetNextResetTimeByResetHourUtc(standardTime, 3, milliseconds);
    }

    public static DateTime GetNextResetTime00HourUtc(DateTime standardTime, int milliseconds = 0)
    {
        return TimeUtil.GetNextResetTimeByResetHourUtc(standardTime, 0, milliseconds);
    }

    private static DateTime GetNextResetTimeByResetHourUtc(DateTime standardTime, int resetHour, int resetMilliseconds)
    {
        // The reset hour is a local-time hour, so the calculation runs in server local time and
        // converts back. With mGMT 9, a standard time of 20:00 UTC is 05:00 local the next day.
        // Its 03:00:02 reset (2000 ms delay) has passed, so the result is 03:00:02 local a day
        // later, returned as 18:00:02 UTC.
        standardTime = standardTime.AddHours(mGMT);//표준시간을 지역시간으로 바꾼후 계산한다
        DateTime resetTime;
        DateTime resetCandidate = new DateTime(standardTime.Year, standardTime.Month, standardTime.Day, resetHour, 0, 0);
        resetTime = resetCandidate.AddMilliseconds(resetMilliseconds);//설정값

        if (resetTime < standardTime)//은행지기의 리셋시간을 지났으면, 다음날 리셋시간으로 설정
        {
            return resetTime.AddDays(1).AddHours(-mGMT);//날자를 1일 증가하고 다시 표준시간으로 바꾼뒤 리턴
        }


        return resetTime.AddHours(-mGMT);//표준시간으로 바꾼뒤 리턴
    }

    private static DateTime GetNextTimeByDayOfWeekAnsHour(DateTime standardTime, DayOfWeek week, int resetHour, int resetMilliseconds)
    {
        standardTime = standardTime.AddHours(mGMT);//표준시간을 지역시간으로 바꾼후 계산한다
        // Steps forward up to six days to the target weekday, starting from today in local time.
        DateTime dateCandidate = new DateTime(standardTime.Year, standardTime.Month, standardTime.Day);
        while (dateCandidate.DayOfWeek != week) dateCandidate = dateCandidate.AddDays(1);//기준요일에 맞춰줌

        DateTime resetCandidate = new DateTime(dateCandidate.Year, dateCandidate.Month, dateCandidate.Day, resetHour, 0, 0);
        DateTime resetTime = resetCandidate.AddMilliseconds(resetMilliseconds);//설정값

        // Only possible when today is the target weekday and its reset moment has passed. Then the
        // next one is a week later.
        if (resetTime < standardTime)//은행지기의 리셋시간을 지났으면, 다음 기준요일의 리셋시간으로 설정
        {
            return resetTime.AddDays(7).AddHours(-mGMT);//날자를 7일 증가하고 다시 표준시간으로 바꾼뒤 리턴
        }

        return resetTime.AddHours(-mGMT);//표준시간으로 바꾼뒤 리턴
    }

    public static DateTime GetCurrentDayResetTime(DateTime standardTime, int resetHour)
    {
        int addDay = 0;
        // Hour 24 or 0 means midnight at the end of the given day, so the result is the next day
        // at 00:00. Other hours fall on the same calendar day. The time of day of standardTime is
        // ignored and no mGMT shift is applied.
        if (resetHour == 24 || resetHour == 0)
        {
            resetHour = 0;
            addDay = 1; // 내일 00시로 계산
        }

        DateTime resetCandidate = new DateTime(standardTime.Year, standardTime.Month, standardTime.Day, resetHour, 0, 0);
        return resetCandidate.AddDays(addDay);
    }

    public static long ToUnixTimestamp(this DateTime time)
    {
        // Seconds since the Unix epoch. The DateTime kind is not checked, so the input is treated
        // as UTC, and fractional seconds are truncated by the cast.
        return (long)time.Subtract(new System.DateTime(1970, 1, 1)).TotalSeconds;
    }

    public static void SendTimeSyncPacket()
    {
        M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket req = new M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket();
        M2Network.GGameServer.Instance.Send(req);
    }

    public static void CheckKeepAlive()
    {
        DateTime now = GetCurrentDateTime();

        // Compared against the server-based clock, so device clock changes after a sync do not
        // skew the check by themselves.
        if(now > mNextSendKeepAlivePacket)
        {
            // The deadline is moved before sending, so calls within the next five minutes do not
            // send again.
            UpdateKeepAliveTime();

            var req = new M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket();
            M2Network.GGameServer.Instance.Send(req);
        }
    }

    public static void UpdateKeepAliveTime()
    {
        mNextSendKeepAlivePacket = GetCurrentDateTime().AddMinutes(5);
    }

    public static int GetMonthDifference(DateTime lhs, DateTime rhs)
    {
        // Counts calendar month boundaries and ignores days. For example, January of one year
        // against December of the previous one gives 1 - 12 + 12 = 1.
        return lhs.Month - rhs.Month + (lhs.Year - rhs.Year) * 12;
    }

    /// <summary>
    /// Hours added to UTC to get server local time. It is 9 until SetServerGMT is called.
    /// </summary>
    private static int mGMT = 9;
    private static int mAddDailyResetDelayMillisecond = 0;

    private static bool mIsInit = false;
    private static DateTime mClientStandardTime;
    private static DateTime mServerStandardTime;

    private static DateTime mNextSendKeepAlivePacket;
}
