/*
 * Wraps one temporal or instant-buff combat result as a live effect on a target. The constructors
 * copy attacker, category, crowd-control type, start seed, skill data and amount from the result,
 * and resolve the collider info used for hit FX. SkillEffectSystem calls Update each frame, which
 * runs two timers: a periodic timer that applies damage or healing through UpdateApply, and a
 * duration timer that sets Finished. OnAdd and OnRemove run when the effect enters or leaves the
 * target's list, applying or undoing the base stat change and the damage state. Timers count
 * seconds, converted from the result's milliseconds.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class ApplyEffectSkillInfo : BaseApplyEffectSkillInfo, ISkillEffect
{
	/// <summary>
	/// Start seed of the skill cast, copied into each periodic AttackResultInfo.
	/// </summary>
	int						mSkillStartSeed;

	protected ISkillCharacter		mAttacker;
	protected ISkillCharacter		mTarget;
	protected ISkillColliderInfo	mColliderInfo;
	/// <summary>
	/// Holds the producing collider only when its hit process type is not ONCE, otherwise null;
	/// SkillEffectSystem.RemoveSkillEffectOfProcessType matches on it by reference.
	/// </summary>
	protected object				mProcessObject;

	protected int mEffectIndex;
	protected int mAmount;

	/// <summary>
	/// Seconds accumulated toward the next periodic tick; it keeps the overshoot after each tick.
	/// </summary>
	private float mCheckTimeTimer;
	private float mDurationTimer;
	private float mCheckTime;
	private float mDuration;

	/// <summary>
	/// -1 means no crowd-control type until a constructor copies one from the result.
	/// </summary>
	CcType mCcType = (CcType)(-1);

	/// <summary>
	/// Timed effect: CheckTime and Duration arrive in milliseconds and are scaled to seconds, so
	/// 500 and 3000 become 0.5 and 3.0.
	/// </summary>
	public ApplyEffectSkillInfo( TemporalEffectResult result, ISkillCharacter target, ISkillCollider collider ) : base( result as IApplyEffectResult )
	{
		mAttacker = result.Attacker as ISkillCharacter;
		mTarget = target;
		EffectCategory = SharedCombatCalculator.GetEffectCategory( result.EffectType );
		mCcType = result.CcType;
		mSkillStartSeed = ( result).SkillStartSeed;
		SkillData = result.Attacker.GetSkillInfo( result.SkillId ) as SkillData;

		// SkillData must already be set here, because InitFromCollider reads its SKILL_FX when the
		// collider has no info.
		InitFromCollider( collider );

		mEffectIndex = result.EffectIndex;
		mCheckTime = result.CheckTime * 0.001f;
		mDuration = result.Duration * 0.001f;
		mAmount = result.Amount;
		IsTemporal = true;
	}

	/// <summary>
	/// Instant buff: a check time of 0 means no periodic tick, and the infinite duration keeps
	/// Update from ever setting Finished, so the effect stays until something removes it.
	/// </summary>
	public ApplyEffectSkillInfo( InstantBuffEffectResult result, ISkillCharacter target, ISkillCollider collider ) : base( result as IApplyEffectResult )
	{
		mAttacker = result.Attacker as ISkillCharacter;
		mTarget = target;
		EffectCategory = SharedCombatCalculator.GetEffectCategory( result.EffectType );
		mCcType = result.CcType;
		mSkillStartSeed = ( result ).SkillStartSeed;
		SkillData = result.Attacker.GetSkillInfo( result.SkillId ) as SkillData;

		InitFromCollider( collider );

		mEffectIndex = result.EffectIndex;
		mCheckTime = 0;
		mDuration = float.PositiveInfinity;
		mAmount = result.Amount;
		IsTemporal = false;
	}

	public EffectCategory EffectCategory { get; private set; }
	public SkillData	SkillData		{ get; private set; }


	//===========================================================
	// ISkillEffect
	//===========================================================
	public ISkillColliderInfo	ColliderInfo	{ get { return mColliderInfo; } }
	public object				ProcessObject	{ get { return mProcessObject; } }
	public ISkillCharacter		Attacker		{ get { return mAttacker; } }
	public ISkillCharacter		Target			{ get { return mTarget; } }
	public int					EffectIndex		{ get { return mEffectIndex; } }

	public bool					Finished		{ get; protected set; }
	public virtual float		Duration		{ get { return mDuration; } }
	public virtual float		DurationTimer	{ get { return mDurationTimer; } }
	public bool					IsTemporal      { get; private set; }

	/// <summary>
	/// A collider with info keeps that info, and the collider itself becomes the process object
	/// unless hits are processed ONCE. Without collider info, the info falls back to the skill FX
	/// descriptor named by SKILL_FX. That lookup happens only when the attacker is an
	/// ISkillFxCharacter; otherwise the info stays null.
	/// </summary>
	protected void InitFromCollider( ISkillCollider collider ) 
	{
		if ( collider == null || collider.ColliderInfo == null ) 
		{
			mColliderInfo = null;
			mProcessObject = null;

			if ( !SkillData.SkillTableData.SKILL_FX.IsNullOrEmtpyOrZero() ) 
			{
				var fxCharacter = mAttacker as ISkillFxCharacter;
				if ( fxCharacter != null ) 
				{
					var fxDesc = SkillFxManager.Instance.QuerySkillFxDesc( fxCharacter, SkillData.SkillTableData.SKILL_FX );
					if ( fxDesc != null ) 
					{
						mColliderInfo = fxDesc.Info;
					}
				}
			}
		} 
		else 
		{
			mColliderInfo = collider.ColliderInfo;

			var needOwner = collider.ColliderInfo.HitProcessType != HitProcessType.ONCE;
			mProcessObject = needOwner ? collider : null;
		}
	}

	/// <summary>
	/// At most one periodic tick runs per call. When the check timer reaches the check time,
	/// UpdateApply runs once and one interval is subtracted. Example: check time 1.0, timer 0.9 and
	/// delta 0.3 give one tick with 0.2 left over.
	/// </summary>
	public void Update() 
	{
		if( mCheckTime > 0f ) 
		{
			mCheckTimeTimer += ( float )LevelController.Instance.GamePlayDeltaTime;
			if( mCheckTimeTimer >= mCheckTime ) 
			{
				UpdateApply();
				mCheckTimeTimer -= mCheckTime;
			}
		}

		mDurationTimer += ( float )LevelController.Instance.GamePlayDeltaTime;
		if ( mDurationTimer >= mDuration ) 
		{
			// At expiry, a final tick runs when the check timer is within 0.001 s of the check
			// time or past it, so a tick due on the expiry frame is not lost. With a check time of
			// 0 the difference is 0, so exactly one tick is applied at expiry.
			var residue = ( mCheckTime - mCheckTimeTimer ) < 0.001f;
			if( residue ) 
			{
				UpdateApply();
			}

			Finished = true;
		}
	}

	/// <summary>
	/// Applies the base stat change, marks the damage type for damage effects, then notifies the
	/// target; OnRemove undoes these steps in the same order.
	/// </summary>
	public virtual void OnAdd() 
	{
		base.Apply( mTarget );

		if ( EffectCategory == EffectCategory.Damage ) 
		{
			mTarget.AddDamageState( base.EffectType.GetDamageType() );
		}

		mTarget.OnBeginSkillEffect( this );
	}

	public virtual void OnRemove() 
	{
		base.Disapply( mTarget );

		if ( EffectCategory == EffectCategory.Damage ) 
		{
			mTarget.RemoveDamageState( base.EffectType.GetDamageType() );
		}

		mTarget.OnEndSkillEffect( this );
	}

	/// <summary>
	/// One periodic tick. Damage effects go through ProcessDamage with a fresh AttackResultInfo,
	/// and heal effects go through ProcessHeal. Other categories do nothing, and the hit
	/// notification and temporal hit FX happen only when one of those two ran.
	/// </summary>
	protected void UpdateApply() 
	{
		var processed = false;

		if ( EffectCategory == EffectCategory.Damage ) 
		{
			int result = Amount;

			var attackInfo = new AttackResultInfo( AttackResult.NORMAL, (int)SkillData.SkillId, EffectIndex, IsTemporal );
			attackInfo.StartSeed = mSkillStartSeed;

			// StunResistance가 일시적이긴 하지만.. 일단은 특별처리함..;;
			// 기획측의 요구사항을 들어주어 StunResisteance보다 더 강한 CC가 걸려있으면 MISS..
			if( mTarget.IsCced( CcType.HardCc  ) ) 
			{
				// The tick is still processed, but it is reported as a MISS with zero damage.
				attackInfo.Type = AttackResult.MISS;
				result = 0;
			}

			mTarget.ProcessDamage( Attacker, attackInfo, result, AttackProcessFlags.None );
			processed = true;
		} 
		else if( EffectCategory == EffectCategory.Heal ) 
		{
			mTarget.ProcessHeal( Attacker, Amount );
			processed = true;
		}

		if ( processed ) 
		{
			mTarget.OnApplySkillEffect( this );
			mTarget.SpawnTemporalHitFx( mColliderInfo );
		}
	}

	/// <summary>
	/// These explicit interface members return the base class values.
	/// </summary>
	EffectType ISkillEffect.EffectType { get { return base.EffectType; } }
	StatType ISkillEffect.TargetStat { get { return base.TargetStat; } }
	int ISkillEffect.Amount { get { return base.Amount; } }
}
