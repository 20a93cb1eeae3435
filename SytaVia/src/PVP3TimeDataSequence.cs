/*
 * Data sequence holding the PVPTimeData list for PVP3, serialized by protobuf.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PVP3TimeDataSequence : ICDataSequence
    {
        public List<PVPTimeData> PVP3TimeList;        
    }
}
