/*
 * Compile-time float constants for move length, forced-position distance, destination send skip
 * time and distance, and slide duration.
 */
using UnityEngine;

/// <summary>
/// LowLevelSource에서만 사용되는 Define
/// </summary>
public static class M2CharacterNetworkDefine
{
    /// <summary>
    /// Being const, these values are copied into callers at compile time, so changing one needs
    /// every user rebuilt.
    /// </summary>
    public const float EXPECTED_MOVE_LENGTH = 1.575f;
    public const float FORCE_POSITION_DISTANCE = 5f;
    public const float SKIP_SEND_DESTINATION_CHECK_TIME = 0.35f;
    public const float SKIP_SEND_DESTINATION_CHECK_DISTANCE = 0.5f;
    public const float SLIDE_ACTION_DURATION = 0.2f;
}
