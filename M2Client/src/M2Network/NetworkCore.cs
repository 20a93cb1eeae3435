/*
 * Wraps one network session per server connection, creating it lazily on the first Connect and
 * reporting its state (connected, connecting, port, IP) with safe defaults before it exists.
 * Subclasses raise connect and disconnect events through NotifyConnect and NotifyDisconnect, which
 * invoke whatever delegates callers have set or added. The generic controller adds dispatch of
 * received packets by integer id through a handler map that derived classes fill in
 * InitPacketHandler. Send and InitPacketHandler do nothing here, so a concrete controller has to
 * override them.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;


using SytaVia;
using M2Share;
using M2Memory;
using M2Security;

namespace M2Network
{
    public class SessionControllerBase
    {
        #region protected field
        /// <summary>
        /// Owner supplied at construction and kept as a plain object.
        /// </summary>
        protected object mOwner = null;  // session이 owner

        protected Session mSession = null;  // 세션 클래스
        
        /// <summary>
        /// Reset to zero by ClearConnectFailCount; that is the only place it is written in this
        /// code.
        /// </summary>
        protected int mConnectFailCount;  // 연결 실패 횟수
        #endregion

        #region public field
        public ConnectArg ConnectResultArg = null;  // 연결 시도에 대한 결과 인자.
        #endregion

        #region private field
        /// <summary>
        /// Multicast delegate: Set replaces every handler, Add and Remove combine or detach a
        /// single one, and RemoveAll clears it to null.
        /// </summary>
        private Action<SessionControllerBase> mDisconnectNotify = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Always throws, so a controller can only be built through the protected constructor that
        /// supplies the peer type and owner.
        /// </summary>
        public SessionControllerBase()
        {
            throw new ApplicationException("operation not supported.");
        }

        protected SessionControllerBase(ClientConnectServerType peerType
                                       ,object owner)
        {
            PeerType = peerType;

            mOwner = owner;
        }
        #endregion

        #region function

        /// <summary>
        /// The session is created on the first call and reused afterwards, so a later Connect only
        /// replaces its method, destination and port before connecting again.
        /// </summary>
        public TryAsyncConnectResult Connect(ConnectMethod method, string dest, int port, ConnectArg connectArg = null)
        {
            if (mSession == null)
                mSession = new Session(this);

            mSession.SetConnectInfo(method, dest, port);

            return mSession.Connect(connectArg, false);
        }

        public virtual void Init()
        {
        }

        public virtual void Tick()
        {
        }

        public ClientConnectServerType PeerType { get; private set; }

        protected bool mInitialized { get; set; }

        protected void ClearConnectFailCount()
        {
            mConnectFailCount = 0;
        }
        #endregion

        #region virtual function
        public virtual void SignalTcpState(SocketAsyncOperation operation, object source = null)
        {
        }
        #endregion

        #region property
        public bool Reconnecting { get; set; }
        /// <summary>
        /// False until the first Connect has created a session; Connecting behaves the same way.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (mSession == null) return false;
                return mSession.Connected;
            }
        }
        public bool Connecting
        {
            get
            {
                if (mSession == null) return false;
                return mSession.Connecting;
            }
        }
        /// <summary>
        /// Reports 0 while no session exists.
        /// </summary>
        public short Port
        {
            get
            {
                if (mSession == null) return 0;

                return mSession.GetPort();
            }
        }
        
        public int MaxPacketSize {get; protected set;}
        #endregion

        /// <summary>
        /// Returns the text "Not Connected" in three cases: there is no session, the session is not
        /// connected, or the session reports an empty address.
        /// </summary>
        public string GetIpAddress()
        {
            string ret = "Not Connected";
            
            if (mSession == null) return ret;

            if (mSession.Connected == false) return ret;

            string ip = mSession.GetIpAddress();

            if (ip == string.Empty)
                return ret;

            return ip;
        }

        #region disconnect event
        /// <summary>
        /// Passes this controller to every registered handler, and does nothing when none are
        /// registered.
        /// </summary>
        protected void NotifyDisconnect()
        {
            if (mDisconnectNotify != null)
                mDisconnectNotify(this);
        }

        public void SetDisconnectNotify(Action<SessionControllerBase> action)
        {
            mDisconnectNotify = action;
        }
        
        public void AddDisconnectNotify(Action<SessionControllerBase> action)
        {
            // Adding the same action twice makes it run twice per notification, and one Remove
            // call then detaches only one of the two.
            mDisconnectNotify += action;
        }

        public void RemoveDisconnectNotify(Action<SessionControllerBase> action)
        {
            mDisconnectNotify -= action;
        }

        public void RemoveAllDisconnectNotify()
        {
            mDisconnectNotify = null;
        }
        #endregion

        #region connect event
        /// <summary>
        /// Follows the same set, add and remove pattern as the disconnect delegate, but also passes
        /// whether the connection succeeded.
        /// </summary>
        private Action<SessionControllerBase, bool> mConnectNotify = null;

        protected void NotifyConnect(bool isSuccess)
        {
            if (mConnectNotify != null)
                mConnectNotify(this, isSuccess);
        }

        public void SetConnectNotify(Action<SessionControllerBase, bool> action)
        {
            mConnectNotify = action;
        }

        public void AddConnectNotify(Action<SessionControllerBase, bool> action)
        {
            mConnectNotify += action;
        }

        public void RemoveConnectNotify(Action<SessionControllerBase, bool> action)
        {
            mConnectNotify -= action;
        }

        public void RemoveAllConnectNotify()
        {
            mConnectNotify = null;
        }
        #endregion
    }


    public class SessionController<PacketIdEnumType, BasePacketType> : SessionControllerBase
        where BasePacketType : class
    {
        #region packet handler map
        /// <summary>
        /// Null until a subclass assigns it in InitPacketHandler. HandlePacket reads it with no
        /// null check, so the override must create it.
        /// </summary>
        internal Dictionary<int, Action<BasePacketType>> DefaultPacketHandlerMap = null;
        #endregion
         
        /// <summary>
        /// InitPacketHandler is virtual and called from this base constructor, so an override runs
        /// before the derived constructor body and cannot rely on fields that body sets.
        /// </summary>
        internal SessionController(ClientConnectServerType peerType
                                  ,object owner) : base(peerType, owner)
        {
            if (owner == null)
                throw new ApplicationException("null cannot be placed on session owner.");
 
            InitPacketHandler();
        }

        /// <summary>
        /// Packet ids with no entry are ignored, and ids mapped to a null action are skipped. For
        /// example, a packet with id 7 runs a handler only when the map holds key 7 with a non-null
        /// action.
        /// </summary>
        internal void HandlePacket(int packetId, BasePacketType recvedPacket)
        {
            // packet id가 targetmap에 있다면.
            if (DefaultPacketHandlerMap.ContainsKey(packetId))
            {
                Action<BasePacketType> target = DefaultPacketHandlerMap[packetId];

                // predicate target을 실행한다.
               if(target != null)
                   target.Invoke(recvedPacket);
            }
        }

        public virtual void Send(BasePacketType packet, Action<RecvedPacketMessage> ansCallback = null, Action sendSuccessCallback = null, Action sendFailCallback = null, int order = -1, bool processImmediately = true, bool _forceSend = false)
        {
        }

        /// <summary>
        /// Acts only when a session exists and reports Connected; otherwise the call does nothing.
        /// The reconnect flag is passed through unchanged.
        /// </summary>
        public void Disconnect(bool reconnect = true)
        {
            if (mSession != null && Connected)
                mSession.Disconnect(reconnect);
        }

        /// <summary>
        /// Does nothing before the first Connect creates the session, so an encryptor set earlier
        /// is lost.
        /// </summary>
        public void SetEncryptor(IEncrypt encryptor, string key)
        {
            if (mSession == null)
                return;

            mSession.SetEncryptor(encryptor, key);
        }

        #region virtual function

        protected virtual void InitPacketHandler()
        {
        }
        #endregion
    }
}
