/*
 * Drives one character shadow that follows a target transform. It uses a shadow-map projector at
 * HIGH quality and a flat plane mesh at LOW, and shows neither at other levels. Awake assigns
 * shaders to the projector and its draw target and starts at VERYLOW; enabling then registers with
 * ShadowSystem, which applies the system-wide quality through SetQuality. Init parents the object
 * under its owner, and LateUpdate moves it to the target each frame. Visibility, alpha and fading
 * all write one alpha property on whichever material SetQuality made active.
 */
using UnityEngine;

public class ShadowComponent : MonoBehaviour
{
    [HideInInspector]
    public Transform Target;
    private Transform mOwner;

    [SerializeField]
    private FastShadowReceiver.CustomProjector mShadowmapProjector;
    [SerializeField]
    private Transform mPlane;

    private DynamicShadowProjector.DrawTargetObject mShadowmapDrawTargetObject;

    /// <summary>
    /// Material of the shadow part currently shown. It is null when neither the projector nor the
    /// plane is active, and the alpha methods then do nothing.
    /// </summary>
    private Material mActiveMaterial;
    /// <summary>
    /// Per-renderer instance taken from renderer.material. This component owns it and destroys it
    /// in OnDestroy.
    /// </summary>
    private Material mPlaneMaterial;

    public float PlaneBias = 0.05f;
    private bool mVisible;
    private bool mForceInvisible;
    /// <summary>
    /// Multiplier on the projector area in SetSize. SetShadowmapAreaScale changes it and reapplies
    /// the last size.
    /// </summary>
    private float mShadowmapAreaScale = 1f;
    private float mShadowSize;
    private float mAlpha;
    private float mFadeDuration;
    private float mFadeTime;
    private bool mFadeOut;

    /// <summary>
    /// Shared by all instances and looked up once, by the first Awake that finds them unset.
    /// </summary>
    private static Shader mShadowmapProjectorShader;
    private static Shader mShadowmapShadowShader;
    private static Shader mShadowmapTransparentShadowShader;
    private static int mAlphaPropertyId;

    /// <summary>
    /// ShadowmapProjector를 가져옵니다. 다른 게임 오브젝트에 그림자를 드리우는경우
    /// 컴포넌트를 직접 얻지않고 이 프로퍼티를 통해 가져오세용~
    /// </summary>
    public FastShadowReceiver.CustomProjector ShadowmapProjector
    {
        get { return mShadowmapProjector; }
    }

    private void Awake()
    {
        if (mAlphaPropertyId == 0)
        {
            mAlphaPropertyId = Shader.PropertyToID("_Alpha");
        }

        if (mShadowmapProjectorShader == null)
        {
            mShadowmapProjectorShader = Shader.Find("M2 Shadow/Projector");
            mShadowmapShadowShader = Shader.Find("DynamicShadowProjector/Shadow/Opaque");
            mShadowmapTransparentShadowShader = Shader.Find("DynamicShadowProjector/Shadow/Transparent");
        }

        if (mShadowmapProjector != null)
        {
            mShadowmapDrawTargetObject = mShadowmapProjector.GetComponent<DynamicShadowProjector.DrawTargetObject>();

            if (mShadowmapProjector != null && mShadowmapProjector.material != null)
            {
                mShadowmapProjector.material.shader = mShadowmapProjectorShader;
            }
            // A projector is expected to carry a DrawTargetObject. Opaque casters get the shadow
            // shader, and every replacement entry gets the transparent one.
            mShadowmapDrawTargetObject.shadowShader.shader = mShadowmapShadowShader;

            for (int i = 0; i < mShadowmapDrawTargetObject.replacementShaders.Length; ++i)
            {
                mShadowmapDrawTargetObject.replacementShaders[i].shader = mShadowmapTransparentShadowShader;
            }
        }

        // 고품질모드부터는 게임오브젝트를 생성하지 않고 클라이언트에서 설정한 값에따라 생성한다
        SetQuality(ShadowQuality.VERYLOW);
    }

