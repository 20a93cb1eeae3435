/*
 * Timer set up by SetTimer from a BasePlayer and refreshed by UpdateTimer.
 */
using System;

public interface ISkyIsleTimer
{
    DateTime StandardTime { get; }
    int TimeDiffTotalSeconds { get; }

    void SetTimer(BasePlayer playerData);
    void UpdateTimer();
}
