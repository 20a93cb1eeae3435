/*
 * Raid schedule entry keyed by a day of week and an int, with a pair of int arrays as its value.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace SytaVia
{    
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RaidTimeData
    {
        public Int32 Id;
        public KeyValuePair<DayOfWeek, int> Key;
        public KeyValuePair<Int32[], Int32[]> Value;        
    }
}
