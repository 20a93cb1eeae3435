using UnityEngine;

/// <summary>
/// Values are pinned 0..5, so they keep their numbers if members move.
/// </summary>
public enum GuildWarState
{
	NONE = 0,
	WAIT_PICK = 1,		// 신청 상태.
	PICK = 2,			// 선정된 수비 길드 or 신청 대기 중인 상태.
	WAIT_PLAY = 3,		// 길드 참석 결정 상태.
	PLAY = 4,
	PLAYING = 5,
}
