/*
 * Keeps per-renderer material state so effects can be layered onto a renderer without changing its
 * shared materials. Init caches the renderer and clones its shared materials into DontSave copies,
 * which it stores as both RendererMaterials and OriginalMaterials. The silhouette and fx setters
 * make their own copies and call RebuildMaterials. RebuildMaterials keeps the first
 * SharedMaterials.Length entries, appends those extras, and hands the result to
 * SetRendererMaterials, which gives it to the renderer or to a MapMeshInfo. The blend, dissolve
 * and variable-color methods change shader keywords and properties on the cloned materials in
 * place, and OnDestroy frees the DontSave copies.
 */
using UnityEngine;

public class BaseRendererTag : MonoBehaviour
{
	#region variables
	
	/// <summary>
	/// Renderer's shared materials as read at Init. Its length is the number of base slots, and the
	/// loops below use it to leave the appended silhouette and fx entries alone.
	/// </summary>
	public Material[] SharedMaterials;
	/// <summary>
	/// Materials last assigned through SetRendererMaterials: the cloned base materials followed by
	/// up to two appended extras.
	/// </summary>
	public Material[] RendererMaterials;
	/// <summary>
	/// Base materials to restore from. After Init this is the same array instance as
	/// RendererMaterials, because BuildMaterialsWithAdditional returns its input when no extras are
	/// set.
	/// </summary>
	public Material[] OriginalMaterials;

	private Material mSilhouetteMaterial;
	/// <summary>
	/// Holds either an fx Material copy made by FxMaterial or any other object set through
	/// FxObject; only a Material is appended to the renderer.
	/// </summary>
	private object mFxObject;
	private object mDissolveFxObject;
	#endregion
	
	#region shader property ids

	/// <summary>
	/// Shader property ids, resolved once by Init and shared by every instance; a zero
	/// mBlendColorPropertyId marks them as not yet resolved.
	/// </summary>
	private static int mBlendColorPropertyId;
	private static int mBlendRimPowerPropertyId;
	private static int mDissolvePropertyId;
	private static int mDissolveAmountPropertyId;
	private static int mDissolveMaskTexPropertyId;
	private static int mDissolveEdgeAmountPropertyId;
	private static int mDissolveEdgeColorPropertyId;
	private static int mDissolveEdgeTexPropertyId;

	/// <summary>
	/// Protected so subclasses can reuse the same resolved ids.
	/// </summary>
	protected static int mVarColor1PropertyId;
	protected static int mVarColor2PropertyId;
	protected static int mVarColor3PropertyId;
	#endregion

	#region variable properties as
	/// <summary>
	/// Last colors given to the SetVarColor methods, kept so each call can reapply all three
	/// together.
	/// </summary>
	private Color mVarColor1 = Color.white;
	private Color mVarColor2 = Color.white;
	private Color mVarColor3 = Color.white;
	#endregion

	protected BaseRendererTag()
	{
	}
	
	#region properties

	public Renderer Renderer { get; protected set; }

	public string RendererName { get { return (Renderer != null) ? Renderer.name : string.Empty; } }

	public Material SilhouetteMaterial
	{
		get { return mSilhouetteMaterial; }
		set
		{
			// The stored value is a copy, so passing the same source material again skips this
			// return, destroys the old copy and makes a new one.
			if(mSilhouetteMaterial == value)
				return;

			// The old copy is destroyed only when it passes the DontSave() check; the copies made
			// below set HideFlags.DontSave.
			if(mSilhouetteMaterial != null && mSilhouetteMaterial.hideFlags.DontSave())
				DestroyImmediate(mSilhouetteMaterial);

			if(value == null)
				mSilhouetteMaterial = null;
			else
			{
				mSilhouetteMaterial = new Material(value);
				// The silhouette takes the first base material's main texture when that material
				// exists.
				if(SharedMaterials != null && SharedMaterials.Length > 0 && SharedMaterials[0] != null)
				{
					mSilhouetteMaterial.mainTexture = SharedMaterials[0].mainTexture;
				}
				mSilhouetteMaterial.hideFlags = HideFlags.DontSave;

				// Takes the queue from the shader itself rather than any queue copied from the
				// source material.
				mSilhouetteMaterial.renderQueue = mSilhouetteMaterial.shader.renderQueue;
			}

			// Rebuilds the renderer's array so the new silhouette, or its removal, shows at once.
			RebuildMaterials();
		}
	}

	public object FxObject
	{
		get { return mFxObject; }
		set
		{
			// Clearing FxMaterial first destroys any current fx copy and rebuilds without it. A
			// non-Material value stored next is never appended, since FxMaterial reads it back as
			// null.
			FxMaterial = null;
			mFxObject = value;
		}
	}

