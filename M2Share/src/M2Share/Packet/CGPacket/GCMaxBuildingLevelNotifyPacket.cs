/*
 * Carries two lists as a protobuf-net message. InstantSearchUsedList holds Int32 values, and
 * MaxBuildingLevelList holds Int32-to-Int16 pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

using PairInt32Int16 = System.Collections.Generic.KeyValuePair<System.Int32, System.Int16>;
using CPID = M2Share.Packet.CGPacket.GameCommand.CPID;
namespace M2Share.Packet
{
    namespace CGPacket
    {
        [ProtoBuf.ProtoContract]
        public class GCMaxBuildingLevelNotifyPacket : GameCommandPacket
        {
            /// <summary>
            /// Neither the field nor the constructor creates these lists, so a new instance holds
            /// null lists until they are assigned.
            /// </summary>
            [ProtoBuf.ProtoMember(1, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public List<Int32> InstantSearchUsedList;

            /// <summary>
            /// Each entry is a KeyValuePair with an Int32 key and an Int16 value, through the
            /// PairInt32Int16 alias.
            /// </summary>
            [ProtoBuf.ProtoMember(2, IsRequired = false, Options = ProtoBuf.MemberSerializationOptions.None)]
            public List<PairInt32Int16> MaxBuildingLevelList;

            public GCMaxBuildingLevelNotifyPacket()
            {
            }

            public override CPID GetPacketID()
            {
                return CPID.GCMaxBuildingLevelNotifyPacket;
            }
        }
    }
}
