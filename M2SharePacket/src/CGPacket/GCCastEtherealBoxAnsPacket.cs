/*
 * Returns the item produced from an ethereal box. Amount is declared last but sorts first by name,
 * so it takes the lowest tag.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 2076.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCastEtherealBoxAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long ResultItemId;
        public int ItemTableId;
        public int Amount;
        public GCCastEtherealBoxAnsPacket() : base(2076) { }
    }
}
