/*
 * Pushes a single history record, and since there is no other field, a null History sends an empty
 * body.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Notification with message code 3989.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBreakInEnemyRevengeDoneNotifyPacket : PacketBase
    {
        public BreakInEnemyHistory History;
        public GCBreakInEnemyRevengeDoneNotifyPacket() : base(3989) { }
    }
}
