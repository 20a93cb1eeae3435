/*
 * Turns a numeric packet id into its enum name, picking the packet enum by the server type the
 * client is connected to.
 */
using System.Net.Sockets;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using UnityEngine;

namespace M2Network
{
    using SytaVia;
    public static class NetworkUtility
    {
        /// <summary>
        /// An id with no named member in the chosen enum comes back as its number in text, and an
        /// unlisted server type gives an empty string.
        /// </summary>
        public static string GetPacketName(ClientConnectServerType serverType, int packetId)
        {
            switch (serverType)
            {
                case ClientConnectServerType.AUTHENTICATION:
                    return ((CLPacketId)packetId).ToString();
                case ClientConnectServerType.CHARACTER_SELECT:
                    return ((CGPacketId)packetId).ToString();
                case ClientConnectServerType.MARKET:
                    return ((CBPacketId)packetId).ToString();
                case ClientConnectServerType.FAIRYCHANGE:
                    return ((CFPacketId)packetId).ToString();
                default:
                    return string.Empty;
            }
        }
    }
}
