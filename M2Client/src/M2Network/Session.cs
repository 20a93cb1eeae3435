/*
 * Owns one TCP connection to a server of the controller's peer type and frames packets over it.
 * Connect starts a thread that begins the socket connect, waits up to four seconds and leaves the
 * ConnectArg in the controller's ConnectResultArg; the controller's tick then calls
 * ConnectCompleted, which reports SignalTcpState(Connect). Send writes a four-byte prefix, holding
 * frame length in the upper 16 bits and packet id below, followed by the serialized and possibly
 * encrypted body. OnRecv collects bytes in a linear buffer, passes each complete frame to
 * SignalTcpState(Receive) before advancing, and re-arms the read. mDisconnected gates Connected
 * and lets only one Disconnect per connection close the socket.
 */
using ProtoBuf.Meta;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SytaVia;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using UnityEngine;
using ClientConnectServerType = SytaVia.ClientConnectServerType;
using M2Security;

namespace M2Network
{
    public class Session
    {
        /// <summary>
        /// True from Connect until ConnectCompleted or OnDisconnect; a non-forced Connect returns
        /// ALREADY_CONNECTING while it is set.
        /// </summary>
        public bool Connecting = false;

        public SessionControllerBase OwnerController { get; set; }

        /// <summary>
        /// 송신 타임아웃 5초
        /// 수신은 Head 정보에 timeout 정보가 있으나
        /// 송신은 지정 하지 못해서 SendTimeOut 으로 타임아웃 지정
        /// </summary>
        public int SendTimeOut = 5000;
        /// <summary>
        /// 1 means disconnected: it starts at 1 so Connected is false before the first Connect,
        /// Connect sets 0 and Disconnect flips it back with a compare-exchange. Accessed through
        /// Interlocked because socket threads and the tick thread share it.
        /// </summary>
        private long mDisconnected = 1L;
        private bool mFirstConnect = true;

        /// <summary>
        /// serializer. Protobuf-net Library가 바라보는 실제 Serializer 타입. PeerType에 따라서 교체됨.
        /// </summary>
        internal TypeModel Serializer;

        /// <summary>
        /// 패킷 암호화 사용 유무
        /// </summary>
        internal bool UseEncipherment;
        /// <summary>
        /// Encryptor. 서버측에 디코딩 알고리즘이 동일하게 존재해야 함.
        /// </summary>
        public IEncrypt Encryptor { get; internal set; }

        private TcpClient mTcpClient;
        /// <summary>
        /// Bytes land at TailIndex, complete frames are consumed from HeadIndex, and
        /// ResetRecvBuffer slides the unread remainder to the front.
        /// </summary>
        private SocketBuffer mRecvBuffer;
        private string mMyIp = string.Empty;
        private IPAddress mIp;
        private string mHost;
        private int mPort;
        private ConnectMethod mConnectMethod;

        /// <summary>
        /// Set by CallBackMethod so ConnectThreadFunc stops waiting as soon as the connect
        /// finishes.
        /// </summary>
        private ManualResetEvent mTimeOutObject = null;

        /// <summary>
        /// Picks serializer and receive buffer size by peer type: 16 KB for lobby, 2 MB for game
        /// and battle, 1 MB for chat. Game sessions also get an XOR encryptor keyed with
        /// SDKBinderManager.Instance.LastId when PACKET_ENCRYPT is TRUE. Any other peer type
        /// throws.
        /// </summary>
        public Session(SessionControllerBase ownerController)
        {
            OwnerController = ownerController;            
            switch(OwnerController.PeerType)
            {                
                case ClientConnectServerType.Lobby:
                    Serializer = new CLPacketSerializer();
                    mRecvBuffer = new SocketBuffer(1024 * 16);
                    break;
                case ClientConnectServerType.Game:
                    Serializer = new CGPacketSerializer();
                    mRecvBuffer = new SocketBuffer(1024 * 1024 * 2);

                    if (M2SharedConfig.Instance.PACKET_ENCRYPT.CompareTo("TRUE") == 0)
                    {
                        SetEncryptor(new XOREncrypt(), SDKBinderManager.Instance.LastId);
                    }

                    break;
                case ClientConnectServerType.Battle:
                    Serializer = new CBPacketSerializer();
                    mRecvBuffer = new SocketBuffer(1024 * 1024 * 2);
                    break;
                case ClientConnectServerType.Chat:
                    Serializer = new CFPacketSerializer();
                    mRecvBuffer = new SocketBuffer(1024 * 1024 * 1);//채팅 쪽 패킷이 길지 않음
                    break;
                default:
                    throw new ApplicationException(string.Format("packet serializer is not registered on peertype : {0}",OwnerController.PeerType.ToString()));
            }
        }

