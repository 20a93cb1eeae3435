/*
 * Sends a list of RenderInfo under number 16. When empty, the list is not written and reads back
 * null.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCOutpostInfoNotifyPacket : PacketBase
    {
        public List<RenderInfo> RenderInfos;
        public FCOutpostInfoNotifyPacket() : base(16) {}
    }
}
