/*
 * Data sequence with two string-keyed dictionaries of prohibited words, one for names and one for
 * chat messages.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ProhibitedWordSequence : ICDataSequence
    {
        public Dictionary<string, bool> ProhibitedWordNameList;
        public Dictionary<string, bool> ProhibitedWordMessageList;
    }    
}
