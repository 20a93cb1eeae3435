/// <summary>
/// Events that trigger a vibration
/// </summary>
[System.Flags]
public enum VibrateNotify
{
    NONE = 0,
    PVP_MATCHING = 1,
    CONTINUOUS_BATTLE = 2,
    /// <summary>
    /// ALL equals PVP_MATCHING | CONTINUOUS_BATTLE (1 | 2 = 3); widen it when adding a flag.
    /// </summary>
    ALL = 3
}
