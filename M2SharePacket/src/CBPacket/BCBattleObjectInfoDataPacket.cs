/*
 * Sends a list of BattleObjectInfo under number 20. The list starts null, and an empty one reads
 * back as null after deserialization.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCBattleObjectInfoDataPacket : PacketBase
    {
        public List<BattleObjectInfo> BattleObjectInfoList;
        public BCBattleObjectInfoDataPacket() : base(20) {}
    }
}
