/*
 * Numbers another protocol group's messages as an enum that starts at 1 and ends at a group end
 * marker of 128, with Max at 129. Implicit members count up from the start, and an explicitly
 * numbered block covers 26 to 29.
 */
using ProtoBuf;

using M2Share;

namespace M2Share.Packet.CFPacket
{
	#region CFPacketId		
	public enum CFPacketId
	{
		ChatPacketGroupStart	=	1,
		CF_LoginReqPacketId	,
		FC_LoginAnsPacketId	,
		CF_ReconnectReqPacketId	,
		FC_ReconnectAnsPacketId	,
		CF_SendMessageReqPacketId	,
		FC_SendMessageAnsPacketId	,
		CF_SendMessageToUserReqPacketId	,
		FC_SendMessageToUserAnsPacketId	,
		FC_SendMessageToUserNotifyPacketId	,
		FC_LoginAnsNotifyPacketId	,
		FC_SendMessageArrayNotifyPacketId	,
		CF_OutpostPositionReqPacketId	,
		FC_OutpostPositionAnsPacketId	,
		FC_OutpostInfoAnsPacketId	,
		FC_OutpostInfoNotifyPacketId	,
		FC_OutpostLeaveNotifyPacketId	,
		CF_DeleteWhisperUserReqPacketId	,
		FC_DeleteWhisperUserAnsPacketId	,
		CF_WhisperUserChatDataReqPacketId	,
		FC_OutpostKickedNotifyPacketId	,
		FC_WhisperUserChatDataAnsPacketId	,
		CF_OutpostSocialMotionReqPacketId	,
		FC_OutpostSocialMotionAnsPacketId	,
		/// <summary>
		/// This is the 24th implicit member, so its value is 25. It must stay below
		FC_CHAT_RECEIVE_NOTI = 26,
		FC_CHAT_GET_NOTI = 27,
		LoginRequest = 28,
		LoginResponseRequest = 29,
		/// ChatPacketGroupEnd (128).
		/// </summary>
		FC_DiconnectNotifyPacketId	,
		ChatPacketGroupEnd	=	128,
		Max	=	129,
	}
	#endregion
	
}
