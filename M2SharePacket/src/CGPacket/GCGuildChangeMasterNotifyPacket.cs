/*
 * Passes 1686 to PacketBase with a new master name string and a bool that reads false when it is
 * not sent.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildChangeMasterNotifyPacket : PacketBase
    {
        public string NewGuildMasterName;
        public bool NewGuildMaster;

        public GCGuildChangeMasterNotifyPacket()
            : base(1686)
        {
        }
    }
}
