/*
 * Returns the town set id with the error code, and because TownSetId is a short, its value must
 * stay within -32768 to 32767.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 4117.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeTownSetAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public short TownSetId;
        public GCChangeTownSetAnsPacket() : base(4117) { }
    }
}
