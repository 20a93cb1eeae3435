/*
 * Protobuf-serialized level and experience, with a flag marking maximum level.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class LvExp
    {
        public byte Level = 0;
        public int Exp = 0;

        public bool MaxLevel;
    }
}
