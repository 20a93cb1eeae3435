/*
 * Traceable request pairing a GreetingType with a message string; the constructor hands the fixed
 * value 4125 to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateGreetingMessageReqPacket : TraceablePacketBase
    {
        public GreetingType Type;
        public string Message;
        public CGUpdateGreetingMessageReqPacket() : base(4125) { }
    }
}
