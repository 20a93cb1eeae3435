/*
 * Protobuf record counting payments of a given type for an id.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class PaymentCountItem
    {
        public int Id;
        public PaymentCountType Type;
        public int Count;
    }
}
