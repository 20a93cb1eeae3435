/*
 * Returns an error code together with the class data, and the tags follow field-name order, so
 * ErrorCode is written before PcClassData.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 3077.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAcquirePcClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public PcClassData PcClassData;
        public GCAcquirePcClassAnsPacket() : base(3077) { }
    }
}
