/*
 * Covers the camera's image with one color after each render by drawing a 2x2 texture of Color
 * through an Unlit/Transparent material.
 */
using UnityEngine;

public class CameraBlit : MonoBehaviour
{
	public Color Color;

	private Texture2D mTexture;
	private Material mMaterial;

	private void Awake()
	{
		// Color is read only here; later changes to it do not reach the texture.
		var pixels = new Color[4];
		for(var i = 0; i < pixels.Length; ++i)
		{
			pixels[i] = Color;
		}
		
		mTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		mTexture.hideFlags = HideFlags.DontSave;
		mTexture.SetPixels(pixels);
		mTexture.Apply();

		mMaterial = new Material(Shader.Find("Unlit/Transparent"));
		mMaterial.hideFlags = HideFlags.DontSave;
	}

	private void OnDestroy()
	{
		Destroy(mTexture);
		Destroy(mMaterial);
	}

	private void OnPostRender()
	{
		Graphics.Blit(mTexture, mMaterial);
	}

	public CameraBlit() : base() { }
}