	public Material FxMaterial
	{
		get { return mFxObject as Material; }
		set
		{
			var oldValue = FxMaterial;
			if(oldValue == value)
				return;

			if(oldValue != null && oldValue.hideFlags.DontSave())
				DestroyImmediate(oldValue);

			if(value == null)
				mFxObject = null;
			else
			{
				var material = new Material(value);
				if(SharedMaterials != null && SharedMaterials.Length > 0)
				{
					// The first base material's properties are copied first and value's second, so
					// value wins wherever both define a property.
					material.CopyPropertiesFromMaterial(SharedMaterials[0]);
					material.CopyPropertiesFromMaterial(value);
					// -1 makes Unity use the shader's own render queue.
					material.renderQueue = -1;
				}
				material.hideFlags = HideFlags.DontSave;
				mFxObject = material;
			}

			RebuildMaterials();
		}
	}

	public object DissolveFxObject
	{
		get{ return mDissolveFxObject; }
		set{ mDissolveFxObject = value; }
	}

	public Color VarColor1 { get { return mVarColor1; } set { SetVarColor1(value); } }
	public Color VarColor2 { get { return mVarColor2; } set { SetVarColor2(value); } }
	public Color VarColor3 { get { return mVarColor3; } set { SetVarColor3(value); } }

	#endregion

	#region monobehaviour callbacks

	protected virtual void OnDestroy()
	{
		// Only materials that pass the DontSave() check are destroyed, such as the clones
		// CloneMaterials flags with HideFlags.DontSave.
		if(SharedMaterials != null)
		{
			for(var i = 0; i < SharedMaterials.Length; ++i)
			{
				var mat = SharedMaterials[i];
				if(mat != null && mat.hideFlags.DontSave())
					DestroyImmediate(mat);
			}
			SharedMaterials = null;
		}

		if(RendererMaterials != null)
		{
			for(var i = 0; i < RendererMaterials.Length; ++i)
			{
				var mat = RendererMaterials[i];
				if(mat != null && mat.hideFlags.DontSave())
					DestroyImmediate(mat);
			}
			RendererMaterials = null;
		}

		if(OriginalMaterials != null)
		{
			for(var i = 0; i < OriginalMaterials.Length; ++i)
			{
				var mat = OriginalMaterials[i];
				if(mat != null && mat.hideFlags.DontSave())
					DestroyImmediate(mat);
			}
			OriginalMaterials = null;
		}

		if(mSilhouetteMaterial != null && mSilhouetteMaterial.hideFlags.DontSave())
			DestroyImmediate(mSilhouetteMaterial);

		var fxMaterial = FxMaterial;
		if(fxMaterial != null && fxMaterial.hideFlags.DontSave())
			DestroyImmediate(fxMaterial);

		SilhouetteMaterial = null;
		FxObject = null;
		DissolveFxObject = null;
	}
	#endregion

	#region methods

	public virtual void Init()
	{
		// Ids are resolved on the first Init of any instance and reused by all later ones.
		if(mBlendColorPropertyId == 0)
		{
			mBlendColorPropertyId = Shader.PropertyToID("_BlendColor");
			mBlendRimPowerPropertyId = Shader.PropertyToID("_BlendRimPower");
			mDissolvePropertyId = Shader.PropertyToID("_Dissolve2");
			mDissolveAmountPropertyId = Shader.PropertyToID("_Dissolve2Amount");
			mDissolveMaskTexPropertyId = Shader.PropertyToID("_Dissolve2MaskTex");
			mDissolveEdgeAmountPropertyId = Shader.PropertyToID("_Dissolve2EdgeAmount");
			mDissolveEdgeColorPropertyId = Shader.PropertyToID("_Dissolve2EdgeColor");
			mDissolveEdgeTexPropertyId = Shader.PropertyToID("_Dissolve2EdgeTex");
			mVarColor1PropertyId = Shader.PropertyToID("_VarColor1");
			mVarColor2PropertyId = Shader.PropertyToID("_VarColor2");
			mVarColor3PropertyId = Shader.PropertyToID("_VarColor3");
		}

		// Old extras are freed and the fields are reset directly, so no setter calls
		// RebuildMaterials before the renderer state below is settled.
		if(mSilhouetteMaterial != null && mSilhouetteMaterial.hideFlags.DontSave())
			DestroyImmediate(mSilhouetteMaterial);
		var oldFxMaterial = FxMaterial;
		if(oldFxMaterial != null && oldFxMaterial.hideFlags.DontSave())
			DestroyImmediate(oldFxMaterial);

		mSilhouetteMaterial = null;
		mFxObject = null;
		mDissolveFxObject = null;

		// On a repeat Init the cached arrays are kept, and RebuildMaterials drops any appended
		// extras, leaving the base slots.
		if(Renderer != null)
		{
			Renderer.enabled = true;
			RebuildMaterials();
		}
		else
		{
			Renderer = GetComponent<Renderer>();
			// Without a Renderer the arrays stay null, and the other methods return early on the
			// null Renderer.
			if(Renderer == null)
				return;
			Renderer.enabled = true;

			SharedMaterials = Renderer.sharedMaterials;
			RendererMaterials = CloneMaterials(Renderer);
			// With no extras set, this returns RendererMaterials itself, so both fields share one
			// array.
			OriginalMaterials = BuildMaterialsWithAdditional(RendererMaterials, SharedMaterials.Length);
		}
	}

