using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PVPTimeData
    {
        public Int32 Id;
        public KeyValuePair<DayOfWeek, StageType> Key;
        /// <summary>
        /// Either array may arrive null when sent empty, because empty arrays are omitted.
        /// </summary>
        public KeyValuePair<Int32[], Int32[]> Value;        
        /// <summary>
        /// Read only from the info server's JSON (the client's PVP time readers), not from packets.
        /// </summary>
        [ProtoIgnore] public int Division;
        [ProtoIgnore] public DateTime PeriodStart;
        [ProtoIgnore] public DateTime PeriodEnd;
    }
}
