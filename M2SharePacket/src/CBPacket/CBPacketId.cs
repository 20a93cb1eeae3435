/*
 * Numbers the messages of one protocol group as an enum that runs from a group start marker at 1
 * to an end marker at 128, with Max one past it. Each member without an explicit value takes the
 * previous value plus one, so the order of declaration sets its number. The last implicit member
 * lands on 61, just before the explicitly numbered tail.
 */
using ProtoBuf;

using M2Share;

namespace M2Share.Packet.CBPacket
{
	#region CBPacketId		
	public enum CBPacketId
	{
		/// <summary>
		/// Every implicit member below counts up from this 1, so inserting or removing a line
		/// shifts the number of every member after it.
		/// </summary>
		BattleGamePacketGroupStart	=	1,
		CB_LoginBattleServerReqPacketId	,
		CB_ReconnectBattleServerReqPacketId	,
		BC_ReconnectBattleServerAnsPacketId	,
		BC_LoginBattleServerResPacketId	,
		CB_BattleRoomEnterReqPacketId	,
		BC_BattleRoomEnterResPacketId	,
		CB_BattleRoomPlayerStateUpdateNotiPacketId	,
		BC_BattleRoomStateUpdateResPacketId	,
		CB_EndBattleReqPacketId	,
		BC_EndBattleNotiPacketId	,
		BC_EndBattleFieldNotiPacketId	,
		BC_EndPveBattleNotiPacketId	,
		CB_ActionSendToPacketId	,
		BC_ActionSendFromPacketId	,
		BC_StateChangeBroadcastResPacketId	,
		BC_ExpireMatchTimePacketId	,
		BC_LoadingDonePacketId	,
		BC_SendReconnectDataPacketId	,
		BC_BattleObjectInfoDataPacketId	,
		CB_ComboAttackReqPacketId	,
		CB_SkillAttackReqPacketId	,
		BC_AttackResultPacketId	,
		BC_AttackErrorPacketId	,
		CB_TerminateAppPacketId	,
		BC_DeadObjectPacketId	,
		CB_SkillCastReqPacketId	,
		BC_SkillCastNotifyPacketId	,
		CB_ChangeClassReqPacketId	,
		BC_ChangeClassBctPacketId	,
		CB_VerifyBattleCheckStatReqPacketId	,
		BC_VerifyBattleCheckStatAnsPacketId	,
		BC_UseMonsterSkillAnsPacketId	,
		CB_BattleVerifyAttackReqPacketId	,
		BC_BattleVerifyAttackAnsPacketId	,
		BC_DisconnectUserPacketId	,
		BC_EndBattleAnsPacketId	,
		CB_LatencyReqPacketId	,
		BC_LatencyAnsPacketId	,
		CB_EmoticonBroadCastReqPacketId	,
		BC_EmoticonBroadCastAnsPacketId	,
		CB_TeamRadioBroadCastReqPacketId	,
		BC_TeamRadioBroadCastAnsPacketId	,
		BC_ForecdResurrectNotiPacketId	,
		BC_ActiveUserNotifyPacketId	,
		BC_TeamScoreInfoNotiPacketId	,
		CB_KeepAliveReqPacketId	,
		BC_KeepAliveAnsPacketId	,
		BC_DisConnectUserNotifyPacketId	,
		BC_ReConnectUserNotifyPacketId	,
		CB_SyncDestinationReqPacketId	,
		BC_SyncDestinationResPacketId	,
		CB_TryAttackReqPacketId	,
		BC_TryAttackResPacketId	,
		CB_SpawnPetReqPacketId	,
		BC_SpawnPetResPacketId	,
		CB_DespawnPetReqPacketId	,
		BC_DespawnPetResPacketId	,
		CB_PlayKnockdownReqPacketId	,
		BC_PlayKnockdownResPacketId	,
		BC_EndGuildWarNotiPacketId	,
		/// <summary>
		/// BC_EndGuildWarNotiPacketId above evaluates to 61, so this explicit 62 continues the
		/// sequence; a member added above without a value would also take 62, and C# accepts the
		/// duplicate without error.
		/// </summary>
		BC_LoginFail = 62,
		LoginRequest = 63,
		LoginResponseRequest = 64,
		/// <summary>
		/// Values 65 through 127 are unassigned, leaving room between LoginResponseRequest and this
		/// end marker.
		/// </summary>
		BattleGamePacketGroupEnd	=	128,
		Max	=	129,
	}
	#endregion
	
}
