/*
 * Shows a character's skill indicator while this effect plays, but only for some owners. Init
 * works out once whether to skip; Play and Stop then do nothing else when skipping. When not
 * skipping, Play turns the indicator on for the owner with the skill effect taken from Init, and
 * Stop turns it off. Alive stays true from Play until Stop.
 */
using UnityEngine;

/// <summary>
/// show skill indicator
/// </summary>
public class FxShowSkillIndicator : FxMonoElement 
{
	private M2CombatCharacterBase mCharacter;
	private bool mIsPlaying = false;
	private bool mIgnore = false;

	private SkillFx mSkillFx;
	
	public override void Init(Fx fx)
	{
		mSkillFx = fx.SkillFx;
		mCharacter = null;

		if(fx.Object != null)
		{
			mCharacter = fx.Object as M2CombatCharacterBase;
		}

		mIgnore = true;

		if((fx.FxFlag & FxFlag.CommonFx) != 0)
		{
			// With the common-effect flag set, the owner's type does not matter: the effect runs
			// whenever the owner is a combat character.
			mIgnore = mCharacter == null;
		}
		else if (fx.Object != null)
		{
			if(fx.Object.Type == M2ObjectType.Player)
			{
				mIgnore = false;
			}
			else if(fx.Object.Type == M2ObjectType.Friend)
			{
				var tempChar = fx.Object as M2CombatCharacterBase;
				// A friend shows the indicator only while its current skill is a signature or bust
				// skill.
				if (tempChar.CurSkillFx != null && tempChar.CurSkillFx.SkillData != null && tempChar.CurSkillFx.SkillData.IsSignatureOrBustSkill)
				{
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
		mCharacter.EnableSkillIndicator(mSkillFx);
	}
	public override void Stop (bool immediately = false)
	{
		// Cleared before the skip check, so Alive is false after Stop even for a skipped effect.
		mIsPlaying = false;

		if(mIgnore)
		{
			return;
		}
		
		mCharacter.DisableSkillIndicator();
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
}
