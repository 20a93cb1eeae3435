/*
 * Protobuf message pairing a realtime match type with an array of confirm types.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class MatchingCondition
    {
        public RealtimeMatchType PvpPartyMatchType;
        public RealTimeConfirmType[] RealTimeConfirmTypeArray;        
    }
}
