/*
 * Protobuf message carrying a DateTime LastUpdateSequence, derived from PacketBase and constructed
 * with a fixed number.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSyncTownNotifyPacket : PacketBase
    {
        public DateTime LastUpdateSequence;

        public CGSyncTownNotifyPacket() : base(4121)
        {
        }
    }
}
