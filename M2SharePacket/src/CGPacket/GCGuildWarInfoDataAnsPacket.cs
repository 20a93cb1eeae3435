/*
 * Passes 1936 to PacketBase with an error code, one MyGuildWarInfoData and a list of
 * GuildWarInfoData pairs.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarInfoDataAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public MyGuildWarInfoData MyGuildWarInfoData;
        /// <summary>
        /// Each element holds two GuildWarInfoData values as key and value; because it is a list,
        /// keys may repeat.
        /// </summary>
        public List<KeyValuePair<GuildWarInfoData, GuildWarInfoData>> GuildWarInfoDataList;

        public GCGuildWarInfoDataAnsPacket()
            : base(1936)
        {
        }
    }
}
