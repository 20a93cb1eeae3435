/*
 * Passes 1926 to PacketBase with an error code, a byte place id and a GuildWarPlace list.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarGetStageBoardAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Stored as a byte, so place ids are limited to 0 through 255.
        /// </summary>
        public byte SelectedPlaceId;
        public List<GuildWarPlace> PlaceList;

        public GCGuildWarGetStageBoardAnsPacket()
            : base(1926)
        {
        }
    }
}
