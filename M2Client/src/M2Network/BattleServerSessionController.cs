/*
 * Manages a client session to a battle server. Outgoing packets are queued as pooled jobs and sent
 * one at a time, and socket events move each job forward. Incoming packets are reassembled,
 * decrypted and deserialized when a Receive signal arrives, then dispatched to handlers on Tick.
 * Send and SignalTcpState both call ProcessJob, which only advances the head job from SendWait to
 * SendCall to Sent to Completed; ClearCompletedJob then returns it to the pool. Tick does nothing
 * until Init has run. Tick times out a stalled head job by forcing a disconnect, then drains the
 * receive queue into handlers that InitPacketHandler binds by reflection. mLock guards both queues
 * shared by socket signals and Tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using SytaVia;
using M2Memory;
using M2Share.Packet;
using System.Linq;
using M2Share;
using CBPacket = M2Share.Packet.CBPacket;

namespace M2Network
{
    public class BattleServerSessionController : SessionController<CBPacket.CBPacketId, PacketBase>
    {
        private int mMaxReconnectTryCount;
        private int mFragmentTotalSize;
        private int mUniqueTag;
        /// <summary>
        /// Guards mJobQueue and mRecvedPacketQueue. Monitor locks are reentrant, so code already
        /// holding it can call ClearJob or Send, which lock it again.
        /// </summary>
        private object mLock = new object();
        /// <summary>
        /// Ordered outgoing jobs. Only index 0 is ever advanced, so it is the one packet in flight
        /// and the rest wait behind it.
        /// </summary>
        private List<BattlePacketJob> mJobQueue = new List<BattlePacketJob>();
        /// <summary>
        /// Received packets waiting for Tick. Each pair holds an optional answer callback and the
        /// message.
        /// </summary>
        private Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>> mRecvedPacketQueue
            = new Queue<Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>>();

        /// <summary>
        /// Send pops jobs from this pool, and ClearJob and ClearCompletedJob push them back. It is
        /// built with 10 and 5, the values of the BATTLE_PACKET_JOB_INIT_COUNT and EXPAND_COUNT
        /// constants.
        /// </summary>
        private ObjectPool<BattlePacketJob> mPacketJobPool =
            new ObjectPool<BattlePacketJob>(() => { return new BattlePacketJob(); }, 10, 5);

        /// <summary>
        /// Holds the payloads of First fragments until a Last fragment arrives; mFragmentTotalSize
        /// is their summed length. Both are reset after reassembly, on an invalid size, or when an
        /// unfragmented packet arrives.
        /// </summary>
        private List<byte[]> mFragmentBufferList = new List<byte[]>();

        #region Public

        public const int BATTLE_SERVER_RECONNECT_MAX_TRY_COUNT = 6;
        public const int BATTLE_SERVER_RECONNECT_DELAY_SEC = 2;
        public const int BATTLE_SERVER_CONNECTION_FAIL_COUNT_FOR_UNSTABLE_STATE_NOTIFY = 3;
        public const int BATTLE_PACKET_JOB_INIT_COUNT = 10;
        public const int BATTLE_PACKET_JOB_EXPAND_COUNT = 5;

        public BattleServerSessionController(object owner, ClientConnectServerType type, int reconnectMaxTryCount = BATTLE_SERVER_RECONNECT_MAX_TRY_COUNT)
            : base(type, owner)
        {
            // Connect failures counted in mConnectFailCount are reset once they reach this value.
            mMaxReconnectTryCount = reconnectMaxTryCount;
            MaxPacketSize = 1400;
        }

        public bool RestrictToConnect { get; set; }

        public int mConnectFail;

        public override void Init()
        {
            (mOwner as SessionOwner).AddControllerableSession(this);
            mInitialized = true;
        }

        public override void Tick()
        {

            // Tick does nothing until Init has registered the controller.
            if (!mInitialized)
            {
                return;
            }

            // The timeout check runs before dispatch, so a stalled head job is rewound and the
            // session disconnected before this tick's received packets are handled.
            CheckConnectionState();
            HandleRecvedPacket();
        }

        protected override void InitPacketHandler()
        {
            // The map is rebuilt from scratch, so any handlers added earlier through
            // AddPacketHandler are dropped.
            DefaultPacketHandlerMap = new Dictionary<int, System.Action<PacketBase>>();

            string tail = "Id";
            foreach (var packetId in Enum.GetValues(typeof(CBPacket.CBPacketId)))
            {
                // Only ids whose name contains BC_ get default handlers.
                if (packetId.ToString().Contains("BC_") == false)
                {
                    continue;
                }

                string handlerName = packetId.ToString();
                // Example: BC_LoginFail has no Id tail and becomes BC_LoginFailHandler. A name
                // ending in Id loses those two characters before Handler is appended.
                handlerName = handlerName.EndsWith(tail) ? handlerName.Substring(0, handlerName.Length - tail.Length) : handlerName;
                handlerName += "Handler";

                // The method is looked up on SessionOwner but bound to mOwner below, so mOwner
                // must be a SessionOwner instance. Ids with no matching public method get no
                // entry.
                MethodInfo handlerMethod = typeof(SessionOwner).GetMethod(handlerName,
                    BindingFlags.Instance | BindingFlags.Public);

                if (handlerMethod != null)
                {
                    // Enum members sharing one numeric value map to the same key. The first one
                    // bound wins; later ones are logged and skipped.
                    if (DefaultPacketHandlerMap.ContainsKey((int)packetId) == true)
                    {
                        Debug.LogErrorFormat("=========PacketId is Duplicate(PacketId : {0})========", packetId.ToString());
                        continue;
                    }

                    // CreateDelegate throws if the method's signature does not fit
                    // Action<PacketBase>.
                    DefaultPacketHandlerMap.Add((int)packetId,
                        (Action<PacketBase>)Delegate.CreateDelegate(typeof(Action<PacketBase>), mOwner, handlerMethod));
                }
            }
        }

        public void AddPacketHandler(CBPacket.CBPacketId packetId, Action<SytaVia.PacketBase> packet)
        {
            // Before InitPacketHandler has run there is no map, so the handler is silently
            // dropped.
            if (DefaultPacketHandlerMap == null)
            {
                return;
            }

            if (DefaultPacketHandlerMap.ContainsKey((int)packetId))
            {
                // Combines into a multicast delegate, so the default handler and every added one
                // all run for this id.
                DefaultPacketHandlerMap[(int)packetId] += packet;
            }
            else
            {
                DefaultPacketHandlerMap.Add((int)packetId, packet);
            }
        }

        public void RemovePacketHandler(CBPacket.CBPacketId packetId, Action<SytaVia.PacketBase> packet)
        {
            if (DefaultPacketHandlerMap == null || !DefaultPacketHandlerMap.ContainsKey((int)packetId))
            {
                return;
            }

            // Removing the last delegate leaves the key mapped to null rather than removing the
            // key.
            DefaultPacketHandlerMap[(int)packetId] -= packet;
        }

        public void ClearJob()
        {
            // Returns every queued job to the pool, including one already handed to the socket,
            // without firing any of their callbacks.
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var job = mJobQueue[0];
                    mJobQueue.RemoveAt(0);
                    mPacketJobPool.Push(job);
                }
            }
        }

        #endregion Public

        #region Implementation

        public override void Send(PacketBase packet, Action<RecvedPacketMessage> ansCallback = null,
            Action sendSuccessCallback = null, Action sendFailCallback = null, int order = -1, bool processImmediately = true, bool _forceSend = false)
        {
            if (packet == null)
            {
                return;
            }

            // Pooled jobs are reused, so every field a caller can set is overwritten here.
            var job = mPacketJobPool.Pop();
            job.Packet = packet;
            job.AnsCallback = ansCallback;
            job.SendSuccessCallBack = sendSuccessCallback;
            job.SendFailCallBack = sendFailCallback;
            // This is the start time for the RESPONSE_WAIT_SEC timeout checked in
            // CheckConnectionState.
            job.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
            job.ProcessState = PacketProcessState.SendWait;

            lock (mLock)
            {
                // -1 appends. Any other value is a List index, and Insert throws if that index is
                // negative or greater than Count.
                if (order == -1)
                {
                    mJobQueue.Add(job);
                }
                else
                {
                    mJobQueue.Insert(order, job);
                }
            }

            if (processImmediately)
            {
                // Passing true means a send on a dropped session takes the Disconnect path instead
                // of being attempted.
                ProcessJob(true);
            }
        }

        /// <summary>
        /// Advances only the head job, one step per call. SendWait becomes SendCall and is sent;
        /// Sent becomes Completed. SendCall waits for the Send signal, and Completed waits for the
        /// next call's ClearCompletedJob. Example: after a Send signal marks the head Sent, the
        /// trailing ProcessJob(false) marks it Completed. The job behind it goes out on the
        /// following call, such as the next Send or socket signal.
        /// </summary>
        private void ProcessJob(bool reconnect)
        {
            // Recycling completed jobs first lets the next waiting job become head within this
            // same call.
            ClearCompletedJob();

            //접속을 끊어진 상태에서, 보내는 패킷은 무시 하되, 재접속
            if (mSession != null && mSession.Connected == false && reconnect)
            {
                //재접속
                SignalTcpState(SocketAsyncOperation.Disconnect, null);
                // Nothing is sent, and the head job stays queued in its current state.
                return;
            }

            PacketBase packet = null;

            lock (mLock)
            {
                var job = mJobQueue.FirstOrDefault();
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
                // Called outside the lock. The Send signal reported afterwards moves this job to
                // Sent.
                mSession.Send(packet);
            }
        }

        /// <summary>
        /// Pops leading Completed jobs back into the pool and stops at the first job in any other
        /// state, so queue order is kept.
        /// </summary>
        private void ClearCompletedJob()
        {
            lock (mLock)
            {
                while (mJobQueue.Count > 0)
                {
                    var job = mJobQueue[0];
                    if (job.ProcessState == PacketProcessState.Completed)
                    {
                        mJobQueue.RemoveAt(0);
                        mPacketJobPool.Push(job);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        public override void SignalTcpState(SocketAsyncOperation operation, object source)
        {
            switch (operation)
            {
                case SocketAsyncOperation.Connect:
                    {
                        ConnectArg arg = (ConnectArg)source;

                        if (Connected == true)
                        {
                            ClearConnectFailCount();

                            lock (mLock)
                            {
                                foreach (BattlePacketJob job in mJobQueue)
                                {
                                    // Restarting every job's timer means time spent disconnected
                                    // does not count toward RESPONSE_WAIT_SEC.
                                    job.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                }
                            }

                            // Receiving starts only after a successful connect.
                            mSession.Recv();
                        }
                        else
                        {
                            // The increment is atomic. Once the count reaches
                            // mMaxReconnectTryCount it is cleared; with the default of 6, the
                            // sixth failure resets it.
                            int cnt = Interlocked.Increment(ref mConnectFailCount);
                            if (cnt >= mMaxReconnectTryCount)
                            {
                                ClearConnectFailCount();
                            }
                        }

                        // Reported on both success and failure, after the fail count is updated.
                        NotifyConnect(Connected);
                    }
                    break;
                case SocketAsyncOperation.Send:
                    {
                        lock (mLock)
                        {
                            var job = mJobQueue.FirstOrDefault();
                            // Only a job actually handed to the socket (SendCall) is marked Sent.
                            // A Send signal with any other head state changes nothing.
                            if (job != null &&
                                job.ProcessState == PacketProcessState.SendCall)
                            {
                                job.ProcessState = PacketProcessState.Sent;
                                if (job.SendSuccessCallBack != null)
                                {
                                    // The success callback runs while mLock is held.
                                    job.SendSuccessCallBack();
                                }
                            }
                        }
                    }
                    break;
                case SocketAsyncOperation.Receive:
                    {
                        SocketBuffer arg = source as SocketBuffer;
                        // The header is a 4-byte int at HeadIndex. Bits 14-15 of the low half are
                        // the fragment type and bits 0-13 are extra data. The high half is the
                        // full length including the header. Example: 0x00104000 gives type 1,
                        // extra 0, body 16, so the payload is 12 bytes.
                        int header = BitConverter.ToInt32(arg.ByteBuffer, arg.HeadIndex);
                        int typeExtraRaw = header & (0x0000ffff);
                        int type = (typeExtraRaw & 0xC000) >> 14;
                        typeExtraRaw &= 0x3FFF;
                        // This is an arithmetic shift: a set top bit gives a negative length,
                        // which the next check rejects.
                        int body = header >> 16;
                        byte[] recv;
                        int recvOffset;
                        int size;

                        // Rejects a length shorter than the header, one running past the buffer,
                        // or one whose payload would overflow the fragment total. Any partial
                        // fragments are dropped.
                        if (body < 4 || arg.HeadIndex + body > arg.ByteBuffer.Length ||
                            mFragmentTotalSize > int.MaxValue - (body - 4))
                        {
                            Debug.LogError("BattleServerSessionController - invalid received packet size.");
                            mFragmentBufferList.Clear();
                            mFragmentTotalSize = 0;
                            break;
                        }

                        if (type == (int)PacketSequence.First)
                        {
                            // First fragments are only stored; nothing is decoded until Last
                            // arrives. The break still reaches the trailing ProcessJob(false).
                            int fragment_size = body - 4;
                            byte[] data = new byte[fragment_size];
                            Buffer.BlockCopy(arg.ByteBuffer, arg.HeadIndex + 4,
                                data, 0, fragment_size);
                            mFragmentBufferList.Add(data);
                            mFragmentTotalSize += fragment_size;
                            break;
                        }
                        else if (type == (int)PacketSequence.Last)
                        {
                            int fragment_size = body - 4;
                            mFragmentTotalSize += fragment_size;
                            // Example: fragments of 1000 and 1000 bytes plus a 300-byte Last
                            // payload give a 2300-byte buffer, filled in arrival order.
                            byte[] temp = new byte[mFragmentTotalSize];
                            int totalOffset = 0;
                            for (int i = 0; i < mFragmentBufferList.Count; i++)
                            {
                                Buffer.BlockCopy(mFragmentBufferList[i], 0, temp, totalOffset, mFragmentBufferList[i].Length);
                                totalOffset += mFragmentBufferList[i].Length;
                            }
                            Buffer.BlockCopy(arg.ByteBuffer, arg.HeadIndex + 4,
                                temp, totalOffset, fragment_size);
                            totalOffset += fragment_size;
                            recv = temp;
                            recvOffset = 0;
                            size = mFragmentTotalSize;
                        }
                        else
                        {
                            // An unfragmented packet abandons any incomplete run of fragments.
                            if (0 < mFragmentBufferList.Count)
                            {
                                mFragmentBufferList.Clear();
                                mFragmentTotalSize = 0;
                            }

                            recv = arg.ByteBuffer;
                            recvOffset = arg.HeadIndex + 4;
                            size = body - 4;
                        }

                        if (mSession.UseEncipherment)
                        {
                            // Decryption runs on the whole payload, reassembled or not. It may
                            // replace recv, and its return value becomes the length to
                            // deserialize.
                            size = mSession.Encryptor.Decrypt(ref recv, recvOffset, size);
                        }

                        PacketBase p = null;
                        // Only the payload window of recv is read.
                        using (var stream = new MemoryStream(recv, recvOffset, size))
                        {
                            p = (PacketBase)mSession.Serializer.Deserialize(stream, null, typeof(PacketBase));
                        }

                        // Resetting after a Last packet makes the next run of fragments start
                        // empty.
                        if (type == (int)PacketSequence.Last)
                        {
                            mFragmentBufferList.Clear();
                            mFragmentTotalSize = 0;
                        }

                        if (p != null)
                        {

                            //Login Fail -> disconnect -> SignalTcpState(state=disconnect) -> receive 처리 안되므로 flush.
                            //이후 다시 game접속
                            lock (mLock)
                            {
                                if (p.PacketId == (int)CBPacket.CBPacketId.BC_LoginFail)
                                {
                                    // ClearJob locks mLock again, which is allowed because this
                                    // caller already holds it.
                                    ClearJob();
                                }

                                // Queued with a null callback, so Tick only dispatches this packet
                                // through the handler map.
                                mRecvedPacketQueue.Enqueue(new Pair<Action<RecvedPacketMessage>, RecvedPacketMessage>(
                                    null, new RecvedPacketMessage()
                                    {
                                        FromServerType = PeerType,
                                        RecvedPacket = p,
                                    }));
                            }
                        }
                        else
                        {
                            Debug.LogError("BattleServerSessionController - cannot deserialize received packet.");
                        }
                    }
                    break;
                case SocketAsyncOperation.Disconnect:
                    {
                        //job 인터셉트
                        BattlePacketJob job = null;

                        lock (mLock)
                        {
                            // Only the head is read under the lock; its callback runs outside it.
                            job = mJobQueue.FirstOrDefault();
                        }

                        if (job != null)
                        {
                            // Only a job caught between send and confirmation gets the fail
                            // callback. It stays queued in SendCall until CheckConnectionState
                            // rewinds it to SendWait when its timer expires.
                            if (job.ProcessState == PacketProcessState.SendCall)
                            {
                                if (job.SendFailCallBack != null)
                                {
                                    job.SendFailCallBack();
                                }
                            }
                        }
                        NotifyDisconnect();
                    }
                    break;
                default:
                    break;
            }

            // Every other signal, including a failed connect or an unknown operation, is followed
            // by one ProcessJob step without the reconnect path.
            if (operation != SocketAsyncOperation.Disconnect)
            {
                ProcessJob(false);
            }
        }

        /// <summary>
        /// Runs from Tick. A head job in SendWait, SendCall, Sent or ProcessWait for 10 seconds or
        /// more is rewound to SendWait with a fresh timer, and the session is disconnected. A
        /// Completed head is never timed out. Example: a job stamped at 5.0 times out on the first
        /// tick at or after 15.0.
        /// </summary>
        public void CheckConnectionState()
        {
            lock (mLock)
            {
                BattlePacketJob job = mJobQueue.FirstOrDefault();
                if (job != null)
                {
                    switch (job.ProcessState)
                    {
                        case PacketProcessState.SendWait:
                        case PacketProcessState.SendCall:
                        case PacketProcessState.Sent:
                        case PacketProcessState.ProcessWait:
                            {
                                if (TimeUtil.RealtimeSinceStartUp - job.JobStartDelta >=

                                    BattlePacketJob.RESPONSE_WAIT_SEC)
                                {
                                    job.JobStartDelta = TimeUtil.RealtimeSinceStartUp;
                                    job.ProcessState = PacketProcessState.SendWait;

                                    // Called while mLock is held.
                                    mSession.Disconnect(true);
                                }
                            }
                            break;
                    }
                }
            }

            // A stored connect result is completed here, during Tick, then cleared so it is
            // handled once.
            if (ConnectResultArg != null)
            {
                mSession.ConnectCompleted(ConnectResultArg);
                ConnectResultArg = null;
            }
        }

        /// <summary>
        /// Drains the whole queue under mLock, so handlers run with the lock held. A handler that
        /// calls Send re-enters the lock without blocking.
        /// </summary>
        public void HandleRecvedPacket()
        {
            lock (mLock)
            {
                while (mRecvedPacketQueue.Count > 0)
                {
                    var recvedObject = mRecvedPacketQueue.Dequeue();
                    // A packet whose id has no map entry is not dispatched; only its pair's
                    // callback, if any, still runs.
                    if (DefaultPacketHandlerMap.ContainsKey(recvedObject.Second.RecvedPacket.PacketId))
                    {
                        HandlePacket(recvedObject.Second.RecvedPacket.PacketId, recvedObject.Second.RecvedPacket);
                    }

                    if (recvedObject.First != null &&
                        recvedObject.Second != null)
                    {
                        recvedObject.First(recvedObject.Second);
                    }
                }
            }
        }

        private bool DoIPrepareReconnectPacket(CBPacket.CBPacketId headPacketId)
        {

            return true;
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Adds a start timestamp to the generic job so the controller can time out a head job that
        /// never completes.
        /// </summary>
        public class BattlePacketJob : PacketJob<PacketBase>
        {
            /// <summary>
            /// Seconds a head job may stay unfinished before CheckConnectionState forces a
            /// disconnect.
            /// </summary>
            public const int RESPONSE_WAIT_SEC = 10;

            /// <summary>
            /// Seconds value from TimeUtil.RealtimeSinceStartUp. It is set in Send and reset on
            /// connect and on timeout.
            /// </summary>
            public float JobStartDelta { get; set; }

            public BattlePacketJob() { }

            public BattlePacketJob(PacketBase packet, System.Action<RecvedPacketMessage> ansCallback,
                System.Action sendSuccessCallBack, System.Action sendFailCallback)
                : base(packet, ansCallback, sendSuccessCallBack, sendFailCallback) { }

            public override void Clear()
            {
                base.Clear();
                // Zeroed so a pooled job carries no old timestamp.
                JobStartDelta = 0;
            }
        }

        #endregion Inner Classes

    }
}
