/*
 * Enums for play direction and for enabling or disabling an object around playing.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// The values are signed, so casting gives -1, 0 or 1.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }

    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState
    }
}
