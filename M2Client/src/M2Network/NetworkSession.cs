/*
 * Holds the client's server connections in static registries. Game, battle and chat controllers
 * sit in an array with one slot per ClientConnectServerType, while lobby controllers live in a
 * name-keyed dictionary that also remembers the most recently selected name. PrepareSession must
 * run before GetSession or an Instance accessor, which otherwise return null for the array types
 * and throw for an unknown lobby name. The G*Server classes are typed shortcuts that cast the
 * array slot for their type.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

using System.Linq;

using UnityEngine;

using SytaVia;
using M2Share;
using ProtoBuf;

namespace M2Network
{
    public static class GSessionManager
    {
        /// <summary>
        /// One slot for each name in the enum, indexed by the enum's integer value. This only lines
        /// up when the values run from zero without gaps, as in four names mapped to slots 0 to 3.
        /// </summary>
        private static SessionControllerBase[] mSessionControllerList = new SessionControllerBase[System.Enum.GetNames(typeof(ClientConnectServerType)).Count()];

        /// <summary>
        /// Preparing a type again replaces its controller without disconnecting the previous one.
        /// LOBBY, and any type without a case, throws instead.
        /// </summary>
        public static void PrepareSession(ClientConnectServerType type, object owner)
        {
            switch (type)
            {
            case ClientConnectServerType.LOBBY:
                {
                    throw new Exception("use GLobbyServer.PrepareSession instead.");
                }

            case ClientConnectServerType.GAME:
                {
                    mSessionControllerList[(int)type] = new GameServerSessionController(owner, 6);
                }
                break;

            case ClientConnectServerType.BATTLE:
                {
                    mSessionControllerList[(int)type] = new BattleServerSessionController(owner, ClientConnectServerType.BATTLE, 6);
                }
                break;

            case ClientConnectServerType.CHAT:
                {
                    mSessionControllerList[(int)type] = new ChatFrontServerSessionController(owner, ClientConnectServerType.CHAT, 4);
                }
                break;

            default:
                {
                    throw new Exception(string.Format("tried create not supporting server type : {0}", type.ToString()));
                }
            }
        }

        /// <summary>
        /// Returns null for a type that has not been prepared.
        /// </summary>
        public static SessionControllerBase GetSession(ClientConnectServerType type)
        {
            if( type == ClientConnectServerType.LOBBY )
                throw new Exception("use GLobbyServer.GetSession instead.");

            return mSessionControllerList[(int)type];
        }
    }


    public static class GLobbyServer
    {
        /// <summary>
        /// An empty key counts as no last session, because HasSession rejects null or empty names.
        /// </summary>
        private static string mLastConnectSessionKey = "";

        private static Dictionary<string, LobbyServerSessionController> mLobbyServerSessionControllerDic = new Dictionary<string, LobbyServerSessionController>();

        public static void PrepareSession(string appendName, object owner)
        {
            // Reusing a name overwrites the previous controller in the dictionary.
            mLobbyServerSessionControllerDic[appendName] = new LobbyServerSessionController(owner);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unknown name, so call
        /// HasSession first when unsure.
        /// </summary>
        public static LobbyServerSessionController GetSession(string appendName)
        {
            return mLobbyServerSessionControllerDic[appendName];
        }

        public static LobbyServerSessionController GetLastSession()
        {
            if (HasSession(mLastConnectSessionKey) == false)
            {
                return null;
            }

            return mLobbyServerSessionControllerDic[mLastConnectSessionKey];
        }

        /// <summary>
        /// The name is not checked here; GetLastSession returns null later if it was never
        /// prepared.
        /// </summary>
        public static void SetLastSession(string appendName)
        {
            mLastConnectSessionKey = appendName;
        }

        public static bool HasSession(string appendName)
        {
            if (string.IsNullOrEmpty(appendName))
            {
                return false;
            }

            return mLobbyServerSessionControllerDic.ContainsKey(appendName);
        }
        /// <summary>
        /// Callbacks are cleared before each disconnect so that no registered handler is notified.
        /// Disconnecting with false requests no reconnect, and the controllers stay in the
        /// dictionary.
        /// </summary>
        public static void DisconnectAll()
        {
            foreach (var value in mLobbyServerSessionControllerDic)
            {
                value.Value.RemoveAllConnectNotify();
                value.Value.RemoveAllDisconnectNotify();
                value.Value.Disconnect(false);
            }
        }
    }


    public static class GGameServer
    {
        /// <summary>
        /// Null when GAME is not prepared or its slot holds a controller of another class, because
        /// the as cast fails.
        /// </summary>
        public static GameServerSessionController Instance
        {
            get
            {
                return GSessionManager.GetSession(ClientConnectServerType.GAME) as GameServerSessionController;
            }
        }
    }


    public static class GBattleServer
    {
        public static string AuthKey;

        #region battleserver address
        static public string BattleServerAdress;

        public static int BattleServerPort;

        public static BattleServerSessionController Instance
        {
            get
            {
                return GSessionManager.GetSession(ClientConnectServerType.BATTLE) as BattleServerSessionController;
            }
        }
        #endregion
    }


    public static class GFrontServer
    {
        public static ChatFrontServerSessionController Instance
        {
            get
            {
                return GSessionManager.GetSession(ClientConnectServerType.CHAT) as ChatFrontServerSessionController;
            }
        }
    }
}
