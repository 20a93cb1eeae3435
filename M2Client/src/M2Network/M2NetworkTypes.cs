/*
 * Network connection options, packet processing states, async connect results, and fixed build
 * flags, timeouts, retry counts, pool sizes and per-server receive buffer sizes.
 */
namespace M2Network
{
    public enum ConnectMethod
    {
        Ip,
        Url
    }

    public enum ConnectSequence
    {
        CONNECT_BY_DETERMINED_ADDRESS,
        CONNECT_RECONNECT,
        UNKNOWN
    }

    /// <summary>
    /// Network build flags, timeouts and buffer sizes
    /// </summary>
    public static class NetworkDefine
    {
        /// <summary>
        /// These are const, so C# inlines their values into the code that uses them, and branches
        /// on these flags are fixed at build time.
        /// </summary>
        public const bool BUILDFLAG_LOAD_BALANCING = true;
        public const bool BUILDFLAG_USING_SERVER_CONFIG = true;
        public const int CONNECT_TIMEOUT_SEC = 4;
        public const int CONNECT_RETRY_COUNT = 5;
        public const int KEEP_ALIVE_TIME = 120000;
        public const int KEEP_ALIVE_INTERVAL = 60000;
        public const int BUFFER_POOL_INIT_COUNT = 32;
        public const int BUFFER_POOL_EXPAND_COUNT = 4;
        public const int SESSION_ASYNC_EVENT_ARG_POOL_INIT_COUNT = 16;
        public const int SESSION_ASYNC_EVENT_ARG_POOL_EXPAND_COUNT = 4;
        /// <summary>
        /// Receive buffer sizes are powers of two: 16384 is 16 KiB, 1048576 is 1 MiB and 2097152 is
        /// 2 MiB, with game and battle sessions sharing the largest.
        /// </summary>
        public const int LOBBY_SERVER_SESSION_RECV_BUFFER_SIZE = 16384;
        public const int GAME_SERVER_SESSION_RECV_BUFFER_SIZE = 2097152;
        public const int CHAT_SERVER_SESSION_RECV_BUFFER_SIZE = 1048576;
        public const int BATTLE_SERVER_SESSION_RECV_BUFFER_SIZE = 2097152;
    }

    public enum PacketProcessState
    {
        SendWait,
        SendCall,
        Sent,
        ProcessWait,
        Completed
    }

    public enum TryAsyncConnectResult
    {
        SUCCESS,
        ALREADY_CONNECTING,
        ALREADY_CONNECTED
    }
}
