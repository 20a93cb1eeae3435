/*
 * Relay packet whose constructor sets Id to 1; it carries the reason for returning to main.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ReturnToMainPacketData : RelayData
    {
        public ReturnToMainPacketData()
        {
            Id = 1;
        }
        public ReturnToMainReason Reason;
    }

}
