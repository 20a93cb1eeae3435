/*
 * Chat packet job that adds a start timestamp to the base job. The controller sets it on enqueue
 * and on reconnect, and compares it with RESPONSE_WAIT_SEC to time out the head job. Clear resets
 * it so a pooled job starts fresh.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

namespace M2Network
{
    public partial class ChatFrontServerSessionController : SessionController<M2Share.Packet.CFPacket.CFPacketId, SytaVia.PacketBase>
    {
        #region member
        public class ChatPacketJob : PacketJob<SytaVia.PacketBase>
        {
            /// <summary>
            /// Seconds the head job may stay unfinished before the controller drops the session.
            /// </summary>
            public const int RESPONSE_WAIT_SEC = 4;

            public float JobStartDelta
            {
                get;
                set;
            }

            public ChatPacketJob() : base()
            {
            }

            public ChatPacketJob(SytaVia.PacketBase packet, Action<RecvedPacketMessage> ansCallback, Action sendSuccessCallBack, Action sendFailCallback)
                : base(packet, ansCallback, sendSuccessCallBack, sendFailCallback)
            {
            }

            public override void Clear()
            {
                base.Clear();

                JobStartDelta = 0;
            }
        }
        #endregion
    }
}
