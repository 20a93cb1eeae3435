/*
 * Data sequence holding the PVPTimeData list for PVP1, serialized by protobuf.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PVP1TimeDataSequence : ICDataSequence
    {
        public List<PVPTimeData> PVP1TimeList;        
    }
}
