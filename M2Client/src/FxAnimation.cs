/*
 * Plays an Animation as an effect element, with renderer fades. Set records a RendererTag for each
 * renderer under this object and hides the animated object, and Init picks up the owning Fx's
 * SpeedCurve. Play shows and starts the animation and fades it in. With a speed curve, the clip's
 * own time is frozen and Update drives it by the curve. Stopping hides the object either at once
 * or after a fade-out, and Alive follows whether the animated object is active.
 */
using UnityEngine;
using System.Collections;

public class FxAnimation : MonoBehaviour, IFxElement
{
    /// <summary>
    /// When set, the fade-out starts by itself FadeOutDuration seconds before the clip ends, and a
    /// gentle Stop is ignored.
    /// </summary>
    public bool FadeOutOnAnimationStop;
    public float FadeInDuration = 0.1f;
    public float FadeOutDuration = 0.1f;

    Animation mAnimation;
    AnimationCurve mSpeedScaleCurve;
    RendererTag[] mRendererTags;
    float mElapsedTime;

    public void Set(Animation animation)
    {
        // Renderer tags are gathered only on the first Set and reused afterwards.
        if (mRendererTags == null)
        {
            var renderers = GetComponentsInChildren<Renderer>(true);
            mRendererTags = new RendererTag[renderers.Length];
            for (int i = 0; i < renderers.Length; i++)
                mRendererTags[i] = renderers[i].gameObject.SafeGetComponent<RendererTag>();
        }
        mAnimation = animation;
        mAnimation.gameObject.SetActive(false);
    }

    public void Init(Fx fx)
    {
        if (fx.SpeedCurve == null || fx.SpeedCurve.length == 0)
        {
            mSpeedScaleCurve = null;
        }
        else
        {
            mSpeedScaleCurve = fx.SpeedCurve;
            // Elapsed time is reset only when a curve drives the animation.
            mElapsedTime = 0f;
        }
        for (int i = 0; i < mRendererTags.Length; i++)
            mRendererTags[i].Init();
    }

    public void Play(Transform targetTm)
    {
        mAnimation.gameObject.SetActive(true);
        mAnimation.Play();
        mAnimation.Sample();   // begin에서 해줘야하는 처리를 수행한다.
        
        // speed를 0으로 함으로써 update가 호출되도 시간이 멈추게 된다. 프리팹의 설정으로 넣기엔 WrapMode에 대한 복잡한 작업이 요구됨.
        // Animation의 WrapMode를 Clamp로 하고 Clamp Forever로 설정하면 재생 끝까지 가면 재생을 멈추게 됨.
        foreach (AnimationState anim in mAnimation)
            anim.speed = mSpeedScaleCurve != null ? 0 : 1;

        if (FadeInDuration > 0f)
            StartCoroutine(FadeInRoutine());
        if(FadeOutOnAnimationStop)
            Invoke("DoStop", mAnimation.clip.length - FadeOutDuration);
    }

    void Update()
    {
        if (mSpeedScaleCurve != null)
        {
            // Example: a curve value of 0.5 at the current time makes the clip advance half as
            // fast as real time.
            float dt = Time.deltaTime * mSpeedScaleCurve.Evaluate(mElapsedTime);
            mElapsedTime += dt;
            foreach (AnimationState anim in mAnimation)
                anim.time = mElapsedTime;
        }
    }

    /// <summary>
    /// An immediate stop cancels the fades and a scheduled DoStop and hides at once. A gentle stop
    /// fades out, unless the clip end already triggers that.
    /// </summary>
    public void Stop(bool immediately)
    {
        if (immediately)
        {
            StopAllCoroutines();
            CancelInvoke();
            mAnimation.gameObject.SetActive(false);
        }
        else if (!FadeOutOnAnimationStop)
        {
            DoStop();
        }
    }

    void DoStop()
    {
        StopAllCoroutines();
        if (FadeOutDuration > 0f && gameObject.activeSelf)  // BackgroundBlur, SkillUseDim 같은 States FX는 사라질때 SkillMask 등을 SetActive(false)로 가루게 되면 Rendering이 꺼진 상태로 고정이 되기 때문에 SetActive(true)로 해놔야 함.
        {
            foreach (var tag in mRendererTags)
                tag.gameObject.SetActive(true);
            StartCoroutine(FadeOutRoutine());
        }
        else
        {
            mAnimation.gameObject.SetActive(false);
        }
    }

    IEnumerator FadeInRoutine()
    {
        var alpha = 0f;
        while (alpha < 1f)
        {
            // Example: FadeInDuration 0.1 at 60 fps reaches full alpha in about 6 frames, after
            // which the original materials are restored.
            alpha += (Time.deltaTime / FadeInDuration);
            for (int i = 0; i < mRendererTags.Length; i++)
                mRendererTags[i].SetTransparency(alpha);
            yield return null;
        }
        for (int i = 0; i < mRendererTags.Length; i++)
            mRendererTags[i].RevertOriginalMaterials();
    }

    IEnumerator FadeOutRoutine()
    {
        var alpha = 1f;
        while (alpha > 0f)
        {
            alpha -= (Time.deltaTime / FadeOutDuration);
            for (int i = 0; i < mRendererTags.Length; i++)
                mRendererTags[i].SetTransparency(alpha);
            yield return null;
        }
        mAnimation.gameObject.SetActive(false);
        StopAllCoroutines();
    }

    public bool Loop
    {
        get { return true; }
        set { }
    }

    /// <summary>
    /// Stays true until a stop or the end of the fade-out hides the animated object.
    /// </summary>
    public bool Alive
    {
        get { return mAnimation.gameObject.activeSelf; }
    }
}
