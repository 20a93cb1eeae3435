/*
 * Holds a character model's main bone, renderers, colliders, navmesh obstacles and scene-layer
 * lighting settings. Init fills whatever the inspector left empty. The main bone comes from a
 * "Bip001" child, or the object's own transform if there is none. Renderers come from all
 * children, colliders fall back to a collider on the main bone, and each collider is linked back
 * to the combat character through CharacterNodeInfo. SetColliderLayer and GetColliderLayer read
 * Colliders, so they depend on Init having run.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 캐릭터 정보
/// </summary>
public class M2CharacterInfo : MonoBehaviour
{
	#region Field
	[NonSerialized]
	public bool HasBip;
	[NonSerialized]
	public M2CharacterBase Character;

	public Transform MainBone;
	public Renderer[] Renderers;
	public Collider[] Colliders;
	public NavMeshObstacle[] Obstacles;

	public SceneLayer Layer = SceneLayer._3DCharacter;
	public bool UseLightmapColorMapping = true;
	public float LightmapColorMappingRangeMin = 0.2f;
	public float LightmapColorMappingRangeMax = 0.54f;

	public PhotoCameraSetting PhotoCameraSetting;
	public PhotoCameraSetting IconPhotoCameraSetting;
	public PhotoCameraSetting FullshotPhotoCameraSetting;
	public PhotoCameraSetting DialogPhotoCameraSetting;

	public float ModelHeight;
	#endregion


	#region Function
	private void OnDestroy()
	{
		this.MainBone = null;
		this.Renderers = null;
		this.Colliders = null;
	}

	public void Init(bool addDefaultCollider = true)
	{
		// 캐릭터
		this.Character = this.GetComponent<M2CharacterBase>();

		if (this.Character != null && this.Character.Type == M2ObjectType.CombatTownBuilding)
		{
			// 건물은 기본 충돌체를 만들지 않는다.
			addDefaultCollider = false;
		}

		// 본
		Transform mainBone = this.transform.Find("Bip001");
		// HasBip controls both the main-bone fallback and the axis and center of the default
		// capsule.
		this.HasBip = mainBone != null;

		// A main bone assigned in the inspector is kept even if a "Bip001" child exists.
		if (this.MainBone == null)
		{
			this.MainBone = (!this.HasBip ? this.transform : mainBone);
		}

		// 렌더러
		if (this.Renderers == null || this.Renderers.Length == 0)
		{
			// Passing true includes inactive children.
			this.Renderers = this.GetComponentsInChildren<Renderer>(true);
		}

		// 충돌체
		if (this.Colliders == null || this.Colliders.Length == 0)
		{
			// 메인 본에 충돌체가 없으면 기본 충돌체를 생성해 준다.
			Collider defaultCollider = this.GetDefaultCollider(addDefaultCollider);
			// After Init, Colliders is an empty array when no collider exists, never null.
			if (defaultCollider != null)
			{
				this.Colliders = new Collider[] { defaultCollider };
			}
			else
			{
				this.Colliders = new Collider[0];
			}
		}

		// 충돌체에 캐릭터 스킬정보 매핑
		var character = this.Character as M2CombatCharacterBase;
		if (character != null)
		{
			foreach (var collider in this.Colliders)
			{
				var nodeInfo = collider.gameObject.SafeGetComponent<CharacterNodeInfo>();
				// Lets code holding only a hit collider reach the combat character that owns it.
				nodeInfo.SkillFxCharacter = character;
			}
		}

		// NavMesh Obstacle
		if (this.Obstacles == null)
		{
			this.Obstacles = new NavMeshObstacle[0];
		}

		// 씬 레이어 과거버전 호환
		if (this.Layer == SceneLayer.Default)
		{
			// Resets a Default layer to the same values as the field initializers, so Layer is
			// never left as Default after Init.
			this.Layer = SceneLayer._3DCharacter;
			this.UseLightmapColorMapping = true;
			this.LightmapColorMappingRangeMin = 0.2f;
			this.LightmapColorMappingRangeMax = 0.54f;
		}
	}

	/// <summary>
	/// Returns the main bone's existing Collider. If there is none and addDefaultCollider is true,
	/// it adds a trigger capsule 1.5 tall with radius 0.25. Otherwise it returns null.
	/// </summary>
	public Collider GetDefaultCollider(bool addDefaultCollider)
	{
		Collider rootCollider = this.MainBone.GetComponent<Collider>();
		if (rootCollider == null)
		{
			if (addDefaultCollider)
			{
				CapsuleCollider capsule = this.MainBone.gameObject.AddComponent<CapsuleCollider>();
				capsule.height = 1.5f;
				capsule.radius = 0.25f;
				capsule.direction = (!this.HasBip ? 1 : 2); // Y : Z
				// With no "Bip001" child, the capsule stands on Y and its center is raised by half
				// its height (0.75), so its base sits at the bone origin. With that child, it lies
				// along Z, centered on the bone.
				capsule.center = new Vector3(0f, (!this.HasBip ? capsule.height * 0.5f : 0f), 0f);
				rootCollider = capsule;

				rootCollider.isTrigger = true;
			}
		}

		return rootCollider;
	}

	public void SetColliderLayer(SceneLayer layer)
	{
		foreach (var collider in this.Colliders)
		{
			collider.gameObject.layer = (int)layer;
		}
	}

	public SceneLayer GetColliderLayer()
	{
		if (this.Colliders == null || this.Colliders.Length == 0)
		{
			return SceneLayer.Default;
		}
		else
		{
			// Only the first collider's layer is reported, on the assumption that SetColliderLayer
			// gave them all the same layer.
			return (SceneLayer)this.Colliders[0].gameObject.layer;
		}
	}
	#endregion
}
