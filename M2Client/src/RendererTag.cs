/*
 * Extends BaseRendererTag to control tint, transparency and rim color for one renderer. Init
 * builds a transparent twin for each original material: a copy if the material is already
 * transparent, otherwise a replacement-shader material with the properties copied over.
 * SetTransparency swaps the renderer between the original and transparent sets only when alpha
 * crosses 1, and ApplyColor writes tint and alpha into the renderer's current materials on every
 * change. RefreshOriginalMaterials rebuilds the twins when the shared materials differ, and
 * OnDestroy destroys them.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.Rendering;


public class RendererTag : BaseRendererTag
{
	public RendererTag()
	{
		Transparent = false;
		mColor		= Color.gray;
		mRimColor	= Color.black;
		mAlpha		= 1f;
	}

	public bool Transparent { get; private set; }
	public Material[] TransparentMaterials;

	/// <summary>
	/// The ids are shared by all tags and looked up once; Init treats 0 as not yet looked up.
	/// </summary>
	static private int mColorPropertyId;
	static private int mAdditiveTintColorPropertyId;
	static private int mRimColorPropertyId;
	private Color mColor;
	private Color mRimColor;
	private float mAlpha;

	/// <summary>
	/// Invoked from OnWillRenderObject, which Unity calls before it renders this object for a
	/// camera.
	/// </summary>
	public System.Action<RendererTag> WillRenderObject;

	public Color RimColor
	{
		get
		{
			return mRimColor;
		}
		set
		{
			SetRimColor( value );
		}
	}

	void OnWillRenderObject()
	{
		if ( WillRenderObject != null )
		{
			WillRenderObject( this );
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (TransparentMaterials != null)
		{
			for (int i = 0; i < TransparentMaterials.Length; ++i)
			{
				// These materials are created in Init and owned by this tag, so they are destroyed
				// together with it.
				DestroyImmediate(TransparentMaterials[i]);
			}
			TransparentMaterials = null;
		}
	}

	protected override void SetRendererMaterials( Material[] materials )
	{
		// MaterialTag 가 const buffer 를 갱신하기 위해서 call.
		SetBlendColor( Color.clear, 0.01f );

		base.SetRendererMaterials( materials );
	}

	public override void Init()
	{
		base.Init();

		if ( mColorPropertyId == 0 )
		{
			mColorPropertyId			= Shader.PropertyToID( "_Color" );
			mAdditiveTintColorPropertyId= Shader.PropertyToID( "_AdditiveTintColor" );
			mRimColorPropertyId			= Shader.PropertyToID( "_RimColor" );
		}

		if ( Renderer == null )
			return;

		// The twins are built only once. RefreshOriginalMaterials sets the array to null to force
		// a rebuild.
		if( TransparentMaterials == null )
		{
			TransparentMaterials = new Material[OriginalMaterials.Length];
			for (int i = 0; i < OriginalMaterials.Length; ++i)
			{
				if (OriginalMaterials[i] == null)
					continue;

				var material				= OriginalMaterials[i];

				// MaskShader를 Transparent로 만들어도 MaskShader는 비활성화되어있으니
				// MaskShader를 Opaque로 바꾸어준다.
				if (GraphicUtil.IsMaskShader(material))
				{
					// An original using a mask shader is replaced by a copy on the non-masked
					// shader. The twin below is still built from the untouched source material.
					var opaqueShader = GraphicUtil.GetNonMaskedShader(material.shader);

					OriginalMaterials[i] = new UnityEngine.Material(opaqueShader);
					OriginalMaterials[i].CopyPropertiesFromMaterial(material);
				}

				Material transparentMaterial;
				if (GraphicUtil.IsTransparentShader(material))
				{
					transparentMaterial = new Material( material );
				}
				else
				{
					var transparentShader		= GraphicUtil.GetTransparentReplacementShader( material.shader );
					transparentMaterial			= new Material( transparentShader );
					transparentMaterial.CopyPropertiesFromMaterial( material );
					// The twin takes its render queue from the replacement shader rather than from
					// the source material.
					transparentMaterial.renderQueue = transparentShader.renderQueue;
				}

				// DontSave keeps these runtime materials out of saved scenes.
				transparentMaterial.hideFlags		= HideFlags.DontSave;
				TransparentMaterials[i]	= transparentMaterial;
			}
		}
		
		// Color and alpha are reset to gray and 1 on every Init, which discards earlier SetColor
		// or SetTransparency values.
		mColor	= Color.gray;
		mAlpha	= 1f;
		ApplyColor();

		// 그림자 세팅
		ApplyVarColors();
		Renderer.receiveShadows			= true;
		Renderer.lightProbeUsage		= LightProbeUsage.Off;
		Renderer.reflectionProbeUsage	= ReflectionProbeUsage.Off;
	}

	public override void RevertOriginalMaterials()
	{
		base.RevertOriginalMaterials();

		if ( Renderer == null )
			return;

		Transparent = false;
		mAlpha		= 1.0f;
		ApplyColor();
	}

	public void RefreshOriginalMaterials()
	{
		if ( Renderer == null || SharedMaterials == null )
		{
			Init();
			return;
		}
		
		Material[] newMaterials	= Renderer.sharedMaterials;
		// If the material count changed, this returns without rebuilding; only same-length arrays
		// with a differing entry trigger a rebuild.
		if ( newMaterials.Length != SharedMaterials.Length )
			return;

		var equals = true;
		for ( int i = 0; i < newMaterials.Length; ++i )
		{
			if ( !newMaterials[i].Equals( SharedMaterials[i] ) )
			{
				equals = false;
				break;
			}
		}

		if ( equals )
			return;

		if ( TransparentMaterials != null )
		{
			for ( int i = 0; i < TransparentMaterials.Length; ++i )
				DestroyImmediate( TransparentMaterials[i] );
			TransparentMaterials = null;
		}
		
		Init();
	}

	public void SetTransparency( float alpha )
	{
		if ( Renderer == null )
			return;
		
		// Sets are swapped only when the threshold is crossed. For example, alpha 0.5 after 1
		// switches to the twins, while 0.3 after 0.5 only updates the alpha. Values above 1 count
		// as opaque.
		var opaque = (alpha >= 1f);
		
		if ( opaque )
		{
			// 불투명도 1일 경우 - 투명화 해제
			if ( Transparent )
			{
				SetRendererMaterials( BuildMaterialsWithAdditional( OriginalMaterials ) );
				Transparent = false;
			}
		}
		else
		{
			// 불투명도가 1이하일 경우 - 투명화
			if ( !Transparent )
			{
				SetRendererMaterials( BuildMaterialsWithAdditional( TransparentMaterials ) );
				Transparent = true;
			}
		}

		mAlpha			= alpha;
		ApplyColor();
	}

	public float GetAlpha()
	{
		return mAlpha;
	}

	public void SetColor( Color color )
	{
		mColor		= color;
		ApplyColor();
	}

	void ApplyColor()
	{
		if ( Renderer == null )
			return;

		// Iterates only over the shorter of the two arrays.
		var numMaterials = Mathf.Min( RendererMaterials.Length, SharedMaterials.Length );

		for ( int i = 0; i < numMaterials; ++i )
		{
			var material		= RendererMaterials[i];
			if ( material == null )
				continue;

			var sharedMaterial	= SharedMaterials[i];
			// When a material has both properties, _Color is written and _AdditiveTintColor is
			// left alone.
			if ( sharedMaterial.HasProperty( mColorPropertyId ) )
			{
				var sharedColor = sharedMaterial != null ? sharedMaterial.color : new Color( 0.5f, 0.5f, 0.5f );

				// color 값을 2배를 하면 [0,0.5] 범위의 값만 주어졌을 때 본래 값에 상관없이 [0,1](최대)로 설정된다.
				var color	= (mColor * sharedColor);
				// Doubling makes gray neutral. With mColor gray 0.5 and a shared color of (0.8,
				// 0.6, 0.4), the product is (0.4, 0.3, 0.2), and doubling restores (0.8, 0.6,
				// 0.4); alpha becomes the shared alpha times mAlpha.
				color.r *= 2;
				color.g *= 2;
				color.b *= 2;
				color.a *= mAlpha;

				material.color = color;
			}
			else if ( sharedMaterial.HasProperty( mAdditiveTintColorPropertyId ) )
			{
				var color	= material.GetColor( mAdditiveTintColorPropertyId );
				// For additive tint, only alpha changes; the material's current RGB is kept.
				color.a		= mAlpha;
				material.SetColor( mAdditiveTintColorPropertyId, color );
			}
		}
	}
	
	protected override void ApplyVarColors()
	{
		base.ApplyVarColors();
		
		if ( Renderer == null )
			return;
		
		// Copies the variable colors into the transparent twins so that a switch to transparency
		// keeps the same tints.
		for ( int i = 0; i < SharedMaterials.Length; ++i )
		{
			var material = TransparentMaterials[i];
			if ( material == null )
				continue;
			
			if ( material.HasProperty( mVarColor1PropertyId ) )
				material.SetColor( mVarColor1PropertyId, VarColor1 );
			if ( material.HasProperty( mVarColor2PropertyId ) )
				material.SetColor( mVarColor2PropertyId, VarColor2 );
			if ( material.HasProperty( mVarColor3PropertyId ) )
				material.SetColor( mVarColor3PropertyId, VarColor3 );
		}
	}

	public void SetRimColor( Color color )
	{
		mRimColor = color;

		if ( Renderer != null )
		{
			// Rim color is written to the originals, the twins and the live renderer materials so
			// that it survives a later material swap.
			for ( var i = 0; i < SharedMaterials.Length; ++i )
			{
				SetRimColor( OriginalMaterials[i], mRimColor );
				SetRimColor( TransparentMaterials[i], mRimColor );
				SetRimColor( RendererMaterials[i], mRimColor );
			}
		}
	}

	private void SetRimColor( Material material, Color color )
	{
		if ( material == null )
			return;

		if ( material.HasProperty( mRimColorPropertyId ) )
			material.SetColor( mRimColorPropertyId, mRimColor );
	}
}
