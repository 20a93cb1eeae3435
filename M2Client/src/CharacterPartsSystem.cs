/*
 * Manages the visible pieces of a character. These are four swappable part slots, the base
 * renderers taken from the owner's CharacterInfo, a primary and secondary weapon, and a gathering
 * tool, plus their tints, fades, layers and visibility. The public string SetParts resolves a mesh
 * name (gender prefix, forced hair, default armor) and hands a spawned object to the private
 * GameObject overload, which despawns the old slot, parents and retargets the new part and hides
 * matching base meshes. Weapons are spawned under the owner and snapped to bones once per frame
 * from the render hook, or in LateUpdate while combined. While mCombinedParts exists, most
 * operations target the merged result plus the Back slot instead of individual parts, and any
 * non-Back part or weapon change first undoes the merge. InitComponent must run first because it
 * sets mOwner and mBaseParts, which later methods use without null checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 객체의 파츠 정보를 갖고 있는 클래스.
/// </summary>
public class CharacterPartsSystem : CharacterSystemBase
{
	/// <summary>
	/// Indexed by casting PartsNameDef. The code treats index 0 as Helmet (hair color), 1 as Face,
	/// and 3 as the Back slot, which stays outside the combined mesh.
	/// </summary>
	private			RendererTag[]					mParts						= new RendererTag[4];
	/// <summary>
	/// Built once in InitComponent from the owner's renderers and reused afterwards. Several loops
	/// iterate it without a null check.
	/// </summary>
	private			RendererTag[]					mBaseParts					= null;
	private			RendererTag						mPrimaryWeapon				= null;
	private			RendererTag						mSecondaryWeapon			= null;
	private			RendererTag						mGatheringTool				= null;

	/// <summary>
	/// Root transforms of the spawned weapons. UpdateWeaponTransforms copies bone pose onto them;
	/// they are null when nothing is equipped or spawning failed.
	/// </summary>
	private			Transform						mPrimaryWeaponTm			= null;
	private			Transform						mSecondaryWeaponTm			= null;
	/// <summary>
	/// Extra local Euler rotation applied after matching the bone; Vector3.zero means no extra
	/// rotation.
	/// </summary>
	private			Vector3							mPrimaryWeaponAxis			= Vector3.zero;
	private			Vector3							mSecondaryWeaponAxis		= Vector3.zero;

	private			CombinedParts					mCombinedParts				= null;
	/// <summary>
	/// Only InitComponent clears this back to false.
	/// </summary>
	private			bool							mWasCombined				= false;	// 무기 합침 여부는 컷신 등에서 이용하기 위해 1회라도 합쳐지면 유지한다

	/// <summary>
	/// Built lazily through the BoneMap getter or InitBoneMap. Equipped weapons are added to it
	/// under their renamed object names.
	/// </summary>
	private			Dictionary<string, Transform>	mBoneMap					= null;
	private			Transform						mPrimaryWeaponBone			= null;
	private			Transform						mSecondaryWeaponBone		= null;
	/// <summary>
	/// Looked up under the same bone name as the primary weapon, so the tool follows that bone.
	/// </summary>
	private			Transform						mGatheringToolBone			= null;

					/// <summary>
					/// Effect objects spawned under the weapon's "Fx_Root" child and despawned when
					/// the weapon is replaced or unequipped.
					/// </summary>
					GameObject						mPrimaryWeaponFx			= null;
					GameObject						mSecondaryWeaponFx			= null;
					GameObject						mGatheringToolFx			= null;

					Transform						mGatheringeEffect1Bone		= null;
					Transform						mGatheringeEffect2Bone		= null;

	[System.NonSerialized]
	public			Xft.XWeaponTrail				PrimaryWeaponTrail			= null;
	[System.NonSerialized]
	public			Xft.XWeaponTrail				SecondaryWeaponTrail		= null;
	[System.NonSerialized]
	public			Xft.XWeaponTrail				GatheringToolTrail			= null;

	/// <summary>
	/// Global tint pushed to every tag by ApplyColor and reapplied to each newly set part.
	/// </summary>
	private			Color							mColor;
	private			Color							mHairColor;
	private			Color							mSkinColor;
	/// <summary>
	/// Per-slot item colors. They are kept when a slot is emptied, so a mesh set into that slot
	/// later gets them again through ApplyItemColor.
	/// </summary>
	private			Color[]							mItemColors1				= new Color[4];
	private			Color[]							mItemColors2				= new Color[4];
	private			Color							mRimColor					= Color.clear;

	/// <summary>
	/// The original hair name is stored so it can be restored once a body part stops forcing a hat
	/// mesh. While the force name is set, Helmet requests only update the original and change
	/// nothing visible.
	/// </summary>
	private			string							mOriginalHairMeshName		= null;
	private			string							mForceHairMeshName			= null;

	/// <summary>
	/// Receives the part type and whether it became shown or equipped. Every weapon and
	/// gathering-tool change reports PartsNameDef.Weapon.
	/// </summary>
	public			System.Action<SytaVia.PartsNameDef, bool> OnPartsChanged	= null;



	[System.NonSerialized]
	public			Material						SilhouetteMaterial			= null;

					/// <summary>
					/// True while Co_SetVisibleParts is fading. OnDisable uses it to restore
					/// shaders when the coroutine is cut off mid-fade.
					/// </summary>
					bool							mInSetVisibleParts			= false;
					/// <summary>
					/// Frame number of the last weapon pose update. Every hooked part calls
					/// OnWillRenderParts, but the work runs once per frame.
					/// </summary>
					int								mLastTransformUpdateFrame	= 0;
					M2CharacterBase					mOwner						= null;
					/// <summary>
					/// Harvest effects created by EquipGatheringEffect. They are stopped and
					/// cleared by UnequipGatheringFx.
					/// </summary>
					List<Fx>						mGatheringFxList			= new List<Fx>();



	public			RendererTag[]					Parts						{ get { return mParts; } }
	public			RendererTag[]					BaseParts					{ get { return mBaseParts; } }
	// 무기 장착 관련
	public			bool							CombinedPartsEnabled		{ get { return mCombinedParts != null; } }
	public			bool							WasCombined					{ get { return mWasCombined; } }
	/// <summary>
	/// With exactly one base renderer this is false: weapons stay separate objects when combining.
	/// With any other count (for example three), weapons are baked into the merged mesh and hidden
	/// by zero scale instead of deactivation.
	/// </summary>
	public			bool							CombineWeapons				{ get { return mBaseParts.Length != 1; } }
	/// <summary>
	/// Builds the map on first access. It can still return null when the helper returns null, and a
	/// later access then retries.
	/// </summary>
	public			Dictionary<string, Transform>	BoneMap						{
		get {
			if (mBoneMap == null)
				InitBoneMap();
			return mBoneMap;
		}
	}
	/// <summary>
	/// The Back slot is shown when either flag is true. The origin flag is the requested state and
	/// the force flag overrides it.
	/// </summary>
	public			bool							OriginWingVisibility		{ get; private set; }
	public			bool							ForceWingVisibility			{ get; private set; }
	public			M2CharacterBase					Owner						{ get { return mOwner; } }



	#region Initialization
	// 컴포넌트 초기화
	public override void InitComponent()
	{
		// Clearing only drops references to earlier harvest effects; it does not stop them.
		base.InitComponent();
		mGatheringFxList.Clear();
		// 설정 값 초기화
		mColor				= Color.gray;
		mRimColor			= Color.clear;
		// 파츠 설정
		mOwner	= gameObject.GetComponent<M2CharacterBase>();
		// The RendererTags are created only on the first initialization. InitParts adds a
		// RendererTag to any base renderer that lacks one.
		if (mBaseParts == null)
		{
			Renderer[] renderers = mOwner.CharacterInfo.Renderers;
			mBaseParts			 = new RendererTag[renderers.Length];
			for(int i = 0; i < renderers.Length; ++i)
				mBaseParts[i] = InitParts(renderers[i].gameObject);
		}
		// Init runs on every InitComponent call, including when mBaseParts was built earlier.
		foreach (RendererTag parts in mBaseParts)
			parts.Init();
		// 병합 설정
		mCombinedParts		= null;
		mWasCombined		= false;

		SilhouetteMaterial	= null;
	}

	/// <summary>
	/// Only the base parts are unhooked from the render callback here.
	/// </summary>
	void OnDestroy()
	{
		foreach (RendererTag parts in mBaseParts)
			UninitParts(parts);
	}

	void OnDisable()
	{
		// Stopping coroutines can leave a fade half-applied, which is why the alpha is reset
		// below.
		StopAllCoroutines();
		if (mInSetVisibleParts)
		{
			ResetAlpha();
			mInSetVisibleParts = false;
		}
	}
	#endregion



	#region SetParts
	/// <summary>
	/// 파츠 리셋
	/// </summary>
	public void Reset()
	{
		// Skipped during application shutdown. Otherwise it hides wings, empties all four slots,
		// and unequips both weapons and the gathering tool.
		if (AppController.ShuttingDown)
			return;
		ResetWingVisible();
		UnsetParts(SytaVia.PartsNameDef.Helmet);
		UnsetParts(SytaVia.PartsNameDef.Face);
		UnsetParts(SytaVia.PartsNameDef.Body);
		UnsetParts(SytaVia.PartsNameDef.Back);
		UnequipPrimaryWeapon();
		UnequipSecondaryWeapon();
		UnequipGatheringTool();
	}


	private void InitBoneMap()
	{
		// If the helper returns null, mBoneMap stays null and the bone fields keep their previous
		// values.
		mBoneMap = M2ObjectHelper.GetBoneMap(transform);
		if (mBoneMap == null)
			return;
		mBoneMap.TryGetValue("Primary_Weapon",		out mPrimaryWeaponBone);
		mBoneMap.TryGetValue("Secondary_Weapon",	out mSecondaryWeaponBone);
		mBoneMap.TryGetValue("Primary_Weapon",		out mGatheringToolBone);
		mBoneMap.TryGetValue("Bip001 L Finger0",	out mGatheringeEffect1Bone);
		mBoneMap.TryGetValue("Bip001 R Finger0",	out mGatheringeEffect2Bone);
	}


	/// <summary>
	/// Gives the weapon object a name of the form mesh;bone, for example "W01" on "Primary_Weapon"
	/// becomes "W01;Primary_Weapon". This name becomes its BoneMap key. Without a bone the name is
	/// left unchanged.
	/// </summary>
	private void ModifyWeaponName(GameObject weapon, string meshName, Transform bone)
	{
		if (bone == null)
			return;
		StringBuilder buffer = new StringBuilder(meshName.Length + 1 + bone.name.Length);
		buffer.Append(meshName).Append(';').Append(bone.name);
		weapon.name = buffer.ToString();
	}

	/// <summary>
	/// Keyed by the transform's current name, so ModifyWeaponName has to run before this.
	/// </summary>
	private void AddToBoneMap(Transform bone)
	{
		if (bone == null)
			return;
		if (mBoneMap == null)
			InitBoneMap();
		mBoneMap[bone.name] = bone;
	}

	/// <summary>
	/// Removes by current name, which matches the key AddToBoneMap used as long as the object was
	/// not renamed in between.
	/// </summary>
	private void RemoveFromBoneMap(Transform bone)
	{
		if (bone == null)
			return;
		if (mBoneMap == null)
			InitBoneMap();
		mBoneMap.Remove(bone.name);
	}


	/// <summary>
	/// Hair and face meshes and the hair and skin colors apply to every owner. Body mesh and body
	/// colors apply only to Monster and TownBuildingNpc owners. The rim color is either set or
	/// cleared.
	/// </summary>
	public void SetCustomizeData(CharacterCustomizeData data)
	{
		if (data == null)
			return;
		SetParts(SytaVia.PartsNameDef.Helmet, data.HairMesh);
		SetParts(SytaVia.PartsNameDef.Face, data.FaceMesh);
		SetHairColor(data.HairColor);
		SetSkinColor(data.SkinColor);
		if (mOwner.Type == M2ObjectType.Monster || mOwner.Type == M2ObjectType.TownBuildingNpc)
		{
			SetParts(SytaVia.PartsNameDef.Body, data.UpperBodyMesh);
			SetItemColor(SytaVia.PartsNameDef.Body, data.UpperBodyColor, data.UpperBodyColor2);
		}
		if (data.HasRimColor)
			SetRimColor(data.RimColor);
		else
			UnsetRimColor();
	}

	/// <summary>
	/// A null item or mesh name "0" leaves the slot untouched rather than emptying it.
	/// </summary>
	public void SetParts(SytaVia.PartsNameDef type, Item_Data itemTableData)
	{
		if (itemTableData != null && itemTableData.GetMeshName() != "0")
		{
			SetParts(type, itemTableData.GetMeshName());
			Color color1 = StringExt.RgbToColor(itemTableData.GetMeshColor());
			Color color2 = StringExt.RgbToColor(itemTableData.GetMeshColor2());
			SetItemColor(type, color1, color2);
		}
	}

	/// <summary>
	/// Null or empty names are ignored. For male owners "PCF" is rewritten to "PCM", so
	/// "PCF_Hair01" becomes "PCM_Hair01".
	/// </summary>
	public void SetParts(SytaVia.PartsNameDef type, string meshName)
	{
		if (string.IsNullOrEmpty(meshName))
			return;
		// 성별 체크
		if (mOwner.Gender == SytaVia.Gender.Man)
			meshName = meshName.Replace("PCF", "PCM");
		// 헤어 메쉬 원본 기억
		if (type == SytaVia.PartsNameDef.Helmet)
		{
			// Stored before the force check so the latest requested hair survives while a hat is
			// forced.
			mOriginalHairMeshName = meshName;
			// 투구 장비 착용이 우선
			if (mForceHairMeshName != null)
				return;
		}
		// 같은 파츠인 경우에는 바꿔줄 필요가 없다.
		RendererTag	parts	= mParts[(int)type];
		// Compares by GameObject name. Requesting the mesh already in the slot returns early, with
		// no respawn and no callback.
		bool		same	= parts != null && parts.gameObject.name == meshName;
		if (same)
			return;
		// 파츠 설정
		GameObject partObj = M2ObjectHelper.GetPartsGameObject(meshName);
		// 흉갑 설정
		if (type == SytaVia.PartsNameDef.Body)
		{
			// 헤어 메쉬 강제 설정
			CharacterMesh_Pair_Data pairData = M2TableDB.CharacterMesh_Pair.GetDataByMESH(meshName);
			// The hat is passed as a GameObject, so it goes straight to the private overload. It
			// skips the Helmet early return above and also skips the gender rewrite.
			if (pairData != null && !pairData.HAT_TYPE.IsNullOrEmtpyOrZero())
			{
				mForceHairMeshName = pairData.HAT_TYPE;
				SetParts(SytaVia.PartsNameDef.Helmet, M2ObjectHelper.GetPartsGameObject(mForceHairMeshName));
			}
			else if (mForceHairMeshName != null)
			{
				// The force name is cleared before the recursive call; otherwise the public
				// overload would return early for Helmet and the original hair would not come
				// back.
				mForceHairMeshName = null;
				SetParts(SytaVia.PartsNameDef.Helmet, mOriginalHairMeshName);
			}
			// Null 파츠 설정
			if (partObj == null)
			{
				// A missing body mesh falls back to the configured default armor, gender-adjusted
				// the same way.
				string defArmorItemName = M2SharedConfig.Instance.DefaultArmorItemName;
				if (mOwner.Gender == SytaVia.Gender.Man)
					defArmorItemName = defArmorItemName.Replace("PCF", "PCM");
				partObj = M2ObjectHelper.GetPartsGameObject(defArmorItemName);
			}
		}
		// 파츠 설정
		SetParts(type, partObj);
	}

	private void SetParts(SytaVia.PartsNameDef type, GameObject partObj)
	{
		// Every type except Back lives inside the merged mesh, so changing it first splits the
		// merge.
		if (type != SytaVia.PartsNameDef.Back)
			EnableCombinedParts(false);
		// The old part is always removed, so passing null just empties the slot, which is how
		// UnequipWing works.
		UnsetParts(type);
		if (partObj == null)
			return;
		RendererTag rendererTag = partObj.GetComponent<RendererTag>();
		// RendererTag가 없는 잘못된 파츠는 제거.
		if (rendererTag == null)
		{
			// An object without a RendererTag is destroyed rather than returned to the pool, and
			// the slot stays empty.
			Destroy(partObj);
			return;
		}
		InitParts(rendererTag);
		// 파츠 초기화
		mParts[(int)type]	= rendererTag;
		if (rendererTag.Renderer != null)
			rendererTag.Renderer.enabled = true;
		// The part is moved to the character's position, reparented, and its scale reset to one.
		Transform tm		= partObj.transform;
		tm.position			= transform.position;
		tm.SetParent(transform);
		tm.localScale		= Vector3.one;
		// 파츠 리타겟팅
		CharacterPartData partData = partObj.GetComponent<CharacterPartData>();
		// The part's skinned meshes are bound to the character's bones through the shared bone
		// map.
		if (partData != null)
			partData.Retargeting(BoneMap);
		if (SilhouetteMaterial != null)
			rendererTag.SilhouetteMaterial = SilhouetteMaterial;
		// 파츠 타입별 Hide 처리
		switch (type)
		{
		// Hair and item colors are applied, then the character's own HAIR skinned meshes are
		// deactivated. Names containing "@" are left active.
		case SytaVia.PartsNameDef.Helmet:
			ApplyHairColor();
			ApplyItemColor(SytaVia.PartsNameDef.Helmet);
			SkinnedMeshRenderer[] heads = GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in heads)
			{
				if (skinnedMeshRenderer.name.Contains("HAIR") && !skinnedMeshRenderer.name.Contains("@"))
					skinnedMeshRenderer.gameObject.SetActive(false);
			}
			break;
		// Face takes the hair color and skin color. HEAD and FACE meshes without "@" in their
		// names are turned off.
		case SytaVia.PartsNameDef.Face:
			ApplyHairColor();
			ApplySkinColor(SytaVia.PartsNameDef.Face);
			SkinnedMeshRenderer[] faces = GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in faces)
			{
				if (skinnedMeshRenderer.name.Contains("HEAD") || skinnedMeshRenderer.name.Contains("FACE"))
				{
					if (!skinnedMeshRenderer.name.Contains("@"))
						skinnedMeshRenderer.gameObject.SetActive(false);
				}
			}
			break;
		// Body takes the skin color and item colors. BODY and Skin meshes without "@" in their
		// names are turned off.
		case SytaVia.PartsNameDef.Body:
			ApplySkinColor(SytaVia.PartsNameDef.Body);
			ApplyItemColor(SytaVia.PartsNameDef.Body);
			SkinnedMeshRenderer[] bodys = GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in bodys)
			{
				if (skinnedMeshRenderer.name.Contains("BODY") || skinnedMeshRenderer.name.Contains("Skin"))
				{
					if (!skinnedMeshRenderer.name.Contains("@"))
						skinnedMeshRenderer.gameObject.SetActive(false);
				}
			}
			break;
		// Only hides WING meshes; no colors are applied to the Back slot.
		case SytaVia.PartsNameDef.Back:
			SkinnedMeshRenderer[] wings = GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in wings)
			{
				if (skinnedMeshRenderer.name.Contains("WING") && !skinnedMeshRenderer.name.Contains("@"))
					skinnedMeshRenderer.gameObject.SetActive(false);
			}
			break;
		}
		// Applies the global tint last, so it is set on the new part regardless of slot type.
		rendererTag.SetColor(mColor);
		if (OnPartsChanged != null)
			OnPartsChanged(type, true);
	}

	/// <summary>
	/// 파츠 제거
	/// </summary>
	public void UnsetParts(SytaVia.PartsNameDef type)
	{
		// The renderer is re-enabled before despawning so the object is not returned with a
		// renderer SetVisible had turned off.
		int iType			= (int)type;
		RendererTag tag	= mParts[iType];
		if (tag == null)
			return;
		if (tag.Renderer != null)
			tag.Renderer.enabled = true;
		UninitParts(tag);
		ResourceMgr.Instance.DespawnObject(tag.gameObject);
		mParts[iType]	= null;
	}

	/// <summary>
	/// 파츠가 보이는지 체크
	/// </summary>
	public bool IsVisibleParts(SytaVia.PartsNameDef type)
	{
		int iType = (int)type;
		// False for an empty slot. Only the part's own active flag is checked.
		return mParts[iType] != null && mParts[iType].gameObject.activeSelf;
	}

	/// <summary>
	/// 파츠의 보이는 상태 설정
	/// </summary>
	public void SetVisibleParts(SytaVia.PartsNameDef type, bool visible, float duration = 0f)
	{
		// Fading needs a running coroutine, so it is used only when duration is positive and the
		// component is active. Otherwise the change is immediate. An empty slot does nothing and
		// fires no callback.
		int iType = (int)type;
		if (mParts[iType] != null && duration > 0f && isActiveAndEnabled)
		{
			StartCoroutine(Co_SetVisibleParts(type, visible, duration));
		}
		else if (mParts[iType] != null)
		{
			mParts[iType].gameObject.SetActive(visible);
			if (OnPartsChanged != null)
				OnPartsChanged(type, visible);
		}
	}

	/// <summary>
	/// The alpha is time/duration: with duration 0.5, after 0.1s it is 0.8, so a fade-out sets 0.8
	/// and a fade-in sets 0.2. SetAlpha touches every part, not only this slot. Showing activates
	/// the object before fading; hiding deactivates it after.
	/// </summary>
	IEnumerator Co_SetVisibleParts(SytaVia.PartsNameDef type, bool visible, float duration)
	{
		mInSetVisibleParts = true;
		GameObject obj = mParts[(int)type].gameObject;
		if (visible)
			obj.SetActive(true);
		for(float time = duration; time > 0f; time -= Time.deltaTime)
		{
			float alpha = time / duration;
			if (visible)
				SetAlpha(1f - alpha);
			else
				SetAlpha(alpha);
			yield return null;
		}
		ResetAlpha();
		if (!visible)
			obj.SetActive(false);
		if (OnPartsChanged != null)
			OnPartsChanged(type, visible);
		mInSetVisibleParts = false;
	}

	public RendererTag GetPart(SytaVia.PartsNameDef p_PartsDef)
	{
		int iIndex = (int)p_PartsDef;
		return mParts[iIndex];
	}

	/// <summary>
	/// 보고 있는 무기 얻기
	/// </summary>
	public RendererTag GetPrimaryWeapon()	{ return mPrimaryWeapon; }
	public RendererTag GetSecondaryWeapon() { return mSecondaryWeapon; }
	public Transform GetPrimaryWeaponTransform()	{ return mPrimaryWeaponTm; }
	public Transform GetSecondaryWeaponTransform()	{ return mSecondaryWeaponTm; }
	/// <summary>
	/// 병합된 파츠 얻기
	/// </summary>
	public CombinedParts GetCombinedParts()	{ return mCombinedParts; }

	/// <summary>
	/// 전체 파츠 컬로 처리
	/// </summary>
	public void SetColor(Color color)
	{
		mColor				= color;
		ApplyColor();
	}

	/// <summary>
	/// When combined, the merged result already holds the base parts, helmet, face and body. Only
	/// the Back slot, any weapons not baked in, and the gathering tool need separate coloring.
	/// </summary>
	private void ApplyColor()
	{
		if (CombinedPartsEnabled)
		{
			ApplyColor(mCombinedParts.Result);
			ApplyColor(mParts[3]);
			if (!CombineWeapons)
			{
				ApplyColor(mPrimaryWeapon);
				ApplyColor(mSecondaryWeapon);
			}
			ApplyColor(mGatheringTool);
		}
		else
		{
			foreach (RendererTag tag in mParts)
				ApplyColor(tag);
			foreach (RendererTag tag in mBaseParts)
				ApplyColor(tag);
			ApplyColor(mPrimaryWeapon);
			ApplyColor(mSecondaryWeapon);
			ApplyColor(mGatheringTool);
		}
	}

	private void ApplyColor(RendererTag rendererTag)
	{
		if (rendererTag == null)
			return;
		rendererTag.SetColor(mColor);
	}

	public void SetHairColor(Color color)
	{
		mHairColor = color;
		ApplyHairColor();
	}

	/// <summary>
	/// Hair color goes to var color 1 on the helmet and var color 2 on the face.
	/// </summary>
	private void ApplyHairColor()
	{
		RendererTag helmet = mParts[0];
		if (helmet != null)
			helmet.SetVarColor1(mHairColor);
		RendererTag face = mParts[1];
		if (face != null)
			face.SetVarColor2(mHairColor);
	}

	public Color GetHairColor()
	{
		return mHairColor;
	}

	public void SetSkinColor(Color color)
	{
		mSkinColor = color;
		ApplySkinColor(SytaVia.PartsNameDef.Face);
		ApplySkinColor(SytaVia.PartsNameDef.Body);
	}

	/// <summary>
	/// Skin color goes to var color 1 on face or body; the Helmet slot is skipped.
	/// </summary>
	private void ApplySkinColor(SytaVia.PartsNameDef type)
	{
		if (type == SytaVia.PartsNameDef.Helmet)
			return;
		RendererTag rendererTag = mParts[(int)type];
		if (rendererTag != null)
			rendererTag.SetVarColor1(mSkinColor);
	}

	public Color GetSkinColor()
	{
		return mSkinColor;
	}

	/// <summary> 아이템의 부위별 채색 </summary>
	public void SetItemColor(SytaVia.PartsNameDef type, Color color1, Color color2)
	{
		int iIndex			= (int)type;
		mItemColors1[iIndex]	= color1;
		mItemColors2[iIndex]	= color2;
		ApplyItemColor(type);
	}

	/// <summary>
	/// Item colors go to var colors 2 and 3. Face is skipped because its var color 2 carries the
	/// hair color.
	/// </summary>
	private void ApplyItemColor(SytaVia.PartsNameDef type)
	{
		if (type == SytaVia.PartsNameDef.Face)
			return;
		int iIndex = (int)type;
		RendererTag rendererTag = mParts[iIndex];
		if (rendererTag != null)
		{
			rendererTag.SetVarColor2(mItemColors1[iIndex]);
			rendererTag.SetVarColor3(mItemColors2[iIndex]);
		}
	}

	public Color GetItemColor1(SytaVia.PartsNameDef type)
	{
		return mItemColors1[(int)type];
	}
	public Color GetItemColor2(SytaVia.PartsNameDef type)
	{
		return mItemColors2[(int)type];
	}

	/// <summary>베이스 메쉬 채색</summary>
	public void SetBasePartsColor(Color color1, Color color2, Color color3)
	{
		// Applied straight to the base tags without being stored.
		foreach(RendererTag rendererTag in mBaseParts)
			rendererTag.SetVarColors(color1, color2, color3);
	}

	/// <summary> 모든 렌더러의 Rim 컬러 설정 </summary>
	public void SetRimColor(Color color)
	{
		// Applied to each individual tag that exists. The merged result is not touched here.
		mRimColor = color;
		foreach (RendererTag rendererTag in mParts)
			SetRimColor(rendererTag, color);
		foreach (RendererTag rendererTag in mBaseParts)
			SetRimColor(rendererTag, color);
		SetRimColor(mPrimaryWeapon, color);
		SetRimColor(mSecondaryWeapon, color);
		SetRimColor(mGatheringTool, color);
	}

	private void SetRimColor(RendererTag rendererTag, Color color)
	{
		if (rendererTag == null)
			return;
		rendererTag.SetRimColor(color);
	}

	public void UnsetRimColor()
	{
		mRimColor = Color.clear;
	}

	public Color GetRimColor()
	{
		return mRimColor;
	}

	public bool IsRimColorOverridden()
	{
		// Color.clear serves as the "no override" marker.
		return mRimColor != Color.clear;
	}
	#endregion



	#region Weapon
	/// <summary>
	/// Always unequips first, so a null, empty or "0" name simply leaves the slot empty.
	/// </summary>
	public void EquipPrimaryWeapon(string meshName, string fxName = null, int scaleFactor = 100)
	{
		UnequipPrimaryWeapon();
		if (meshName.IsNullOrEmtpyOrZero())
			return;
		EquipWeapon(meshName, fxName, scaleFactor, ref mPrimaryWeapon, ref mPrimaryWeaponTm, ref PrimaryWeaponTrail, ref mPrimaryWeaponFx);
		// If EquipWeapon fails to spawn the mesh, mPrimaryWeaponTm stays null; the axis then falls
		// back to zero and the rest of the setup is skipped.
		UpdatePrimaryWeaponAxis(mPrimaryWeaponTm);
		if (mPrimaryWeaponTm == null)
			return;
		// Renames before adding to the bone map so the entry is keyed by the mesh;bone name.
		ModifyWeaponName(mPrimaryWeaponTm.gameObject, meshName, mPrimaryWeaponBone);
		AddToBoneMap(mPrimaryWeaponTm);
		if (mPrimaryWeaponBone == null)
			Debug.LogErrorFormat("PrimaryWeaponBone이 존재 하지 않는데 해당 본에 무기 장착을 시도하였습니다.\nModelName : {0}", gameObject.name);
		// A newly equipped weapon hides the gathering tool.
		mGatheringTool.SafeSetActive(false);
	}

	private void UpdatePrimaryWeaponAxis(Transform weaponTm)
	{
		if (weaponTm == null)
		{
			mPrimaryWeaponAxis = Vector3.zero;
		}
		else
		{
			// The axis comes from an M2WeaponAxisInfo on the weapon root, or is zero when that
			// component is absent.
			M2WeaponAxisInfo axisInfo = weaponTm.GetComponent<M2WeaponAxisInfo>();
			if (axisInfo != null)
				mPrimaryWeaponAxis = axisInfo.PrimaryWeaponAxis;
			else
				mPrimaryWeaponAxis = Vector3.zero;
		}
	}

	/// <summary>
	/// Same flow as the primary weapon, using the secondary bone and SecondaryWeaponAxis.
	/// </summary>
	public void EquipSecondaryWeapon(string meshName, string fxName = null, int scaleFactor = 100)
	{
		UnequipSecondaryWeapon();
		if (meshName.IsNullOrEmtpyOrZero())
			return;
		EquipWeapon(meshName, fxName, scaleFactor, ref mSecondaryWeapon, ref mSecondaryWeaponTm, ref SecondaryWeaponTrail, ref mSecondaryWeaponFx);
		UpdateSecondaryWeaponAxis(mSecondaryWeaponTm);
		if (mSecondaryWeaponTm == null)
			return;
		ModifyWeaponName(mSecondaryWeaponTm.gameObject, meshName, mSecondaryWeaponBone);
		AddToBoneMap(mSecondaryWeaponTm);
		if (mSecondaryWeaponBone == null)
			Debug.LogErrorFormat("SecondaryWeaponBone이 존재 하지 않는데 해당 본에 무기 장착을 시도하였습니다.\nModelName : {0}", gameObject.name);
		mGatheringTool.SafeSetActive(false);
	}

	private void UpdateSecondaryWeaponAxis(Transform weaponTm)
	{
		if (weaponTm == null)
		{
			mSecondaryWeaponAxis = Vector3.zero;
		}
		else
		{
			M2WeaponAxisInfo axisInfo = weaponTm.GetComponent<M2WeaponAxisInfo>();
			if (axisInfo != null)
				mSecondaryWeaponAxis = axisInfo.SecondaryWeaponAxis;
			else
				mSecondaryWeaponAxis = Vector3.zero;
		}
	}

	/// <summary>
	/// Weapons are only hidden, not unequipped, so ShowWeapons can bring them back later. The
	/// transform goes to a throwaway local, and the tool's pose is driven through
	/// mGatheringTool.transform in UpdateWeaponTransforms.
	/// </summary>
	public void EquipGatheringTool(string meshName, int scaleFactor = 100)
	{
		HideWeapons();
		UnequipGatheringTool();
		if (meshName.IsNullOrEmtpyOrZero())
			return;
		Transform dummy = null;
		EquipWeapon(meshName, null, scaleFactor, ref mGatheringTool, ref dummy, ref GatheringToolTrail, ref mGatheringToolFx);
		if (mGatheringToolBone == null)
			Debug.LogErrorFormat("mGatheringToolBone이 존재 하지 않는데 해당 본에 채집 장비 장착을 시도하였습니다.");
	}


	/// <summary>
	/// Removes any tool, then plays one harvest effect on each finger bone found. The bone lookup
	/// needs the map built first.
	/// </summary>
	public void EquipGatheringEffect()
	{
		HideWeapons();
		UnequipGatheringTool();
		if (mBoneMap == null)
			InitBoneMap();
		if (mGatheringeEffect1Bone != null)
		{
			Fx fx = Fx.CreateAndPlay("ETC_FX@Harvest", mGatheringeEffect1Bone, FxUsage.StageEtc);
			mGatheringFxList.Add(fx);
		}
		if (mGatheringeEffect2Bone != null)
		{
			Fx fx = Fx.CreateAndPlay("ETC_FX@Harvest", mGatheringeEffect2Bone, FxUsage.StageEtc);
			mGatheringFxList.Add(fx);
		}
	}

	/// <summary>
	/// If spawning fails, the method returns before touching any of the ref fields.
	/// </summary>
	private void EquipWeapon(string meshName, string weaponFxName, int scaleFactor, ref RendererTag rendererTag, ref Transform tm, ref Xft.XWeaponTrail trail, ref GameObject weaponFx)
	{
		GameObject weapon = ResourceMgr.Instance.SpawnObject(meshName, -1, false, null, false);
		if (weapon == null)
			return;
		// 무기가 생겼는데 합쳐져 있는 상태면 각각 분리 시킨다.
		EnableCombinedParts(false);
		// 레이어 설정
		int layer = (int)mOwner.CharacterInfo.Layer;
		weapon.layer = layer;
		// 무기 설정
		tm = weapon.transform;
		// The weapon is parented to the owner at the origin. Its scale is a percentage: a factor
		// of 100 gives 1.0, and 150 gives 1.5.
		tm.parent = mOwner.Tm;
		tm.localPosition = Vector3.zero;
		tm.localRotation = Quaternion.identity;
		tm.localScale = Vector3.one * scaleFactor * 0.01f;
		// 기존 이펙트 제거
		if (weaponFx != null)
		{
			ResourceMgr.Instance.DespawnObjectDelay(weaponFx, 0f);
			weaponFx = null;
		}
		// 무기 이펙트 설정
		if (!weaponFxName.IsNullOrEmtpyOrZero())
		{
			// The effect is only spawned when the weapon has an "Fx_Root" child, and it is reset
			// to that child's local origin.
			Transform fxRoot = tm.Find("Fx_Root");
			if (fxRoot != null)
			{
				weaponFx = ResourceMgr.Instance.SpawnObject(weaponFxName, -1, false, null, false);
				if (weaponFx != null)
				{
					weaponFx.layer = layer;
					weaponFx.transform.parent = fxRoot;
					weaponFx.transform.ResetLocal();
				}
			}
		}
		// 본이 만들어지지 않았다면
		if (mBoneMap == null)
			InitBoneMap();
		// Init
		rendererTag = weapon.SafeGetComponent<RendererTag>();
		rendererTag.Init();
		if (SilhouetteMaterial != null)
			rendererTag.SilhouetteMaterial = SilhouetteMaterial;
		// The tint is applied before hooking the render callback and trail.
		ApplyColor(rendererTag);
		InitParts(rendererTag);
		InitTrail(tm, ref trail);
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, true);
	}

	/// <summary>
	/// Takes the first trail among the children, including inactive ones, and leaves it
	/// deactivated. With no trail the ref keeps its value, which UnequipWeapon has already set to
	/// null.
	/// </summary>
	private void InitTrail(Transform tm, ref Xft.XWeaponTrail trail)
	{
		if (tm == null)
			return;
		Xft.XWeaponTrail[] trails = tm.GetComponentsInChildren<Xft.XWeaponTrail>(true);
		if (trails != null && trails.Length > 0)
		{
			trail = trails[0];
			trail.Init();
			trail.Deactivate();
		}
	}

	public void UnequipPrimaryWeapon()
	{
		UnequipWeapon(ref mPrimaryWeapon, ref mPrimaryWeaponTm, ref PrimaryWeaponTrail, ref mPrimaryWeaponFx);
	}

	public void UnequipSecondaryWeapon()
	{
		UnequipWeapon(ref mSecondaryWeapon, ref mSecondaryWeaponTm, ref SecondaryWeaponTrail, ref mSecondaryWeaponFx);
	}

	/// <summary>
	/// Order: effect, trail, then the renderer tag (splitting the merge first, since the weapon may
	/// be baked in), then the bone map entry and the object itself. The callback fires even when
	/// nothing was equipped.
	/// </summary>
	private void UnequipWeapon(ref RendererTag rendererTag, ref Transform tm, ref Xft.XWeaponTrail trail, ref GameObject weaponFx)
	{
		if (weaponFx != null)
		{
			ResourceMgr.Instance.DespawnObjectDelay(weaponFx, 0f);
			weaponFx = null;
		}
		if (trail != null)
		{
			trail.Reset();
			trail.Deactivate();
			trail = null;
		}
		if (rendererTag != null)
		{
			// 무기가 있었는데 합쳐져 있는 상태면 각각 분리 시킨다.
			EnableCombinedParts(false);
			UninitParts(rendererTag);
			rendererTag = null;
		}
		if (tm != null)
		{
			RemoveFromBoneMap(tm);
			ResourceMgr.Instance.DespawnObject(tm.gameObject);
			tm = null;
		}
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, false);
	}

	/// <summary>
	/// Also stops any finger harvest effects from EquipGatheringEffect.
	/// </summary>
	public void UnequipGatheringTool()
	{
		if (mGatheringToolFx != null)
		{
			ResourceMgr.Instance.DespawnObjectDelay(mGatheringToolFx, 0f);
			mGatheringToolFx = null;
		}
		if (mGatheringTool != null)
		{
			UninitParts(mGatheringTool);
			ResourceMgr.Instance.DespawnObject(mGatheringTool.gameObject);
			mGatheringTool = null;
		}
		UnequipGatheringFx();
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, false);
	}
	
	/// <summary>
	/// StopImmediately takes a local copy by ref, so the list itself is cleared afterwards.
	/// </summary>
	private void UnequipGatheringFx()
	{
		for(int i = 0; i < mGatheringFxList.Count; ++i)
		{
			Fx fx = mGatheringFxList[i];
			Fx.StopImmediately(ref fx);
		}
		mGatheringFxList.Clear();
	}
	#endregion



	#region Back
	/// <summary>
	/// The cast picks the private overload; a null object empties the Back slot.
	/// </summary>
	public void UnequipWing()
	{
		SetParts(SytaVia.PartsNameDef.Back, (GameObject)null);
	}

	#endregion



	#region Visible
	/// <summary>
	/// Does nothing while the gathering tool is active. The callback fires only if at least one
	/// weapon was actually hidden.
	/// </summary>
	public void ShowWeapons()
	{
		if (mGatheringTool != null && mGatheringTool.gameObject.activeSelf)
			return;
		bool bPrimaryHidden = mPrimaryWeapon != null && !IsWeaponVisible(mPrimaryWeapon);
		bool bSecondaryHidden = mSecondaryWeapon != null && !IsWeaponVisible(mSecondaryWeapon);
		if (!bPrimaryHidden && !bSecondaryHidden)
			return;
		if (bPrimaryHidden)
			ShowWeapon(mPrimaryWeapon, mPrimaryWeaponFx);
		if (bSecondaryHidden)
			ShowWeapon(mSecondaryWeapon, mSecondaryWeaponFx);
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, true);
	}

	/// <summary>
	/// Hides weapons and the tool and stops harvest effects. The callback fires only if something
	/// was showing.
	/// </summary>
	public void HideWeapons()
	{
		bool bPrimaryShown = IsWeaponVisible(mPrimaryWeapon);
		bool bSecondaryShown = IsWeaponVisible(mSecondaryWeapon);
		bool bGatheringToolShown = IsWeaponVisible(mGatheringTool);
		bool bGatheringFxShown = mGatheringFxList.Count > 0;
		if (!bPrimaryShown && !bSecondaryShown && !bGatheringToolShown && !bGatheringFxShown)
			return;
		if (bPrimaryShown)
			HideWeapon(mPrimaryWeapon, PrimaryWeaponTrail, mPrimaryWeaponFx);
		if (bSecondaryShown)
			HideWeapon(mSecondaryWeapon, SecondaryWeaponTrail, mSecondaryWeaponFx);
		if (bGatheringToolShown)
			mGatheringTool.gameObject.SetActive(false);
		if (bGatheringFxShown)
			UnequipGatheringFx();
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, false);
	}

	/// <summary>
	/// While weapons are baked into the merged mesh, their objects stay active and hiding is done
	/// by zero scale, so visibility is read from scale instead of the active flag.
	/// </summary>
	private bool IsWeaponVisible(RendererTag weapon)
	{
		if (weapon == null)
			return false;
		if (CombinedPartsEnabled && CombineWeapons)
			return !weapon.transform.localScale.IsZero();
		return weapon.gameObject.activeSelf;
	}

	private void ShowWeapon(RendererTag weapon, GameObject weaponFx)
	{
		if (weapon != null)
		{
			if (CombinedPartsEnabled && CombineWeapons)
				weapon.transform.localScale = Vector3.one;
			else
				weapon.gameObject.SetActive(true);
		}
		if (weaponFx != null)
			weaponFx.SetActive(true);
	}

	/// <summary>
	/// Callers that pass a null trail leave the trail's state untouched.
	/// </summary>
	private void HideWeapon(RendererTag weapon, Xft.XWeaponTrail trail, GameObject weaponFx)
	{
		if (trail != null)
		{
			trail.Reset();
			trail.Deactivate();
		}
		if (weapon != null)
		{
			if (CombinedPartsEnabled && CombineWeapons)
				weapon.transform.localScale = Vector3.zero;
			else
				weapon.gameObject.SetActive(false);
		}
		if (weaponFx != null)
			weaponFx.SetActive(false);
	}
	#endregion



	#region Weapon Transform
	public bool AreWeaponsVisible()
	{
		bool primary = IsWeaponVisible(mPrimaryWeapon);
		bool secondary = IsWeaponVisible(mSecondaryWeapon);
		return primary || secondary;
	}

	/// <summary>
	/// Copies the bone's world pose, then turns the weapon in its own space by the axis, for
	/// example (0, 90, 0) adds a 90-degree turn about its local Y. The gathering tool gets no axis.
	/// </summary>
	public void UpdateWeaponTransforms()
	{
		if (mPrimaryWeaponTm != null && mPrimaryWeaponBone != null)
		{
			mPrimaryWeaponTm.position 	= mPrimaryWeaponBone.position;
			mPrimaryWeaponTm.rotation 	= mPrimaryWeaponBone.rotation;
			if (!mPrimaryWeaponAxis.IsZero())
				mPrimaryWeaponTm.Rotate(mPrimaryWeaponAxis, Space.Self);
		}
		if (mSecondaryWeaponTm != null && mSecondaryWeaponBone != null)
		{
			mSecondaryWeaponTm.position = mSecondaryWeaponBone.position;
			mSecondaryWeaponTm.rotation = mSecondaryWeaponBone.rotation;
			if (!mSecondaryWeaponAxis.IsZero())
				mSecondaryWeaponTm.Rotate(mSecondaryWeaponAxis, Space.Self);
		}
		if (mGatheringTool != null && mGatheringToolBone != null)
		{
			mGatheringTool.transform.position = mGatheringToolBone.position;
			mGatheringTool.transform.rotation = mGatheringToolBone.rotation;
		}
	}
	#endregion



	#region Rendering States
	/// <summary>
	/// Any alpha of 1 or above restores the original shaders instead of applying a transparent one.
	/// </summary>
	public void SetAlpha(float alpha)
	{
		if (alpha >= 1f)
		{
			ResetAlpha();
			return;
		}
		if (CombinedPartsEnabled)
		{
			GraphicUtil.SetTransparentShader(mCombinedParts.Result, alpha);
			GraphicUtil.SetTransparentShader(mParts[3], alpha);
			if (!CombineWeapons)
			{
				GraphicUtil.SetTransparentShader(mPrimaryWeapon, alpha);
				GraphicUtil.SetTransparentShader(mSecondaryWeapon, alpha);
			}
			GraphicUtil.SetTransparentShader(mGatheringTool, alpha);
		}
		else
		{
			foreach (RendererTag parts in mParts)
				GraphicUtil.SetTransparentShader(parts, alpha);
			foreach (RendererTag parts in mBaseParts)
				GraphicUtil.SetTransparentShader(parts, alpha);
			GraphicUtil.SetTransparentShader(mPrimaryWeapon, alpha);
			GraphicUtil.SetTransparentShader(mSecondaryWeapon, alpha);
			GraphicUtil.SetTransparentShader(mGatheringTool, alpha);
		}
	}

	/// <summary>
	/// Returns the alpha of the first RendererTag found among child renderers, or 1 when none is
	/// found.
	/// </summary>
	[System.Obsolete]
	public float GetAlpha()
	{
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
		{
			RendererTag rendererTag = renderer.GetComponent<RendererTag>();
			if (rendererTag != null)
				return rendererTag.GetAlpha();
		}
		return 1f;
	}

	/// <summary>
	/// Weapons and the tool are reset in both modes, and the Weapon callback then fires with true.
	/// </summary>
	public void ResetAlpha()
	{
		if (CombinedPartsEnabled)
		{
			GraphicUtil.ResetShader(mCombinedParts.Result);
			GraphicUtil.ResetShader(mParts[3]);
		}
		else
		{
			foreach (RendererTag parts in mParts)
				GraphicUtil.ResetShader(parts);
			foreach (RendererTag parts in mBaseParts)
				GraphicUtil.ResetShader(parts);
		}
		GraphicUtil.ResetShader(mPrimaryWeapon);
		GraphicUtil.ResetShader(mSecondaryWeapon);
		GraphicUtil.ResetShader(mGatheringTool);
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, true);
	}

	/// <summary>
	/// Toggling enabled also stops LateUpdate. With preserveRenderer the renderers are left as they
	/// are.
	/// </summary>
	public void SetVisible(bool visible, bool preserveRenderer)
	{
		enabled = visible;
		if (!preserveRenderer)
		{
			if (CombinedPartsEnabled)
			{
				mCombinedParts.Renderer.enabled = visible;
				SetPartVisible(mParts[3], visible);
				if(!CombineWeapons)
				{
					SetPartVisible(mPrimaryWeapon, visible);
					SetPartVisible(mSecondaryWeapon, visible);
				}
				SetPartVisible(mGatheringTool, visible);
			}
			else
			{
				foreach (RendererTag parts in mParts)
					SetPartVisible(parts, visible);
				foreach (RendererTag parts in mBaseParts)
					SetPartVisible(parts, visible);
				SetPartVisible(mPrimaryWeapon, visible);
				SetPartVisible(mSecondaryWeapon, visible);
				SetPartVisible(mGatheringTool, visible);
			}
		}
	}

	private void SetPartVisible(RendererTag rendererTag, bool visible)
	{
		if (rendererTag != null && rendererTag.Renderer != null)
			rendererTag.Renderer.enabled = visible;
	}
	#endregion



	#region Rendering Hooks
	/// <summary>
	/// Adds a RendererTag when the object has none; InitComponent relies on this for base
	/// renderers.
	/// </summary>
	private RendererTag InitParts(GameObject go)
	{
		if (go == null)
			return null;
		RendererTag rendererTag = go.GetComponent<RendererTag>();
		if (rendererTag == null)
			rendererTag = go.AddComponent<RendererTag>();
		InitParts(rendererTag);
		return rendererTag;
	}

	private void InitParts(RendererTag rendererTag)
	{
		if (rendererTag == null)
			return;
		// Plain assignment, so this handler replaces whatever callback the tag held.
		rendererTag.WillRenderObject	= OnWillRenderParts;
		rendererTag.gameObject.layer	= (int)mOwner.CharacterInfo.Layer;
	}

	private void UninitParts(RendererTag rendererTag)
	{
		if (rendererTag == null)
			return;
		rendererTag.WillRenderObject -= OnWillRenderParts;
	}

	// 렌더링시 처리되는 최초 부분에서 트레일을 업데이트한다.
	private void OnWillRenderParts(RendererTag rendererTag)
	{
		// Runs from whichever hooked part renders first each frame. It poses the weapons before
		// the trails sample them.
		if (mLastTransformUpdateFrame != Time.frameCount)
		{
			UpdateWeaponTransforms();
			if (PrimaryWeaponTrail != null && PrimaryWeaponTrail.isActiveAndEnabled)
				PrimaryWeaponTrail.UpdateTrail();
			if (SecondaryWeaponTrail != null && SecondaryWeaponTrail.isActiveAndEnabled)
				SecondaryWeaponTrail.UpdateTrail();
			if (GatheringToolTrail != null && GatheringToolTrail.isActiveAndEnabled)
				GatheringToolTrail.UpdateTrail();
			mLastTransformUpdateFrame = Time.frameCount;
		}
	}
	#endregion



	#region Misc
	/// <summary>
	/// True when any slot or base renderer is seen by some camera. Weapons are not checked.
	/// </summary>
	public bool CheckVisible()
	{
		if (CombinedPartsEnabled)
		{
			if (mCombinedParts.Renderer.isVisible)
				return true;
			RendererTag rendererTag = mParts[3];
			if (rendererTag != null && rendererTag.Renderer.isVisible)
				return true;
		}
		else
		{
			foreach (RendererTag parts in mParts)
			{
				if (parts != null && parts.Renderer.isVisible)
					return true;
			}
			foreach (RendererTag parts in mBaseParts)
			{
				if (parts != null && parts.Renderer.isVisible)
					return true;
			}
		}
		return false;
	}

	public void SetLayer(int layer)
	{
		if (CombinedPartsEnabled)
		{
			mCombinedParts.gameObject.layer = layer;
			RendererTag rendererTag = mParts[3];
			if (rendererTag != null)
				rendererTag.gameObject.layer = layer;
		}
		else
		{
			foreach (RendererTag parts in mParts)
			{
				if (parts != null)
					parts.gameObject.layer = layer;
			}
			foreach (RendererTag parts in mBaseParts)
			{
				if (parts != null)
					parts.gameObject.layer = layer;
			}
		}
		if (mPrimaryWeapon != null)
			mPrimaryWeapon.gameObject.layer = layer;
		if (mPrimaryWeaponFx != null)
			mPrimaryWeaponFx.gameObject.layer = layer;
		if (mSecondaryWeapon != null)
			mSecondaryWeapon.gameObject.layer = layer;
		if (mSecondaryWeaponFx != null)
			mSecondaryWeaponFx.gameObject.layer = layer;
	}

	public void ResetCharacterLayer()
	{
		SetLayer((int)mOwner.CharacterInfo.Layer);
	}

	/// <summary>
	/// Renderers are collected from each root and its children. Weapon effects are included, the
	/// gathering tool is not.
	/// </summary>
	public void ForEachRenderer(System.Action<Renderer> action, bool includeInactive = false)
	{
		if (CombinedPartsEnabled)
		{
			ForEachRenderer(mCombinedParts, action, includeInactive);
			ForEachRenderer(mParts[3], action, includeInactive);
		}
		else
		{
			foreach (RendererTag parts in mParts)
				ForEachRenderer(parts, action, includeInactive);
			foreach (RendererTag parts in mBaseParts)
				ForEachRenderer(parts, action, includeInactive);
		}
		ForEachRenderer(mPrimaryWeapon, action, includeInactive);
		ForEachRenderer(mPrimaryWeaponFx, action, includeInactive);
		ForEachRenderer(mSecondaryWeapon, action, includeInactive);
		ForEachRenderer(mSecondaryWeaponFx, action, includeInactive);
	}

	private void ForEachRenderer(Component component, System.Action<Renderer> action, bool includeInactive)
	{
		if (component == null)
			return;
		Renderer[] renderers = component.transform.GetComponentsInChildren<Renderer>(includeInactive);
		foreach (Renderer renderer in renderers)
			action(renderer);
	}

	private void ForEachRenderer(GameObject go, System.Action<Renderer> action, bool includeInactive)
	{
		if (go != null)
			ForEachRenderer(go.transform, action, includeInactive);
	}

	/// <summary>
	/// The merged result and all base parts are reported as Body. Inactive or missing parts are
	/// skipped.
	/// </summary>
	public void ForEachParts(System.Action<RendererTag, SytaVia.PartsNameDef> action)
	{
		if (CombinedPartsEnabled)
		{
			ForEachParts(mCombinedParts.Result, SytaVia.PartsNameDef.Body, action);
			ForEachParts(mParts[3], SytaVia.PartsNameDef.Back, action);
		}
		else
		{
			for (int i = 0; i < 4; ++i)
				ForEachParts(mParts[i], (SytaVia.PartsNameDef)i, action);
			foreach (RendererTag parts in mBaseParts)
				ForEachParts(parts, SytaVia.PartsNameDef.Body, action);
		}
		ForEachParts(mPrimaryWeapon, SytaVia.PartsNameDef.Weapon, action);
		ForEachParts(mSecondaryWeapon, SytaVia.PartsNameDef.Weapon, action);
	}

	private void ForEachParts(RendererTag rendererTag, SytaVia.PartsNameDef type, System.Action<RendererTag, SytaVia.PartsNameDef> action)
	{
		if (rendererTag == null || !rendererTag.gameObject.activeSelf)
			return;
		action(rendererTag, type);
	}

	/// <summary>
	/// 파츠의 머터리얼 병합 활성화/비활성화
	/// </summary>
	public  void EnableCombinedParts(bool enable, bool forceCombine = false)
	{
		if (enable)
		{
			if (mCombinedParts != null)
			{
				if (forceCombine)
					EnableCombinedParts(false);
				else
					return;
			}
		}
		else
		{
			if (mCombinedParts == null)
				return;
		}

		// Hidden weapons are shown before switching modes, because hiding uses scale in one mode
		// and active state in the other. They are hidden again below in the new mode.
		bool bPrimaryHidden = mPrimaryWeapon != null && !IsWeaponVisible(mPrimaryWeapon);
		bool bSecondaryHidden = mSecondaryWeapon != null && !IsWeaponVisible(mSecondaryWeapon);
		if (bPrimaryHidden)
			ShowWeapon(mPrimaryWeapon, mPrimaryWeaponFx);
		if (bSecondaryHidden)
			ShowWeapon(mSecondaryWeapon, mSecondaryWeaponFx);

		if (enable)
		{
			bool combineWeapons = CombineWeapons;
			// The capacity is only an initial size hint; the list grows to hold all base parts.
			List<RendererTag> combineTargetList = new List<RendererTag>(combineWeapons ? 5 : 1);
			// 무기 다음 제일 하위에 있는 Back(날개)까지 합쳐지면 Way(Code)에서 날개 적용시 날개가 안보이는 문제 발생
			// 그래서 다른 Back 파츠들과 분리 시킨다.
			foreach (RendererTag parts in mBaseParts)
				combineTargetList.Add(parts);
			combineTargetList.AddIfNotNull(GetPart(SytaVia.PartsNameDef.Body));
			combineTargetList.AddIfNotNull(GetPart(SytaVia.PartsNameDef.Face));
			combineTargetList.AddIfNotNull(GetPart(SytaVia.PartsNameDef.Helmet));
			if (combineWeapons)
			{
				combineTargetList.AddIfNotNull(mPrimaryWeapon);
				combineTargetList.AddIfNotNull(mSecondaryWeapon);
			}
			// A null result leaves the character uncombined and mWasCombined unchanged.
			mCombinedParts = CombinedPartsMgr.Instance.GetCombinedParts(combineTargetList.ToArray(), BoneMap, true);
			if (mCombinedParts != null)
			{
				// 병합된 파츠 초기화
				mCombinedParts.transform.SetParent(transform, false);
				mCombinedParts.transform.localPosition	= Vector3.zero;
				mCombinedParts.transform.localRotation	= Quaternion.identity;
				mCombinedParts.transform.localScale		= Vector3.one;
				mCombinedParts.Result.SilhouetteMaterial= SilhouetteMaterial;
				// 병합된 파츠 레이어 설정
				mCombinedParts.Result.gameObject.layer	= (int)mOwner.CharacterInfo.Layer;
				// 병합된 파츠 초기화
				InitParts(mCombinedParts.Result);
				mWasCombined = true;
			}
		}
		else
		{
			// Unhooks the merged result before handing it back to the manager.
			UninitParts(mCombinedParts.Result);
			CombinedPartsMgr.Instance.ReleaseCombinedParts(mCombinedParts);
			mCombinedParts = null;
		}

		// Re-hidden in whichever mode is now active. The null trail leaves trails untouched.
		if (bPrimaryHidden)
			HideWeapon(mPrimaryWeapon, null, mPrimaryWeaponFx);
		if (bSecondaryHidden)
			HideWeapon(mSecondaryWeapon, null, mSecondaryWeaponFx);
		if (OnPartsChanged != null)
			OnPartsChanged(SytaVia.PartsNameDef.Weapon, true);
	}
	#endregion



	#region Render Utility
	/// <summary>
	/// The force flag can only be raised here, never cleared. After a forced show,
	/// SetWingVisible(false) still leaves the wing visible until FreeWingForceVisible runs.
	/// </summary>
	public void SetWingVisible(bool visible, float duration = 0f, bool setForced = false)
	{
		OriginWingVisibility = visible;
		if (setForced)
			ForceWingVisibility = setForced;
		SetVisibleParts(SytaVia.PartsNameDef.Back, OriginWingVisibility || ForceWingVisibility, duration);
	}

	/// <summary>
	/// Clears the force flag. With renew, the Back slot is set back to the requested visibility.
	/// </summary>
	public void FreeWingForceVisible(bool renew, float duration = 0f)
	{
		ForceWingVisibility = false;
		if (renew)
			SetVisibleParts(SytaVia.PartsNameDef.Back, OriginWingVisibility, duration);
	}

	/// <summary>
	/// Clears both flags and hides the Back slot, fading if a duration is given.
	/// </summary>
	public void ResetWingVisible(float duration = 0f)
	{
		OriginWingVisibility = false;
		ForceWingVisibility = false;
		SetVisibleParts(SytaVia.PartsNameDef.Back, false, duration);
	}
	#endregion



	/// <summary>
	/// While weapons are baked into the merged mesh, their transforms are also snapped to the bones
	/// here, after the frame's animation update.
	/// </summary>
	void LateUpdate()
	{
		if (CombinedPartsEnabled && CombineWeapons)
			UpdateWeaponTransforms();
	}
}
