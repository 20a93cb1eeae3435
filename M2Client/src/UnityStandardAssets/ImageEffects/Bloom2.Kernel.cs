using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public partial class Bloom2
	{
		private const int KERNEL_RADIUS = 6;

		/// <summary>
		/// A Gaussian blur of sigma = blurriness texels over 13 taps (-6..6), folded into 4 bilinear
		/// taps per side: kernel.x weighs the centre, and kernel.y..w each weigh a pair of texels
		/// (1-2, 3-4, 5-6) sampled at the offset between them that their weights give. The weights of
		/// the centre and both sides add to 1.
		/// </summary>
		void CalculateBloomKernel(float blurriness, out Vector4 kernel, out Vector4 offsets)
		{
			var sigma = Mathf.Max(blurriness, 0.0001f);
			var taps = new float[KERNEL_RADIUS * 2 + 1];
			for(var i = -KERNEL_RADIUS; i <= KERNEL_RADIUS; ++i)
				taps[i + KERNEL_RADIUS] = Mathf.Exp(-(i * i) / (2 * sigma * sigma));

			var w = Normalize(taps);
			kernel = new Vector4(w[KERNEL_RADIUS], 0, 0, 0);
			offsets = Vector4.zero;
			for(var pair = 1; pair < 4; ++pair)
			{
				// With no weight on the pair, its offset is left on the nearer texel.
				var near = pair * 2 - 1;
				var wNear = w[KERNEL_RADIUS + near];
				var wFar = w[KERNEL_RADIUS + near + 1];
				var sum = wNear + wFar;
				kernel[pair] = sum;
				offsets[pair] = sum > 0 ? near + wFar / sum : near;
			}
		}
	}
}
