/*
 * Returns an error code together with NPC class data, with tags in field-name order: ErrorCode,
 * then NpcClassData.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 2829.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBreakLimitNpcAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public NpcClassData NpcClassData;
        public GCBreakLimitNpcAnsPacket() : base(2829) { }
    }
}
