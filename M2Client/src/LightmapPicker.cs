/*
 * Samples the lightmap color under a target's world position every quarter second, eases a working
 * color toward each new sample, and turns that color into a tinted main color and a shadow alpha.
 * Init must run first: it sets the target, the default range and a gray start color.
 * Update(deltaTime) then drives both the periodic picking and the easing. PickColorImmediate picks
 * and applies a color with no easing. If a pick throws, the color falls back to gray and periodic
 * picking stops until PickColorImmediate turns it on again.
 */
using UnityEngine;

/// <summary>
/// 라이트맵 컬러 추출
/// </summary>
public class LightmapPicker
{
    //--------------------------------------------------------------------------
    // constants
    //--------------------------------------------------------------------------
    /// <summary>
    /// MappingRange 기본 최소값
    /// </summary>
    public const float DEFAULT_MAPPING_RANGE_MIN = 0.2f;
    /// <summary>
    /// MappingRange 기본 최대값
    /// </summary>
    public const float DEFAULT_MAPPING_RANGE_MAX = 0.54f;
    /// <summary>
    /// 색추출 주기
    /// </summary>
    private const float PICK_INTERVAL = 0.25f;
    /// <summary>
    /// 색의 변화 속도
    /// </summary>
    private const float LERP_SPEED = 4f;

    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    private Color mMainColor;
    private float mShadowAlpha;
    /// <summary>
    /// The latest sampled color; mColor is the eased color that the outputs are computed from.
    /// </summary>
    private Color mTargetColor;
    private Color mColor;
    /// <summary>
    /// Set to 0 on every pick and raised by LERP_SPEED * deltaTime each frame, so it reaches 1
    /// after 0.25 s, the same as PICK_INTERVAL.
    /// </summary>
    private float mLerpRate;
    /// <summary>
    /// Counts down to the next pick; Init sets it to 0, so the first Update with a target picks at
    /// once.
    /// </summary>
    private float mPickTimer;
    private bool mPickEnabled;
    private bool mLerpFinished;

    //--------------------------------------------------------------------------
    //  properties
    //--------------------------------------------------------------------------
    /// <summary>
    /// 색추출 활성화 여부
    /// </summary>
    public bool Enabled
    {
        get { return mPickEnabled; }
    }

    /// <summary>
    /// 색을 추출할 대상 최상위 Transform
    /// </summary>
    public Transform Target
    {
        get;
        private set;
    }

    /// <summary>
    /// MappingRange 최소값
    /// </summary>
    public float MappingRangeMin
    {
        get;
        private set;
    }

    /// <summary>
    /// MappingRange 최대값
    /// </summary>
    public float MappingRangeMax
    {
        get;
        private set;
    }

    /// <summary>
    /// 추출된 메인 색
    /// </summary>
    public Color MainColor
    {
        get { return mMainColor; }
    }

    /// <summary>
    /// 추출된 알파값
    /// </summary>
    public float ShadowAlpha
    {
        get { return mShadowAlpha; }
    }

    //--------------------------------------------------------------------------
    //  initialize methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(Transform target)
    {
        Target = target;
        MappingRangeMin = DEFAULT_MAPPING_RANGE_MIN;
        MappingRangeMax = DEFAULT_MAPPING_RANGE_MAX;

        mTargetColor = Color.gray;
        mColor = mTargetColor;
        mLerpRate = 0f;
        mPickTimer = 0f;
        mPickEnabled = true;
        // Starts as finished, so Update does no easing until the first pick sets it to false.
        mLerpFinished = true;

        // Computes the outputs at once, so they are valid right after Init: gray (0.5) with the
        // defaults gives 0.5 * 0.34 + 0.2 = 0.37 per channel and a shadow alpha of 0.45.
        CalcResult();
    }

    /// <summary>
    /// MappingRange 설정
    /// </summary>
    public void SetMappingRange(float min, float max)
    {
        // The order of min and max is not checked, and the new range only shows at the next
        // CalcResult, which runs during easing or on an immediate pick.
        MappingRangeMin = min;
        MappingRangeMax = max;
    }

    //--------------------------------------------------------------------------
    //  methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 업데이트
    /// </summary>
    public void Update(float deltaTime)
    {
        if (mPickEnabled && Target != null)
        {
            mPickTimer -= deltaTime;
            if (mPickTimer <= 0f)
                PickColor();
        }

        // Outputs are only recalculated while easing, so they stay fixed between finished eases.
        if (!mLerpFinished)
        {
            if (mColor == mTargetColor)
            {
                mLerpFinished = true;
            }
            else
            {
                mLerpRate += LERP_SPEED * deltaTime;
                if (mLerpRate >= 1f)
                {
                    mLerpRate = 1f;
                    mLerpFinished = true;
                }

                // Moves mColor itself by a rising fraction. At 60 fps the rate goes 0.067, 0.133
                // and so on, and it is clamped to 1 after about 15 frames, so the color lands
                // exactly on the target before the next pick.
                mColor = Color.Lerp(mColor, mTargetColor, mLerpRate);
            }

            CalcResult();
        }
    }

    /// <summary>
    /// 즉시 추출 시도
    /// </summary>
    public void PickColorImmediate()
    {
        if (Target == null)
            return;

        mPickEnabled = true;

        PickColor();
        // Snapping to the target and marking the ease finished stops Update from blending this
        // pick in.
        mColor = mTargetColor;
        // A zero timer makes the next Update pick again right away, as long as picking is still
        // enabled.
        mPickTimer = 0f;

        mLerpFinished = true;

        CalcResult();
    }

    /// <summary>
    /// 색 추출 시도
    /// </summary>
    private void PickColor()
    {
        try
        {
            // Any exception here is caught, the color falls back to gray, and periodic picking is
            // turned off.
            GraphicUtil.GetLightmapColor(LightmapManager.Lightmaps, Target.position, out mTargetColor);
        }
        catch
        {
            mTargetColor = Color.gray;
            mPickEnabled = false;
        }

        mPickTimer = PICK_INTERVAL;
        // Restarts the ease from the current working color toward the new target.
        mLerpRate = 0f;
        mLerpFinished = false;
    }

    /// <summary>
    /// 결과 계산
    /// </summary>
    private void CalcResult()
    {
        mMainColor = LerpWithoutAlpha(mColor, MappingRangeMin, MappingRangeMax);
        // Grayscale 0 gives 0.7 and grayscale 1 gives 0.2. The bright end is the default-min
        // constant, not MappingRangeMin.
        mShadowAlpha = Mathf.Lerp(0.7f, DEFAULT_MAPPING_RANGE_MIN, mColor.grayscale);
    }

    /// <summary>
    /// Maps each channel from [0,1] into [min,max] and forces alpha to 1; with the defaults, r = 1
    /// becomes 0.54 and r = 0 becomes 0.2.
    /// </summary>
    private Color LerpWithoutAlpha(Color color, float min, float max)
    {
        float range = max - min;
        float r = color.r * range + min;
        float g = color.g * range + min;
        float b = color.b * range + min;
        return new Color(r, g, b, 1f);
    }
}
