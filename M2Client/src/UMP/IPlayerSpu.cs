namespace UMP
{
    using System;
    using Wrappers;

    /// <summary>
    /// Player sub-title capabilities
    /// </summary>
    internal interface IPlayerSpu
    {
        /// <summary>
        /// Gets the sub title descriptions of playing media.
        /// </summary>
        MediaTrackInfo[] SpuTracks { get; }

        /// <summary>
        /// Gets or sets the sub title track of playing media.
        /// </summary>
        MediaTrackInfo SpuTrack { get; set; }

        /// <summary>
        /// Sets the sub-title file of media.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True if successful, otherwise false (file might be corrupt or invalid).</returns>
        bool SetSubtitleFile(Uri path);
    }
}
