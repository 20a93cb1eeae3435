using System;
using UnityEngine;

/// <summary>
/// 사운드 정보
/// </summary>
[Serializable]
public class SoundEffectInfo
{
    public float Volume = 1f;
    public float Delay;
    public string Name;
}

/// <summary>
/// 복수 사운드 재생기
/// </summary>
public class MultiSoundEffect : MonoBehaviour, ISound
{
    //--------------------------------------------------------------------------
    //  fields
    //--------------------------------------------------------------------------
    /// <summary>
    /// 사운드 정보
    /// </summary>
    public SoundEffectInfo[] Sounds;

    /// <summary>
    /// 로드되면 자동으로 시작할 지 여부
    /// </summary>
    public bool AutoPlay;

    /// <summary>
    /// 중지되면 종료할 지 여부 
    /// </summary>
    public bool StopOnDisable;

    //--------------------------------------------------------------------------
    //  private fields
    //--------------------------------------------------------------------------
    private bool mStarted;
    /// <summary>
    /// One handle per Sounds entry; -1 marks a slot that is not playing.
    /// </summary>
    private int[] mSoundEffectIds;

    //--------------------------------------------------------------------------
    //  MonoBehaviour methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 게임오브젝트 활성화 시
    /// </summary>
    private void OnEnable()
    {
        //시작되었고, AutoPlay일 경우만 호출. start에서 첫 호출시키는 이유는 LevelLoad보다 빠른 호출이 원인
        if (AutoPlay && mStarted == true)
            Play();
    }

    /// <summary>
    /// 게임오브젝트 비활성화 시
    /// </summary>
    private void OnDisable()
    {
        if (StopOnDisable == true)
            Stop();
    }

    private void Start()
    {
        // The first automatic play waits for Start because OnEnable can run before the level has
        // finished loading; mStarted lets later OnEnable calls play.
        if (AutoPlay == true)
            Play();

        mStarted = true;
    }

    //--------------------------------------------------------------------------
    //  methods
    //--------------------------------------------------------------------------
    /// <summary>
    /// 사운드 재생
    /// </summary>
    public void Play()
    {
        if (Sounds == null)
            return;

        //재생핸들 초기화
        if (mSoundEffectIds == null || mSoundEffectIds.Length != Sounds.Length)
        {
            mSoundEffectIds = new int[Sounds.Length];
            for (int i = 0; i < mSoundEffectIds.Length; ++i)
                mSoundEffectIds[i] = -1;
        }

        SoundMgr.Instance.PlayMultiSoundEffect(Sounds, mSoundEffectIds);
    }
    
    /// <summary>
    /// 사운드 종료
    /// </summary>
    public void Stop()
    {
        if (mSoundEffectIds != null)
        {
            SoundMgr soundMgr = SoundMgr.Instance;
            for (int i = 0; i < mSoundEffectIds.Length; ++i)
            {
                int handle = mSoundEffectIds[i];
                if (handle < 0)
                    continue;

                soundMgr.StopSoundEffect(handle);
                // Resetting to -1 means Stop can be called again without stopping a handle twice.
                mSoundEffectIds[i] = -1;
            }
        }
    }

    /// <summary>
    /// 사운드 사전 로드
    /// </summary>
    public void PreloadSound()
    {
        if (Sounds != null)
        {
            for (int i = 0; i < Sounds.Length; ++i)
            {
                if (Sounds[i] != null)
                    ResourceMgr.LoadSoundEffect(Sounds[i].Name);
            }
        }
    }
}
