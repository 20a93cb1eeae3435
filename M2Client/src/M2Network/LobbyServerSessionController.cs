/*
 * Drives the lobby connection: outgoing packets are queued as jobs and sent strictly one at a
 * time, the head job moving from SendWait to SendCall when handed to the Session and to Completed
 * when the Session reports the write. Session calls SignalTcpState from its socket and connect
 * paths; received frames are deserialized there and queued. Tick finishes pending connects, checks
 * for drops and 10-second job timeouts, and dispatches queued packets to handlers registered by
 * id. Both queues are shared across threads under one lock. A timed-out job is rewound and the
 * session dropped, so the next successful connect sends it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using SytaVia;
using M2Share.Packet.CLPacket;
using UnityEngine;

namespace M2Network
{
    public class LobbyServerSessionController : SessionController<CLPacketId, PacketBase>
    {
        /// <summary>
        /// A queued outgoing packet plus the realtime second it was queued or last restamped, which
        /// CheckConnectionState uses to time out the head job.
        /// </summary>
        public class LobbyPacketJob : PacketJob<PacketBase>
        {
            /// <summary>
            /// Seconds the head job may stay unfinished before CheckConnectionState drops the
            /// session so the job is resent.
            /// </summary>
            public const int RESPONSE_WAIT_SEC = 10;
            public float JobStartDelta { get; set; }

            public LobbyPacketJob() { }

            /// <summary>
            /// Callbacks stay null here; Send instead uses the parameterless constructor and fills
            /// Packet, JobStartDelta and ProcessState through an initializer.
            /// </summary>
            public LobbyPacketJob(PacketBase packet) : base(packet, null, null, null) { }

            public override void Clear()
            {
                base.Clear();
                // Resets the timeout stamp along with the base job fields.
                JobStartDelta = 0.0f;
            }
        }

        /// <summary>
        /// Set by SignalTcpState on each connect result and read back only through IsWaiting and
        /// IsReceived.
        /// </summary>
        private bool mWaiting = false;
        private bool mReceived = false;
        /// <summary>
        /// Connected value as of the last connect or disconnect signal; CheckConnectionState
        /// compares it with the live value to catch a drop that no signal reported.
        /// </summary>
        private bool mIsConnected;
        /// <summary>
        /// Guards both queues, which socket callback threads and the thread running Tick both
        /// touch.
        /// </summary>
        private object mLock = new object();
        /// <summary>
        /// Outgoing jobs in send order; only the first is ever sent or timed out, and completed
        /// ones are trimmed from the front.
        /// </summary>
        private List<LobbyPacketJob> mJobQueue = new List<LobbyPacketJob>();
        /// <summary>
        /// Deserialized packets waiting for HandleRecvedPacket; the first element of each pair is
        /// an optional per-message callback.
        /// </summary>
        private Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>> mRecvedPacketQueue =
            new Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>>();

        private List<byte[]> mFragmentBufferList = new List<byte[]>();

        public bool RestrictToConnect { get; set; }

        public LobbyServerSessionController(object owner) : base(ClientConnectServerType.Lobby, owner)
        {
            // Caps each outgoing frame (Session.Send refuses frames at or above it) and each
            // BeginRead in Session.Recv; the lobby receive buffer is 16 KB, so two maximum reads
            // fit.
            this.MaxPacketSize = 8192;
        }

        ~LobbyServerSessionController()
        {
            Disconnect(true);
        }

        public override void Init()
        {
            (mOwner as SessionOwner).AddControllerableSession(this);
            // Tick does nothing until this is set.
            mInitialized = true;
        }

        public override void Tick()
        {
            if (!mInitialized)
            {
                return;
            }

            // ConnectResultArg is written by Session's connect thread; completing it here moves
            // the connect result onto the thread that runs Tick, and clearing it keeps it from
            // completing twice.
            if (ConnectResultArg != null)
            {
                mSession.ConnectCompleted(ConnectResultArg);
                ConnectResultArg = null;
            }

            CheckConnectionState();
            HandleRecvedPacket();
        }

        protected override void InitPacketHandler()
        {
            // Starts empty; handlers arrive later through AddPacketHandler.
            DefaultPacketHandlerMap = new Dictionary<int, Action<PacketBase>>();
        }

        public void AddPacketHandler(CLPacketId packetId, Action<PacketBase> packet)
        {
            // Registrations made before InitPacketHandler has built the map are dropped without
            // notice.
            if (DefaultPacketHandlerMap == null)
            {
                return;
            }

            // A second handler for the same id is combined into one multicast delegate, so both
            // run in registration order.
            if (DefaultPacketHandlerMap.ContainsKey((int)packetId))
            {
                DefaultPacketHandlerMap[(int)packetId] += packet;
            }
            else
            {
                DefaultPacketHandlerMap.Add((int)packetId, packet);
            }
        }

        public void ClearJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var packetJob = mJobQueue[0];
                    mJobQueue.RemoveAt(0);
                }
            }
        }

        public bool HaveJob()
        {
            return mJobQueue.Count > 0;
        }

        public override void Send(PacketBase packet, Action<RecvedPacketMessage> ansCallback = null,
            Action sendSuccessCallback = null, Action sendFailCallback = null, int order = -1,
            bool processImmediately = true, bool _forceSend = false)
        {
            if (packet == null)
            {
                return;
            }

            // Stamped with realtime so CheckConnectionState can time the job out even if it never
            // leaves SendWait.
            LobbyPacketJob packetJob = new LobbyPacketJob
            {
                Packet = packet,
                JobStartDelta = TimeUtil.RealtimeSinceStartUp,
                ProcessState = PacketProcessState.SendWait,
            };

            lock (mLock)
            {
                mJobQueue.Add(packetJob);
            }

            // Tick 의 타이밍 이슈로 서버로 접속이 안될수 있음. 여기서 전송 처리도 시도함. 처리되면 completed 상태로 변함
            ProcessJob(true, true);

            return;
        }

        /// <summary>
        /// Trims finished jobs, then hands the head job to the socket if it is still SendWait. The
        /// write result returns through SignalTcpState(Send), which completes the job and calls
        /// this again for the next one.
        /// </summary>
        private void ProcessJob(bool tryReconnect, bool fromMainThread = false)
        {
            ClearCompletedJob();

            // While a session exists but is down nothing is sent; with tryReconnect and no
            // RestrictToConnect the controller signals itself a Disconnect, which runs the fail
            // callback for an in-flight job and NotifyDisconnect.
            if (mSession != null && (mSession.Connected == false))
            {
                if (tryReconnect && this.RestrictToConnect == false)
                {
                    SignalTcpState(SocketAsyncOperation.Disconnect, true);
                }

                return;
            }

            PacketBase sendPacket = null;

            lock (mLock)
            {
                LobbyPacketJob packetJob = mJobQueue.FirstOrDefault();
                if (packetJob != null)
                {
                    switch (packetJob.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                            // Switching to SendCall under the lock keeps a second ProcessJob call
                            // from sending the same job twice.
                            packetJob.ProcessState = PacketProcessState.SendCall;
                            sendPacket = packetJob.Packet;
                            break;

                        case PacketProcessState.Completed:
                            break;
                    }
                }
            }

            if (sendPacket != null)
            {
                // Only sends started from Send show the connecting UI, and only for traceable
                // packets.
                if (fromMainThread && sendPacket is TraceablePacketBase)
                {
                    M2.UI.SetConnectingUI();
                }

                mSession.Send(sendPacket);
            }
        }

        private void ClearCompletedJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var packetJob = mJobQueue[0];
                    if (packetJob.ProcessState == PacketProcessState.Completed)
                    {
                        mJobQueue.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// forceConnect skips Session.Connect's already-connecting and already-connected checks;
        /// the session is created on first use and its destination replaced on each call.
        /// </summary>
        public TryAsyncConnectResult ForceConnect(ConnectMethod method, string dest, int port, ConnectArg connectArg = null)
        {
            if (mSession == null)
            {
                mSession = new Session(this);
            }

            mSession.SetConnectInfo(method, dest, port);
            return mSession.Connect(connectArg, forceConnect: true);
        }

        /// <summary>
        /// Called by Session from socket callbacks (Send, Receive, Disconnect) and from
        /// ConnectCompleted. Every case except Disconnect ends in ProcessJob so the next queued job
        /// goes out.
        /// </summary>
        public override void SignalTcpState(SocketAsyncOperation operation, object source)
        {
            switch (operation)
            {
                case SocketAsyncOperation.Connect:
                    ConnectArg arg = (ConnectArg)source;
                    M2.UI.ShowConnecting(false);

                    if (Connected)
                    {
                        ClearConnectFailCount();

                        //check previous session send wait jobs
                        lock (mLock)
                        {
                            // Jobs go out one at a time, so only the first unfinished job can have
                            // been in flight and it alone is rewound to SendWait; every job is
                            // restamped so time spent reconnecting does not count toward its
                            // timeout.
                            int jobCount = 0;
                            foreach (var job in mJobQueue)
                            {
                                if ((jobCount == 0) && (job.ProcessState != PacketProcessState.Completed))
                                {
                                    job.ProcessState = PacketProcessState.SendWait;
                                }

                                job.JobStartDelta = TimeUtil.RealtimeSinceStartUp; // 타임 아웃 체크용
                                jobCount++;
                            }
                        }

                        // Starts the receive chain; Session.OnRecv re-arms it after each read.
                        mSession.Recv();
                        SetWaiting(true);
                        SetReceived(false);
                    }
                    else
                    {
                        M2.UI.ShowConnecting(false);

                        SetReceived(true);
                    }

                    // Recorded so CheckConnectionState can later tell whether a drop has already
                    // been reported.
                    mIsConnected = Connected;
                    NotifyConnect(Connected);
                    break;

                case SocketAsyncOperation.Send:
                    lock (mLock)
                    {
                        LobbyPacketJob packetJob = mJobQueue.FirstOrDefault();
                        if (packetJob != null)
                        {
                            // A write completion counts only for a job in SendCall; the trailing
                            // ProcessJob then trims it and sends the next one.
                            if (packetJob.ProcessState == PacketProcessState.SendCall)
                            {
                                packetJob.ProcessState = PacketProcessState.Completed;
                                if (packetJob.SendSuccessCallBack != null)
                                {
                                    packetJob.SendSuccessCallBack();
                                }

                                M2.UI.ShowConnecting(true);
                            }
                        }
                    }
                    break;

                case SocketAsyncOperation.Receive:
                    {
                        M2.UI.ShowConnecting(false);

                        SocketBuffer socketBuffer = source as SocketBuffer;
                        // The four bytes at HeadIndex are the frame prefix: the upper 16 bits are
                        // the whole frame length including the prefix. A length of 24 means a
                        // 20-byte body starting four bytes after HeadIndex.
                        int len = BitConverter.ToInt32(socketBuffer.ByteBuffer, socketBuffer.HeadIndex);
                        int msgCount = len >> 16;

                        byte[] packetData = socketBuffer.ByteBuffer;
                        int packetDataIndex = socketBuffer.HeadIndex + sizeof(int);
                        int packetDataCount = msgCount - sizeof(int);

                        PacketBase packet = null;
                        // The stream views the shared receive buffer, so deserializing finishes
                        // before Session advances HeadIndex past this frame.
                        using (MemoryStream termStream = new MemoryStream(packetData, packetDataIndex, packetDataCount))
                        {
                            packet = (PacketBase)mSession.Serializer.Deserialize(termStream, null, typeof(PacketBase));
                        }

                        if (packet != null)
                        {
                            lock (mLock)
                            {
                                // Queued with no callback; handlers run on the next
                                // HandleRecvedPacket, not on this socket thread.
                                mRecvedPacketQueue.Enqueue(
                                    new Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>(null,
                                        new RecvedPacketMessage { FromServerType = PeerType, RecvedPacket = packet }));
                            }
                        }
                        else
                        {
                            Debug.LogError("LobbyServerSessionController - cannot deserialize received packet.");
                        }
                    }
                    break;

                case SocketAsyncOperation.Disconnect:
                    M2.UI.ShowConnecting(false);

                    // Only a job caught in SendCall gets its fail callback; a SendWait job stays
                    // queued and is rewound on the next successful connect. No ProcessJob follows
                    // this case.
                    LobbyPacketJob sendCall;
                    lock (mLock)
                    {
                        sendCall = mJobQueue.FirstOrDefault();
                    }
                    if (sendCall != null)
                    {
                        if (sendCall.ProcessState == PacketProcessState.SendCall)
                        {
                            if (sendCall.SendFailCallBack != null)
                            {
                                sendCall.SendFailCallBack();
                            }
                        }
                    }

                    mIsConnected = Connected;
                    NotifyDisconnect();
                    break;
            }

            if (operation != SocketAsyncOperation.Disconnect)
                ProcessJob(false);

            return;
        }

        public void CheckConnectionState()
        {
            // Reports the drop once: clearing mIsConnected keeps the next Tick from notifying
            // again.
            if (mIsConnected && !Connected)
            {
                mIsConnected = false;
                NotifyDisconnect();
                return;
            }

            lock (mLock)
            {
                var packetJob = mJobQueue.FirstOrDefault();
                if (packetJob != null)
                {
                    switch (packetJob.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                        case PacketProcessState.SendCall:
                        case PacketProcessState.Sent:
                        case PacketProcessState.ProcessWait:
                            // A job stamped at 100.0 s times out at 110.0 s: it is restamped,
                            // rewound to SendWait and the session dropped, so the next successful
                            // connect resends it.
                            if (TimeUtil.RealtimeSinceStartUp - packetJob.JobStartDelta >= LobbyPacketJob.RESPONSE_WAIT_SEC)
                            {
                                packetJob.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                //패킷 재전송 시도
                                packetJob.ProcessState = PacketProcessState.SendWait;
                                mSession.Disconnect();
                            }

                            break;
                    }
                }
            }

            // Repeats Tick's completion step for a connect result that arrived during this call.
            if (ConnectResultArg != null)
            {
                mSession.ConnectCompleted(ConnectResultArg);
                ConnectResultArg = null;
            }
        }

        /// <summary>
        /// Handlers run under mLock, which is reentrant for this thread, so a handler may call
        /// Send; socket threads that need the lock wait until dispatch ends.
        /// </summary>
        public void HandleRecvedPacket()
        {
            lock (mLock)
            {
                while (mRecvedPacketQueue.Count > 0)
                {
                    var pair = mRecvedPacketQueue.Dequeue();
                    // Packets whose id has no registered handler are skipped.
                    if (DefaultPacketHandlerMap.ContainsKey(pair.Second.RecvedPacket.PacketId))
                    {
                        HandlePacket(pair.Second.RecvedPacket.PacketId, pair.Second.RecvedPacket);
                    }

                    if (pair.First != null && pair.Second != null)
                    {
                        pair.First.Invoke(pair.Second);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a one-button dialog with the maintenance text built from arg.ArgString, so arg
        /// must not be null.
        /// </summary>
        private void NotifyUnstableConnection(ConnectArg arg)
        {
            M2.UI.ShowConnecting(false);

            SetReceived(true);
            SystemDialogData dialogData = new SystemDialogData(SessionOwner.OutputMaintenanceMessage(arg.ArgString, null),
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null,
                null
            );
            if (NotifyMgr.Instance != null)
            {
                NotifyMgr.Instance.AddNotifyData(dialogData);
            }
        }

        /// <summary>
        /// The dialog's button reconnects to the start address, choosing Ip or Url by whether it
        /// parses as an IP literal, and passes the same ConnectArg on.
        /// </summary>
        private void NotifyUnstableConectionAndRetry(ConnectArg arg)
        {
            M2.UI.ShowConnecting(false);

            SystemDialogData dialogData =
                new SystemDialogData(M2Util.OuputShareErrorString(ContentsErrorCode.SHR2_CLOSE),
                    DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, (go) =>
                    {
                        M2.UI.ShowConnecting(true);

                        M2Util.GetStartData(out var ip, out var port, out var sdk_use);
                        Connect(Session.CheckConnectMethod(ip), ip, port, arg);
                    }, null);
            if (NotifyMgr.Instance != null)
            {
                NotifyMgr.Instance.AddNotifyData(dialogData);
            }
        }

        public bool IsWaiting()
        {
            return mWaiting;
        }

        public void SetWaiting(bool waiting)
        {
            mWaiting = waiting;
        }

        public bool IsReceived()
        {
            return mReceived;
        }

        public void SetReceived(bool received)
        {
            mReceived = received;
        }
    }
}