	/// <summary>
	/// Returns the renderer's materials. When any slot holds the same object as SharedMaterials,
	/// they are first replaced with DontSave copies, and a null slot is logged and left null.
	/// SharedMaterials must be set before the call, because the first loop indexes by its length.
	/// </summary>
	protected Material[] CloneMaterials(Renderer renderer)
	{
		var materials = Renderer.sharedMaterials;
		var clone = false;
		for(var i = 0; i < SharedMaterials.Length; ++i)
		{
			if(ReferenceEquals(materials[i], SharedMaterials[i]))
			{
				clone = true;
				break;
			}
		}

		if(clone)
		{
			materials = new Material[Renderer.sharedMaterials.Length];
			for(var i = 0; i < Renderer.sharedMaterials.Length; ++i)
			{
				if (Renderer.sharedMaterials[i] == null)
				{
					Debug.LogErrorFormat("null material: {0}/{1} ({2})", i, Renderer.sharedMaterials.Length, gameObject.name);
					continue;
				}
				materials[i] = new Material(Renderer.sharedMaterials[i]);
				materials[i].hideFlags = HideFlags.DontSave;
			}
			// The renderer now draws with the copies, so later property changes do not reach the
			// shared materials.
			Renderer.sharedMaterials = materials;
		}
		return materials;
	}

	/// <summary>
	/// Reapplies all of OriginalMaterials, with the current silhouette and fx still appended after
	/// them.
	/// </summary>
	public virtual void RevertOriginalMaterials()
	{
		if(Renderer == null)
			return;

		SetRendererMaterials(BuildMaterialsWithAdditional(OriginalMaterials));
	}

	protected void RebuildMaterials()
	{
		var isRendererValid = (Renderer != null);
		if(!isRendererValid)
			return;
		var notInited = RendererMaterials == null;
		if(notInited)
			return;

		// Passing SharedMaterials.Length drops earlier extras before appending the current ones.
		// Example: two base slots plus a silhouette give three entries; adding fx rebuilds from
		// the first two, then appends the silhouette and fx for four.
		SetRendererMaterials(BuildMaterialsWithAdditional(RendererMaterials, SharedMaterials.Length));
	}

	protected virtual void SetRendererMaterials(Material[] materials)
	{
		for(int i = 0; i < materials.Length; ++i)
		{
			var mat = materials[i];
			if(mat == null) continue;

			// Every assigned material gets _GLOBAL_BLEND_OFF turned on, extras included.
			mat.EnableKeyword("_GLOBAL_BLEND_OFF");
		}
		RendererMaterials = materials;
		// When a MapMeshInfo sits on the same object, it receives the array instead of the
		// renderer.
		var meshInfo = GetComponent<MapMeshInfo>();
		if(meshInfo != null)
		{
			meshInfo.OverrideMaterials(materials);
		}
		else
			Renderer.sharedMaterials = materials;
	}

	/// <summary>
	/// Copies the first count entries, then appends the silhouette and then the fx material when
	/// set; a count below zero or past the length means the whole array. Example: three sources,
	/// count 2 and only a silhouette give [src0, src1, silhouette]. With no extras and a full
	/// count, the input array itself is returned.
	/// </summary>
	protected Material[] BuildMaterialsWithAdditional(Material[] srcMaterials, int count = -1)
	{
		if(count < 0 || count > srcMaterials.Length)
			count = srcMaterials.Length;

		var fxMaterial = FxMaterial;
		var additionalMaterialsCount =
			(mSilhouetteMaterial != null ? 1 : 0)
			+ (fxMaterial != null ? 1 : 0);
		if(additionalMaterialsCount == 0 && srcMaterials.Length == count)
			return srcMaterials;

		var materials = new Material[count + additionalMaterialsCount];
		var i = 0;
		for(; i < count; ++i)
			materials[i] = srcMaterials[i];
		if(mSilhouetteMaterial != null)
			materials[i++] = mSilhouetteMaterial;
		if(fxMaterial != null)
			materials[i++] = fxMaterial;
		return materials;
	}

	#region blend methods

