/*
 * Main login answer, tagged GC_LOGIN_ANS. It bundles user data, announcements, server time,
 * maintenance text, login bonuses, changed config, a reconnect value and status flags. Two lists
 * are initialized here and never arrive as null, while object, string and other fields can.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoginAnsPacket : PacketBase
    {
        public GCLoginAnsPacket() : base((ushort)ePacketType.GC_LOGIN_ANS) {}

        /// <summary>
        /// protobuf-net numbers these fields in the alphabetical order of their names, so adding or
        /// renaming one shifts the others, and both ends must be rebuilt together.
        /// </summary>
        public UserCommonData UserData;
        public string Key;
        /// <summary>
        /// Initialized here, so an answer without announcements deserializes to an empty list
        /// rather than null.
        /// </summary>
        public List<AnnouncementMessageData> AnnouncementMessageDataList =
            new List<AnnouncementMessageData>();
        public System.DateTime StandardTime;
        public string MaintenanceEndTime;
        public string MaintenanceMessage;
        public int UtcGapHour;
        public LoginBonusData LoginBonusData;
        public LoginBonusWeekData LoginBonusWeekData;
        public LoginBonusWeekData AdditionalLoginBonusWeekData;
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// Uses the same SharedConfigInfo element type as the change-config notification, and is
        /// also initialized to an empty list.
        /// </summary>
        public List<SharedConfigInfo> ChangedGameConfig = new List<SharedConfigInfo>();
        public long ReconnectOtp;
        public ServerBootUpType BootUpType;
        public long UserId;
        public string VendorId;
        public int ApRecoveryCount;
        public string GroupName;
        public System.DateTime EndReturnPlayerCheckTime;
        public System.DateTime NewPlayerCheckTime;
        public bool IsStartOutpost;

        
    } // end of 'GCLoginAnsPacket'
}