        /// <summary>
        /// Empty string unless the socket exists and reports connected; otherwise the remote
        /// endpoint in its text form.
        /// </summary>
        public string GetIpAddress()
        {
            if (mTcpClient == null)
            {
                return string.Empty;
            }

            if (mTcpClient.Client == null)
            {
                return string.Empty;
            }

            if (mTcpClient.Client.Connected == false)
            {
                return string.Empty;
            }

            return mTcpClient.Client.RemoteEndPoint.ToString();
        }

        /// <summary>
        /// Ip destinations are parsed at once, so a malformed address throws FormatException here;
        /// Url destinations are stored and resolved on the connect thread. Other methods throw.
        /// </summary>
        public void SetConnectInfo(ConnectMethod method, string dest, int port)
        {
            mConnectMethod = method;
            switch (mConnectMethod)
            {
                case ConnectMethod.Ip:
                    mIp = IPAddress.Parse(dest);
                    break;

                case ConnectMethod.Url:
                    mHost = dest;
                    break;

                default:
                    throw new InvalidOperationException("not supported network destination expression.");
            }
            mPort = port;
        }

        /// <summary>
        /// 암호화기 지정. 서버측에 디코딩 알고리즘이 동일하게 존재해야 함.
        /// </summary>
        /// <param name="encryptor"></param>
        /// <param name="key"></param>
        public void SetEncryptor(IEncrypt encryptor, string key)
        {
            Encryptor = encryptor;
            // A null encryptor returns here, before a key is set or UseEncipherment is turned on.
            if (Encryptor == null)
            {
                return;
            }

            Encryptor.SetEncryptKey(key);
            UseEncipherment = true;
        }

        public void SetSocketOption(bool linger, bool turnOffNagle)
        {
            // ConnectCompleted calls this only when Connected is true, so mTcpClient exists;
            // linger is enabled and Nagle's algorithm turned off when both flags are true.
            mTcpClient.LingerState.Enabled = linger;
            mTcpClient.NoDelay = turnOffNagle;
        }

        /// <summary>
        /// Anything IPAddress.TryParse accepts, IPv4 or IPv6 literal, counts as Ip; everything else
        /// is treated as a host name.
        /// </summary>
        public static ConnectMethod CheckConnectMethod(string ip)
        {
            IPAddress address = null;
            if (IPAddress.TryParse(ip, out address))
            {
                return ConnectMethod.Ip;
            }

            return ConnectMethod.Url;
        }

        /// <summary>
        /// Schedules through SessionOwner a coroutine that waits delaySec real seconds, then calls
        /// a non-forced Connect tagged CONNECT_RECONNECT, which has no effect if a connect is
        /// already running or done.
        /// </summary>
        public void Reconnect(int delaySec = 1)
        {
            SessionOwner.Instance.ReserveAction(() =>
            {
                var connectArg = new ConnectArg { Sequence = ConnectSequence.CONNECT_RECONNECT };
                SessionOwner.Instance.StartCoroutine(DelayConnect(delaySec, connectArg));
            });
        }

        private IEnumerator DelayConnect(float sec, ConnectArg arg = null)
        {
            yield return new WaitForSecondsRealtime(sec);
            Connect(arg, forceConnect: false);
        }

        /// <summary>
        /// Without forceConnect an attempt is refused while one is in progress or the socket is up.
        /// SUCCESS only means the attempt was started; the outcome arrives later through
        /// ConnectCompleted.
        /// </summary>
        public TryAsyncConnectResult Connect(ConnectArg connectArg = null, bool forceConnect = false)
        {
            if (forceConnect == false)
            {
                if (Connecting)
                {
                    return TryAsyncConnectResult.ALREADY_CONNECTING;
                }

                if (Connected)
                {
                    return TryAsyncConnectResult.ALREADY_CONNECTED;
                }
            }

            Connecting = true;

            try
            {
                // Cleared before the thread starts so Connected can turn true once the socket
                // connects and a later Disconnect can win its compare-exchange.
                Interlocked.Exchange(ref mDisconnected, 0L);

                new Thread(new ParameterizedThreadStart(ConnectThreadFunc)).Start(connectArg);
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Connect, e);
            }

