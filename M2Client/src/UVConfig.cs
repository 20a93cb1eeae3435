/*
 * Each time the renderer is about to draw, pushes inspector-set UV rotations and texture offsets
 * into a per-renderer material copy, for up to three texture slots, in edit mode as well as play
 * mode. Each slot has its own toggle, and each value is written only if the material declares the
 * matching property.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UVConfig : MonoBehaviour
{
	public float Rotation;
	public Vector2 Offset;

	public bool UseMain = true;
	public bool UseMain2 = true;
	public float Rotation2;
	public Vector2 Offset2;

	public bool UseDisplacement;
	public float DisplacementRotation;
	public Vector2 DisplacementOffset;

	Material mMaterial;

	static int mRotationPropertyId;
	static int mRotation2PropertyId;
	static int mDispRotationPropertyId;

    void Awake()
	{
		// Property IDs live in statics shared by all instances and are looked up only while the
		// first one is still zero.
		if (0 == mRotationPropertyId)
		{
			mRotationPropertyId = Shader.PropertyToID("_Rotation");
			mRotation2PropertyId = Shader.PropertyToID("_Rotation2");
			mDispRotationPropertyId = Shader.PropertyToID("_DispRotation");
		}

		Init();
	}

	void Init()
	{
		var renderer = GetComponent<Renderer>();
		if (null != renderer)
		{
			// Renderer.material returns an instance owned by this component, which OnDestroy
			// releases.
			mMaterial = renderer.material;
		}
	}

	void OnDestroy()
	{
		if (null != mMaterial)
		{
			// Destroy cannot be used outside play mode, so edit-mode teardown needs
			// DestroyImmediate.
			if (Application.isPlaying)
				Destroy(mMaterial);
			else
				DestroyImmediate(mMaterial);
			mMaterial = null;
		}
	}

	void OnWillRenderObject()
	{
		if (null == mMaterial)
			return;

		if (UseMain)
		{
			if(mMaterial.HasProperty(mRotationPropertyId))
			{
				mMaterial.SetFloat(mRotationPropertyId, Rotation);
			}
			if (mMaterial.HasProperty("_MainTex"))
			{
				mMaterial.SetTextureOffset("_MainTex", Offset);
			}
		}

		if (UseMain2)
		{
			if (mMaterial.HasProperty(mRotation2PropertyId))
			{
				mMaterial.SetFloat(mRotation2PropertyId, Rotation2);
			}
			if (mMaterial.HasProperty("_MainTex2"))
			{
				mMaterial.SetTextureOffset("_MainTex2", Offset2);
			}
		}

		if (UseDisplacement)
		{
			if(mMaterial.HasProperty(mDispRotationPropertyId))
			{
				mMaterial.SetFloat(mDispRotationPropertyId, DisplacementRotation);
			}
			if (mMaterial.HasProperty("_DispTex"))
			{
				mMaterial.SetTextureOffset("_DispTex", DisplacementOffset);
			}
		}
	}
}
