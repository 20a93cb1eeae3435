/*
 * Runs a chat server connection as a serial packet queue built from pooled jobs. Send stamps a job
 * and queues it; ProcessJob moves only the head job through SendWait, SendCall, Sent and
 * Completed, SignalTcpState marks a finished send, and ClearCompletedJob returns finished jobs to
 * the pool. Received bytes are framed, decrypted and deserialized in SignalTcpState, queued under
 * mLock and passed to handlers on the next Tick. Tick checks the head job's timeout first, then
 * advances the queue, then dispatches received packets, and does nothing until Init has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using UnityEngine;

namespace M2Network
{
    public partial class ChatFrontServerSessionController : SessionController<M2Share.Packet.CFPacket.CFPacketId, SytaVia.PacketBase>
    {
        #region member

        public const int CHAT_SERVER_RECONNECT_MAX_TRY_COUNT = 4;
        public const int CHAT_SERVER_RECONNECT_DELAY_SEC = 2;
        public const int CHAT_PACKET_JOB_INIT_COUNT = 10;
        public const int CHAT_PACKET_JOB_EXPAND_COUNT = 5;

        /// <summary>
        /// Number of failed connects after which SignalTcpState resets the failure count; defaults
        /// to CHAT_SERVER_RECONNECT_MAX_TRY_COUNT.
        /// </summary>
        private int mMaxReconnectTryCount;

        public bool ChatServerConnected;
        public string Name = string.Empty;

        /// <summary>
        /// Guards mJobQueue and mRecvedPacketQueue, which both Tick and SignalTcpState read and
        /// change.
        /// </summary>
        private object mLock = new object();
        /// <summary>
        /// The job at index 0 is the only one being worked on; a List rather than a Queue lets Send
        /// insert at a given position.
        /// </summary>
        private List<ChatPacketJob> mJobQueue = new List<ChatPacketJob>();
        /// <summary>
        /// Received packets waiting for HandleRecvedPacket; each pair holds an optional callback
        /// and the message.
        /// </summary>
        private Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>> mRecvedPacketQueue = new Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>>();
        /// <summary>
        /// Send takes jobs from here and overwrites every field it uses; ClearJob and
        /// ClearCompletedJob push them back.
        /// </summary>
        private M2Memory.ObjectPool<ChatPacketJob> mPacketJobPool = new M2Memory.ObjectPool<ChatPacketJob>(
            () => { return new ChatPacketJob(); },
            CHAT_PACKET_JOB_INIT_COUNT,
            CHAT_PACKET_JOB_EXPAND_COUNT);

        #endregion
        //------------------------------------------------------------------------------------
        #region constructor & destructor

        public ChatFrontServerSessionController(object owner, SytaVia.ClientConnectServerType type, int reconnectMaxTryCount = CHAT_SERVER_RECONNECT_MAX_TRY_COUNT)
            : base(type, owner)
        {
            mMaxReconnectTryCount = reconnectMaxTryCount;
            MaxPacketSize = 16384;
        }

        #endregion
        //------------------------------------------------------------------------------------
        #region Controlable Session methods
        public override void Init()
        {
            (mOwner as SessionOwner).AddControllerableSession(this);

            // Tick returns early until this flag is set.
            mInitialized = true;
        }

        public override void Tick()
        {
            if (mInitialized == false)
                return;

            // The order matters: a timed-out head job is reset and the session dropped before
            // ProcessJob could resend it, and received packets are dispatched last.
            CheckConnectionState();

            // False means a dropped session does not raise the synthetic disconnect here; only
            // Send asks for that.
            ProcessJob(false);

            HandleRecvedPacket();
        }
        #endregion
        //------------------------------------------------------------------------------------
        #region virtual & interface function
        protected override void InitPacketHandler()
        {
            // Handlers are found by name: each enum value containing FC_ loses a trailing Id and
            // gains Handler, and a public instance method of that name on SessionOwner is bound to
            // mOwner. A value named FC_NoticeId looks up FC_NoticeHandler; values with no such
            // method get no entry.
            DefaultPacketHandlerMap = new Dictionary<int, Action<SytaVia.PacketBase>>();

            const string END_STR = "Id";
            foreach (var value in Enum.GetValues(typeof(M2Share.Packet.CFPacket.CFPacketId)))
            {
                if (value.ToString().Contains("FC_") == false)
                    continue;
                
                string str = value.ToString();
                str = (str.EndsWith(END_STR)) ? str.Substring(0, str.Length - END_STR.Length) : str;
                str += "Handler";

                var methodInfo = typeof(SessionOwner).GetMethod(str, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (methodInfo == null)
                    continue;

                // mOwner must be a SessionOwner and the method must take one PacketBase and return
                // void, or CreateDelegate throws.
                DefaultPacketHandlerMap.Add((int)value, (Action<SytaVia.PacketBase>)Delegate.CreateDelegate(typeof(Action<SytaVia.PacketBase>), mOwner, methodInfo));
            }
        }

        public void AddPacketHandler(M2Share.Packet.CFPacket.CFPacketId packetId, Action<SytaVia.PacketBase> packet)
        {
            // Added handlers are combined into the existing multicast delegate, so the default
            // handler and every added one run for that id.
            if (DefaultPacketHandlerMap.ContainsKey((int)packetId))
                DefaultPacketHandlerMap[(int)packetId] += packet;
            else
                DefaultPacketHandlerMap.Add((int)packetId, packet);
        }

        public void RemovePacketHandler(M2Share.Packet.CFPacket.CFPacketId packetId, Action<SytaVia.PacketBase> packet)
        {
            // The id must already be in the map or the indexer throws; removing the last delegate
            // leaves the id mapped to null rather than deleting the entry.
            DefaultPacketHandlerMap[(int)packetId] -= packet;
        }

        public void ClearJob()
        {
            lock (mLock)
            {
                // Jobs return to the pool with no callback, whatever state they were in.
                while (mJobQueue.Count > 0)
                {
                    var job = mJobQueue[0];
                    mJobQueue.RemoveAt(0);
                    mPacketJobPool.Push(job);
                }
            }
        }

        public override void Send(SytaVia.PacketBase packet, Action<RecvedPacketMessage> ansCallback = null, System.Action sendSuccessCallback = null, System.Action sendFailCallback = null
            , int order = -1, bool processImmediately = true, bool _forceSend = false)
        {
            // With no connected session the packet is dropped silently and no fail callback runs.
            if (mSession == null)
                return;

            if(mSession.Connected == false)
                return;

            if (packet == null)
                return;

            // Traceable packets are refused with an exception rather than queued.
            if (packet is SytaVia.TraceablePacketBase)
                throw new System.ApplicationException("cannot process traceable packet.");

            ChatPacketJob job = mPacketJobPool.Pop();
            job.Packet = packet;
            job.AnsCallback = ansCallback;
            job.SendSuccessCallBack = sendSuccessCallback;
            job.SendFailCallBack = sendFailCallback;
            // The timeout clock starts at enqueue, so time spent waiting behind earlier jobs
            // counts toward RESPONSE_WAIT_SEC.
            job.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
            job.ProcessState = PacketProcessState.SendWait;
            lock (mLock)
            {
                // A value of -1 appends; any other value is a List index, so 0 through Count are
                // valid and larger values throw ArgumentOutOfRangeException.
                if (order == -1)
                {
                    mJobQueue.Add(job);
                }
                else
                {
                    mJobQueue.Insert(order, job);
                }
            }
            // Passing true makes ProcessJob raise a disconnect if the session has dropped since
            // the checks above.
            if (processImmediately)
            {
                ProcessJob(true);
            }
        }

        private void ProcessJob(bool reconnect)
        {
            // Completed jobs at the head are removed first, so the next pending job becomes the
            // head in the same call.
            ClearCompletedJob();
            if (mSession != null)
            {
                if (mSession.Connected == false)
                {
                    // With reconnect true a dropped session is handled as a Disconnect, which
                    // empties the queue; with false the method carries on.
                    if (reconnect)
                    {
                        SignalTcpState(SocketAsyncOperation.Disconnect, null);
                        return;
                    }
                }
            }

            SytaVia.PacketBase packet = null;
            lock (mLock)
            {
                // Only the head job moves, one step per call: SendWait becomes SendCall and its
                // packet is sent, and Sent becomes Completed, to be removed on the next call. A
                // job in SendCall waits for the Send branch of SignalTcpState.
                ChatPacketJob job = mJobQueue.FirstOrDefault();
                if (job != null)
                {
                    switch (job.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                            job.ProcessState = PacketProcessState.SendCall;
                            packet = job.Packet;
                            break;
                        case PacketProcessState.Sent:
                            job.ProcessState = PacketProcessState.Completed;
                            break;
                        case PacketProcessState.Completed:
                            break;
                    }
                }
            }
            if (packet != null)
            {
                mSession.Send(packet);
            }
        }

        private void ClearCompletedJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var job = mJobQueue[0];
                    // Removal stops at the first unfinished job, so a Completed job behind it
                    // stays until it reaches the head.
                    if (job.ProcessState == PacketProcessState.Completed)
                    {
                        mJobQueue.RemoveAt(0);
                        mPacketJobPool.Push(job);
                    }
                    else
                        break;
                }
            }
        }

        public void TryToConnect(string authKey, string ip, int port)
        {
            // Any existing connection is closed and the failure count reset, so the new attempt
            // counts failures from zero.
            Disconnect(false);
            ClearConnectFailCount();

            Connect(Session.CheckConnectMethod(ip), ip, port, new ConnectArg());
        }

        public void ShowReconnect()
        {
            // Posts the localized chat reconnect notice as a system message.
            ChattingMgr.Instance.AddSystemMessage(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_RECONNECT, StringType.UI, true));
        }
        //------------------------------------------------------------------------------------
        public override void SignalTcpState(SocketAsyncOperation operation, object source)
        {
            switch (operation)
            {
                case SocketAsyncOperation.Connect:
                    {
                        ConnectArg connectArg = (ConnectArg)source;
                        // On success, queued jobs get a fresh start time so that time spent
                        // reconnecting does not count toward the response timeout, and Recv starts
                        // reading.
                        if (Connected == true)
                        {
                            ClearConnectFailCount();

                            lock (mLock)
                            {
                                foreach (var packet in mJobQueue)
                                {
                                    packet.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                }
                            }
                            mSession.Recv();
                        }
                        else
                        {
                            // The increment is atomic; with the default limit of 4, the fourth
                            // failure in a row brings the count back to 0.
                            if (Interlocked.Increment(ref mConnectFailCount) >= mMaxReconnectTryCount)
                            {
                                ClearConnectFailCount();
                            }
                        }

                        // Runs for both outcomes and passes whether the connect succeeded.
                        NotifyConnect(Connected);

                        break;
                    }

                case SocketAsyncOperation.Send:
                    {
                        lock (mLock)
                        {
                            var job = mJobQueue.FirstOrDefault();
                            // Only a head job in SendCall is marked Sent; its success callback
                            // runs while mLock is held, so it must not wait on another thread that
                            // needs the lock.
                            if (job != null && job.ProcessState == PacketProcessState.SendCall)
                            {
                                job.ProcessState = PacketProcessState.Sent;
                                if (job.SendSuccessCallBack != null)
                                    job.SendSuccessCallBack();
                            }
                        }

                        break;
                    }

                case SocketAsyncOperation.Receive:
                    {
                        var buffer = source as SocketBuffer;
                        byte[] recvedDataBuffer = buffer.ByteBuffer;
                        // The first four bytes at HeadIndex are the frame header; a buffer too
                        // short to hold them is logged and skipped.
                        if (recvedDataBuffer == null || buffer.HeadIndex < 0 || recvedDataBuffer.Length - buffer.HeadIndex < 4)
                        {
                            UnityEngine.Debug.LogError("ChatServerSessionController - received packet header is incomplete.");
                            break;
                        }

                        int dataLength = BitConverter.ToInt32(recvedDataBuffer, buffer.HeadIndex);
                        // The packet length is the upper 16 bits of the header word, read in
                        // BitConverter's machine byte order, and it includes the header. A header
                        // of 0x00200000 gives 32 bytes, 28 of them body; a set top bit gives a
                        // negative length, which fails the check below.
                        int packetLength = dataLength >> 16;
                        if (packetLength < 4 || packetLength > recvedDataBuffer.Length - buffer.HeadIndex)
                        {
                            UnityEngine.Debug.LogError("ChatServerSessionController - received packet length is out of range.");
                            break;
                        }

                        int headIndex = buffer.HeadIndex + 4;
                        int size = packetLength - 4;
                        // Decrypt works through ref, so it may replace the buffer and change the
                        // size; the bounds are checked again on the result.
                        if (mSession.UseEncipherment)
                        {
                            size = mSession.Encryptor.Decrypt(ref recvedDataBuffer, headIndex, size);
                            if (recvedDataBuffer == null || size < 0 || headIndex > recvedDataBuffer.Length || size > recvedDataBuffer.Length - headIndex)
                            {
                                UnityEngine.Debug.LogError("ChatServerSessionController - decrypted packet length is out of range.");
                                break;
                            }
                        }

                        SytaVia.PacketBase packet;
                        // The serializer reads only the body slice, not the header.
                        using (var stream = new MemoryStream(recvedDataBuffer, headIndex, size))
                            packet = (SytaVia.PacketBase)mSession.Serializer.Deserialize(stream, null, typeof(SytaVia.PacketBase));

                        if (packet != null)
                        {
                            // The packet is queued with no callback and handed to its handler by
                            // HandleRecvedPacket on the next Tick, not from here.
                            lock (mLock)
                                mRecvedPacketQueue.Enqueue(new Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>(
                                    null
                                    , new RecvedPacketMessage()
                                    {
                                        FromServerType = PeerType,
                                        RecvedPacket = packet,
                                    }));
                        }
                        else
                        {
                            UnityEngine.Debug.LogError("ChatServerSessionController - cannot deserialize received packet.");
                        }
                        break;
                    }
                case SocketAsyncOperation.Disconnect:
                    {
                        ChatPacketJob currentPacketJob = null;
                        lock (mLock)
                        {
                            currentPacketJob = mJobQueue.FirstOrDefault();
                            // The whole queue is dropped on disconnect; only the head job that was
                            // waiting to send or mid-send gets its fail callback, the others are discarded without
                            // notice and are not returned to the pool.
                            mJobQueue.Clear();
                        }

                        // Only SendCall and SendWait trigger the fail callback; a head job in Sent
                        // or Completed gets none.
                        if (currentPacketJob != null
                            && (currentPacketJob.ProcessState == PacketProcessState.SendCall
                                || currentPacketJob.ProcessState == PacketProcessState.SendWait)
                            && currentPacketJob.SendFailCallBack != null)
                        {
                            currentPacketJob.SendFailCallBack();
                        }

                        // The owner is notified only after the queue is emptied and any fail
                        // callback has run.
                        NotifyDisconnect();
                        break;
                    }
            }
            // After every signal the queue advances, so a finished send is marked Completed at
            // once; the next job goes out on the following call.
            ProcessJob(false);
        }

        /// <summary>
        /// The action runs under mLock for each queued job; it must not add or remove jobs, because
        /// changing the List during foreach throws InvalidOperationException.
        /// </summary>
        public void DoSynchronizedProcess(Action<ChatPacketJob> action)
        {
            lock (mLock)
            {
                foreach (var packet in mJobQueue)
                {
                    action(packet);
                }
            }
        }
        #endregion
        //------------------------------------------------------------------------------------
        #region utility function
        public void CheckConnectionState()
        {
            lock (mLock)
            {
                ChatPacketJob currentPacketJob = mJobQueue.FirstOrDefault();
                if (currentPacketJob != null)
                {
                    switch (currentPacketJob.ProcessState)
                    {
                        //receive wait but first packet response is not arrived.
                        case PacketProcessState.SendWait:
                        case PacketProcessState.SendCall:
                        case PacketProcessState.Sent:
                        case PacketProcessState.ProcessWait:
                            // A head job not finished within RESPONSE_WAIT_SEC is reset to
                            // SendWait and the session is dropped, so its fail callback fires
                            // when the disconnect drops the queue.
                            if (TimeUtil.RealtimeSinceStartUp - currentPacketJob.JobStartDelta >= ChatPacketJob.RESPONSE_WAIT_SEC)
                            {
                                currentPacketJob.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                currentPacketJob.ProcessState = PacketProcessState.SendWait;

                                mSession.Disconnect(true);
                            }
                            break;
                    }
                }
            }

            // A connect result stored in ConnectResultArg is completed here on the Tick call, then
            // cleared so it is handled once.
            if (ConnectResultArg != null)
            {
                mSession.ConnectCompleted(ConnectResultArg);

                ConnectResultArg = null;
            }
        }

        public void HandleRecvedPacket()
        {
            // Handlers run while mLock is held; a handler that calls Send takes the lock again on
            // the same thread, which Monitor allows.
            lock (mLock)
            {
                while (mRecvedPacketQueue.Count > 0)
                {
                    var recvedPacket = mRecvedPacketQueue.Dequeue();
                    // A packet whose id has no registered handler is dropped, apart from its
                    // optional callback.
                    if (DefaultPacketHandlerMap.ContainsKey(recvedPacket.Second.RecvedPacket.PacketId))
                    {
                        HandlePacket(recvedPacket.Second.RecvedPacket.PacketId, recvedPacket.Second.RecvedPacket);
                    }

                    // Only pairs queued with a callback reach this call; packets from the Receive
                    // branch carry null and skip it.
                    if (recvedPacket.First != null && recvedPacket.Second != null)
                    {
                        recvedPacket.First(recvedPacket.Second);
                    }
                }
            }
        }
        #endregion
    }
}
