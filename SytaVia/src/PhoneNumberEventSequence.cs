/*
 * Data sequence wrapping the list of ICPhoneNumberEventInfo entries for protobuf transfer.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PhoneNumberEventSequence : ICDataSequence
    {
        public List<ICPhoneNumberEventInfo> PhoneNumberEvent;
    }
}