            return TryAsyncConnectResult.SUCCESS;
        }

        /// <summary>
        /// Runs on its own thread so the DNS lookup and the connect wait do not block the caller.
        /// Success is not judged here; ConnectCompleted reads Connected later.
        /// </summary>
        private void ConnectThreadFunc(object arg)
        {
            IAsyncResult result = null;
            // Made before the connect starts: its callback, which sets it, can run at once.
            mTimeOutObject = new ManualResetEvent(false);

            switch (mConnectMethod)
            {
                case ConnectMethod.Ip:
                    mTcpClient = new TcpClient();
                    mTcpClient.SendTimeout = SendTimeOut;
                    result = mTcpClient.BeginConnect(mIp, mPort, CallBackMethod, null);
                    break;
                case ConnectMethod.Url:
                    IPAddress[] ipAddresses;
                    try
                    {
                        ipAddresses = Dns.GetHostAddresses(mHost);
                    }
                    catch (Exception)
                    {
                        // An unknown host (no network): left unconnected, which the result reports.
                        break;
                    }
                    // Only the first resolved address is tried, and the client is built for that
                    // address's family, so an IPv6 first address gets an IPv6 socket.
                    AddressFamily family = ipAddresses[0].AddressFamily;
                    if (family == AddressFamily.InterNetworkV6)
                    {
                        mIp = IPAddress.IPv6Any;
                    }
                    else
                    {
                        mIp = IPAddress.Any;
                    }

                    mTcpClient = new TcpClient(family);
                    mTcpClient.SendTimeout = SendTimeOut;
                    result = mTcpClient.BeginConnect(ipAddresses[0], mPort, CallBackMethod, null);
                    break;
            }

            // Waits at most four seconds; whether the connect finished, failed or timed out, the
            // arg is handed over and ConnectCompleted decides by Connected.
            mTimeOutObject.WaitOne(4000, false);
            
            // The controller's tick picks this up and calls ConnectCompleted on its own thread.
            OwnerController.ConnectResultArg = (ConnectArg)arg;
        }

