/*
 * Holds a list of ForcedResurrectInfo under number 44. Like the other lists here, it reads back
 * null when sent empty.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCForecdResurrectNotiPacket : PacketBase
    {
        public List<ForcedResurrectInfo> ForcedResurrectInfoList;
        public BCForecdResurrectNotiPacket() : base(44) {}
    }
}
