/*
 * Notification on PacketBase with a target name and a byte EnemyCount limited to 0–255; the base
 * gets 3988.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBreakInEnemyHistoryNotiPacket : PacketBase
    {
        public string TargetName;
        public byte EnemyCount;
        public GCBreakInEnemyHistoryNotiPacket() : base(3988) { }
    }
}
