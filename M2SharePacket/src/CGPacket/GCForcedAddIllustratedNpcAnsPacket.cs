/*
 * Holds a list of integer table ids and passes 2867 to PacketBase; without an initializer, an
 * empty list sent over protobuf-net arrives as null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCForcedAddIllustratedNpcAnsPacket : PacketBase
    {
        public List<int> NpcTableIdList;

        public GCForcedAddIllustratedNpcAnsPacket()
            : base(2867)
        {
        }
    }
}