	public bool EnableBlendColor(bool enable)
	{
		if(Renderer == null)
			return false;

		var valid = false;
		// The loop stops at the base slots, so the appended silhouette and fx never get the
		// keyword. It returns true when at least one base material has _BlendColor.
		for(var i = 0; i < RendererMaterials.Length && i < SharedMaterials.Length; ++i)
		{
			var material = RendererMaterials[i];
			if(material == null)
				continue;

			if(!material.HasProperty(mBlendColorPropertyId))
				continue;

			if(enable)
				material.EnableKeyword("_BLEND_ON");
			else
				material.DisableKeyword("_BLEND_ON");

			valid = true;
		}
		return valid;
	}

	public void SetBlendColor(Color color, float rimPower = 0.01f)
	{
		if(Renderer == null)
			return;

		// Rim power is written only to the base materials that expose _BlendColor.
		for(var i = 0; i < RendererMaterials.Length && i < SharedMaterials.Length; ++i)
		{
			var material = RendererMaterials[i];
			if(material == null)
				continue;

			if(!material.HasProperty(mBlendColorPropertyId))
				continue;

			material.SetColor(mBlendColorPropertyId, color);
			material.SetFloat(mBlendRimPowerPropertyId, rimPower);
		}
	}

	public bool EnableDissolve(bool enable)
	{
		if(Renderer == null)
			return false;

		var valid = false;
		// Uses the same loop as EnableBlendColor, keyed on _Dissolve2 and the _DISSOLVE2_ON
		// keyword.
		for(var i = 0; i < RendererMaterials.Length && i < SharedMaterials.Length; ++i)
		{
			var material = RendererMaterials[i];
			if(material == null)
				continue;

			if(!material.HasProperty(mDissolvePropertyId))
				continue;

			if(enable)
				material.EnableKeyword("_DISSOLVE2_ON");
			else
				material.DisableKeyword("_DISSOLVE2_ON");

			valid = true;
		}
		return valid;
	}

	public void SetDissolveProperties(Texture mask, Texture edge, float edgeAmount, Color edgeColor)
	{
		if(Renderer == null)
			return;

		for(var i = 0; i < RendererMaterials.Length && i < SharedMaterials.Length; ++i)
		{
			var material = RendererMaterials[i];
			if(material == null)
				continue;

			if(!material.HasProperty(mDissolvePropertyId))
				continue;

			// The dissolve amount is not set here; SetDissolveAmount writes it on its own.
			material.SetTexture(mDissolveMaskTexPropertyId, mask);
			material.SetTexture(mDissolveEdgeTexPropertyId, edge);
			material.SetFloat(mDissolveEdgeAmountPropertyId, edgeAmount);
			material.SetColor(mDissolveEdgeColorPropertyId, edgeColor);
		}
	}

	public void SetDissolveAmount(float amount)
	{
		if(Renderer == null)
			return;

		for(var i = 0; i < RendererMaterials.Length && i < SharedMaterials.Length; ++i)
		{
			var material = RendererMaterials[i];
			if(material == null)
				continue;

			if(!material.HasProperty(mDissolvePropertyId))
				continue;

			material.SetFloat(mDissolveAmountPropertyId, amount);
		}
	}

	#endregion
	#region variable color methods

	public void SetVarColor1(Color color)
	{
		mVarColor1 = color;

		ApplyVarColors();
	}

	public void SetVarColor2(Color color)
	{
		mVarColor2 = color;

		ApplyVarColors();
	}

	public void SetVarColor3(Color color)
	{
		mVarColor3 = color;

		ApplyVarColors();
	}

	/// <summary>
	/// Sets all three colors and applies them in one pass instead of three.
	/// </summary>
	public void SetVarColors(Color color1, Color color2, Color color3)
	{
		mVarColor1 = color1;
		mVarColor2 = color2;
		mVarColor3 = color3;

		ApplyVarColors();
	}

	/// <summary>
	/// Writes the stored colors into OriginalMaterials for each base slot, skipping properties a
	/// material lacks. Since OriginalMaterials starts as the same array as RendererMaterials, these
	/// are the clone objects the renderer draws with.
	/// </summary>
	protected virtual void ApplyVarColors()
	{
		if(Renderer == null)
			return;

		for(var i = 0; i < SharedMaterials.Length; ++i)
		{
			var material = OriginalMaterials[i];
			if(material == null)
				continue;

			if(material.HasProperty(mVarColor1PropertyId))
				material.SetColor(mVarColor1PropertyId, mVarColor1);

			if(material.HasProperty(mVarColor2PropertyId))
				material.SetColor(mVarColor2PropertyId, mVarColor2);

			if(material.HasProperty(mVarColor3PropertyId))
				material.SetColor(mVarColor3PropertyId, mVarColor3);
		}
	}
	#endregion
	#endregion
}
