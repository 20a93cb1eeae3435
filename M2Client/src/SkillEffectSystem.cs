/*
 * Keeps the active timed and instant-buff effects of one target and routes combat results to it.
 * ActivateSkillEffect hands a collider hit to SharedCombatCalculator. UpdateSkillEffect receives
 * results, applying instant ones at once and wrapping temporal and instant-buff ones in
 * ApplyEffectSkillInfo before stacking them. Update ticks every effect each frame and drops
 * finished ones. All adds and removals go through PushSkillEffect and PopSkillEffect, which run
 * OnAdd or OnRemove, recompute the target's stats and raise OnChangeSkillEffectList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using SytaVia;
using M2Client;

public class SkillEffectSystem
{
	ISkillCharacter						mTarget;
	/// <summary>
	/// Snapshot lists keyed by calculation process through CalculateProcessComparer;
	/// TakeAffectSkillSnapShot reuses and refills each list.
	/// </summary>
	Dictionary<CalculateProcess, List<ApplyEffectSkillInfo>> mVerifySnapshotDict = new Dictionary<CalculateProcess, List<ApplyEffectSkillInfo>>( new CalculateProcessComparer() );

	/// <summary>
	/// Receives the live list itself after each push or pop, not a copy.
	/// </summary>
	public Action<List<ApplyEffectSkillInfo>> OnChangeSkillEffectList;

	List<ApplyEffectSkillInfo>			mSkillEffects;
	public List<ApplyEffectSkillInfo>	SkillEffects { get { return mSkillEffects; } }

	public SkillEffectSystem( ISkillCharacter target ) 
	{
		mTarget = target;

		mSkillEffects = new List<ApplyEffectSkillInfo>();
	}

	/// <summary>
	/// The first-activation flag and the elapsed tick (0 when no LevelController exists) go to the
	/// calculator together with caster, target, skill id and damage percent.
	/// </summary>
	public void ActivateSkillEffect( ISkillCollider collider )
	{
		var condition = SkillEffectHelper.IsFirstActivation( collider, mTarget );
		var executeSerialNumber = 0;

        if (LevelController.Instance != null)
        {
            executeSerialNumber = LevelController.Instance.GetElapasedTick();
        }
		
		SharedCombatCalculator.ExecuteSkill( collider.Caster, mTarget, ( int )collider.SkillData.SkillId,
									collider.DamagePercent, condition, GBattleZoneHelper.GetCurrentBattleFieldType(), executeSerialNumber, collider );
	}

	/// <summary>
	/// The index advances only when nothing was removed, because PopSkillEffect shifts the next
	/// effect into slot i.
	/// </summary>
	public void RemoveSkillEffect( EffectType kind ) 
	{
		for( int i = 0; i < mSkillEffects.Count; )
		{
			var skillEffect = mSkillEffects[ i ];

			if( skillEffect.EffectType == kind )
				PopSkillEffect( skillEffect );
			else
				++i;
		}
	}

	/// <summary>
	/// Walks backward so removals do not shift effects not yet visited; matching uses reference
	/// equality against each effect's stored collider.
	/// </summary>
	public void RemoveSkillEffectOfProcessType( object processObject )
	{
		for( var i = mSkillEffects.Count - 1; i >= 0; --i )
		{
			var skillEffect = mSkillEffects[ i ];

			if( skillEffect.ProcessObject == processObject )
				PopSkillEffect( skillEffect );
		}
	}

	/// <summary>
	/// Pops index 0 until the list is empty, so each effect gets OnRemove and each pop recomputes
	/// stats and raises the change event.
	/// </summary>
	public void RemoveAllSkillEffects() 
	{
		while( mSkillEffects.Count > 0 )
		{
			PopSkillEffect( mSkillEffects[ 0 ] );
		}
	}

	/// <summary>
	/// Removes effects of any given type, front to back, until count reaches 0; count 2 with three
	/// matches removes the first two. The target's OnDispelEffect runs before each removal.
	/// </summary>
	public void Dispel( int count, params EffectType[] effectTypes ) 
	{
		for( int i = 0; i < mSkillEffects.Count && count > 0; ) 
		{
			var skillEffect = mSkillEffects[ i ];
			var dispelle = false;

			for( int j = 0; j < effectTypes.Length; ++j ) 
			{
				if( skillEffect.EffectType == effectTypes[ j ] ) 
				{
					mTarget.OnDispelEffect( skillEffect );
					PopSkillEffect( skillEffect );
					--count;
					dispelle = true;
					break;
				}
			}

			if( !dispelle ) 
			{
				++i;
			}
		}
	}

	/// <summary>
	/// An effect is counted once per matching argument, so a category passed twice counts each such
	/// effect twice.
	/// </summary>
	public int GetSkillEffectCountOfTypes( params EffectCategory[] categories ) 
	{
		int result = 0;

		for ( int i = 0; i < mSkillEffects.Count; ++i ) 
		{
			var skillEffect = mSkillEffects[ i ];

			for ( int j = 0; j < categories.Length; ++j ) 
			{
				if ( skillEffect.EffectCategory == categories[ j ] ) 
				{
					++result;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Effects update in list order; when one finishes it is popped and the same index is checked
	/// again.
	/// </summary>
	public void Update() 
	{
		for( int i = 0; i < mSkillEffects.Count; ) 
		{
			var skillEffect = mSkillEffects[ i ];
			skillEffect.Update();

			if( skillEffect.Finished ) 
			{
				PopSkillEffect( skillEffect );
			} 
			else 
			{
				++i;
			}
		}
	}

	bool IsDisabledEffectKind( EffectType kind )
	{
		switch( kind )
		{
		case EffectType.IMMUNITY_NORMAL:
		case EffectType.IMMUNITY_ATTACK:
		case EffectType.DEATH_GUARD:
		case EffectType.BLIND:
			return true;
		}

		return false;
	}
	
	bool IsIgnorableEffectType( EffectType kind )
	{	
		switch( kind )
		{		
		case EffectType.IMMUNITY_NORMAL:
		case EffectType.IMMUNITY_ATTACK:
		case EffectType.RESISTANCE_CC:
		case EffectType.BLIND:
		case EffectType.DEATH_GUARD:
		case EffectType.IMMUNITY_CC:
			return true;

		case EffectType.POLYMORPH:
		case EffectType.FREEZORB:
		case EffectType.TURMOIL:
		case EffectType.ENFORCE_DAMAGE:
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Monsters and guard towers drop ignorable effects only when their owner has IgnoreStateSkill.
	/// Town buildings always drop them, and other object types never do.
	/// </summary>
	bool CheckEffectIgnoreObjectType( M2ObjectType type, EffectType kind )
	{
		switch( type )
		{
			case M2ObjectType.Monster:
			case M2ObjectType.CombatGuardTower:
				return mTarget.Owner.IgnoreStateSkill && IsIgnorableEffectType( kind );

			case M2ObjectType.CombatTownBuilding:
				return IsIgnorableEffectType( kind );
		}
		return false;
	}

	/// <summary>
	/// Pushes the effect only if the target's object type does not ignore it, CanApply passes, and
	/// one Update call does not finish it; returns whether it was pushed. That Update also advances
	/// the timers by the current frame's delta before the effect joins the list.
	/// </summary>
	bool UpdateAndStackSkillEffect( ApplyEffectSkillInfo effect ) 
	{
		if( CheckEffectIgnoreObjectType( mTarget.Owner.Type, effect.EffectType ) )
		{
			return false;
		}

		if( !effect.CanApply( mTarget ) ) 
		{
			return false;
		}

		effect.Update();

		var finished = effect.Finished;
		if( finished ) 
		{
			return false;
		}

		PushSkillEffect( effect );
		return true;
	}

	public void UpdateSkillEffect( IEffectResult result, object userObject ) 
	{
		if ( result == null ) 
		{
			return;
		}

		// Failed results go only to the target's failure handler.
		if ( result.ApplyType == EffectApplyType.FAILED ) 
		{
			var failureResult = result as FailureEffectResult;
			mTarget.OnSkillEffectFailed( failureResult );
			return;
		}

		var collider = userObject as ISkillCollider;

		// Instant results register a UI effect type and then act once on the target by effect
		// type. Unknown types are logged, and the instant hit FX is spawned in every case.
		if ( result.ApplyType == EffectApplyType.INSTANCE ) 
		{
			var instanceResult = result as InstantEffectResult;

			UIDamageEffectMgr.Instance.AddEffectType( mTarget as ICombatable, result.Attacker, instanceResult.EffectType, StatType.NONE );

			switch ( instanceResult.EffectType ) 
			{
				case EffectType.DAMAGE: 
					{
						var damageInfo = new AttackResultInfo( instanceResult );
						mTarget.ProcessDamage( instanceResult.Attacker, damageInfo, instanceResult.Amount, AttackProcessFlags.Instant );
					} 
					break;

				case EffectType.HEALING: 	mTarget.ProcessHeal( instanceResult.Attacker, instanceResult.Amount ); 		break;
				case EffectType.DISPEL: 	mTarget.DispelBuff( instanceResult.Amount ); 								break;
				case EffectType.DEBUFF_DISPEL: mTarget.DispelDebuff( instanceResult.Amount ); 							break;
				case EffectType.RESURRECTION: mTarget.ProcessResurrect( instanceResult.Amount ); 						break;
				case EffectType.SUMMON_PET: mTarget.ProcessSummonPet( instanceResult.SkillId, true ); 					break;
				case EffectType.SPAWN_MONSTER: mTarget.ProcessSpawnMonster( instanceResult ); 							break;
				case EffectType.RESET_SKILL_COOL_TIME: mTarget.ResetSkillCoolTime( instanceResult ); 					break;
				case EffectType.TELEPORT: mTarget.ProcessTeleport( instanceResult.Amount, instanceResult.GetAdditionalValue() ); break;

				default:
					Debug.LogErrorFormat( "정의 되지 않은 EffectType 입니다. {0}", instanceResult.EffectType );
					break;
			}

			mTarget.SpawnInstantHitFx( collider );
		} 
		else if ( result.ApplyType == EffectApplyType.Temporal ) 
		{
			// Temporal and instant-buff results differ only in the ApplyEffectSkillInfo
			// constructor used; the push outcome is not used.
			var temporalResult = result as TemporalEffectResult;
			var effectInfo = new ApplyEffectSkillInfo( temporalResult, mTarget, collider );
			UpdateAndStackSkillEffect( effectInfo );
		} 
		else if ( result.ApplyType == EffectApplyType.INSTANCE_BUFF ) 
		{
			var instantBuffResult = result as InstantBuffEffectResult;
			var effectInfo = new ApplyEffectSkillInfo( instantBuffResult, mTarget, collider );
			UpdateAndStackSkillEffect( effectInfo );
		}
	}

	/// <summary>
	/// Removes every RESTORE_PERCENT_BASIS_HEALTH effect, walking backward so no effect is skipped.
	/// </summary>
	public void RemoveAllInstantBuff() 
	{
		for( var i = mSkillEffects.Count - 1; i >= 0; --i ) 
		{
			var effect = mSkillEffects[ i ];

			if( effect.EffectType == EffectType.RESTORE_PERCENT_BASIS_HEALTH )
				PopSkillEffect( effect );
		}
	}

	/// <summary>
	/// The effect joins the list before OnAdd and the stat recompute, so ApplyAllStats includes it.
	/// </summary>
	private void PushSkillEffect( ApplyEffectSkillInfo effect ) 
	{
		mSkillEffects.Add( effect );
		effect.OnAdd();
		mTarget.ApplyAllStats();

		if( OnChangeSkillEffectList != null )
			OnChangeSkillEffectList( mSkillEffects );
	}

	/// <summary>
	/// The effect leaves the list before OnRemove and the stat recompute, so ApplyAllStats no
	/// longer includes it.
	/// </summary>
	private void PopSkillEffect( ApplyEffectSkillInfo effect ) 
	{
		mSkillEffects.Remove( effect );
		effect.OnRemove();
		mTarget.ApplyAllStats();

		if( OnChangeSkillEffectList != null )
			OnChangeSkillEffectList( mSkillEffects );
	}

	/// <summary>
	/// Returns the first match in list order, or null.
	/// </summary>
	public ApplyEffectSkillInfo FindApplyEffectSkillInfo( Func<BaseApplyEffectSkillInfo, bool> condition )
	{
		for( int i = 0; i < mSkillEffects.Count; ++i )
		{
			if( condition( mSkillEffects[i] ) )
				return mSkillEffects[i];
		}

		return null;
	}

	/// <summary>
	/// Walks backward, removing every match.
	/// </summary>
	public void RemoveApplyEffects( Func<BaseApplyEffectSkillInfo, bool> condition )
	{
		for( var i = mSkillEffects.Count - 1; i >= 0; --i )
		{
			if( condition( mSkillEffects[ i ] ) )
				PopSkillEffect( mSkillEffects[ i ] );
		}
	}

	/// <summary>
	/// 스킬 관련 정보를 가져오는 형식에 따라 스냅샷을 따로 봐둔다.
	/// </summary>
	/// <param name="processType">Process type.</param>
	public void TakeAffectSkillSnapShot( CalculateProcess processType )
	{
		// The list is created on first use for a process type. Later calls clear and refill the
		// same list, so a list returned earlier by GetAffectSkillSnapshot shows the new contents.
		List<ApplyEffectSkillInfo> snapshot = null;
		if( !mVerifySnapshotDict.TryGetValue( processType, out snapshot ) )
		{
			snapshot = new List<ApplyEffectSkillInfo>();
			mVerifySnapshotDict[ processType ] = snapshot;
		}

		snapshot.Clear();
		for( int i = 0; i < mSkillEffects.Count; i++ )
			snapshot.Add( mSkillEffects[ i ] );
	}

	public List<ApplyEffectSkillInfo> GetAffectSkillSnapshot( CalculateProcess processType )
	{
		// Null when no snapshot was ever taken for this process type.
		List<ApplyEffectSkillInfo> result = null;
		mVerifySnapshotDict.TryGetValue( processType, out result );
		return result;
	}
}
