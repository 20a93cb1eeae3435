using System;

/// <summary>
/// Bit flags, so members combine: Monster_SlowMotion | Monster_FadeOut is 3.
/// </summary>
[Flags]
public enum FxFlag
{
	None = 0x00,
	Monster_SlowMotion  = 1 << 0,   // 몬스터 슬로우모션
	Monster_FadeOut     = 1 << 1,   // 몬스터 페이드아웃
	Monster_CameraShake = 1 << 2,   // 몬스터 CameraShake
	CommonFx            = 1 << 3,   // 공용 Fx 처럼 인ㅍ식되는 Fx
	IgnoreVfx           = 1 << 4,   // VFX 스킵
}
