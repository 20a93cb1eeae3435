/*
 * Data sequence wrapping a list of ICOperationEventInfo entries for protobuf transfer.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{  
        [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
        public class OperationEventSequence : ICDataSequence
        {
            public List<ICOperationEventInfo> OperationEvent;                       
        }  
}
