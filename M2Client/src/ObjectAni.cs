/*
 * Animates the object from the moment it is enabled. It multiplies the local scale captured on
 * enable by ScaleCurve on the chosen axes, and turns the object around local Y at RotateSpeed
 * degrees per second from the captured rotation. It also drives the alpha of the renderer's shared
 * material color from AlphaCurve. Each OnEnable captures scale and rotation again and restarts the
 * time at zero.
 */
using UnityEngine;

/// <summary>
/// 오브젝트 애니메이터 (크기, 회전, 알파)
/// </summary>
public class ObjectAni : MonoBehaviour
{
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    public AnimationCurve ScaleCurve;

    public bool ScaleX = true;
    public bool ScaleY = true;
    public bool ScaleZ = true;

    public float RotateSpeed;

    public AnimationCurve AlphaCurve;
    public bool Alpha = true;

    //--------------------------------------------------------------------------
    //  private fields
    //--------------------------------------------------------------------------
    private Renderer mRenderer;
    private Vector3 mOrgScale;
    private Vector3 mOrgRotation;
    private float mTime;

    //--------------------------------------------------------------------------
    //  monobehaviour methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 컴포넌트 활성화 시
    /// </summary>
    private void OnEnable()
    {
        Init();
    }

    /// <summary>
    /// 초기화
    /// </summary>
    private void Init()
    {
        mRenderer = GetComponent<Renderer>();
        mOrgScale = transform.localScale;
        mOrgRotation = transform.localRotation.eulerAngles;
        mTime = 0f;
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    private void Update()
    {
        // Time since the last enable; past a curve's last key, the curve's wrap mode decides the
        // value.
        float t = mTime;

        // ScaleCurve is only evaluated when at least one axis is selected.
        if (ScaleX || ScaleY || ScaleZ)
        {
            float scale = ScaleCurve.Evaluate(t);
            Vector3 newScale = mOrgScale;
            if (ScaleX == true)
                newScale.x *= scale;

            if (ScaleY == true)
                newScale.y *= scale;

            if (ScaleZ == true)
                newScale.z *= scale;

            transform.localScale = newScale;
        }

        if (RotateSpeed != 0f)
        {
            Vector3 rot = mOrgRotation;
            // The angle comes from elapsed time, not from adding per frame; RotateSpeed 90 after 2
            // s gives +180 degrees on Y.
            rot.y += mTime * RotateSpeed;
            transform.localRotation = Quaternion.Euler(rot);
        }

        if (Alpha == true && mRenderer != null)
        {
            // This changes the shared material, so every renderer that uses it fades as well.
            Color color = mRenderer.sharedMaterial.color;

            color.a = AlphaCurve.Evaluate(t);

            mRenderer.sharedMaterial.color = color;
        }

        // Time advances after it is used, so the first frame evaluates the curves at 0.
        mTime += Time.deltaTime;
    }
}
