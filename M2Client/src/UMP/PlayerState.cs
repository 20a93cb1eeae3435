namespace UMP
{
    using System.Diagnostics;
    using Wrappers;
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// A player state is the current state of a IPlayer object.
    /// </summary>
    public enum PlayerState
    {
        /// <summary>
        /// Default state of player, Stopped or Empty
        /// </summary>
        Empty,

        /// <summary>
        /// Player is processing the media (first stage)
        /// </summary>
        Opening,

        /// <summary>
        /// Player is processing the media (second stage)
        /// </summary>
        Buffering,

        /// <summary>
        /// Player is prepared
        /// </summary>
        Prepared,

        /// <summary>
        /// Player is playing media
        /// </summary>
        Playing,

        /// <summary>
        /// Player is paused
        /// </summary>
        Paused,

        /// <summary>
        /// Player is stopped
        /// </summary>
        Stopped,

        /// <summary>
        /// Player has reached to the end of media (VLC.MediaState.Ended)
        /// </summary>
        EndReached,

        /// <summary>
        /// Player has encountered an error while processing media
        /// </summary>
        EncounteredError,

        /// <summary>
        /// Player changed a time and has play/pause operation
        /// </summary>
        TimeChanged,

        /// <summary>
        /// Player changed a position and has play/pause operation
        /// </summary>
        PositionChanged,

        /// <summary>
        /// Player occurred a snapshot
        /// </summary>
        SnapshotTaken
    }
}
