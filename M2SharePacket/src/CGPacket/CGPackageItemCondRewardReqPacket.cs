/*
 * Protobuf message carrying ProductKey and Step ints; implicit field tags follow alphabetical
 * member order, so renaming either shifts the wire layout.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPackageItemCondRewardReqPacket : TraceablePacketBase
    {
        public int ProductKey;
        public int Step;

        public CGPackageItemCondRewardReqPacket() : base(656)
        {
        }
    }
}
