/*
 * Data sequence holding the list of RaidTimeData entries, serialized by protobuf.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RaidTimeDataSequence : ICDataSequence
    {
        public List<RaidTimeData> RaidTimeList;        
    }
}