        //콜백 내용은 메인스래드에서 후속 처리하도록 한다.
        private void CallBackMethod(IAsyncResult ar)
        {
            // Connect errors are swallowed, so a failed connect shows up only as Connected being
            // false in ConnectCompleted; the event is set either way so the waiting thread wakes
            // early.
            try
            {
                if (mTcpClient.Client != null)
                {
                    mTcpClient.EndConnect(ar);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                mTimeOutObject.Set();
            }
        }

        /// <summary>
        /// Runs on the controller's tick thread after the connect thread hands over its arg. The
        /// receive buffer is emptied so leftover bytes from an earlier connection are not read as
        /// frames of this one, then the controller is told the result.
        /// </summary>
        public void ConnectCompleted(ConnectArg arg)
        {
            if (Connected)
            {
                SetSocketOption(true, true);
            }

            if (mFirstConnect)
            {
                mFirstConnect = false;
            }

            Connecting = false;
            mRecvBuffer.Clear();

            OwnerController.SignalTcpState(SocketAsyncOperation.Connect, arg);
        }

        /// <summary>
        /// Builds one frame in a pooled buffer and writes it asynchronously. The prefix holds the
        /// full frame length shifted left 16 and ORed with the packet id: a 20-byte body with id 7
        /// gives length 24 and prefix (24 &lt;&lt; 16) | 7 = 1572871.
        /// </summary>
        public void Send(PacketBase packet)
        {
            try
            {
                // While disconnected the packet is dropped and nothing is signalled.
                if (Connected)
                {
                    SocketBuffer socketBuffer = GNetworkArgPool.BufferPool.Pop();
                    using (var stream = new MemoryStream(socketBuffer.ByteBuffer))
                    {
                        // write packet
                        stream.Position += sizeof(int);
                        // Serialization starts after the four bytes reserved for the prefix.
                        Serializer.Serialize(stream, packet);

                        // Frames at or above MaxPacketSize are logged and not sent; for the lobby
                        // that is 8192, so a lobby frame length always fits in the prefix's upper
                        // 16 bits.
                        if (stream.Position >= OwnerController.MaxPacketSize)
                        {
                            Debug.LogErrorFormat("send packet size({0}) over",stream.Position);
                            return;
                        }

                        // write message id, length
                        var pid = packet.PacketId;
                        var len = (int)stream.Position;

                        bool isEncrypt;
                        // Lobby traffic is never encrypted, and the listed login-stage packets of
                        // game, battle and chat sessions go out unencrypted even when encryption
                        // is on.
                        if (UseEncipherment)
                        {
                            isEncrypt = true;
                            switch (OwnerController.PeerType)
                            {
                                case ClientConnectServerType.Lobby:
                                    isEncrypt = false;
                                    break;

                                case ClientConnectServerType.Game:
                                    switch ((CGPacketId)packet.PacketId)
                                    {
                                        case CGPacketId.CG_LoginReqPacketId:
                                        case CGPacketId.LoginResponseRequest:
                                        case CGPacketId.RejoinLoginSuccessRequest:
                                            isEncrypt = false;
                                            break;
                                    }
                                    break;

                                case ClientConnectServerType.Battle:
                                    switch ((CBPacketId)packet.PacketId)
                                    {
                                        case CBPacketId.LoginRequest:
                                        case CBPacketId.LoginResponseRequest:
                                            isEncrypt = false;
                                            break;
                                    }
                                    break;

                                case ClientConnectServerType.Chat:
                                    switch ((CFPacketId)packet.PacketId)
                                    {
                                        case CFPacketId.LoginRequest:
                                        case CFPacketId.LoginResponseRequest:
                                            isEncrypt = false;
                                            break;
                                    }
                                    break;
                                default:
                                    isEncrypt = false;
                                    break;
                            }
                        }
                        else
                        {
                            isEncrypt = false;
                        }

                        if (isEncrypt)
                        {
                            // Encrypts the body after the prefix in place; Encrypt returns the
                            // body's new length, so the prefix size is added back and the stream
                            // position moved to the new end so TailIndex covers it.
                            len = Encryptor.Encrypt(ref socketBuffer.ByteBuffer, sizeof(uint), len - sizeof(uint));
                            len += sizeof(uint);

                            stream.Position = len;
                        }

                        int prefix = (len << 16) | pid;
                        byte[] data = BitConverter.GetBytes(prefix);
                        // The prefix is copied in BitConverter's machine byte order, the same
                        // order the receiver reads it with BitConverter.ToInt32.
                        for (int i = 0; i < sizeof(uint); i++)
                        {
                            socketBuffer.ByteBuffer[socketBuffer.HeadIndex + i] = data[i];
                        }

                        socketBuffer.TailIndex = (int)stream.Position;
                    }

                    // The buffer travels as the async state so OnSend can dispose it after the
                    // write.
                    mTcpClient.GetStream().BeginWrite(socketBuffer.ByteBuffer, socketBuffer.HeadIndex,
                        socketBuffer.Count, OnSend, socketBuffer);
                }
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Send, e);
            }
        }

