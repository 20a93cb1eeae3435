namespace UMP
{
    using UnityEngine;

    /// <summary>
    /// Player log message interface
    /// </summary>
    public interface ILogMessageListener
    {
        /// <summary>
        /// Triggers when manager or player logs a message
        /// </summary>
        /// <param name="message">Log message</param>
        void OnLogMassage(PlayerManagerLogs.PlayerLog message);
    }

    /// <summary>
    /// Player log information
    /// </summary>
    public enum LogDetail
    {
        /// <summary>
        /// Disable logging
        /// </summary>
        Disable,

        /// <summary>
        /// Log debug information
        /// </summary>
        Debug,

        /// <summary>
        /// Log errors
        /// </summary>
        Error,

        /// <summary>
        /// Log warnings
        /// </summary>
        Warning
    }
}
