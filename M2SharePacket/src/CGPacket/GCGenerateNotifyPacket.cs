/*
 * Maps BuildingCategory values to DateTime values and passes 516 to PacketBase; as a Dictionary it
 * holds at most one time per category.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGenerateNotifyPacket : PacketBase
    {
        public Dictionary<BuildingCategory, DateTime> GenerateMap;

        public GCGenerateNotifyPacket()
            : base(516)
        {
        }
    }
}
