/*
 * Returns a class id with the error code, and ClassId sorts before ErrorCode, so it takes the
 * first tag.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 3083.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeCurrentClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int ClassId;
        public GCChangeCurrentClassAnsPacket() : base(3083) { }
    }
}