    private void OnDestroy()
    {
        if (mPlaneMaterial != null)
        {
            Destroy(mPlaneMaterial);
        }
    }

    private void OnEnable()
    {
        ShadowSystem.AddShadowStatic(this);
    }

    private void OnDisable()
    {
        ShadowSystem.RemoveShadowStatic(this);
    }

    /// <summary>
    /// Uses the draw target cached in Awake. The owner becomes both the parent and the shadow-map
    /// draw target, and target is the transform that LateUpdate follows.
    /// </summary>
    public void Init(Transform owner, Transform target, Transform infinitePlaneTransform = null)
    {
        enabled = true;

        transform.SetParent(owner, false);

        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        Target = target;
        mOwner = owner;

        // Marks the command buffer dirty so it is rebuilt for the new target.
        mShadowmapDrawTargetObject.target = transform.parent;
        mShadowmapDrawTargetObject.SetCommandBufferDirty();

        FastShadowReceiver.AutoProjector projector = mShadowmapProjector.GetComponent<FastShadowReceiver.AutoProjector>();
        if (projector != null)
        {
            projector.infinitePlaneTransform = infinitePlaneTransform;
        }

        mVisible = true;
        mForceInvisible = false;
        mFadeOut = false;
        UpdateAlpha();
    }

    public void SetVisible(bool visible)
    {
        mVisible = visible;
        mFadeOut = false;
        UpdateAlpha();
        ApplyVisibility();
    }

    /// <summary>
    /// Overrides SetVisible without touching mVisible, so clearing it restores whatever SetVisible
    /// last chose.
    /// </summary>
    public void ForceInvisible(bool invisible)
    {
        mForceInvisible = invisible;
        ApplyVisibility();
    }

    private void ApplyVisibility()
    {
        // Deactivating the object also fires OnDisable, which removes this shadow from
        // ShadowSystem until it is enabled again.
        bool visible = mVisible && !mForceInvisible;
        gameObject.SetActive(visible);
    }

    public void FadeOut(float duration)
    {
        // A zero or negative duration hides the shadow at once instead of fading it.
        if (duration <= 0f)
        {
            SetVisible(false);
            return;
        }
        // LateUpdate advances mFadeTime and reapplies the alpha. The object stays active after the
        // alpha reaches zero.
        mFadeOut = true;
        mFadeDuration = duration;
        mFadeTime = 0f;
    }

    /// <summary>
    /// 그림자값을 조정합니다 =_ =
    /// </summary>
    public void SetAlpha(float alpha)
    {
        mAlpha = alpha;
        UpdateAlpha();
    }

    private void UpdateAlpha()
    {
        if (mActiveMaterial == null) return;
        if (!mActiveMaterial.HasProperty(mAlphaPropertyId)) return;

        float alpha = mAlpha;
        if (mFadeOut)
        {
            if (mFadeDuration > 0f)
            {
                // Example: base alpha 0.8, duration 2 and fade time 0.5 give t = 0.25 and alpha
                // 0.6. Past the duration, the alpha stays at 0.
                float t = Mathf.Clamp01(mFadeTime / mFadeDuration);
                alpha *= 1f - t;
            }
            else
            {
                alpha = 0f;
            }
        }
        mActiveMaterial.SetFloat(mAlphaPropertyId, alpha);
    }

    /// <summary>
    /// After a quality switch, the base alpha becomes whatever the newly active material already
    /// holds.
    /// </summary>
    private void RetrieveAlpha()
    {
        if (mActiveMaterial == null) return;
        if (!mActiveMaterial.HasProperty(mAlphaPropertyId)) return;
        mAlpha = mActiveMaterial.GetFloat(mAlphaPropertyId);
    }

