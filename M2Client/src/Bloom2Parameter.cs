/*
 * Asset-menu data holder for Bloom2 image-effect settings, kept as a ScriptableObject so a bloom
 * setup can be saved as an asset and chosen in the editor.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[CreateAssetMenu( fileName = "BLOOM", menuName = "Bloom 2 Parameter", order = 1020 )]
public class Bloom2Parameter : ScriptableObject
{
	public Bloom2.Resolution Resolution;

	public float Threshold = 0.0f;

	public float Saturation;

	public float Intensity;

	public Color TintColor;

	public float Blurriness;

	public float BloomBrightness;

	public float BloomSoftness;

	public bool TemporalBlur;

	/// <summary>
	/// 0-1로 지정
	/// </summary>
	public float TemporalBlurSpeed = 0;

	public bool ScreenFilter;

	public bool FakeHDR;
}
