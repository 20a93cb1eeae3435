/*
 * Pairs an end time with a push string id; the constructor fills in both.
 */
using System;
using SytaVia;
using UnityEngine;

namespace M2Client
{
    public class OfflineBattlePushData
    {
        public DateTime EndTime;
        public int PushStringId;

        public OfflineBattlePushData(DateTime endTime, int pushStringId)
        {
            EndTime = endTime;
            PushStringId = pushStringId;
        }
    }
}
