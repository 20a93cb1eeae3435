/*
 * Supplies collider data for a passive skill that has no hit volume. Position and rotation follow
 * the caster's transform, damage stays at 100 percent, and every id is 0.
 */
using UnityEngine;

using SytaVia;
using M2Client;

public class PassiveSkillCollider : ISkillCollider, ISkillEffectConstraintValue
{
	public PassiveSkillCollider( ISkillCharacter caster, SkillData skillData )
	{
		Caster = caster;
		SkillData = skillData;
	}
	
	//===========================================================
	//ISkillCollider
	//===========================================================
	public Vector3 Pos							{ get { return Caster.Owner.Tm.position; } }
	public Quaternion Rot						{ get { return Caster.Owner.Tm.rotation; } }
	/// <summary>
	/// Null collider info makes ApplyEffectSkillInfo take its collider info from the skill's
	/// SKILL_FX and keep no process object.
	/// </summary>
	public ISkillColliderInfo ColliderInfo		{ get	{ return null; } }

	public ISkillCharacter Caster				{ get; private set; }
	public CombatType CombatType				{ get { return Caster.CombatType; } }
	public SkillData SkillData					{ get; private set; }
	public SkillFx Owner						{ get	{ return null; } }
	public int DamagePercent					{ get	{ return 100; } }
	public int DamageId							{ get { return 0; } }
	public int SyncId							{ get { return 0; } }
	public ushort CastSequenceID				{ get	{ return 0; } }
	/// <summary>
	/// A SkillFxId of 0 makes SkillEffectHelper.IsFirstActivation return true for every target.
	/// </summary>
	public int SkillFxId						{ get	{ return 0; } }
	public bool ActivateSkillEffect				{ get { return true; } }

	public void PostProcessSkillFxHit( ISkillFxCharacter target, bool comboSuccess, bool explosion ) 
	{
		/* DO NOTHING */
	}
}
