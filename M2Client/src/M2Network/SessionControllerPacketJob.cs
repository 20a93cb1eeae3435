/*
 * Holds the state and callbacks of one queued outgoing packet, reusable through a pool, plus a
 * wrapper that carries a received packet with the server type it came from.
 */
using System;
using SytaVia;
using M2Memory;
using M2Share.Packet;

namespace M2Network
{
    public class PacketJob<PacketBaseType> : PoolObject
    {
        /// <summary>
        /// Tracks the job's progress through sending; the session controller moves it forward.
        /// </summary>
        public M2Network.PacketProcessState ProcessState;

        /// <summary>
        /// 패킷을 보내기에 성공했을때,
        /// </summary>
        public Action SendSuccessCallBack;

        /// <summary>
        /// 패킷을 보내기에 실패했을때,.
        /// </summary>
        public Action SendFailCallBack;

        /// <summary>
        /// 패킷에 대한 응답이 왔을때,
        /// </summary>
        public Action<RecvedPacketMessage> AnsCallback;

        public PacketBaseType Packet;

        public PacketJob()
        {
        }

        public PacketJob(PacketBaseType packet, System.Action<RecvedPacketMessage> ansCallback,
            System.Action sendSuccessCallBack, System.Action sendFailCallback)
        {
            Packet = packet;
            SendSuccessCallBack = sendSuccessCallBack;
            SendFailCallBack = sendFailCallback;
            AnsCallback = ansCallback;
        }

        public override void Clear()
        {
            // Puts the job back in its initial state, SendWait with no packet or callbacks, so a
            // reused job keeps nothing from its last send.
            ProcessState = M2Network.PacketProcessState.SendWait;
            SendSuccessCallBack = null;
            SendFailCallBack = null;
            AnsCallback = null;
            Packet = default(PacketBaseType);
        }
    }

    public class RecvedPacketMessage
    {
        public SytaVia.ClientConnectServerType FromServerType;
        /// <summary>
        /// The deserialized packet; its PacketId selects the handler.
        /// </summary>
        public SytaVia.PacketBase RecvedPacket;

        public RecvedPacketMessage()
        {
        }
    }
}
