/*
 * Relay message base; subclasses set Id in their constructors, for example 1 or 2.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RelayData
    {
        public int Id;
    }
}
