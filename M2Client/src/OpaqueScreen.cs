using UnityEngine;

/// <summary>
/// 스크린을 Opaque로 만드는 효과기
/// </summary>
public class OpaqueScreen : MonoBehaviour
{
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    public Material Material;

    //--------------------------------------------------------------------------
    //  monobhaviour methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 게임오브젝트 활성화 시
    /// </summary>
    private void Start()
    {
        Init();
    }

    /// <summary>
    /// 초기화
    /// </summary>
    private void Init()
    {
        if (Material == null)
        {
            Shader shader = Shader.Find("Hidden/Make Opaque");
            if (shader != null)
            {
                Material = new Material(shader);
                // Only a material created here has DontSave; OnDestroy uses that flag so a
                // material assigned in the inspector is not destroyed.
                Material.hideFlags = HideFlags.DontSave;
            }
        }
    }

    /// <summary>
    /// 활성화
    /// </summary>
    public void Enable()
    {
        // Init runs again in case Enable is called before Start or Shader.Find failed earlier.
        Init();

        enabled = true;
    }

    /// <summary>
    /// 비활성화
    /// </summary>
    public void Disable()
    {
        enabled = false;
    }

    /// <summary>
    /// 게임오브젝트 삭제 시
    /// </summary>
    private void OnDestroy()
    {
        if (Material != null && Material.hideFlags == HideFlags.DontSave)
            GameObject.DestroyImmediate(Material);
    }

    /// <summary>
    /// 카메라 rendering이 끝난 후 호출
    /// </summary>
    private void OnPostRender()
    {
        if (Material == null)
            return;

        GL.PushMatrix();
        // LoadOrtho maps 0..1 onto the whole viewport, so the quad below covers the full screen.
        GL.LoadOrtho();

        // The shader is expected to write opaque alpha over everything this camera has rendered.
        Material.SetPass(0);

        GL.Begin(GL.QUADS);

        GL.Vertex3(0f, 0f, 0.1f);
        GL.Vertex3(1f, 0f, 0.1f);
        GL.Vertex3(1f, 1f, 0.1f);
        GL.Vertex3(0f, 1f, 0.1f);

        GL.End();

        GL.PopMatrix();
    }
}
