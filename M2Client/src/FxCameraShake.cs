/*
 * Shakes the orbit camera for a skill effect. Init decides once whether the shake applies, going
 * by the caster, the owning object, the Fx flags and camera state. Play then asks OrbitGameObject
 * to shake, but only on the character-creation page or when the effect is within Range of the
 * camera owner, or of the player if there is no owner. The shake is fire-and-forget: Stop does
 * nothing, and Loop and Alive are always false.
 */
using UnityEngine;

public class FxCameraShake : FxMonoElement
{
	public float Duration;
	public float Strength;
	public float Range = 4f;
	bool mIgnore;

	/// <summary>
	/// Static switch shared by every camera shake, consulted in Init when the owner or caster is an
	/// NPC.
	/// </summary>
	public static bool NpcFx;		// NPC(스킬)도 Fx 재생?
	public bool CheckCasterType;	// Caster를 검사할까?
	public bool AlwaysShake;	// 항상 Shake를 일으킬까? (마을 광역마법 음파 폭발 1회 연출같은 경우)

	public override void Init(Fx fx)
	{
		if (AlwaysShake == true)
		{
			mIgnore = false;
			return;
		}

		// Ignoring is the default, and only the matching branches below enable the shake.
		mIgnore = true;

		if (CheckCasterType)
		{
			if (fx.Caster != null)
			{
				if (fx.Caster.Type == M2ObjectType.Player)
				{
					mIgnore = false;
				}
				else if (fx.Caster.Type == M2ObjectType.Npc)
				{
					mIgnore = !NpcFx;
				}
			}
		}
		else
		{
			if (fx.Object != null)
			{
				if (fx.SkillFx != null)
				{
					if (fx.SkillFx.IsPlayingCamera() == true)
					{
						mIgnore = false;
						return;
					}
				}

				if (fx.Object.Type == M2ObjectType.Player || fx.Object.Type == M2ObjectType.CreatePcCharacter)
				{
					mIgnore = false;
				}
				else if (fx.Object.Type == M2ObjectType.Friend)
				{
					// 파티원은 필살기나 사망 Fx에서만 발동.
					if (fx.SkillFx != null && fx.SkillFx.SkillData != null && fx.SkillFx.SkillData.IsSignatureOrBustSkill)
						mIgnore = false;
				}
				else if (fx.Object.Type == M2ObjectType.Npc)
				{
					mIgnore = !NpcFx;
					if (fx.SkillFx != null)
					{
						CommonFxObject commonFx = fx.SkillFx.GetCommonFx();
						if (commonFx != null)
						{
							// An NPC skill with a common Fx uses that object's camera setting
							// instead of the NpcFx switch.
							mIgnore = !commonFx.IsEnableSkillFxCamera();
						}
					}
				}
				else if (fx.Object.Type == M2ObjectType.Monster || fx.Object.Type == M2ObjectType.EnemyPlayer)
				{
					// Monsters and enemy players shake only when the Monster_CameraShake flag is
					// set, or when a boss acts while the boss camera plays.
					mIgnore = ((fx.FxFlag & FxFlag.Monster_CameraShake) == 0);
					if (mIgnore == true)
					{
						if( fx.Object.IsBoss == true
						 && LevelController.Instance.IsPlayingBossCamera == true )
						{
							mIgnore = false;
						}
					}
				}
			}
		}
	}

	public override void Play(Transform targetTm)
	{
		if (mIgnore)
			return;

		if (OrbitGameObject.Instance != null)
		{
			// 캐릭생성 / 거리 체크
			bool acceptShake = false;
			if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_CreatePc_Main)
			{
				acceptShake = true;
			}
			else
			{
				M2CombatCharacterBase owner = SkillFxCamera.CurrentCameraOwner;
				if (owner == null)
					owner = M2.Player.Instance;

				if (owner != null)
				{
					if (targetTm == null)
						targetTm = transform;

					// Compares squared distances, so no square root is needed. With Range 4 the
					// limit is 16; a target 3 units away gives 9, so the camera shakes.
					acceptShake = Vector3.SqrMagnitude(owner.Tm.position - targetTm.position) < Range * Range;
				}
			}

			if (acceptShake)
				OrbitGameObject.Instance.StartCameraShake(Duration, Strength);
		}
	}

	public override void Stop(bool immediately)
	{}

	public override bool Loop
	{
		get { return false; }
		set { }
	}

	public override bool Alive
	{
		get { return false; }
	}
}
