using ProtoBuf;
using M2Share;

namespace M2Share.Packet.CLPacket
{
    public enum CLPacketId
    {
        LobbyPacketGroupStart = 1,

        /// <summary>
        /// Requests from client use CL_ prefix with even ids; each answer LC_ is the request id
        /// plus one.
        /// </summary>
        CL_RetrieveGameServerReqPacketId = 2,
        LC_RetrieveGameServerAnsPacketId = 3,

        CL_GetRepresentPcServerGroupReqPacketId = 4,
        LC_GetRepresentPcServerGroupAnsPacketId = 5,


        CL_SelectPcReqPacketId = 6,
        LC_SelectPcAnsPacketId = 7,

        /// <summary>
        /// Range end is well above the last used id (7), leaving room for new lobby packets; ids
        /// must stay below Max.
        /// </summary>
        LobbyPacketGroupEnd = 128,

        // This is position not for packet id. It's just value of big size important and only for comparison for code.
        Max = 129,
    }

}
