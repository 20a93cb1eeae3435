/*
 * Dims or tints the map background through MapColorMgr while a skill effect runs, then fades it
 * back. Init decides once per Fx whether this element takes part, and stores the result in
 * mIgnore. Play starts the fade-out and claims the static slot. Stop starts the fade-in only if
 * this instance still holds that slot, so when faders overlap only the latest one restores the
 * map. IsPlaying reports whether any fader currently holds the slot.
 */
using UnityEngine;

/// <summary>
/// 스킬 발동시 배경화면 흐리게 하기
/// </summary>
public class FxBackgroundFader : FxMonoElement
{
	public Color Color = Color.gray;
	public float FadeOutDuration = 0.3f;
	public float FadeInDuration = 0.3f;
	/// <summary>
	/// A negative value means the fade lasts until Stop is called; zero or more schedules Stop
	/// after the fade-out plus this many seconds.
	/// </summary>
	public float Duration = -1f;
	public bool HideMapAfterFadeOut;

	private bool mIsPlaying;
	private bool mIgnore;
	private static FxBackgroundFader mGlobalFxBackgroundFader;
	
	public static bool IsPlaying
	{
		get { return mGlobalFxBackgroundFader != null; }
	}

	public override void Init(Fx fx)
	{
		// Ignoring is the default, and only the cases below turn the effect on.
		mIgnore = true;

		// 멀티 미니게임에서는 배경 White-out 하지 않음
		if (GBattleZoneHelper.IsMultiPlayContents() || GBattleZoneHelper.StageType == SytaVia.StageType.NPC_PLAY)
			return;

		// Common Fx objects always fade the background, whatever object owns them.
		bool isCommonFxObject = ((fx.FxFlag & FxFlag.CommonFx) != 0);
		// 공용Fx는 항상 발동
		if (isCommonFxObject)
		{
			mIgnore = false;
			return;
		}

		// PC, 궁, 진궁은 항상 발동
		// 몬스터는 Fx옵션이 있을 때만 발동
		var obj = fx.Object;
		if (obj != null)
		{
			if (fx.SkillFx != null)
			{
				if (fx.SkillFx.IsPlayingCamera())
				{
					mIgnore = false;
					return;
				}
			}

			if (obj.Type == M2ObjectType.Player)
			{
				mIgnore = false;
			}
			else if (obj.Type == M2ObjectType.Friend)
			{
				M2CombatCharacterBase character = (M2CombatCharacterBase)obj;
				if (character.CurSkillFx != null && character.CurSkillFx.SkillData != null && character.CurSkillFx.SkillData.IsSignatureOrBustSkill)
					mIgnore = false;
			}
			else if (obj.Type == M2ObjectType.Npc)
			{
				//NPC는 필살기에서만 발동.
			}
			else if (obj.Type == M2ObjectType.Monster)
			{
				// Monsters fade the background only when their Fx carries the Monster_FadeOut
				// flag.
				mIgnore = (fx.FxFlag & FxFlag.Monster_FadeOut) == 0;
			}
		}
	}

	public override void Play(Transform targetTm)
	{
		if (mIgnore)
			return;

		mIsPlaying = true;

		// 맵 페이드 아웃
		MapColorMgr.Instance.HideMapAfterFadeOut = HideMapAfterFadeOut;
		MapColorMgr.Instance.StartFade(Color, FadeOutDuration);

		mGlobalFxBackgroundFader = this;
		// For example, FadeOutDuration 0.3 and Duration 1 make StopAfterDuration run 1.3 s after
		// Play.
		if (Duration >= 0)
			Invoke("StopAfterDuration", FadeOutDuration + Duration);
	}

	public override void Stop(bool immediately = false)
	{
		mIsPlaying = false;

		if (mIgnore)
			return;

		// A later fader may have taken the slot, and in that case this Stop leaves the map alone
		// so it does not undo the newer fade.
		if (mGlobalFxBackgroundFader == this)
		{
			// 맵 페이드인
			MapColorMgr.Instance.StopFade(FadeInDuration);
			mGlobalFxBackgroundFader = null;
		}		
	}

	private void StopAfterDuration()
	{
		Stop();
	}

	public override bool Loop
	{
		// Always looping, so lifetime depends on Alive, which stays true from Play until Stop.
		get { return true; }
		set { }
	}

	public override bool Alive
	{
		get { return mIsPlaying; }
	}
}
