namespace UMP
{
    using Wrappers;

    /// <summary>
    /// Player audio capabilities
    /// </summary>
    internal interface IPlayerAudio
    {
        /// <summary>
        /// Gets the audio tracks.
        /// </summary>
        MediaTrackInfo[] AudioTracks { get; }

        /// <summary>
        /// Gets or sets the audio track.
        /// </summary>
        MediaTrackInfo AudioTrack { get; set; }
    }
}
