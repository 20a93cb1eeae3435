/*
 * Protobuf message wrapping one PhoneNumberUserData object, which protobuf-net leaves out of the
 * output when null; the constructor passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPhoneNumberRewardReqPacket : TraceablePacketBase
    {
        public PhoneNumberUserData PhoneNumberUserData;

        public CGPhoneNumberRewardReqPacket() : base(2964)
        {
        }
    }
}
