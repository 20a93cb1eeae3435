/*
 * Protobuf message carrying UserId and PcId, strings Key and MachineId, a long ReconnectOtp and a
 * ushort DevelopmentVersion; null strings are left out of the output.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReconnectPacket : TraceablePacketBase
    {
        public long UserId;
        public long PcId;
        public string Key;
        public string MachineId;
        public long ReconnectOtp;
        public ushort DevelopmentVersion;

        public
            CGReconnectPacket() : base(2308)
        {
        }
    }
}
