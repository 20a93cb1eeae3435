/*
 * Draws a decal by projecting a material through a CustomProjector on a child object, which Play
 * creates on first use. Update re-applies the size and transform when they change, snaps the
 * height to the ground by raycast, and advances the gradient colour, rotation and UV scroll. Init
 * picks one of two modes. For allied owners it uses a shared override gradient. For skills that do
 * not target enemies it ignores the decal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FastShadowReceiver.dll 에 정의된 CustomProjector를 사용하여 Decal처럼 표현
/// </summary>
public class FxDecal : FxMonoElement
{
	/// <summary>
	/// Texture property whose scale, offset and wrap mode are driven for the UV scroll and tiling.
	/// </summary>
	private const string SHADOW_TEX = "_ShadowTex";

	public bool Square = true;
	public float Size = 1f;
	public float Width = 1f;
	public Material Material;
	public Gradient Gradient;
	public bool Forward;
	public float RotateSpeed;
	public bool LocalRotation;
	public bool UvScroll;
	public float UvScrollSpeed = 1f;
	public float UvScrollTiling = 1f;
	public float Duration;
	public bool Loop_;
	public bool AlwaysVisible;

	public float LandingDistance;		// 0 보다 크면 현재 위치에서 LandingDistance* 만큼 아래로 Raycast 를 쏨
	public float LandingPositionOffset;	// 0 보다 크면 Actor가 바라보는 방향 기준으로 Offset 만큼 더 전진

	private bool mIgnore;
	private bool mPlaying;
	private float mElapsedTime;
	private FastShadowReceiver.CustomProjector mProjector;

	// Editor Synchration
	private Vector3 mPosition;
	/// <summary>
	/// Snapshot written by ApplyProjectorSettings. Update compares it with the current Size and
	/// transform and re-applies the settings only when something differs.
	/// </summary>
	private Quaternion mRotation;
	private Vector3 mScale;
	private float mSize;

	// Decal Override (적용할 대상에 따라 다르게)
	private bool mOverride;
	/// <summary>
	/// Static, so one DecalParameter asset is loaded and shared by every decal that uses the
	/// override gradient.
	/// </summary>
	private static DecalParameter mDecalParamOverride;

	void OnEnable()
	{
		// Each enable replays the decal with no target, and Play returns early while the decal is
		// ignored.
		Play(null);
	}

	void OnDisable()
	{
		// Resets scrolling receivers to the 0.5 margin that RefreshReceiver uses for non-scrolling
		// decals.
		if (UvScroll && mProjector != null)
		{
			FastShadowReceiver.AutoProjector ap = mProjector.GetComponent<FastShadowReceiver.AutoProjector>();
			if (ap != null)
			{
				List<FastShadowReceiver.ReceiverBase> receivers = (List<FastShadowReceiver.ReceiverBase>)ap.GetReceivers();
				if (receivers != null)
				{
					for (int i = 0; i < receivers.Count; ++i)
					{
						var receiver = receivers[i] as FastShadowReceiver.MeshShadowReceiver;
						if (receiver != null)
							receiver.margin = 0.5f;
					}
				}
			}
		}

		// Cleared so a later enable can play again, unless Init marks the decal ignored first.
		mIgnore = false;
	}

	void OnDestroy()
	{
		// projector의 lifecycle이 FxDecal 보다 더 길 수 있음. 이때 projector에 이벤트가물려있어 이를 해제시키기 위함
		if (mProjector != null)
			mProjector.material = null;
	}

	// inspector에서 값 변경시
	// EX) Z-Fighting 방지를 위해 더 낮게 설정하고 싶은 경우
	void OnValidate()
	{
		// Lets changes made in the inspector during play mode reach a projector that already
		// exists.
		if (!Application.isPlaying)
			return;

		if (mProjector == null)
			return;

		ApplyProjectorSettings();
	}

	void Update()
	{
		if (mIgnore)
			return;

		// Exact float and vector comparisons; any change in Size, position, rotation or scale
		// triggers a full settings update.
		bool needUpdate = mSize != Size
			|| mPosition != transform.position
			|| mRotation != transform.rotation
			|| mScale != transform.localScale;

		if (needUpdate)
		{
			ApplyProjectorSettings();
		}

		// position을 raycast한 값으로 보정
		if (LandingDistance > 0)
		{
			RaycastHit hit;
			Vector3 rayTargetPos = transform.position;
			if (LandingPositionOffset != 0)
				rayTargetPos += transform.forward * LandingPositionOffset;

			// Raising the ray origin by 0.1 lets the ray still hit ground that lies exactly at the
			// decal's height.
			rayTargetPos.y += 0.1f;

			if (Physics.Raycast(rayTargetPos, Vector3.down, out hit, LandingDistance, 3146881))
			{
				Vector3 localPosition = mProjector.transform.localPosition;
				// The height difference is in world units, so it is divided by the projector's
				// world Y scale. For example, ground 0.5 below with scale 2 gives a local Y of
				// -0.25.
				localPosition.y = hit.point.y - transform.position.y;
				Vector3 localScale = mProjector.transform.lossyScale;

				if (localScale.y != 0)
					localPosition.y /= localScale.y;

				mProjector.transform.localPosition = localPosition;
			}
		}

		mElapsedTime += Time.deltaTime;

		UpdateDecal(mElapsedTime);
	}

	void UpdateDecal(float elapsedTime)
	{
		if (mProjector == null)
			return;

		if (Duration > 0 || mOverride)
		{
			// Without an override the gradient loops over Duration: Duration 2 and 3 s elapsed
			// sample at 0.5. With an override and no Duration, the fixed midpoint 0.5 is sampled.
			float time = (Duration > 0) ? (elapsedTime / Duration) % 1f : 0.5f;
			mProjector.material.color = SampleGradient(time);
		}

		float angle = RotateSpeed * elapsedTime;

		if (LocalRotation)
		{
			// The 90-degree X angle points the projector straight down, and the angle then spins
			// it around the vertical axis at RotateSpeed degrees per second.
			mProjector.transform.localRotation = Quaternion.Euler(90f, angle, 0);
		}
		else
		{
			mProjector.transform.rotation = Quaternion.Euler(90f, angle, 0);
		}

		if (UvScroll)
		{
			Material mat = mProjector.material;
			if (mat != null)
			{
				float scroll = UvScrollSpeed * elapsedTime;
				// Only V scrolls, negatively, over time: speed 1 after 2 s gives offset (1, -2).
				// The Repeat wrap mode set in ApplyProjectorSettings keeps this tiling.
				mat.SetTextureOffset(SHADOW_TEX, new Vector2(1f, -scroll));
			}
		}
	}

	Color SampleGradient(float time)
	{
		var normalGradient = Gradient;
		// The shared override gradient replaces the decal's own gradient for allied owners once it
		// has loaded; without any gradient the colour is white.
		var finalGradient = mOverride && mDecalParamOverride != null ? mDecalParamOverride.Gradient : normalGradient;

		return (finalGradient != null) ? finalGradient.Evaluate(time) : Color.white;
	}

	void EnsureDecalParamOverride()
	{
		if (mDecalParamOverride == null)
			mDecalParamOverride = ResourceMgr.Instance.LoadData<DecalParameter>("DATA_PREFAB@DECAL_ALLY", false, false, false, false);		
	}

	void InitProjector()
	{
		if (mProjector == null)
		{
			// The child starts 1 unit above and faces down. ApplyProjectorSettings later replaces
			// its local position.
			GameObject o = new GameObject("Projector");
			o.transform.parent = gameObject.transform;
			o.transform.localPosition = new Vector3(0, 1f, 0);
			o.transform.localRotation = Quaternion.Euler(90f, 0, 0);

			mProjector = o.AddComponent<FastShadowReceiver.CustomProjector>();
			mProjector.SetOrthographic(true);
			// The near and far clip planes at -1 and 1 make the projection volume reach one unit
			// on each side of the projector.
			mProjector.SetNearClipPlane(-1f);
			mProjector.SetFarClipPlane(1f);
			mProjector.aspectRatio = 1f;

			if (FastShadowReceiver.ProjectorManager.Instance != null)
			{
				FastShadowReceiver.AutoProjector ap = o.AddComponent<FastShadowReceiver.AutoProjector>();
				ap.AlwaysVisible = AlwaysVisible;
			}
			else
			{
				// ProjectorManager may not exist yet, so the AutoProjector is added later by a
				// coroutine that waits for it.
				StartCoroutine(AddAutoProjectorRoutine());
			}
		}

		if (mProjector != null)
		{
			mProjector.gameObject.SetActive(true);

			if (mProjector.material == null)
			{
				// A material is assigned only once, so a projector reused on a later Play keeps
				// its first material.
				mProjector.material = Material;

				if (mProjector.material != null)
				{
					// Re-resolves the shader by its name before the material is used.
					mProjector.material.shader = Shader.Find(mProjector.material.shader.name);
				}
			}

			ApplyProjectorSettings();

			// 이 반경 안에 들어오면 Shadow가 보이기 때문에, 
			if (UvScroll)
				RefreshReceiver();
		}
	}

	void ApplyProjectorSettings()
	{
		Vector3 ls = transform.localScale;
		// A zero axis in the scale skips the update without refreshing the snapshot, so Update
		// keeps retrying every frame until the scale is non-zero.
		if (ls.x == 0 || ls.y == 0 || ls.z == 0)
			return;

		float size = Size;
		float width = (Square) ? Size : Width;

		// The orthographic size is a half-extent. Size 2 gives 1, and Forward shifts the projector
		// by that amount so the decal starts at the origin and extends ahead. Width 1 with Size 2
		// gives an aspect ratio of 0.5.
		float projectorScale = size * 0.5f;

		mProjector.transform.localPosition = new Vector3(0, 0, (Forward ? projectorScale : 0));
		mProjector.orthographicSize = projectorScale;
		mProjector.aspectRatio = width / size;
		mProjector.ClipPlaneScale = ls;
		mProjector.AdjustProjectionScale = false;

		// 에디터 모드일 때 동기화용도
		mSize = Size;
		mPosition = transform.position;
		mRotation = transform.rotation;
		mScale = transform.localScale;

		Material mat = mProjector.material;
		if (mat != null)
		{
			float verticalScale = 1f;
			TextureWrapMode texWrapMode = TextureWrapMode.Clamp;
			if (UvScroll)
			{
				// When scrolling, the texture repeats along the length. Size 2, Width 1 and tiling
				// 1 give 2 repeats.
				verticalScale = size / width * UvScrollTiling;
				texWrapMode = TextureWrapMode.Repeat;
			}

			mat.SetTextureScale(SHADOW_TEX, new Vector2(1f, verticalScale));

			var tex = mat.GetTexture(SHADOW_TEX);
			if (tex != null)
			{
				tex.wrapMode = texWrapMode;
			}
		}
	}

	void RefreshReceiver()
	{
		RefreshReceiver(UvScroll ? 0f : 0.5f);
	}

	void RefreshReceiver(float margin)
	{
		// AutoProjector 가 추가된 직후에는 receiver list 가 NULL 일 수 있음
		if (mProjector == null)
			return;

		var autoProjector = mProjector.GetComponent<FastShadowReceiver.AutoProjector>();
		if (autoProjector == null)
			return;

		autoProjector.setMargin = true;
		autoProjector.margin = margin;

		List<FastShadowReceiver.ReceiverBase> receivers = (List<FastShadowReceiver.ReceiverBase>)autoProjector.GetReceivers();
		if (receivers == null)
			return;

		for (int i = 0; i < receivers.Count; ++i)
		{
			var receiver = receivers[i] as FastShadowReceiver.MeshShadowReceiver;
			if (receiver == null)
				continue;

			// Temporarily lets the receiver rebuild even though the projector has not moved, then
			// restores the cheaper move-only updates.
			receiver.updateOnlyWhenProjectorMoved = false;
			receiver.margin = margin;
			receiver.scissorMargin = margin;
			receiver.UpdateReceiver();
			receiver.updateOnlyWhenProjectorMoved = true;
		}
	}

	IEnumerator AddAutoProjectorRoutine()
	{
		// 스킬이 초기화 될 때 ProjectorManager 인스턴스도 별도의 GameObject 로 추가 되므로
		// 스킬 초기화 순서에 따라 FxDecal 초기화시 ProjectorManager.Instance 가 NULL 이 될 수 있음

		while (FastShadowReceiver.ProjectorManager.Instance == null)
			yield return null;

		// The projector may have been destroyed while the coroutine waited.
		if (mProjector == null)
			yield break;

		var projectoObj = mProjector.gameObject;
		var autoProjector = projectoObj.AddComponent<FastShadowReceiver.AutoProjector>();
		autoProjector.AlwaysVisible = AlwaysVisible;

		// AutoProjector 가 추가된 직후에는 receiver list 가 Null 일 수 있음.
		while (autoProjector.GetReceivers() == null)
			yield return null;

		if (UvScroll)
		{
			RefreshReceiver();
		}
	}

	#region IFxElement

	public override void Init(Fx fx)
	{
		mIgnore = false;
		mPlaying = false;
		mOverride = false;

		if (fx.Object != null)
		{
			bool shouldOverride = false;
			// Owners on the player's side use the override gradient. A remote player counts only
			// when it is on the same PvP team as the player.
			switch (fx.Object.Type)
			{
			case M2ObjectType.Player:
			case M2ObjectType.Friend:
			case M2ObjectType.Npc:
			case M2ObjectType.AllyMob:
			case M2ObjectType.AllyEnvironment:
			case M2ObjectType.Pet:
				shouldOverride = true;
				break;
			case M2ObjectType.RemotePlayer:
				var pc = fx.Object as M2CombatCharacterBase;
				if (pc != null)
				{
					shouldOverride = (pc.GetTeamType() == GPvpBattleHelper.GetMyTeamType());
				}
				break;
			}

			if (shouldOverride)
			{
				mOverride = true;
				EnsureDecalParamOverride();
			}
			else
			{
				if (fx.SkillData != null)
				{
					// For other owners, a skill that does not target enemies hides the decal
					// entirely.
					bool ignore = (SkillEffectHelper.GetTargetType(fx.SkillData) != SkillTargetType.Enemy);

					if (ignore)
					{
						mIgnore = true;
						mElapsedTime = Duration;  // 멈추기 수준.

						if (mProjector != null)
							mProjector.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	public override void Play(Transform targetTm)
	{
		if (mIgnore)
			return;

		// The elapsed time is reset even when the decal is already playing, so repeated Play calls
		// extend the decal's life without rebuilding it.
		mElapsedTime = 0f;

		// Decal Projection이 활성화된 상태에서 
		// Play가 반복 호출(Trail 같은 Particle.Emit 해서 되는 것들 대상)되면
		// Play를 다시 실행할 필요가 없음
		// => 이전 Elapsed Time때문에 Save Point 미달이되는 문제 존재
		if (mPlaying)
			return;

		// Loop_ can only switch looping on; it never clears a Loop value that is already set.
		if (Loop_)
			this.Loop = true;

		InitProjector();
		UpdateDecal(0);
		mPlaying = true;
	}

	public override void Stop(bool immediately)
	{
		// Setting the elapsed time to Duration makes Alive false at once for a non-looping decal.
		mElapsedTime = Duration;
		mPlaying = false;
	}

	public override bool Loop { get; set; }

	public override bool Alive
	{
		// A non-looping decal with Duration 0 stays alive indefinitely; otherwise it lives until
		// Duration elapses. A looping decal lives from Play until Stop.
		get { return !Loop ? (Duration == 0 || mElapsedTime < Duration) : mPlaying; }
	}

	#endregion
}
