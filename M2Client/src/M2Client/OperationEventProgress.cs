/*
 * Holds one player's progress on an operation event as last sent by the server. UpdateProgress
 * overwrites every field from a PcOperationEventProgress packet, and OperationEventInfo reads it
 * through its EventProgress property, discarding IsComplete, IsRecvReward and ProgressCount once
 * ResetTime has passed.
 */
using System;
using M2;

namespace M2Client
{
	public class OperationEventProgress : ICloneable
	{
        public M2Int Id;
		public SytaVia.OperationEventType EventType;
        public M2Int LimitCount;
        public bool IsComplete;
        public bool IsRecvReward;
        public int ProgressCount;
        public DateTime ResetTime;

        private OperationEventProgress() { }

        public OperationEventProgress(SytaVia.PcOperationEventProgress packetData)
        {
            UpdateProgress(packetData);
        }

        /// <summary>
        /// Can be called again on the same instance to refresh it in place from a newer packet.
        /// </summary>
        public void UpdateProgress(SytaVia.PcOperationEventProgress packetData)
        {
            Id = packetData.EventId;
            EventType = packetData.EventType;
            IsComplete = packetData.IsComplete;
            IsRecvReward = packetData.IsRecvReward;
            LimitCount = packetData.LimitCount;
            ProgressCount = packetData.ProgressCount;
            ResetTime = packetData.ResetTime;
        }

        public object Clone()
        {
            return new OperationEventProgress();
        }
    }
}
