using UnityEngine;

/// <summary>
/// 화면 색 덮기 효과기
/// Camera effect that lays Color over the whole picture: Intensity 0 shows the picture as it is,
/// 1 only the colour (PostEffectMgr fades it for screen fades).
/// </summary>
public class ScreenColor : MonoBehaviour
{
    public Color Color = Color.black;
    public float Intensity = 1.0f;

    private Material mMaterial;
    private static int mColorPropertyId;

    private void Init()
    {
        if (mColorPropertyId == 0)
            mColorPropertyId = Shader.PropertyToID("_Color");

        if (mMaterial == null)
        {
            Shader shader = Shader.Find("Hidden/M2/Screen Color");
            if (shader != null)
            {
                mMaterial = new Material(shader);
                mMaterial.hideFlags = HideFlags.DontSave;
            }
        }
    }

    private void OnDestroy()
    {
        if (mMaterial != null)
            GameObject.DestroyImmediate(mMaterial);
    }

    /// <summary>
    /// The overlay's alpha is the colour's alpha times Intensity, clamped to 0..1.
    /// </summary>
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Init();
        if (mMaterial == null)
        {
            Graphics.Blit(source, destination);
            return;
        }

        Color color = Color;
        color.a = Mathf.Clamp01(color.a * Intensity);
        mMaterial.SetColor(mColorPropertyId, color);
        Graphics.Blit(source, destination, mMaterial);
    }
}