    private void LateUpdate()
    {
        if (Target == null) return;

        bool usePlaneShadow = (mPlane != null && mPlane.gameObject.activeSelf);
        if (usePlaneShadow)
        {
            // plane 주여는 지형의 평면에 투영하는 녀석이다. 따라서 XZ만 추적해준다.
            var targetPos = transform.position;
            var sourcePos = Target.position;
            targetPos.x = sourcePos.x;

            var parentPos = transform.parent.position;
            // The height comes from the owner plus PlaneBias, not from the target. Example: owner
            // y 10 gives a plane at y 10.05.
            targetPos.y = parentPos.y + PlaneBias;
            targetPos.z = Target.position.z;

            transform.position = targetPos;
        }
        else
        {
            transform.position = Target.position;
        }

        // Fade
        if (mFadeOut)
        {
            mFadeTime += Time.deltaTime;
            UpdateAlpha();
        }

        if (mShadowmapProjector != null)
        {
            // Keeps the projector clipping scaled with the owner every frame. This needs mOwner,
            // which Init sets.
            mShadowmapProjector.ClipPlaneScale = mOwner.localScale;
        }
    }

    public void SetQuality(ShadowQuality quality)
    {
        // Cleared first so that at levels showing neither part, the alpha calls are skipped.
        mActiveMaterial = null;

        if (mShadowmapProjector != null)
        {
            mShadowmapDrawTargetObject.target = transform.parent;

            // 고품질 모드만 매번 그려준다.
            bool on = (quality == ShadowQuality.HIGH);
            mShadowmapProjector.gameObject.SetActive(on);

            if (on)
            {
                // Texture Size
                var shadowTexture = mShadowmapProjector.GetComponent<DynamicShadowProjector.ShadowTextureRenderer>();
                if (shadowTexture != null)
                {
                    // HIGH always uses a 256 by 256 shadow texture.
                    int size = 256;
                    shadowTexture.textureWidth = size;
                    shadowTexture.textureHeight = size;
                }
                mShadowmapDrawTargetObject.SetCommandBufferDirty();
                mActiveMaterial = mShadowmapProjector.material;
            }
        }

        if (mPlane != null)
        {
            // The plane shows only at LOW and the projector only at HIGH, so the two are never
            // active together.
            bool show = (quality == ShadowQuality.LOW);
            mPlane.gameObject.SetActive(show);
            if (show)
            {
                var renderer = mPlane.GetComponent<Renderer>();
                if (renderer != null)
                {
                    mPlaneMaterial = renderer.material;
                    mActiveMaterial = mPlaneMaterial;
                }
            }
        }

        RetrieveAlpha();
    }

    public void SetSize(float size)
    {
        // The unscaled size is kept so SetShadowmapAreaScale can reapply it later.
        mShadowSize = size;
        
        // 원래 1.2인데... 5m에서 7m로 수정됨... 좁아진 그림자 영역을 보충해준다.
        size *= 1.5f;

        if (mShadowmapProjector != null)
        {
            // Example: size 2 becomes 3 after the 1.5 factor. With area scale 1 the area is 3, and
            // near = Lerp(1.5, 0, 1.4 / 4.4) ≈ 1.02. The ends of the clamp give near 1.5 at area
            // 1.6 and 0 at area 6.
            float areaSize = Mathf.Clamp(size * mShadowmapAreaScale, 1.6f, 6f);

            // 면적이 커지면 프로젝션 캡처 카메라의 near plane을 약간 물러신다.
            float near = Mathf.Lerp(1.5f, 0f, (areaSize - 1.6f) / 4.4f);

            mShadowmapProjector.orthographicSize = areaSize;
            mShadowmapProjector.SetNearClipPlane(near);
            mShadowmapProjector.ClipPlaneScale = mOwner.localScale;
            mShadowmapProjector.AdjustProjectionScale = true;
        }
        if (mPlane != null)
        {
            // The plane uses the 1.5-scaled size but ignores the area scale.
            mPlane.transform.localScale = Vector3.one * size;
        }
    }

    public void SetShadowmapAreaScale(float scale)
    {
        mShadowmapAreaScale = scale;
        SetSize(mShadowSize);
    }

    public void RefreshShadowTarget()
    {
        if (mShadowmapDrawTargetObject != null)
        {
            mShadowmapDrawTargetObject.SetCommandBufferDirty();
        }
    }
    
}
