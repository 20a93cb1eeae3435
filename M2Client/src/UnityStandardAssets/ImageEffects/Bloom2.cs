/*
 * A two-level bloom post effect for the camera it is attached to. OnEnable resolves shader ids,
 * derives the bloom factors and blur kernel, and registers the instance in a static list that
 * OnDisable leaves. Each frame OnRenderImage checks resources and builds two smaller blurred
 * textures, binds them to the shader and composites them over the source. With temporal blur on,
 * one texture is kept across frames and bound for the next frame's first pass. ApplyParam and
 * OnValidate refresh the derived values after fields change.
 */
using System.Linq;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(Camera))]
	[AddComponentMenu("Image Effects/Bloom and Glow/Bloom 2")]
	public partial class Bloom2 : PostEffectsBase
	{
		public enum Resolution
		{
			Low = 0,
			High = 1,
		}

		#region attributes

		[Range(0, 1)] public float threshold = 0.5f;
		[Range(0, 1)] public float saturation = 1;
		[Range(0, 10)] public float intensity = 1;

		public Resolution resolution;
		public Color tintColor = Color.white;

		[Range(0, 10)] public float blurriness = 1;
		[Range(0, 1)] public float bloomBrightness = 0.5f;
		[Range(0, 1)] public float bloomSoftness = 0.5f;

		public bool temporalBlur;
		[Range(0.1f, 0.5f)] public float temporalBlurSpeed = 0.2f;

		public Shader fastBloomShader;

		public bool screenFilter;
		public bool fakeHdr;

		public bool debug;
		#endregion

		#region variables

		private Material fastBloomMaterial;
		private RenderTexture temporalBlurRt;

		private const int NUM_BLOOMS = 2;
		private float[] bloomFactors;
		private Vector4 bloomKernel;
		private Vector4 bloomKernelOffsets;

		/// <summary>
		/// Every enabled instance, added once in OnEnable and removed in OnDisable.
		/// </summary>
		private static System.Collections.Generic.List<Bloom2> mAllBlooms = new System.Collections.Generic.List<Bloom2>();

		#endregion
		#region property ids

		int parameterPropertyId;
		int tintColorPropertyId;
		int intensityPropertyId;
		int[] bloomPropertyIds;
		int bloomFactorPropertyId;
		int bloomKernelPropertyId;
		int bloomKernelOffsetPropertyId;
		int temporalPropertyId;
		int temporalParameterPropertyId;
		#endregion
		#region properties

		/// <summary>
		/// Returns a copy, so callers can enumerate it while instances enable or disable.
		/// </summary>
		public static System.Collections.Generic.List<Bloom2> AllBlooms { get { return new System.Collections.Generic.List<Bloom2>(mAllBlooms); } }
		#endregion

		#region monobehaviour methods

		public override bool CheckResources()
		{
			CheckSupport(false);

			// Looks the shader up by name when none is assigned.
			if(fastBloomShader == null)
				fastBloomShader = Shader.Find("Hidden/FastBloom2");

			fastBloomMaterial = CheckShaderAndCreateMaterial(fastBloomShader, fastBloomMaterial);

			if(fastBloomMaterial != null)
			{
				// Keywords are synced on every call, and OnRenderImage calls this each frame, so
				// toggling these fields takes effect on the next frame.
				EnableOrDisableKeyword(fastBloomMaterial, "_TEMPORAL_BLUR", temporalBlur);
				EnableOrDisableKeyword(fastBloomMaterial, "_SCREEN_FILTER", screenFilter);
				EnableOrDisableKeyword(fastBloomMaterial, "_FAKE_HDR", fakeHdr);
			}

			if(!isSupported)
				ReportAutoDisable();

			return isSupported;
		}

		void OnEnable()
		{
			parameterPropertyId = Shader.PropertyToID("_Parameter");
			tintColorPropertyId = Shader.PropertyToID("_TintColor");
			intensityPropertyId = Shader.PropertyToID("_Intensity");
			bloomPropertyIds = new int[NUM_BLOOMS];
			for(var i = 0; i < NUM_BLOOMS; ++i)
				bloomPropertyIds[i] = Shader.PropertyToID("_Bloom" + (i + 1));
			bloomFactorPropertyId = Shader.PropertyToID("_BloomFactor");
			bloomKernelPropertyId = Shader.PropertyToID("_Kernel");
			bloomKernelOffsetPropertyId = Shader.PropertyToID("_KernelOffsets");
			temporalPropertyId = Shader.PropertyToID("_Temporal");
			temporalParameterPropertyId = Shader.PropertyToID("_TemporalParameter");

			UpdateInternal();

			if(mAllBlooms.IndexOf(this) < 0)
				mAllBlooms.Add(this);
		}

		void OnValidate()
		{
			UpdateInternal();
		}

		void OnDisable()
		{
			// The material is created again by CheckResources on the first render after
			// re-enabling.
			if( fastBloomMaterial )
				DestroyImmediate( fastBloomMaterial );
			ReleaseTemporalBlurRt();

			mAllBlooms.Remove(this);
		}

		public void ReleaseTemporalBlurRt()
		{
			ReleaseTemporaryRt(temporalBlurRt);
			temporalBlurRt = null;
		}

		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			// Without support or a material, the image passes through unchanged.
			if( CheckResources()==false )
			{
				Graphics.Blit (source, destination);
				return;
			}

			// Low starts at a quarter of the source size and High at half, and the divider doubles
			// per level; a 1920x1080 source at High gives 960x540 and then 480x270.
			int divider = resolution == Resolution.Low ? 4 : 2;

			source.filterMode = FilterMode.Bilinear;
			RenderTextureFormat rtFormat = source.format;

			RenderTexture src = source;
			fastBloomMaterial.SetVector(bloomKernelPropertyId, bloomKernel);
			fastBloomMaterial.SetVector(bloomKernelOffsetPropertyId, bloomKernelOffsets);

			if( temporalBlur )
			{
				// With speed 0.2 this gives (0.2, 0.804, 0.004, 0).
				var param = new Vector4(temporalBlurSpeed, (1.0f-temporalBlurSpeed) + 0.004f, 0.004f, 0);
				fastBloomMaterial.SetVector(temporalParameterPropertyId, param);
			}

			for (var i = 0; i < NUM_BLOOMS; ++i)
			{
				// The last component is 1.001 minus threshold, so a threshold of 1 gives 0.001
				// rather than zero.
				var p = new Vector4(0, saturation, threshold, 1.001f - threshold);
				fastBloomMaterial.SetVector(parameterPropertyId, p);

				int w = source.width / divider;
				int h = source.height / divider;
				var tmp = GetTemporaryRt(w, h, rtFormat);

				tmp.DiscardContents();

				var discardBlurTemporary = true;

				// 1st: downsample w/ threshold
				if( i == 0 )
				{
					// Last frame's kept texture is bound before pass 1 and released right after
					// it.
					if( temporalBlur )
						fastBloomMaterial.SetTexture(temporalPropertyId, temporalBlurRt);
					Graphics.Blit (src, tmp, fastBloomMaterial, 1);

					// discard prev temporal texture
					ReleaseTemporaryRt(temporalBlurRt);
					temporalBlurRt = null;
				}
				else
				{
					// The second level downsamples the first level's result with pass 2 instead of
					// the threshold pass.
					Graphics.Blit (src, tmp, fastBloomMaterial, 2);
				}

				// 2nd: blur
				var tmp2 = GetTemporaryRt(w, h, rtFormat);
				// Passes 3 and 4 run in turn at the same size, each into a fresh temporary
				// texture.
				Graphics.Blit(tmp, tmp2, fastBloomMaterial, 3);

				// With temporal blur, the first level's downsampled texture is kept rather than
				// released and becomes next frame's _Temporal input.
				if( i == 0 && temporalBlur )
				{
					discardBlurTemporary = false;

					// keep temporal texture
					temporalBlurRt = tmp;
				}

				if( discardBlurTemporary )
					ReleaseTemporaryRt(tmp);
				tmp = tmp2;

				tmp2 = GetTemporaryRt(w, h, rtFormat);
				Graphics.Blit(tmp, tmp2, fastBloomMaterial, 4);
				ReleaseTemporaryRt(tmp);

				// Each level's result is bound as _Bloom1 or _Bloom2 and becomes the next level's
				// source.
				fastBloomMaterial.SetTexture(bloomPropertyIds[i], tmp2);

				src = tmp2;
				ReleaseTemporaryRt(tmp2);
				divider *= 2;
			}

			var bfparameter = new Vector4(bloomFactors[0], bloomFactors[1]);
			fastBloomMaterial.SetVector(bloomFactorPropertyId, bfparameter);
			fastBloomMaterial.SetColor(tintColorPropertyId, tintColor);
			fastBloomMaterial.SetFloat(intensityPropertyId, intensity);

			// In debug mode, pass 0 gets null instead of the camera image as its source.
			Graphics.Blit( debug ? null : source, destination, fastBloomMaterial, 0);
		}
		#endregion

		#region methods

		private void UpdateInternal()
		{
			// Derived values are cached, so changes to blurriness, brightness or softness take
			// effect only after this runs.
			bloomFactors = CalculateBloomFactors(bloomBrightness, bloomSoftness);

			CalculateBloomKernel(blurriness, out bloomKernel, out bloomKernelOffsets);
		}

		float[] CalculateBloomFactors(float brightness, float softness)
		{
			return new float[2] { brightness, softness };
		}

		/// <summary>
		/// Scales values to sum to one, so {1, 3} becomes {0.25, 0.75}; a zero sum gives infinities
		/// or NaN.
		/// </summary>
		static float[] Normalize(System.Collections.Generic.IList<float> _in)
		{
			var sum = _in.Sum();
			var ret = new float[_in.Count];

			for (var i = 0; i < _in.Count; ++i)
				ret[i] = _in[i] / sum;

			return ret;
		}

		void EnableOrDisableKeyword(Material material, string keyword, bool enable)
		{
			if( enable )
				material.EnableKeyword(keyword);
			else
				material.DisableKeyword(keyword);
		}

		RenderTexture GetTemporaryRt(int width, int height, RenderTextureFormat format)
		{
			// No depth buffer, and every texture handed out gets bilinear filtering.
			var rt = RenderTexture.GetTemporary(width, height, 0, format);
			rt.filterMode = FilterMode.Bilinear;
			return rt;
		}

		void ReleaseTemporaryRt(RenderTexture rt)
		{
			// Null is accepted because temporalBlurRt is null on the first frame and whenever
			// temporal blur is off.
			if( rt == null )
				return;
			RenderTexture.ReleaseTemporary(rt);
		}

		/// <summary>
		/// Copies each tunable field from param and then recomputes the cached factors and kernel;
		/// a null param changes nothing.
		/// </summary>
		public void ApplyParam(Bloom2Parameter param)
		{
			if(param == null)
				return;

			resolution = param.Resolution;
			threshold = param.Threshold;
			saturation = param.Saturation;
			intensity = param.Intensity;

			tintColor = param.TintColor;

			blurriness = param.Blurriness;
			bloomBrightness = param.BloomBrightness;
			bloomSoftness = param.BloomSoftness;

			temporalBlur = param.TemporalBlur;
			temporalBlurSpeed = param.TemporalBlurSpeed;

			screenFilter = param.ScreenFilter;
			fakeHdr = param.FakeHDR;

			UpdateInternal();
		}
		#endregion
	}
}
