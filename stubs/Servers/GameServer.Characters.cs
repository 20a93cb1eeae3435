// Stand-in for the game's game server: the hand-written answers of the characters' growth and
// profile, which change the account where the generic rule can't (the profile picture and frame
// kept in the character's data).
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a character growth or profile request, the account changed; null for any
        /// other request.
        /// </summary>
        List<PacketBase> CharacterAnswers(Account account, PacketBase packet)
        {
            if (packet is CGUpdateVIPProfileReqPacket)
                return new List<PacketBase> { UpdateProfile(account, (CGUpdateVIPProfileReqPacket)packet) };
            return null;
        }

        /// <summary>
        /// The character's profile picture and frame: the ones the request names, kept in its data
        /// (which the login answer carries).
        /// </summary>
        PacketBase UpdateProfile(Account account, CGUpdateVIPProfileReqPacket request)
        {
            var pc = account.UserData.PcData;
            pc.ProfileId = request.VIPProfileId;
            pc.FrameId = request.VIPFrameId;
            return new GCUpdateVIPProfileAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, VIPProfileId = pc.ProfileId, VIPFrameId = pc.FrameId };
        }
    }
}
