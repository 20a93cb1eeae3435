namespace UMP
{
    /// <summary>
    /// Listen for player's path preparation
    /// </summary>
    public interface IPathPreparedListener
    {
        /// <summary>
        /// Triggers when player's path preparation started or ended.
        /// </summary>
        /// <param name="path">Media path</param>
        /// <param name="isPreparing">Is preparing</param>
        void OnPathPrepared(string path, bool isPreparing);
    }

    /// <summary>
    /// Listen to player when it is opening the media
    /// </summary>
    public interface IPlayerOpeningListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Opening (UMP.PlayerState.Opening).
        /// Good time to bind and initialize a new instance of player for clean states and make sure that
        /// all previous subscriptions are released.
        /// </summary>
        void OnPlayerOpening();
    }

    /// <summary>
    /// Listen to player when it is buffering the text/audio/video
    /// </summary>
    public interface IPlayerBufferingListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Buffering (UMP.PlayerState.Buffering).
        /// </summary>
        /// <param name="percentage">Buffering information</param>
        void OnPlayerBuffering(float percentage);
    }

    /// <summary>
    /// Listen to player when the media finished correctly and playback was successful.
    /// </summary>
    public interface IPlayerPreparedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Prepared (UMP.PlayerState.Prepared).
        /// Good time to start playing the media.
        /// </summary>
        /// <param name="videoTexture">Video texture. If null, media is audio (only)</param>
        void OnPlayerPrepared(UnityEngine.Texture2D videoTexture);
    }

    /// <summary>
    /// Listen to player when it occurred an error and stopped.
    /// </summary>
    public interface IPlayerEncounteredErrorListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, EncounteredError (UMP.PlayerState.EncounteredError).
        /// Good time to produce an error message and notify user that the media is invalid or corrupt.
        /// </summary>
        void OnPlayerEncounteredError();
    }

    /// <summary>
    /// Listen to player when it reaches to the end of media.
    /// </summary>
    public interface IPlayerEndReachedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, EndReached (UMP.PlayerState.EndReached).
        /// Release and dispose the player after dispatching this event.
        /// </summary>
        void OnPlayerEndReached();
    }

    /// <summary>
    /// Listen to player when it is stopped by 'Stop' command.
    /// </summary>
    public interface IPlayerStoppedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Stopped (UMP.PlayerState.Stopped).
        /// Release and dispose the player after dispatching this event.
        /// </summary>
        void OnPlayerStopped();
    }

    /// <summary>
    /// Listen to player when it is paused by 'Pause' command.
    /// </summary>
    public interface IPlayerPausedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Paused (UMP.PlayerState.Paused).
        /// </summary>
        void OnPlayerPaused();
    }

    /// <summary>
    /// Listen to player when it is playing (continue to play after pause).
    /// </summary>
    public interface IPlayerPlayingListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, Playing (UMP.PlayerState.Playing).
        /// </summary>
        void OnPlayerPlaying();
    }

    /// <summary>
    /// Listen to player when it is played correctly (after 'Stop' or 'Pause' command), its time may also change.
    /// </summary>
    public interface IPlayerTimeChangedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, TimeChanged (UMP.PlayerState.TimeChanged).
        /// </summary>
        /// <param name="time">
        /// The time information.
        /// Current time of playing media based in milliseconds (total time in milliseconds).
        /// </param>
        void OnPlayerTimeChanged(long time);
    }

    /// <summary>
    /// Listen to player when it is played correctly (after 'Stop' or 'Pause' command), its position may also change.
    /// </summary>
    public interface IPlayerPositionChangedListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, PositionChanged (UMP.PlayerState.PositionChanged).
        /// </summary>
        /// <param name="position">
        /// The position information.
        /// Current time of playing media based in percentage (0..1, 0.5 = 50%, 0.25 = 25%).
        /// </param>
        void OnPlayerPositionChanged(float position);
    }

    /// <summary>
    /// Listen to player when a snapshot is taken.
    /// </summary>
    public interface IPlayerSnapshotTakenListener
    {
        /// <summary>
        /// Triggers when the player occurred an change, SnapshotTaken (UMP.PlayerState.SnapshotTaken).
        /// </summary>
        /// <param name="path">The path information.</param>
        void OnPlayerSnapshotTaken(string path);
    }
}
