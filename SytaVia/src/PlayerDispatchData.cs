/*
 * Protobuf wrapper around a player's list of dispatch progress entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlayerDispatchData
    {
        public List<DispatchProgressInfo> DispatchProgressInfoList;        
    }
}
