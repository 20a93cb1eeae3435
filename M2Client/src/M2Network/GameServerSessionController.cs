/*
 * Drives the client's connection to the game server. Outgoing packets are wrapped in pooled jobs
 * held in one queue, and only the job at its head is sent and tracked at a time. Send enqueues a
 * job and ProcessJob pushes the head onto the socket. Socket events come through SignalTcpState,
 * which advances the head job's state, rebuilds fragmented input, matches answers to requests by
 * footprint and runs reconnect attempts. Tick first checks the head job for a response timeout,
 * then dispatches the received packets queued there. The job queue, the received queue and job
 * states are shared across these paths under mLock.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Net.Sockets;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Memory;

namespace M2Network
{
    public class GameServerSessionController : SessionController<CGPacketId, PacketBase>
    {
        #region Internal class(es)
        /// <summary>
        /// One queued request: the packet, its callbacks and its progress state. Instances come
        /// from mPacketJobPool and go back to it, so Clear must reset everything a reused job could
        /// carry over.
        /// </summary>
        public class GamePacketJob : PacketJob<PacketBase>
        {
            #region Constant & Variable(s)
            /// <summary>
            /// Seconds the head job may stay unfinished before CheckConnectionState resets it and
            /// forces a disconnect with reconnect.
            /// </summary>
            public const int RESPONSE_WAIT_SEC = 10;

            /// <summary>
            /// Copy of the packet's FootPrint, used to match an incoming answer to this job. It
            /// stays 0 for packets that are not TraceablePacketBase, and on send completion such a
            /// job goes straight to Completed because no answer is awaited.
            /// </summary>
            public long FootPrintCache;

            /// <summary>
            /// Realtime when the job was queued or last reset; the timeout check measures from
            /// here.
            /// </summary>
            public float JobStartDelta { get; set; }
            #endregion

            #region Constructor
            public GamePacketJob()
                : base()
            {
            }

            public GamePacketJob(PacketBase packet, Action<RecvedPacketMessage> ansCallback, Action sendSuccessCallBack, Action sendFailCallback)
                : base(packet, ansCallback, sendSuccessCallBack, sendFailCallback)
            {
            }
            #endregion

            public override void Clear()
            {
                base.Clear();

                // Reset both fields so a job popped from the pool starts with no stale timing or
                // footprint.
                JobStartDelta = 0f;
                FootPrintCache = 0;
            }
        }
        #endregion

        #region Constant & Readonly & Static Variable(s)
        /// <summary>
        /// Default attempt limit. Once mConnectFailCount reaches it, reconnecting stops, or for a
        /// first connect the count is reset.
        /// </summary>
        public const int GAME_SERVER_RECONNECT_MAX_TRY_COUNT = 6;
        /// <summary>
        /// Delay in seconds passed to every mSession.Reconnect call made here.
        /// </summary>
        public const int GAME_SERVER_RECONNECT_DELAY_SEC = 2;
        /// <summary>
        /// Fail counts above this show a retry dialog instead of reconnecting silently. With the
        /// defaults, failures 1 to 3 reconnect quietly, 4 and 5 ask the user, and 6 returns to the
        /// title.
        /// </summary>
        public const int GAME_SERVER_CONNECTION_FAIL_COUNT_FOR_UNSTABLE_STATE_NOTIFY = 3;
        /// <summary>
        /// Initial size and growth step handed to the job pool's constructor.
        /// </summary>
        public const int GAME_PACKET_JOB_INIT_COUNT = 10;
        public const int GAME_PACKET_JOB_EXPAND_COUNT = 5;
        #endregion

        #region Variable(s)
        #region Public variable(s)
        //진행중인 케릭터의 움직임 취소때문에 사용. 
        public bool RestrictToConnect { get; set; }

        public int mConnectFail = 0; 
        #endregion

        #region Private variable(s)
        /// <summary>
        /// Guards mJobQueue, mRecvedPacketQueue and job states, which socket callbacks and the Tick
        /// caller touch from different threads. C# lock is reentrant, so nested calls on one
        /// thread, such as Send or ClearJob under this lock, do not deadlock.
        /// </summary>
        private object mLock = new object();
        /// <summary>
        /// Job at index 0 is the only one sent or timed. Later jobs wait until earlier ones reach
        /// Completed and are cleared.
        /// </summary>
        private List<GamePacketJob> mJobQueue = new List<GamePacketJob>();
        /// <summary>
        /// Answers waiting for the Tick caller, each paired with the answer callback of the request
        /// it matched, or null.
        /// </summary>
        private Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>> mRecvedPacketQueue = new Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>>();
        private ObjectPool<GamePacketJob> mPacketJobPool = new ObjectPool<GamePacketJob>(() => { return new GamePacketJob(); }, GAME_PACKET_JOB_INIT_COUNT, GAME_PACKET_JOB_EXPAND_COUNT);

        private int mMaxReconnectTryCount;
        /// <summary>
        /// Payload pieces of a fragmented inbound packet, kept until the final piece arrives.
        /// mFragmentTotalSize is their summed length.
        /// </summary>
        private List<byte[]> mFragmentBufferList = new List<byte[]>();
        private int mFragmentTotalSize = 0;

        /// <summary>
        /// Added to DateTime.Now.Ticks to make each footprint unique. Tick wraps it back to 0 at
        /// multiples of 128.
        /// </summary>
        private int mUniqueTag;
        #endregion
        #endregion

        #region Constructor & Destructor
        public GameServerSessionController(object owner, int reconnectMaxTryCount = GAME_SERVER_RECONNECT_MAX_TRY_COUNT)
            : base(ClientConnectServerType.GAME, owner)
        {
            mMaxReconnectTryCount = reconnectMaxTryCount;

            // Limit of 8 * 1024 = 8192 bytes.
            MaxPacketSize = 8 * 1024;
        }

        ~GameServerSessionController()
        {
            // Disconnects from the finalizer when the object is collected.
            Disconnect(true);
        }
        #endregion

        #region Initialize function(s)
        /// <summary>
        /// The owner must be a SessionOwner. Otherwise the as-cast yields null and this call
        /// throws. Tick does nothing until this has run.
        /// </summary>
        public override void Init()
        {
            (mOwner as SessionOwner).AddControllerableSession(this);

            mInitialized = true;
        }
        #endregion

        #region System function(s) - Update, Lateuodate, Fixedupdate etc.
        public override void Tick()
        {
            if (!mInitialized)
                return;

            // Keeps the footprint counter small. At 128 it drops to 0, and 0 % 128 also matches,
            // so the value stays within 0..127 between ticks.
            if (mUniqueTag % 128 == 0)
                mUniqueTag = 0;

            #region 서버 강제 종료시 대비한 검사
            // Timeout check runs before dispatch, so a stalled request is reset in the same frame
            // it expires.
            CheckConnectionState();
            #endregion

            #region 패킷 처리
            HandleRecvedPacket();
            #endregion
        }
        #endregion

        #region General function(s)
        /// <summary>
        /// Builds the default dispatch table by reflection. Each CGPacketId name containing "GC_"
        /// maps to a public instance method on SessionOwner, bound to mOwner. Ids without a
        /// matching method get no entry.
        /// </summary>
        protected override void InitPacketHandler()
        {
            DefaultPacketHandlerMap = new Dictionary<int, Action<PacketBase>>();

            string delString = "Id";
            foreach (var packetId in Enum.GetValues(typeof(CGPacketId)))
            {
                if (!packetId.ToString().Contains("GC_"))
                    continue;

                // Name mapping, e.g. GC_StatusRetrieveAns becomes StatusRetrieveAnsHandler and
                // GC_SS_StatusRequestAns becomes SS_StatusRequestAnsHandler; a trailing "Id" is
                // dropped before "Handler" is appended.
                string functionName = packetId.ToString().Replace("GC_", string.Empty);
                functionName = functionName.EndsWith(delString) ? functionName.Substring(0, functionName.Length - delString.Length) : functionName;
                functionName += "Handler";

                var methodInfo = typeof(SessionOwner).GetMethod(functionName, BindingFlags.Public | BindingFlags.Instance);
                if (methodInfo == null)
                    continue;

                // Enum.GetValues lists every name, so two names sharing one numeric value both
                // reach here. The second is logged and skipped.
                if (DefaultPacketHandlerMap.ContainsKey((int)packetId))
                {
                    Debug.LogErrorFormat("=========PacketId is Duplicate(PacketId : {0})========", packetId.ToString());
                    continue;
                }

                // CreateDelegate throws if the method's signature does not fit Action<PacketBase>.
                DefaultPacketHandlerMap.Add((int)packetId, (Action<PacketBase>)Delegate.CreateDelegate(typeof(Action<PacketBase>), mOwner, methodInfo));
            }
        }

        /// <summary>
        /// Adds an extra handler for an id. An existing entry becomes a multicast delegate that
        /// runs both. Calls made before InitPacketHandler has built the map are ignored.
        /// </summary>
        public void AddPacketHandler(CGPacketId packetId, Action<PacketBase> packet)
        {
            if (DefaultPacketHandlerMap == null)
                return;

            if (DefaultPacketHandlerMap.ContainsKey((int)packetId))
                DefaultPacketHandlerMap[(int)packetId] = (Action<PacketBase>)Action<PacketBase>.Combine(DefaultPacketHandlerMap[(int)packetId], packet);
            else
                DefaultPacketHandlerMap.Add((int)packetId, packet);
        }

        public void RemovePacketHandler(CGPacketId packetId, Action<PacketBase> packet)
        {
            if (DefaultPacketHandlerMap == null)
                return;

            if (!DefaultPacketHandlerMap.ContainsKey((int)packetId))
                return;

            // Delegate.Remove strips the given handler from the combined delegate under this id.
            DefaultPacketHandlerMap[(int)packetId] = (Action<PacketBase>)Action<PacketBase>.Remove(DefaultPacketHandlerMap[(int)packetId], packet);
        }

        /// <summary>
        /// Returns every queued job to the pool, whatever its state, including one in flight.
        /// </summary>
        public void ClearJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var pktJob = mJobQueue[0];
                    mJobQueue.RemoveAt(0);
                    mPacketJobPool.Push(pktJob);
                }
            }
        }

        /// <summary>
        /// Reads the count without the lock. Completed jobs not yet cleared still count.
        /// </summary>
        public bool HaveJob()
        {
            return mJobQueue.Count > 0;
        }

        /// <summary>
        /// Queues a packet as a job and, by default, tries to send at once. order -1 appends; any
        /// other value inserts at that index, so 0 puts the job ahead of the current head.
        /// processImmediately false leaves sending to the next socket event or Send.
        /// </summary>
        public override void Send(PacketBase packet, Action<RecvedPacketMessage> ansCallback = null, Action sendSuccessCallback = null, Action sendFailCallback = null, int order = -1, bool processImmediately = true, bool _forceSend = false)
        {
            if (packet == null)
                return;

            // Until user data has arrived from the server, only the listed ids pass; others are
            // dropped silently with no callback. _forceSend bypasses this gate.
            if (!_forceSend && !User.Instance.HasServerData)
            {
                //서버에서 유저 데이터를 불러오기 전에는  cs, status, contraFromClient 만 보낼 수 있다
                switch (packet.PacketId)
                {
                    case (int)CGPacketId.GC_CS_ServerIsAliveAns:
                    case (int)CGPacketId.GC_CS_ReconnectAns:
                    case (int)CGPacketId.GC_CS_ReconnectDenyAns:

                    case (int)CGPacketId.GC_StatusRetrieveAns:
                    case (int)CGPacketId.GC_SS_StatusRequestAns:

                    case (int)CGPacketId.GC_SS_ContraFromClientAns:
                        break;
                    default:
                        return;
                }
            }

            var pktJob = mPacketJobPool.Pop();
            pktJob.Packet = packet;
            pktJob.AnsCallback = ansCallback;
            pktJob.SendSuccessCallBack = sendSuccessCallback;
            pktJob.SendFailCallBack = sendFailCallback;
            // Start time for the response timeout in CheckConnectionState.
            pktJob.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
            pktJob.ProcessState = PacketProcessState.SendWait;

            var traceablePkt = packet as TraceablePacketBase;
            if (traceablePkt != null)
            {
                // Footprint is current ticks plus the incremented counter, so two packets sent in
                // the same tick still differ. Only traceable packets get one, which is why
                // ansCallback is reported unusable for others.
                traceablePkt.FootPrint = DateTime.Now.Ticks + Interlocked.Increment(ref mUniqueTag);
                pktJob.FootPrintCache = traceablePkt.FootPrint;
            }
            else if (ansCallback != null)
                Debug.LogErrorFormat("TraceablePacketBase이 아닌 경우 ansCallback이 작동하지 않습니다. Packet : {0}", packet);

            lock (mLock)
            {
                if (order == -1)
                    mJobQueue.Add(pktJob); //마지막 순서로 추가
                else
                    mJobQueue.Insert(order, pktJob);
            }

            // Passing true for tryReconnect means a dead session starts a reconnect from here.
            if (processImmediately)
                ProcessJob(true, true);
        }

        /// <summary>
        /// 버퍼링 하지 않고 즉시 보낸다.
        /// </summary>
        void ProcessJob(bool tryReconnect, bool fromMainThread = false)
        {
            // Completed jobs at the head are pooled first so the next pending job becomes the
            // head. When the session exists but is disconnected, nothing is sent. If allowed, a
            // reconnect is requested through the Disconnect branch of SignalTcpState with
            // needReconnect true.
            ClearCompletedJob();

            if (mSession != null && !mSession.Connected)
            {
                if (tryReconnect && !RestrictToConnect && !Reconnecting)
                    SignalTcpState(SocketAsyncOperation.Disconnect, true);
                return;
            }

            var sendablePkt = default(PacketBase);
            lock (mLock)
            {
                // Only the head advances. SendWait moves to SendCall and is sent. Sent moves to
                // ProcessWait, marking it as awaiting its answer. Any other state waits for a
                // socket event.
                var pktJob = mJobQueue.FirstOrDefault();
                if (pktJob != null)
                {
                    switch (pktJob.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                            pktJob.ProcessState = PacketProcessState.SendCall;
                            sendablePkt = pktJob.Packet;
                            break;
                        case PacketProcessState.Sent:
                            pktJob.ProcessState = PacketProcessState.ProcessWait;
                            break;
                        default:
                            break;
                    }
                }
            }

            //패킷 전송
            if (sendablePkt != null)
            {
                // Traceable packets expect an answer, so the connecting indicator is raised while
                // they are out. The call differs depending on whether this runs on the main
                // thread.
                if (mSession.Connected && sendablePkt is TraceablePacketBase)
                {
                    if (fromMainThread)
                    {
                        if (mSession.Connected)
                            M2.UI.SetConnectingUI();
                    }
                    else
                    {
                        if (mSession.Connected)
                            M2.UI.ShowConnecting(true);
                    }
                }

                // Sent outside the lock. SignalTcpState's Send case later moves the job from
                // SendCall.
                mSession.Send(sendablePkt);
                TimeUtil.UpdateKeepAliveTime();
            }
        }

        /// <summary>
        /// Pops Completed jobs from the front only, stopping at the first unfinished one. A
        /// Completed job behind an unfinished head stays queued.
        /// </summary>
        void ClearCompletedJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var pktJob = mJobQueue[0];
                    if (pktJob.ProcessState == PacketProcessState.Completed)
                    {
                        mJobQueue.RemoveAt(0);
                        mPacketJobPool.Push(pktJob);
                    }
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Single entry for socket events. Each branch updates job states under mLock, and every
        /// event except Disconnect ends with ProcessJob(false), so a finished send or receive moves
        /// the queue to the next job.
        /// </summary>
        public override void SignalTcpState(SocketAsyncOperation operation, object source)
        {
            switch (operation)
            {
                case SocketAsyncOperation.Connect:
                    {
                        // For Connect, source must be a ConnectArg; the cast throws otherwise.
                        var connectDetail = (ConnectArg)source;

                        //재접속 다이얼로그 종료
                        Reconnecting = false;
                        M2.UI.ShowConnecting(false);

                        if (Connected)
                        {
                            ClearConnectFailCount();

                            // After a connect, an unfinished head is set back to SendWait so it is
                            // resent. All start times are refreshed so time spent offline does not
                            // trip the timeout right away.
                            lock (mLock)
                            {
                                int index = 0;

                                foreach (var job in mJobQueue)
                                {
                                    //가장 우선 순위에 있는 패킷이 보내지지 않았다면 우선 순위를 초기화한다. 중간에 관계없는 패킷이 섞여있을 수 있으므로 작업을 진행한다.
                                    if (index == 0 && job.ProcessState != PacketProcessState.Completed)
                                        job.ProcessState = PacketProcessState.SendWait;

                                    job.JobStartDelta = TimeUtil.RealtimeSinceStartUp;

                                    ++index;
                                }
                            }

                            // Starts receiving on the new connection before any packet is sent.
                            mSession.Recv();

                            switch (connectDetail.Sequence)
                            {
                                case ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS:
                                    {
                                        #region 재접속이 아닌 신규 접속
                                        #region 단말 체크 관련
                                        // On a first connect, a ServerIsAliveAns job at the head
                                        // is set to SendWait so it goes first.
                                        bool isFirstJob = false;
                                        lock (mLock)
                                        {
                                            var pktJob = mJobQueue.FirstOrDefault();
                                            if (pktJob != null)
                                            {
                                                if (pktJob.Packet.PacketId == (int)CGPacketId.GC_CS_ServerIsAliveAns)
                                                {
                                                    pktJob.ProcessState = PacketProcessState.SendWait;
                                                    isFirstJob = true;
                                                }
                                            }
                                        }
                                        #endregion
                                        #endregion
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (connectDetail.Sequence)
                            {
                                // A failed first connect retries through the dialog until the
                                // limit, then resets the count without retrying.
                                case ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS:
                                    //결정된 주소에 대한 접속 실패
                                    if (Interlocked.Increment(ref mConnectFailCount) < mMaxReconnectTryCount)
                                        NotifyUnstableConectionAndRetry(connectDetail);
                                    else
                                        ClearConnectFailCount();
                                    break;
                                // A failed reconnect only continues while jobs are queued.
                                case ConnectSequence.CONNECT_RECONNECT:
                                    //재접속 시도 => 패킷 없이 접속 끊김 위해 재접속 전 검사한다.
                                    if (!Reconnecting)
                                    {
                                        bool hasJob = false;
                                        lock (mLock)
                                        {
                                            if (mJobQueue.Count() > 0)
                                                hasJob = true;
                                        }

                                        if (hasJob)
                                        {
                                            // Interlocked.Increment returns the new count, used
                                            // for the limit check. Example with defaults: count 2
                                            // reconnects after 2 seconds, count 4 asks the user,
                                            // count 6 gives up.
                                            if (Interlocked.Increment(ref mConnectFailCount) >= mMaxReconnectTryCount)
                                                NotifyUnstableConnectionAndReturnToMain();
                                            else if (mConnectFailCount > GAME_SERVER_CONNECTION_FAIL_COUNT_FOR_UNSTABLE_STATE_NOTIFY)
                                                NotifyUnstableConectionAndRetry(connectDetail);
                                            else
                                            {
                                                M2.UI.ShowConnecting(true);
                                                mSession.Reconnect(GAME_SERVER_RECONNECT_DELAY_SEC);
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Reports the final connection state whatever branch ran.
                        NotifyConnect(Connected);
                    }
                    break;
                case SocketAsyncOperation.Send:
                    //대개 동글 이슈(비행중 모드 진입, 무선 데이터 끔 등의 상황)로 소켓 예상치 못한 종료시 Send 에서 에러가 뜨나 수신패킷의 처리방법을 개선하면 좋음...
                    lock (mLock)
                    {
                        var pktJob = mJobQueue.FirstOrDefault();
                        if (pktJob != null)
                        {
                            // A send finished. A traceable head moves to Sent to await its answer;
                            // any other head is done now.
                            if (pktJob.ProcessState == PacketProcessState.SendCall)
                            {
                                if (pktJob.FootPrintCache == 0)
                                    pktJob.ProcessState = PacketProcessState.Completed;
                                else
                                    pktJob.ProcessState = PacketProcessState.Sent;

                                if (pktJob.SendSuccessCallBack != null)
                                    pktJob.SendSuccessCallBack();
                            }

                            // Keeps the indicator up while a traceable answer is pending, except
                            // when RestrictToConnect is set.
                            if (pktJob.Packet is TraceablePacketBase)
                            {
                                //자동 재접속 과정에서 패킷 응답 후 사용자에 의해 Quit되는 경우를 위해 RestrictToConnect로 구분
                                if (!RestrictToConnect)
                                    M2.UI.ShowConnecting(true);
                            }
                        }
                    }
                    break;
                case SocketAsyncOperation.Receive:
                    {
                        //소켓 강제종료 등에 의해 문제가 간헐적으로 발생하기 때문에 새로운 버퍼에 복사함... 성능에 이슈가 발생할 수 있습니다. 동기화 문제를 해결하는 방법을 잘 생각하면 좋음....

                        //[Packet Size | Security | Position(현재는 1조각이라서 사용안함) | Verifier | Real Packet Size] + [Real Packet]

                        var buffer = source as SocketBuffer;
                        // The 4-byte header is read at HeadIndex in machine byte order. The low 16
                        // bits hold the fragment flag in their top two bits; the high 16 bits hold
                        // the packet size, header included.
                        int readData = System.BitConverter.ToInt32(buffer.ByteBuffer, buffer.HeadIndex);

                        int contentsInfo = readData & 0xffff;
                        int fragmentInfo = (contentsInfo & 0xC000) >> 14;
                        contentsInfo = contentsInfo & 0x3fff;
                        // Example: header 0x00104000 gives fragmentInfo (0x4000 & 0xC000) >> 14 =
                        // 1 and packetSize 0x10 = 16, so 12 payload bytes follow.
                        int packetSize = (readData >> 16);

                        // Sizes below the header length, or past the buffer end, drop the packet
                        // and any partial fragments. The shift is arithmetic, so a set top bit
                        // gives a negative size that fails here.
                        if (packetSize < 4 || packetSize > buffer.ByteBuffer.Length - buffer.HeadIndex)
                        {
                            mFragmentBufferList.Clear();
                            mFragmentTotalSize = 0;
                            Debug.LogError("invalid received packet size.");
                            break;
                        }

                        // Flag 1 is a non-final piece. Its payload is copied out, because the
                        // socket buffer is reused, and kept until the last piece.
                        if(fragmentInfo == 1)
                        {
                            int recvPacketSize = packetSize - 4;
                            byte[] recvBuffer = new byte[recvPacketSize];
                            Buffer.BlockCopy(buffer.ByteBuffer, buffer.HeadIndex + 4, recvBuffer, 0, recvPacketSize);

                            mFragmentBufferList.Add(recvBuffer);
                            mFragmentTotalSize += recvPacketSize;
                        }
                        else
                        {
                            byte[] recvBuffer = null;
                            int fixedIndex = 0;
                            int fixedSize = 0;

                            // Flag 2 is the last piece. Stored pieces and this payload are joined
                            // in order into one buffer that then holds exactly mFragmentTotalSize
                            // bytes.
                            if(fragmentInfo == 2)
                            {
                                int recvPacketSize = packetSize - 4;
                                mFragmentTotalSize += recvPacketSize;

                                recvBuffer = new byte[mFragmentTotalSize];
                                int totalIndex = 0;

                                for(int i=0; i<mFragmentBufferList.Count; i++)
                                {
                                    Buffer.BlockCopy(mFragmentBufferList[i], 0, recvBuffer, totalIndex, mFragmentBufferList[i].Length);
                                    totalIndex += mFragmentBufferList[i].Length;
                                }

                                Buffer.BlockCopy(buffer.ByteBuffer, buffer.HeadIndex + 4, recvBuffer, totalIndex, recvPacketSize);
                                totalIndex += recvPacketSize;

                                fixedIndex = 0;
                                fixedSize = mFragmentTotalSize;
                            }
                            else
                            {
                                // Any other flag is a complete packet read in place. Leftover
                                // pieces from an unfinished sequence are discarded.
                                if(0 < mFragmentBufferList.Count)
                                {
                                    mFragmentBufferList.Clear();
                                    mFragmentTotalSize = 0;
                                }

                                recvBuffer = buffer.ByteBuffer;
                                fixedIndex = buffer.HeadIndex + 4;
                                fixedSize = packetSize - 4;
                            }

                            // Decrypt may replace the buffer and returns the plaintext length used
                            // for deserializing.
                            if (mSession.UseEncipherment)
                                fixedSize = mSession.Encryptor.Decrypt(ref recvBuffer, fixedIndex, fixedSize);

                            PacketBase packet = null;
                            using (var strm = new MemoryStream(recvBuffer, fixedIndex, fixedSize))
                            {
                                packet = (PacketBase)mSession.Serializer.Deserialize(strm, null, typeof(PacketBase));
                            }

                            // Fragment state is reset only after deserializing, because fixedSize
                            // came from mFragmentTotalSize.
                            if(fragmentInfo == 2)
                            {
                                mFragmentBufferList.Clear();
                                mFragmentTotalSize = 0;
                            }

                            if (packet != null)
                            {
                                lock (mLock)
                                {
                                    var recvedTraceablePacket = packet as TraceablePacketBase;
                                    // Answers with a footprint are matched to the job that sent
                                    // it. A footprint matching no queued job produces nothing
                                    // except hiding the indicator; the packet is not dispatched.
                                    if (recvedTraceablePacket != null && recvedTraceablePacket.FootPrint != 0)
                                    {
                                        var targetPktJob = mJobQueue.FirstOrDefault(e => e.FootPrintCache == recvedTraceablePacket.FootPrint);
                                        if (targetPktJob != null)
                                        {
                                            if (targetPktJob.ProcessState != PacketProcessState.Completed)
                                            {
                                                // An answer to ServerIsAliveAns lifts
                                                // RestrictToConnect, so later disconnects may
                                                // reconnect again.
                                                if (targetPktJob.Packet.PacketId == (int)CGPacketId.GC_CS_ServerIsAliveAns)
                                                {
                                                    RestrictToConnect = false;
                                                }

                                                var ansCallback = targetPktJob.AnsCallback;
                                                var requestAns = recvedTraceablePacket as GCRequestAnsPacket;
                                                if (requestAns != null)
                                                {
                                                    // If the first result in a request answer is
                                                    // GameOutAns, all jobs are pooled. The reference is
                                                    // dropped so a pooled job is not marked Completed;
                                                    // its callback is still queued.
                                                    if (requestAns.ResultList != null && requestAns.ResultList.Count > 0 && requestAns.ResultList[0].PacketId == (int)CGPacketId.GC_GameOutAns)
                                                    {
                                                        ClearJob();
                                                        targetPktJob = null;
                                                    }
                                                }

                                                // Indicator stays on only if a traceable packet
                                                // waits behind the answered head.
                                                bool hasTraceablePkt = false;
                                                for (int i = 1; i < mJobQueue.Count; ++i)
                                                {
                                                    if (mJobQueue[i].Packet is TraceablePacketBase)
                                                    {
                                                        hasTraceablePkt = true;
                                                        break;
                                                    }
                                                }

                                                // Marking Completed here lets ClearCompletedJob pool
                                                // the job on the next ProcessJob, which ends this
                                                // method.
                                                M2.UI.ShowConnecting(hasTraceablePkt);
                                                if (targetPktJob != null)
                                                    targetPktJob.ProcessState = PacketProcessState.Completed;
                                                mRecvedPacketQueue.Enqueue(new Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>(ansCallback, new RecvedPacketMessage() { FromServerType = PeerType, RecvedPacket = packet }));
                                            }
                                        }
                                        else
                                        {
                                            if (M2.UI.IsShowConnecting())
                                                M2.UI.ShowConnecting(false);
                                        }
                                    }
                                    else
                                        mRecvedPacketQueue.Enqueue(new Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>(null, new RecvedPacketMessage() { FromServerType = PeerType, RecvedPacket = packet }));
                                }
                            }
                            else
                                Debug.LogError("cannot deserialize received packet.");
                        }
                        break;
                    }
                // For Disconnect, source converts to a bool saying whether to reconnect. A head
                // whose send was still in progress gets its fail callback first.
                case SocketAsyncOperation.Disconnect:
                    {
                        M2.UI.ShowConnecting(false);

                        lock (mLock)
                        {
                            var pktJob = mJobQueue.FirstOrDefault();
                            if (pktJob != null && pktJob.SendFailCallBack != null && pktJob.ProcessState == PacketProcessState.SendCall)
                                pktJob.SendFailCallBack();
                        }

                        bool needReconnect = Convert.ToBoolean(source);

                        if (needReconnect)
                        {
                            if (!RestrictToConnect && !Reconnecting)
                            {
                                // Every reconnect-eligible disconnect counts as a failure, even
                                // with no jobs queued. At the limit, jobs are dropped and the user
                                // goes back to the title.
                                if (Interlocked.Increment(ref mConnectFailCount) >= mMaxReconnectTryCount)
                                    NotifyUnstableConnectionAndReturnToMain();
                                else
                                {
                                    bool shouldReconnect = false;
                                    lock (mLock)
                                    {
                                        // Reconnecting happens only with a queued job, whose
                                        // unfinished state is set back to SendWait and whose timer
                                        // restarts.
                                        var pktJob = mJobQueue.FirstOrDefault();
                                        if (pktJob != null)
                                        {
                                            shouldReconnect = true;
                                            
                                            if(pktJob.ProcessState != PacketProcessState.Completed)
                                                pktJob.ProcessState = PacketProcessState.SendWait;

                                            pktJob.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                        }

                                        if (shouldReconnect)
                                        {
                                            Reconnecting = true;

                                            //재접속 시 패킷 처리
                                            if (pktJob == null || (pktJob != null && DoIPrepareReconnectPacket((CGPacketId)pktJob.Packet.PacketId)))
                                            {
                                                var pcDbId = 0L;
                                                if (Player.Instance != null && Player.Instance.GetPcData() != null)
                                                    pcDbId = Player.Instance.PcDbId;

                                                // Inserted at index 0 without sending, so the
                                                // reconnect packet goes ahead of the stalled job
                                                // once connected. Not added when the head is
                                                // ServerIsAliveAns, ReconnectAns or
                                                // ReconnectBadKeyAns.
                                                Send(new CGReconnectPacket()
                                                {
                                                    Key = User.Instance.Key,
                                                    MachineId = SDKBinderManager.Instance.LastId,
                                                    ReconnectOtp = User.Instance.ReconnectOtp,
                                                    UserId = User.Instance.Id,
                                                    PcId = pcDbId,
                                                    DevelopmentVersion = 211
                                                }, null, null, null, 0, false);
                                            }
                                        }
                                    }

                                    // Same threshold as a failed reconnect: above 3 failures the
                                    // user confirms the retry, otherwise it reconnects after the
                                    // delay.
                                    if (shouldReconnect)
                                    {
                                        if (mConnectFailCount > GAME_SERVER_CONNECTION_FAIL_COUNT_FOR_UNSTABLE_STATE_NOTIFY)
                                        {
                                            ConnectArg arg = new ConnectArg()
                                            {
                                                Sequence = ConnectSequence.CONNECT_RECONNECT,
                                            };
                                            
                                            NotifyUnstableConectionAndRetry(arg);
                                        }
                                        else
                                        {
                                            M2.UI.ShowConnecting(true);
                                            mSession.Reconnect(GAME_SERVER_RECONNECT_DELAY_SEC);
                                        }
                                    }
                                }
                            }
                        }
                        else
                            NotifyDisconnect();
                    }
                    break;
                default:
                    break;
            }

            if (operation != SocketAsyncOperation.Disconnect)
                ProcessJob(false);
        }

        /// <summary>
        /// Runs action on each queued job under mLock, so states cannot change mid-iteration. The
        /// action must not add or remove jobs, since that would break the foreach.
        /// </summary>
        public void DoSynchronizedProcess(Action<GamePacketJob> action)
        {
            lock (mLock)
            {
                foreach (var job in mJobQueue)
                    action(job);
            }
        }
        #endregion

        #region UI update function(s)
        /// <summary>
        /// 서버 강제 종료 등 접속 유지가 어려운 경우를 검사한다. 
        /// </summary>
        public void CheckConnectionState()
        {
            // Timeout applies only to an unfinished head. Its timer restarts so the check does not
            // repeat every tick. It is set to SendWait for resending, and the disconnect requests
            // a reconnect.
            lock (mLock)
            {
                var pktJob = mJobQueue.FirstOrDefault();
                if (pktJob != null)
                {
                    switch(pktJob.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                        case PacketProcessState.SendCall:
                        case PacketProcessState.Sent:
                        case PacketProcessState.ProcessWait:
                            {
                                if (TimeUtil.RealtimeSinceStartUp - pktJob.JobStartDelta >= GamePacketJob.RESPONSE_WAIT_SEC)
                                {
                                    pktJob.JobStartDelta = TimeUtil.RealtimeSinceStartUp; // 반복 작업을 방지하여 
                                    pktJob.ProcessState = PacketProcessState.SendWait;

                                    mSession.Disconnect(true);
                                }
                            }
                            break;
                    }
                }
            }

            // A pending connect result is completed here, on the Tick caller's thread, then
            // cleared so it runs once.
            if (ConnectResultArg != null) // CS UI EVENT 대응	
            {
                mSession.ConnectCompleted(ConnectResultArg);

                ConnectResultArg = null;
            }
        }
		
        /// <summary>
        /// 수신한 패킷을 처리한다.
        /// </summary>
        public void HandleRecvedPacket()
        {
            // Drains every queued answer under the lock: the default handler runs first if one is
            // registered for the id, then the request's own callback. Callbacks may call Send,
            // since the lock is reentrant.
            lock (mLock)
            {
                while (mRecvedPacketQueue.Count > 0)
                {
                    var recvedPacketInfo = mRecvedPacketQueue.Dequeue();
                    if (DefaultPacketHandlerMap.ContainsKey(recvedPacketInfo.Second.RecvedPacket.PacketId))
                        HandlePacket(recvedPacketInfo.Second.RecvedPacket.PacketId, recvedPacketInfo.Second.RecvedPacket);

                    if (recvedPacketInfo.First != null)
                    {
                        if (recvedPacketInfo.Second != null)
                            recvedPacketInfo.First(recvedPacketInfo.Second);
                    }
                }
            }
        }
        #endregion

        #region Packet process function(s)
        /// <summary>
        /// Decides whether a reconnect packet is queued ahead of this head. Heads already part of
        /// the connect or reconnect exchange return false.
        /// </summary>
        private bool DoIPrepareReconnectPacket(CGPacketId headPacketId)
        {
            switch (headPacketId)
            {
                case CGPacketId.GC_CS_ServerIsAliveAns:
                case CGPacketId.GC_CS_ReconnectAns:
                case CGPacketId.GC_CS_ReconnectBadKeyAns:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Hides the indicator and asks the user to retry. On confirm, a reconnect sequence waits
        /// the delay before reconnecting, and any other sequence connects again with the same
        /// argument.
        /// </summary>
        private void NotifyUnstableConectionAndRetry(ConnectArg arg)
        {
            M2.UI.ShowConnecting(false);

            SystemDialogData.Create(M2Util.OuputShareErrorString(ContentsErrorCode.SERVER_CONNECT_UNSTABLE_PLZ_TRY), DialogButtonType.ONE_BUTTON)
                .SetPositiveListener((GameObject obj) =>
                {
                    M2.UI.ShowConnecting(true);

                    if (arg.Sequence == ConnectSequence.CONNECT_RECONNECT)
                        mSession.Reconnect(GAME_SERVER_RECONNECT_DELAY_SEC);
                    else
                        mSession.Connect(arg, false);
                }).SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY)
                .Show(true);
        }

        /// <summary>
        /// Final failure: drops all jobs and resets the fail count before telling the user. The
        /// button returns to the title screen.
        /// </summary>
        private void NotifyUnstableConnectionAndReturnToMain()
        {
            M2.UI.ShowConnecting(false);
            ClearJob();
            ClearConnectFailCount();

            SystemDialogData.Create(M2Util.OutputString(M2StrID.RECONNECT_FAIL_NOTICE, StringType.UI, true), DialogButtonType.ONE_BUTTON)
                .SetPositiveListener((GameObject obj) =>
                 {
                     GameManager.Instance.ReturnToTitle();
                 }).SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY)
                .Show(true);
        }
        #endregion
    }
}
