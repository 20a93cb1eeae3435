/*
 * Supplies collider data for a stage buff skill. It carries only the caster and skill data, and
 * gives no collider info, zero position, identity rotation, 100 percent damage and -1 as combat
 * type.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using M2;

public class StageBuffSkillColider : ISkillCollider, ISkillEffectConstraintValue
{
	public StageBuffSkillColider( ISkillCharacter character, SkillData data ) 
	{
		Caster = character;
		SkillData = data;
	}

	//ISkillColider
	public ISkillColliderInfo ColliderInfo	{ get { return null; } }
	public ISkillCharacter Caster			{ get; private set; }
	public CombatType CombatType			{ get { return (CombatType)(-1); } }
	public int DamageId						{ get { return 0; } }
	public int DamagePercent				{ get { return 100; } }
	public SkillFx Owner					{ get { return null; } }
	public Vector3 Pos						{ get { return Vector3.zero; } }
	public M2Bool ResetCool					{ get { return false; } }
	public Quaternion Rot					{ get { return Quaternion.identity; } }
	public SkillData SkillData				{ get; private set; }
	public int SyncId						{ get { return 0; } }
	/// <summary>
	/// Skill FX id 0 makes IsFirstActivation return true, so the buff counts as a first hit on
	/// every target.
	/// </summary>
	public int SkillFxId					{ get { return 0; } }
	public bool ActivateSkillEffect			{ get { return true; } }

	public void PostProcessSkillFxHit( ISkillFxCharacter target, bool comboSuccess, bool explosion ) 
	{
		/* DO NOTHING */
	}
}
