/*
 * Renders chosen layers from a disabled, square-aspect camera into a private render texture, which
 * callers read through ShadowTexture, at most once per frame. Render lazily creates resources
 * through Init, hides the excluded objects, draws with a replacement shader picked by Mode, then
 * reactivates them. Projective mode writes an R8 image and softens it with ping-pong Gaussian
 * blits. Depth mode writes an ARGB32 image with a 16-bit depth buffer and publishes
 * UvProjectionMatrix as a global shader matrix. ReleaseRt frees the texture, and the next Render
 * recreates it.
 */
using DynamicShadowProjector;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class TerrainShadowCamera : MonoBehaviour
{
	public enum ShadowMode
	{
		Projective, 
		Depth
	}

	public ShadowMode Mode;

	[Header("Projective Mode Parameters")]
	public int BlurLevel = 1;
	public float BlurSize = 1.3f;

	public int TextureSize
	{
		// Picked fresh on each read: 512 below the Mid device tier, 1024 otherwise. CreateRt and
		// the blur buffer both use it, so the two stay the same size.
		get { return M2SystemInfo.DeviceTier < DeviceTier.Mid ? 512 : 1024; }
	}

	Camera mCamera;
	Shader mReplacementShader;
	Shader mDepthReplacementShader;
	Material mBlurMaterial;

	RenderTexture mShadowRT;
	RenderTextureFormat mShadowRTFormat;
	int mShadowRTDepth;
	FilterMode mFilterMode;

	int mLastRenderFrame;

	public Texture ShadowTexture { get { return mShadowRT; } }

	public Matrix4x4 UvProjectionMatrix
	{
		get
		{
			if (null == mCamera)
				return Matrix4x4.identity;

			// Fixed at 1 because CreateRt always makes a square texture, so the horizontal and
			// vertical extents match.
			float aspect = 1;
			bool orthographic = mCamera.orthographic;
			float orthographicSize = mCamera.orthographicSize;
			float nearClipPlane = mCamera.nearClipPlane;
			float farClipPlane = mCamera.farClipPlane;
			float fieldOfView = mCamera.fieldOfView;

			Matrix4x4 projMatrix;
			if (orthographic)
			{
				float vertical = orthographicSize;
				float horizontal = aspect * vertical;
				projMatrix = Matrix4x4.Ortho(-horizontal, horizontal, -vertical, vertical, nearClipPlane, farClipPlane);
			}
			else
			{
				projMatrix = Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}

			// Rows 0 and 1 become 0.5·clip + 0.5·w, so after the divide by w, clip coordinates
			// −1..1 land in UVs 0..1. Perspective sets m32 to −1 and m33 to 0, while Ortho sets
			// m32 to 0 and m33 to 1.
			projMatrix.m00 = projMatrix.m00 * 0.5f;
			projMatrix.m02 = projMatrix.m02 + 0.5f * projMatrix.m32;
			projMatrix.m03 = projMatrix.m03 + 0.5f * projMatrix.m33;

			projMatrix.m11 = projMatrix.m11 * 0.5f;
			projMatrix.m12 = projMatrix.m12 + 0.5f * projMatrix.m32;
			projMatrix.m13 = projMatrix.m13 + 0.5f * projMatrix.m33;

			// The depth row is replaced by a linear map of local z, (z − near)/(far − near): with
			// near 1 and far 11, z 1 gives 0, z 6 gives 0.5 and z 11 gives 1.
			float depthRange = 1f / (farClipPlane - nearClipPlane);
			projMatrix.m22 = depthRange;
			projMatrix.m23 = -depthRange * nearClipPlane;

			projMatrix *= transform.worldToLocalMatrix;

			return projMatrix;
		}
	}

	void Awake()
	{
		Init();
	}

	void OnDestroy()
	{
		mCamera = null;
		mReplacementShader = null;
		mDepthReplacementShader = null;

		DestroyImmediate(mBlurMaterial);
		mBlurMaterial = null;

		DestroyImmediate(mShadowRT);
		mShadowRT = null;
	}

	static int mBlurOffsetHPropertyId;
	static int mBlurOffsetVPropertyId;
	static int mBlurWeightHPropertyId;
	static int mBlurWeightVPropertyId;
	static int mWorld2ShadowPropertyId;

	void Init()
	{
		if (0 == mBlurOffsetHPropertyId)
		{
			mBlurOffsetHPropertyId = Shader.PropertyToID("_OffsetH");
			mBlurOffsetVPropertyId = Shader.PropertyToID("_OffsetV");
			mBlurWeightHPropertyId = Shader.PropertyToID("_WeightH");
			mBlurWeightVPropertyId = Shader.PropertyToID("_WeightV");
			mWorld2ShadowPropertyId = Shader.PropertyToID("_World2ShadowCustom");
		}

		// Mode is read only while the texture is missing, so a Mode change takes effect only after
		// ReleaseRt and the next Init.
		if (null == mShadowRT)
		{
			if (Mode == ShadowMode.Depth)
			{
				mShadowRTFormat = RenderTextureFormat.ARGB32;
				mShadowRTDepth = 16;
				mFilterMode = FilterMode.Point;
			}
			else
			{
				mShadowRTFormat = RenderTextureFormat.R8;
				mShadowRTDepth = 0;
				mFilterMode = FilterMode.Bilinear;
			}

			// Falls back to the platform default format when the chosen one is unsupported; the
			// blur buffer reuses this format.
			if (false == SystemInfo.SupportsRenderTextureFormat(mShadowRTFormat))
			{
				mShadowRTFormat = RenderTextureFormat.Default;
			}

			CreateRt();
		}

		if (null != mCamera)
			return;

		mCamera = GetComponent<Camera>();
		mCamera.enabled = false;

		mReplacementShader = Shader.Find("DynamicShadowProjector/Shadow/Replacement");
		mDepthReplacementShader = Shader.Find("DynamicShadowProjector/Shadow/Depth Replacement");

		if (null != mBlurMaterial)
		{
			DestroyImmediate(mBlurMaterial);
		}

		Shader blurShader = Shader.Find("DynamicShadowProjector/Blit/Blur");
		if (null != blurShader)
		{
			mBlurMaterial = new Material(blurShader);
			mBlurMaterial.hideFlags = HideFlags.DontSave;
		}
	}

	void CreateRt()
	{
		if (null != mShadowRT)
		{
			DestroyImmediate(mShadowRT);
		}
		mShadowRT = new RenderTexture(TextureSize, TextureSize, mShadowRTDepth, mShadowRTFormat, RenderTextureReadWrite.Linear);
		mShadowRT.antiAliasing = 1;
		mShadowRT.useMipMap = false;
		mShadowRT.filterMode = mFilterMode;
		mShadowRT.wrapMode = TextureWrapMode.Clamp;
		mShadowRT.Create();
	}
	public void ReleaseRt()
	{
		if (null != mShadowRT)
		{
			DestroyImmediate(mShadowRT);
			mShadowRT = null;
		}
	}

	public void Render(int cullingMask, GameObject[] excludes)
	{
		// A second call in the same frame returns at once, even with a different culling mask or
		// exclude list.
		if (mLastRenderFrame == Time.frameCount)
			return;

		mLastRenderFrame = Time.frameCount;

		Init();

		if (null != excludes)
		{
			foreach (var go in excludes)
			{
				go.SafeSetActive(false);
			}
		}

		Shader shader;
		bool blur;
		if (Mode == ShadowMode.Depth)
		{
			shader = mDepthReplacementShader;
			blur = false;
			// Only Depth mode publishes the matrix, and it does so as a global shader property.
			Shader.SetGlobalMatrix(mWorld2ShadowPropertyId, UvProjectionMatrix);
		}
		else
		{
			shader = mReplacementShader;
			blur = true;
		}

		mCamera.cullingMask = cullingMask;
		mCamera.targetTexture = mShadowRT;
		mCamera.clearFlags = CameraClearFlags.SolidColor;
		mCamera.RenderWithShader(shader, "RenderType");
		mCamera.targetTexture = null;

		if (blur)
		{
			Blur();
		}

		if (null != excludes)
		{
			foreach (var go in excludes)
			{
				go.SafeSetActive(true);
			}
		}
	}

	void Blur()
	{
		bool blur = BlurLevel > 0;
		if (!blur)
			return;

		float areaAspect = 1;

		float blurSizeX = BlurSize;
		float blurSizeY = BlurSize;
		// With areaAspect fixed at 1, the else branch divides by 1, so both directions use
		// BlurSize unchanged.
		if (areaAspect < 1)
		{
			blurSizeY *= areaAspect;
		}
		else
		{
			blurSizeX /= areaAspect;
		}

		ShadowTextureRenderer.BlurParam hv = ShadowTextureRenderer.GetBlurParam(blurSizeX, ShadowTextureRenderer.BlurFilter.Gaussian);
		ShadowTextureRenderer.BlurParam vh = ShadowTextureRenderer.GetBlurParam(blurSizeY, ShadowTextureRenderer.BlurFilter.Gaussian);

		// The taps become blur shader pass indices: horizontal uses tap − 3 and vertical uses tap
		// − 2, so taps of 5 select passes 2 and 3.
		hv.tap -= 3;
		vh.tap = vh.tap - 3 + 1;

		mBlurMaterial.SetVector(mBlurOffsetHPropertyId, hv.offset);
		mBlurMaterial.SetVector(mBlurOffsetVPropertyId, vh.offset);
		mBlurMaterial.SetVector(mBlurWeightHPropertyId, hv.weight);
		mBlurMaterial.SetVector(mBlurWeightVPropertyId, vh.weight);

		RenderTexture source = mShadowRT;

		RenderTexture blurBuffer = RenderTexture.GetTemporary(TextureSize, TextureSize, 0, mShadowRTFormat, RenderTextureReadWrite.Linear);
		blurBuffer.filterMode = FilterMode.Bilinear;
		blurBuffer.wrapMode = TextureWrapMode.Clamp;
		blurBuffer.DiscardContents();
		// Passes alternate between mShadowRT and the temporary buffer and end in mShadowRT:
		// BlurLevel 1 gives one horizontal and one vertical pass, and BlurLevel 3 gives three of
		// each.
		Graphics.Blit(source, blurBuffer, mBlurMaterial, hv.tap);

		for (int it = 1; it < BlurLevel; ++it)
		{
			source.DiscardContents();
			Graphics.Blit(blurBuffer, source, mBlurMaterial, vh.tap);

			blurBuffer.DiscardContents();
			Graphics.Blit(source, blurBuffer, mBlurMaterial, hv.tap);
		}

		source.DiscardContents();
		Graphics.Blit(blurBuffer, source, mBlurMaterial, vh.tap);

		RenderTexture.ReleaseTemporary(blurBuffer);
	}
}
