/*
 * Client copy of a friend entry, built on SimplePcData and adding the friendship-point time, the
 * stage-entry time and a new-friend flag.
 */
using System;
using SytaVia;

namespace M2Client
{
    public class FriendData : SimplePcData, ICloneable
    {
        public DateTime LastUpdateFriendShipPointTime;
        public DateTime LastEnteredStageTime;
        public bool IsNewFriend;

        public FriendData(SytaVia.FriendData data)
            : base(data)
        {
            LastUpdateFriendShipPointTime = data.LastUpdateFriendShipPointTime;
            LastEnteredStageTime = data.LastEnteredStageTime;
        }

        public FriendData(SytaVia.FriendData data, bool isNew)
            : base(data)
        {
            LastUpdateFriendShipPointTime = data.LastUpdateFriendShipPointTime;
            LastEnteredStageTime = data.LastEnteredStageTime;
            // Only this constructor sets IsNewFriend; the other constructors leave it false.
            IsNewFriend = isNew;
        }

        public FriendData(SytaVia.SimplePcData data)
            : base(data)
        {
            // Plain PC data carries no times, so both times start at DateTime.MinValue.
            LastUpdateFriendShipPointTime = DateTime.MinValue;
            LastEnteredStageTime = DateTime.MinValue;
        }

        public void UpdateLastFriendShipPointTime(DateTime time)
        {
            LastUpdateFriendShipPointTime = time;
        }

        public object Clone()
        {
            // Shallow copy: the DateTime and bool values are copied, while reference fields
            // inherited from the base stay shared.
            return this.MemberwiseClone();
        }
    }
}
