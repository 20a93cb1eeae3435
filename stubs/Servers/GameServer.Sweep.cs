// Stand-in for the game's game server: the land event that the server pushes at login (a land's
// monsters or draconians, the account's LandEvent), which the client never asks for.
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// What the server sends with the login data after the lands: the account's land event,
        /// where it has one.
        /// </summary>
        IEnumerable<PacketBase> SweepLoginData(Account account)
        {
            if (account.LandEvent != null)
                yield return new GCLandEventNotifyPacket { LandEventStage = account.LandEvent };
        }
    }
}
