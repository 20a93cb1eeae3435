/*
 * Returns the result of a help request for one land slot, with tags in field-name order:
 * ErrorCode, IsCanAskHelp, then LandIndex.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 1411.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAskHelpLandProduceAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int LandIndex;
        public bool IsCanAskHelp;
        public GCAskHelpLandProduceAnsPacket() : base(1411) { }
    }
}
