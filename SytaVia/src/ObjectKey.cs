using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Protobuf contract that declares no fields of its own.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ObjectKey
    {
    }
}
