/*
 * Applies a slow-motion time scale while this effect plays, if Init decides its owner qualifies.
 * An effect playing a skill camera always qualifies. Otherwise qualifying owners are the player
 * and PC-creation character, a friend using a signature or bust skill, an NPC while the static
 * NpcFx switch is on, and a monster with the slow-motion flag or a boss during the boss camera.
 * Play registers Speed with TimeMgr; Stop removes it, either on call or after a timed Invoke.
 */
using UnityEngine;


public class FxSlowMotion : FxMonoElement {

	int mHashCode;
	public float Speed = 1f;
	public float Duration = -1f;
	bool mIsPlaying = false;
	bool mIgnore = false;
	
	void Awake()
	{
		// The hash code is the key for both AddTimeScale and RemoveTimeScale, so each instance
		// removes only its own entry.
		mHashCode = this.GetHashCode();
	}
	public override void Init (Fx fx)
	{
		mIgnore = true;
		
		if(fx.Object != null)
		{
			if(fx.SkillFx != null && fx.SkillFx.IsPlayingCamera())
			{
				mIgnore = false;
				// Returns before the owner-type checks, so a playing skill camera overrides every
				// type rule below.
				return;
			}
			
			if(fx.Object.Type == M2ObjectType.Player || fx.Object.Type == M2ObjectType.CreatePcCharacter)
			{
				mIgnore = false;
			}
			else if(fx.Object.Type == M2ObjectType.Friend)
			{
				var tempChar = fx.Object as M2CombatCharacterBase;

				if (tempChar.CurSkillFx != null && tempChar.CurSkillFx.SkillData != null && tempChar.CurSkillFx.SkillData.IsSignatureOrBustSkill) // 시그니쳐, 버스트
				{
					mIgnore = false;
				}
			}
			else if(fx.Object.Type == M2ObjectType.Npc)
			{
				mIgnore = !NpcFx;
			}
			else if(fx.Object.Type == M2ObjectType.Monster)
			{
				mIgnore = ( fx.FxFlag & FxFlag.Monster_SlowMotion ) == 0;
				
				if(mIgnore)
				{
					//보스가 등장하는 순간엔 보스카메라무브의 연출 시간 동안 보스슬로우모션이 나올 수 있도록 함.
					if(fx.Object.IsBoss && LevelController.Instance.IsPlayingBossCamera)
						mIgnore = false;
				}
			}
		}
	}
	public override void Play (Transform targetTm)
	{
		if(mIgnore)
		{
			return;
		}

		mIsPlaying = true;
		TimeMgr.Instance.AddTimeScale(mHashCode, Speed);
		
		if(Duration >= 0)
		{
			// A negative Duration means no automatic stop. The delay is Duration times Speed, e.g.
			// Duration 2 and Speed 0.5 give 1.
			Invoke("StopAfterDuration", Duration * Speed);
		}
	}
	public override void Stop (bool immediately)
	{
		TimeMgr.Instance.RemoveTimeScale(mHashCode);
		mIsPlaying = false;
	}
	private void StopAfterDuration()
	{
		Stop(false);
	}
	public override bool Loop 
	{
		get
		{
			return true;
		}
		set
		{
		}
	}
	public override bool Alive 
	{
		get
		{
			return mIsPlaying;
		}
	}

	/// <summary>
	/// Shared by every instance and read at each Init, so a change affects NPC effects initialised
	/// afterwards.
	/// </summary>
	public static bool NpcFx;
}
