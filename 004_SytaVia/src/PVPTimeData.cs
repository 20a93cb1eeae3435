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
    }
}