        /// <summary>
        /// Runs as the write's async callback. The controller is told the send completed even if
        /// the socket was already down and EndWrite skipped; an exception goes to
        /// HandleSessionException instead, and the buffer is disposed either way.
        /// </summary>
        protected void OnSend(IAsyncResult result)
        {
            try
            {
                if (Connected)
                {
                    mTcpClient.GetStream().EndWrite(result);
                }

                OwnerController.SignalTcpState(SocketAsyncOperation.Send, null);
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Send, e);
            }
            finally
            {
                SocketBuffer socketBuffer = (SocketBuffer)result.AsyncState;
                socketBuffer.Dispose();
            }
        }
        /// <summary>
        /// Starts one asynchronous read at TailIndex; OnRecv calls this again after processing, so
        /// reads are chained one after another.
        /// </summary>
        public void Recv()
        {
            if (!Connected)
            {
                return;
            }

            try
            {
                // Reads at most MaxPacketSize bytes and never into the buffer's last byte. For the
                // lobby (16384-byte buffer, 8192 maximum) with TailIndex 0 this is min(16383,
                // 8192) = 8192.
                int availableByteCount = Math.Min(mRecvBuffer.ByteBuffer.Length - mRecvBuffer.TailIndex - 1, OwnerController.MaxPacketSize);
                mTcpClient.GetStream().BeginRead(mRecvBuffer.ByteBuffer, mRecvBuffer.TailIndex, availableByteCount, OnRecv, null);
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Receive, e);
            }
        }

        /// <summary>
        /// Appends the bytes just read, hands every complete frame to the controller and starts the
        /// next read. A zero-byte read means the peer closed the connection and leads to
        /// Disconnect.
        /// </summary>
        protected void OnRecv(IAsyncResult result)
        {

            int receivedByteCount = 0;

            try
            {
                if (Connected)
                    receivedByteCount = mTcpClient.GetStream().EndRead(result);
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Receive, e);
                return;
            }

            if (receivedByteCount == 0)
            {
                Disconnect();
                return;
            }

            mRecvBuffer.TailIndex += receivedByteCount;

            if (mRecvBuffer.TailIndex >= mRecvBuffer.ByteBuffer.Length)
            {
                //RecvBuffer Overflow
                Debug.LogError("Recv Packet is Overflow.");
                Disconnect();
            }

            try
            {
                while (true)
                {
                    // Fewer than four unread bytes means the prefix itself is incomplete, so the
                    // loop waits for more data.
                    if (mRecvBuffer.TailIndex - mRecvBuffer.HeadIndex < sizeof(uint))
                    {
                        break;
                    }

                    int prefix = BitConverter.ToInt32(mRecvBuffer.ByteBuffer, mRecvBuffer.HeadIndex);
                    // The length includes the prefix, so anything under four or larger than the
                    // whole buffer cannot be a real frame and drops the connection.
                    int msgCount = prefix >> 16;
                    if (msgCount < sizeof(uint) || msgCount > mRecvBuffer.ByteBuffer.Length)
                    {
                        Debug.LogErrorFormat("Recv packet length({0}) is invalid.", msgCount);
                        Disconnect();
                        return;
                    }

                    // A partial frame stays in the buffer until later reads complete it.
                    if (mRecvBuffer.TailIndex - mRecvBuffer.HeadIndex < msgCount)
                    {
                        break;
                    }

                    // The controller reads the frame at the current HeadIndex, so this must run
                    // before HeadIndex moves past it.
                    OwnerController.SignalTcpState(SocketAsyncOperation.Receive, mRecvBuffer);

                    mRecvBuffer.HeadIndex += msgCount;

                    // When less than MaxPacketSize of room remains after TailIndex, unread bytes
                    // move to the front so the next read has full space. Lobby example: TailIndex
                    // 9000 leaves 16384 - 9000 - 1 = 7383, under 8192, so the buffer is compacted.
                    int remainBuffer = mRecvBuffer.ByteBuffer.Length - mRecvBuffer.TailIndex - 1;
                    if (remainBuffer < OwnerController.MaxPacketSize)
                    {
                        ResetRecvBuffer();
                    }
                }

                // The read is re-armed only after all complete frames have been dispatched.
                Recv();
            }
            catch (Exception e)
            {
                HandleSessionException(SocketAsyncOperation.Receive, e); //패킷 헤더가 깨질 수 있음.
            }
        }

        /// <summary>
        /// The compare-exchange lets only the first caller after a connect close the socket and run
        /// OnDisconnect; later calls return false until Connect resets the flag. reconnect becomes
        /// the source of the Disconnect signal.
        /// </summary>
        public bool Disconnect(bool reconnect = true)
        {
            if (Interlocked.CompareExchange(ref mDisconnected, 1L, 0L) == 0L)
            {
                try
                {
                    if (mTcpClient != null && mTcpClient.Client != null && mTcpClient.Connected)
                    {
                        if (mTcpClient.GetStream() != null)
                        {
                            mTcpClient.GetStream().Close();
                        }

                        mTcpClient.Close();
                        mTcpClient = null;
                    }
                }
                finally
                {
                    // The controller hears of the disconnect even if closing the stream or client
                    // throws.
                    OnDisconnect(reconnect);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Both connecting flags are cleared before the signal so a following non-forced Connect is
        /// not refused as ALREADY_CONNECTING.
        /// </summary>
        protected void OnDisconnect(bool reconnect = true)
        {
            Connecting = false;
            OwnerController.Reconnecting = false;
            OwnerController.SignalTcpState(SocketAsyncOperation.Disconnect, reconnect);
        }

        /// <summary>
        /// False before Connect or once Disconnect has run, otherwise the socket's own state. If
        /// reading that state throws, a socket error of Success, IOPending or WouldBlock still
        /// counts as connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    if (Interlocked.Read(ref mDisconnected) == 1L)
                        return false;

                    if (mTcpClient == null)
                        return false;

                    if (mTcpClient.Connected == false)
                        return false;

                    if (mTcpClient.Client == null)
                        return false;

                    if (mTcpClient.Client.Connected == false)
                        return false;

                    return true;
                }
                catch (Exception ex)
                {                    
                    SocketError errorCode = GetSocketErrorCode(ex);
                    if (IoProcessCode(errorCode))
                    {                        
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Moves the unread bytes between HeadIndex and TailIndex to the start. With Head 8000 and
        /// Tail 9000, 1000 bytes move to offset 0 and the indexes become 0 and 1000.
        /// </summary>
        protected void ResetRecvBuffer()
        {
            int readSize = mRecvBuffer.TailIndex - mRecvBuffer.HeadIndex;
            Buffer.BlockCopy(mRecvBuffer.ByteBuffer, mRecvBuffer.HeadIndex, mRecvBuffer.ByteBuffer, 0, readSize);
            mRecvBuffer.HeadIndex = 0;
            mRecvBuffer.TailIndex = readSize;
        }

        /// <summary>
        /// Checks the exception and one level of InnerException; TypeNotFound is returned when
        /// neither is a SocketException.
        /// </summary>
        private System.Net.Sockets.SocketError GetSocketErrorCode(System.Exception ex)
        {
            SocketException socketException = null;

            if (ex is System.Net.Sockets.SocketException)
            {
                socketException = ex as System.Net.Sockets.SocketException;
            }
            else if (ex.InnerException is System.Net.Sockets.SocketException)
            {
                socketException = ex.InnerException as System.Net.Sockets.SocketException;
            }

            if (null != socketException)
            {
                return socketException.SocketErrorCode;
            }

            return System.Net.Sockets.SocketError.TypeNotFound;
        }
        //서버와 연결이 끊기는 처리가 아니라. 그냥 클라이언트 자체 이슈로 인한 소켓 체크라서 연결이 끊어지지 않았다고 판단하도록 소켓 오류 케이스 추가.
        private bool IoProcessCode(System.Net.Sockets.SocketError error)
        {
            if (error == System.Net.Sockets.SocketError.Success
                || error == System.Net.Sockets.SocketError.IOPending
                || error == System.Net.Sockets.SocketError.WouldBlock)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs the exception, then disconnects unless the code is IOPending or WouldBlock. Success
        /// matches its own case before the IoProcessCode check, so a Success or non-socket
        /// exception is logged as unhandled and still disconnects.
        /// </summary>
        public void HandleSessionException(System.Net.Sockets.SocketAsyncOperation ioType, System.Exception ex)
        {
            System.Net.Sockets.SocketError errorCode = GetSocketErrorCode(ex);
            Debug.LogException(ex);
            
            switch (errorCode)
            {
                case System.Net.Sockets.SocketError.Success:
                case System.Net.Sockets.SocketError.TypeNotFound:
                    Debug.LogErrorFormat("unhandled socket exception occurred. iocode : {0} message : {1} stackTrace : {2}", ioType.ToString(), ex.Message, ex.StackTrace);
                    break;

                default:

                    if (IoProcessCode(errorCode) == true)
                    {
                        return;
                    }

                    Debug.LogErrorFormat("socket error io type '{0}', kind '{1}'", ioType.ToString(), errorCode.ToString());
                    break;
            }

            Disconnect();
        }

        public short GetPort()
        {
            return (short)mPort;
        }
    }    
}
