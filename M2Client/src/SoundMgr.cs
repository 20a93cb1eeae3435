/*
 * Singleton MonoBehaviour that creates and drives the AudioSources for background music, UI sounds
 * and effects, routing each through a group of an AudioMixer loaded in Awake. Effects take turns
 * in a ring of 20 pooled sources, and each play gets a rising id. A SoundQueue per clip refuses a
 * second start in the same frame and trims overlapping copies to MaxOverlapCount. Delayed effects
 * wait in a list that counts down each Update. Animation and hit sounds are read from
 * comma-separated text assets into chains keyed by name, then played at a world position with
 * volume scaled by distance to the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class SoundMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to whichever instance woke most recently.
    /// </summary>
    static private SoundMgr m_Instance;
    static public SoundMgr Instance
    {
        get { return m_Instance; }
    }

    private AudioMixer mAudioMixer;
    /// <summary>
    /// Indexed by (int)SoundGroup and sized SoundGroup.MAX; a slot stays null when the mixer or the
    /// named group is missing, and sources then play without a mixer group.
    /// </summary>
    private AudioMixerGroup[] mAudioMixerGroups;

    private AudioSource BGM;		//BGM Player
    private AudioSource GUIEffect;	//GUI Player
  
    /// <summary>
    /// Ring of 3D effect players filled in Awake; mCurrentIndex picks the next one to use, whether
    /// or not it is still busy.
    /// </summary>
    private List<M2Sound3DEffect> mSound3DEffects = new List<M2Sound3DEffect>();		//Effect List
    private const int mSound3DEffectSize = 15;											//Effect Count

    /// <summary>
    /// Next slot in mSound3DEffects; wraps to 0 at mSound3DEffectSize.
    /// </summary>
    private int mCurrentIndex = 0;

    /// <summary>
    /// Indices of 3D players paused by Pause3DEffect(true), resumed and cleared by
    /// Pause3DEffect(false).
    /// </summary>
    private List<int> mPauseIndex = new List<int>();

	private SoundEffect[] mSoundEffects;
	private const int NUM_SOUND_EFFECTS = 20;
	/// <summary>
	/// Round-robin cursor into mSoundEffects; advances only when a play actually starts.
	/// </summary>
	private int mNextSoundEffectIndex = 0;
	/// <summary>
	/// Handle returned to callers; starts at 1 so that -1 can mean "not played", and Reset rewinds
	/// it to 1.
	/// </summary>
	private int mNextSoundEffectId = 1;
	/// <summary>
	/// One SoundQueue per clip, tracking the pooled sources that have played it.
	/// </summary>
	private Dictionary<AudioClip, SoundQueue> mSoundQueues = new Dictionary<AudioClip, SoundQueue>(1024);
	/// <summary>
	/// Maximum simultaneous copies of one clip; ValidateAudioSources is passed one less so that
	/// room is left for the copy about to start.
	/// </summary>
	[Range(1, 5)]
	public int MaxOverlapCount = 2;
	private List<DelayedSoundInfo> mDelayedSounds = new List<DelayedSoundInfo>();

	/// <summary>
	/// Seconds since the last Reset, summed from Time.deltaTime; recorded as
	/// SoundQueue.LastPlayedTime.
	/// </summary>
	private float mTime = 0f;

    static bool mAnimationSoundEnabled = true;

    private float mSoundEffectVolume = 1f;
    /// <summary>
    /// True when the effect volume is 0; every effect play path returns early on it.
    /// </summary>
    private bool mEffectMute = false;
	
	/// <summary>
	/// Maps a name to the head of a chain of AnimationSoundInfo linked by NextInfo, so one name can
	/// trigger several sounds.
	/// </summary>
	private Dictionary<string, AnimationSoundInfo> mAnimationSounds = new Dictionary<string, AnimationSoundInfo>();
    private Dictionary<string, AnimationSoundInfo> mHitSounds = new Dictionary<string, AnimationSoundInfo>();

    public static bool AnimationSoundEnabled
    {
        get { return mAnimationSoundEnabled; }
        set { mAnimationSoundEnabled = value; }
    }

    private void Awake()
    {
        m_Instance = this;
		// The mixer groups must exist before AddAudioSource reads them, so this runs first.
		InitAudioMixer();
		BGM = AddAudioSource(SoundGroup.BGM);
		GUIEffect = AddAudioSource(SoundGroup.UI);
		mSoundEffects = new SoundEffect[NUM_SOUND_EFFECTS];
		for(int i=0; i<mSoundEffects.Length; ++i)
			mSoundEffects[i] = new SoundEffect(AddAudioSource(SoundGroup.SFX)) { Id = -1 };
		for(int i=0; i<mSound3DEffectSize; ++i)
		{
			GameObject go = new GameObject(string.Format("3DEffect_{0}", i));
			// Children start at the manager's own position, which Update keeps on the player.
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;		
			M2Sound3DEffect se = GameObjectExt.SafeGetComponent<M2Sound3DEffect>(go);
			mSound3DEffects.Add(se);
		}
    }

	private void InitAudioMixer()
    {
		mAudioMixer = ResourceMgr.Instance.LoadData<AudioMixer>("Patch/SE/", "AudioMixer", false, false);
		mAudioMixerGroups = new AudioMixerGroup[(int)SoundGroup.MAX];
		mAudioMixerGroups[(int)SoundGroup.UI] = GetAudioMixerGroup("UI");
		mAudioMixerGroups[(int)SoundGroup.BGM] = GetAudioMixerGroup("BGM");
		mAudioMixerGroups[(int)SoundGroup.SFX] = GetAudioMixerGroup("SFX");
		mAudioMixerGroups[(int)SoundGroup.VOICE] = GetAudioMixerGroup("Voice");
	}

	private AudioMixerGroup GetAudioMixerGroup(string name)
    {
		// Without a mixer every group slot is null.
		if(mAudioMixer == null)
			return null;
		AudioMixerGroup[] groups = mAudioMixer.FindMatchingGroups(name);
		// FindMatchingGroups can return several groups; only the first match is used.
		return groups.Length > 0 ? groups[0] : null;
	}

	private AudioSource AddAudioSource(SoundGroup group)
    {
		AudioSource result = gameObject.AddComponent<AudioSource>();
		result.outputAudioMixerGroup = mAudioMixerGroups[(int)group];
		return result;
	}

	private void Update()
    {
		mTime += Time.deltaTime;
		ProcessDelayedSounds();
		if(M2.Player.Instance == null)
			return;
        // Delayed sounds are processed above, so they keep ticking even while there is no player.
        gameObject.transform.localPosition = M2.Player.Instance.transform.localPosition;
    }

    public void Reset()
	{
		// Stops every effect, forgets the per-clip queues, and restarts ids and the internal
		// clock.
		StopAllEffectSound();
		ClearSoundQueues();
		mNextSoundEffectId = 1;
		mTime = 0f;
	}

    private void OnApplicationPause(bool p_IsPause)
    {
        // Pauses all audio through the global listener while the app is paused.
        AudioListener.pause = p_IsPause;
    }

    public string GetBGM()
    {
        if (BGM.clip == null)
            return null;

        return BGM.clip.name;
    }

    public void PlayBGM(string p_BGMName, bool forceLocal = false, bool loadFromStreamingAssets = false)
    {
        
        // If the same clip is already loaded, it only resumes when stopped and not muted and is
        // never reloaded; any other clip is stopped before the new one loads.
        if (BGM.clip != null)
        {
            if (BGM.clip.loadState == AudioDataLoadState.Loaded && BGM.clip.name == p_BGMName)
            {
                if (!BGM.isPlaying)
                {
                    if (BGM.mute == false)
                        BGM.Play();
                }
                return;
            }
            else
            {
                BGM.Stop();
            }
        }

        loadFromStreamingAssets = false;

        if (loadFromStreamingAssets)
        {
            StartCoroutine(Co_PlayBGMFromStreamingAssets(p_BGMName));
        }
        else
        {
            StartCoroutine(PlayBGMRoutine(p_BGMName, forceLocal));
        }
    }

    //Play BGM
    IEnumerator PlayBGMRoutine(string p_BGMName,bool forceLocal)
    {
        if (BGM.clip != null)
            BGM.Stop();
        // A clip that is still loading is removed from ResourceMgr's cache before the next load.
        if (BGM.clip != null && BGM.clip.loadState == AudioDataLoadState.Loading)
            ResourceMgr.Instance.RemoveCaching(BGM.clip.name, typeof(AudioClip));
        AudioClip bgmClip = ResourceMgr.LoadBgm(p_BGMName,forceLocal);

        BGM.clip = bgmClip;

        if (BGM.clip == null)
        {
            // If the first load returns null, it retries up to three more times one second apart;
            // if all fail, BGM.clip stays null and nothing plays.
            for (int tryCount = 3; tryCount > 0; tryCount--)
            {
                yield return new WaitForSeconds(1.0f);
               
                bgmClip = ResourceMgr.LoadBgm(p_BGMName,forceLocal);
                
                BGM.clip = bgmClip;
                
                if (bgmClip != null)
                    break;
            }
            if (BGM.clip == null)
                yield break;
        }

        BGM.Play();
        BGM.loop = true;

        // Muted music is still started and then paused at once, so SetBGMVolume can later UnPause
        // it.
        if (BGM.mute == true)
            BGM.Pause();
    }

    IEnumerator Co_PlayBGMFromStreamingAssets(string p_BGMName)
    {
        if (BGM.clip != null)
            BGM.Stop();
        if (BGM.clip != null && BGM.clip.loadState == AudioDataLoadState.Loading)
            ResourceMgr.Instance.RemoveCaching(BGM.clip.name, typeof(AudioClip));

        string path = GFileUtility.GetStreamingAssetsPath(string.Format("Bgm/{0}.mp3", GM2Enum.BGM_TITLE_01));

        using (WWW www = new WWW(path))
        {
            yield return www;
            // On a download error the coroutine ends, leaving the previous clip stopped.
            if (string.IsNullOrEmpty(www.error))
            {
                BGM.clip = www.GetAudioClip();
                BGM.clip.name = p_BGMName;
            }
            else
                yield break;
        }

        BGM.Play();
        BGM.loop = true;

        if (BGM.mute == true)
            BGM.Pause();
    }

    //Stop BGM
    public void StopBGM()
    {
        if (BGM != null)
            BGM.Stop();
    }

    public void StopAllSound(bool p_bStop)
    {
        // This affects every source through the global AudioListener, not only those created here.
        AudioListener.pause = p_bStop;
    }

    //Volume the volume of the audio control / sound 
    public void SetVolume(float p_Volume)
    {
        //Clamp the volume(값 고정) 
        p_Volume = Mathf.Clamp01(p_Volume);
        // For example, SetVolume(1.5f) sets the listener volume to 1.
        AudioListener.volume = p_Volume;
    }

    public void StopVolume()
    {
        SetVolume(0);
    }

    public void RestoreVolume()
    {
        SetVolume(1);
    }

    //Set BGM Volume
    public void SetBGMVolume(float vol)
    {
        BGM.volume = vol;
        // A volume of 0 mutes and pauses; any other value unmutes and resumes the clip from where
        // it was paused.
        BGM.mute = vol == 0;
        if (BGM.mute == true)
            BGM.Pause();
        else
            BGM.UnPause();

    }

    public float GetBGMVolume()
    {
        return BGM.volume;
    }

    //Set Effect Sound Volume
    public void SetEffectSoundVolume(float vol)
    {
        // Pooled effect sources pick up mSoundEffectVolume only at their next Play, so sounds
        // already playing keep their old volume.
        mEffectMute = vol == 0;
        GUIEffect.volume = vol;
        for (int i = 0; i < mSound3DEffects.Count; i++)
        {
            mSound3DEffects[i].SetVolume(vol);
        }
        mSoundEffectVolume = vol;
    }

    public float GetSoundVolume()
    {
        return GUIEffect.volume;
    }

    //play item absord sound 
    public void PlayGetPlayerAssetSound(SytaVia.ItemCategory category, int amount, int beforeAmount, bool withPlaySound)
    {
        // Categories not listed leave the name empty, and nothing plays.
        string _GetPlayerAssetSoundName = string.Empty;
        switch (category)
        {
            case SytaVia.ItemCategory.Diamond:
                _GetPlayerAssetSoundName = GM2Enum.SE_UI_09_TOKEN;
                break;
            case SytaVia.ItemCategory.Gold:
                _GetPlayerAssetSoundName = GM2Enum.SE_UI_07_GOLD;
                break;
            case SytaVia.ItemCategory.EXP:
            case SytaVia.ItemCategory.Stamina:
                _GetPlayerAssetSoundName = GM2Enum.SE_UI_08_FOODGET;
                break;
        }
        if (string.IsNullOrEmpty(_GetPlayerAssetSoundName))
            return;

        PlayGetPlayerAssetSound(_GetPlayerAssetSoundName, amount, beforeAmount, withPlaySound);
    }

    public void PlayGetPlayerAssetSound(string soundName, int amount, int beforeAmount, bool withPlaySound)
    {
        // Plays only when asked, outside the battle and battle result pages, and when the amount
        // grew: beforeAmount 100 to amount 150 plays, 150 to 150 does not.
        if (!withPlaySound || M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result ||
                M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle || beforeAmount >= amount)
            return;

        PlayGUISound(soundName);
    }

    //Play GUI Sound
    public void PlayGUISound(string p_GUISoundName)
    {
        if (mEffectMute)
            return;

        if (GUIEffect.clip != null)
        {
            // Before the source gets a new clip, a previous clip that is not fully loaded is
            // removed from the cache.
            if (GUIEffect.clip.loadState == AudioDataLoadState.Unloaded || GUIEffect.clip.loadState == AudioDataLoadState.Loading || GUIEffect.clip.loadState == AudioDataLoadState.Failed)
                ResourceMgr.Instance.RemoveCaching(GUIEffect.clip.name, typeof(AudioClip));
        }

        //Load GUI Sound
        GUIEffect.clip = ResourceMgr.LoadUISoundEffect(p_GUISoundName, false);

        if (GUIEffect.clip == null)
            return;

        GUIEffect.Play();
        // UI sounds ignore the listener volume set by SetVolume.
        GUIEffect.ignoreListenerVolume = true;
    }

    public bool IsPlayGUISound()
    {
        return GUIEffect.isPlaying;
    }

    public void StopGUIEffectSound()
    {
        GUIEffect.Stop();
    }

    //Play UI SoundEffect
    public void PlayUISoundEffect(string name, float volumeScale = 1, float delay = 0f)
    {
        if (mEffectMute)
            return;

		AudioClip audioClip = ResourceMgr.LoadUISoundEffect(name);
		PlaySoundEffect(SoundGroup.UI, audioClip, volumeScale, delay);
	}

	public bool PlayMultiSoundEffect(SoundEffectInfo[] sounds, int[] outIds = null)
	{
		// Returns false only when muted or given no sounds; a sound that fails still writes -1
		// into outIds at its index, and an outIds shorter than sounds receives only the first ids.
		if(mEffectMute)
			return false;
		if(sounds == null || sounds.Length == 0)
			return false;
		for(int i=0; i<sounds.Length; ++i)
		{
			SoundEffectInfo sound = sounds[i];
			AudioClip audioClip = ResourceMgr.LoadSoundEffect(sound.Name);
			int id = PlaySoundEffect(SoundGroup.SFX, audioClip, sound.Volume, sound.Delay);
			if(outIds != null && i < outIds.Length)
				outIds[i] = id;
		}
		return true;
	}

	public int PlaySoundEffect(SoundGroup group, string name, float volumeScale = 1f, float delay = 0f)
    {
		if(mEffectMute)
			return -1;
		if(volumeScale <= 0f)
			return -1;
		AudioClip audioClip = ResourceMgr.LoadSoundEffect(name);
		return PlaySoundEffect(group, audioClip, volumeScale, delay);
	}

	public int PlaySoundEffect(SoundGroup group, AudioClip clip, float volumeScale = 1f, float delay = 0f)
    {
		if(mEffectMute)
			return -1;
		if(volumeScale <= 0f)
			return -1;
		if(clip == null)
			return -1;
		// A delayed sound takes its id now, but its pooled source is chosen only when its timer
		// runs out.
		if(delay > 0)
		{
			AddDelayedSounds(mNextSoundEffectId, group, clip, volumeScale, delay);
			return mNextSoundEffectId++;
        }
		else
		{
			SoundEffect se = mSoundEffects[mNextSoundEffectIndex];
			int id = mNextSoundEffectId;
			// Fails when the same clip already started this frame; it then returns -1 without
			// using up the id or advancing the ring.
			if(!PlaySoundEffect(se, id, group, clip, volumeScale))
				return -1;
			// Once the ring wraps, the 21st play takes slot 0 again and replaces whatever that
			// source was playing.
			mNextSoundEffectIndex = (mNextSoundEffectIndex + 1) % mSoundEffects.Length;
			return mNextSoundEffectId++;
		}
	}

	private bool PlaySoundEffect(SoundEffect se, int id, SoundGroup group, AudioClip clip, float volumeScale)
	{
		SoundQueue queue;
		if(mSoundQueues.TryGetValue(clip, out queue))
		{
			// Two starts of the same clip in one frame collapse to one.
			if(queue.LastPlayedFrame == Time.frameCount)
				return false;
			// With MaxOverlapCount 2 it passes 1, so if two copies still play, the one furthest
			// into the clip is stopped before the new copy is added, leaving two.
			queue.ValidateAudioSources(MaxOverlapCount - 1);
		}
		else
		{
			queue = new SoundQueue(clip);
			mSoundQueues[clip] = queue;
		}
		queue.Add(Time.frameCount, mTime, se);
		// Final volume is the caller's scale times the effect volume; for example 0.5 × 0.8 gives
		// 0.4.
		se.Play(id, clip, volumeScale * mSoundEffectVolume, mAudioMixerGroups[(int)group]);
		return true;
	}

	private void ClearSoundQueues()
	{
		mSoundQueues.Clear();
	}

	//Stop SoundEffect
	public void StopSound3DEffect(Transform target)
	{
		for (int idx = 0; idx < mSound3DEffects.Count; ++idx)
		{
			if(mSound3DEffects[idx] == null)
                continue;

            if (!mSound3DEffects[idx].CheckClip())
                continue;

            // Stops only players whose GetPosition equals the given transform.
            if (mSound3DEffects[idx].GetPosition() == target)
            {
                mSound3DEffects[idx].Stop();
            }
        }
	}

	//Stop All Effect Sound
	public void StopAllEffectSound()
	{
        GUIEffect.Stop();

        // Clearing mPauseIndex means a later Pause3DEffect(false) resumes nothing, and pending
        // delayed sounds are dropped.
        mPauseIndex.Clear();
        mDelayedSounds.Clear();

        for(int idx = 0; idx < mSound3DEffects.Count; ++idx)
		{
			if(mSound3DEffects[idx] == null)
                continue;

            if (!mSound3DEffects[idx].CheckClip())
                continue;

            mSound3DEffects[idx].Stop();
			mSound3DEffects[idx].ReleaseClip();
		}

		for(int i=0; i<mSoundEffects.Length; ++i)
		{
			mSoundEffects[i].Stop();
		}
	}

	public void PlaySound3DEffect(string name, Transform target, bool loop, float delay = 0.0f)
	{
        if(mEffectMute)
            return;
     
        // No busy check: the 16th call reuses slot 0.
        mSound3DEffects[mCurrentIndex].PlaySound3DEffect(name, target, loop, delay);

        mCurrentIndex++;

		if (mCurrentIndex >= mSound3DEffectSize)
		{
			mCurrentIndex = 0;
		}
    }

	public void Pause3DEffect(bool isPause)
    {
		if (isPause)
		{
            for (int i = 0; i < mSound3DEffects.Count; ++i)
            {
                if (mSound3DEffects[i] == null)
                    continue;

                if (!mSound3DEffects[i].CheckClip())
                    continue;

                if (!mSound3DEffects[i].IsPlaying())
                    continue;

                mPauseIndex.Add(i);
                mSound3DEffects[i].Pause();
            }
            return;
        }

        for (int i = 0; i < mPauseIndex.Count; ++i)
        {
            if (mSound3DEffects[mPauseIndex[i]] == null)
                continue;

            if (!mSound3DEffects[mPauseIndex[i]].CheckClip())
                continue;

            // The object is reactivated before UnPause.
            GameObjectExt.SafeSetActive(mSound3DEffects[mPauseIndex[i]], true);
            mSound3DEffects[mPauseIndex[i]].UnPause();
        }
        mPauseIndex.Clear();
	}

	
	//------------------------------------------------------------------------

	public void LoadSoundLists()
	{
		LoadAnimationSoundList();
		LoadHitSoundList();
	}

	public void LoadAnimationSoundList()
	{
		LoadSoundList("AnimationSoundList", mAnimationSounds, SoundGroup.VOICE);
	}

	/// <summary>
	/// Each row holds a name, a chance from 0 to 100, a delay, then one or more sound names; rows
	/// with an empty first column or starting with '#' are skipped.
	/// </summary>
	private void LoadSoundList(string filename, Dictionary<string, AnimationSoundInfo> soundList, SoundGroup group)
	{
		//Load movelist file
		TextAsset textAsset = ResourceMgr.Instance.LoadData<TextAsset>("Patch/SE/", filename, false, false);
        using (System.IO.StringReader reader = new System.IO.StringReader(textAsset.text))
        {
            //read the sound
            while (reader.Peek() >= 0)
            {
                string line = reader.ReadLine();

                string[] split = line.Split(',');

                if (split[0].Length == 0 || split[0][0] == '#')
                    continue;


                if (string.IsNullOrEmpty(split[3]))
                    continue;

                AnimationSoundInfo info = new AnimationSoundInfo();
         
                info.Name = split[0];
                // If parsing fails, Rate stays 0 and the row never plays.
                int.TryParse(split[1], out info.Rate);
                info.Delay = split[2].ParseFloat();
                // If the fifth column is empty, the fourth column goes in SoundName; otherwise
                // names are collected from the fourth column up to the first empty one, so
                // "Atk,50,0.1,a,b,,c" gives SoundNames [a, b].
                if (string.IsNullOrEmpty(split[4]))
                {
                    info.SoundName = split[3];
                }
                else
                {
                    info.SoundNames = new List<string>();

                    for (int i = 0; i < (split.Length - 3); i++)
                    {           
                        string soundName = split[3 + i];
        
                        if (string.IsNullOrEmpty(soundName))
                            break;

                        info.SoundNames.Add(split[3 + i]);
                    }
                }

                

                info.Group = group;

				AnimationSoundInfo si = null;
				// A repeated name is appended to the end of its chain instead of replacing it, so
				// every row for that name plays.
				if(soundList.TryGetValue(info.Name, out si))
				{
					while(si.NextInfo != null)
						si = si.NextInfo;
					si.NextInfo = info;
				}
				else
				{
					soundList[info.Name] = info;
				}
            }
		}
	}
	
	public void PlayAnimationSound(string name, Vector3 pos)
	{
		PlayAnimationSound(mAnimationSounds, name, pos);
	}

	public void PlayAnimationSound(Dictionary<string, AnimationSoundInfo> soundList, string name, Vector3 pos)
	{
        if (mEffectMute)
            return;

        if (!mAnimationSoundEnabled)
			return;
		AnimationSoundInfo info;
		if(soundList.TryGetValue(name, out info))
		{
			// Walks the whole chain, rolling each entry's chance separately.
			for(;;)
			{
				PlayAnimationSound(info, pos);
				if(info.NextInfo != null)
					info = info.NextInfo;
				else
					break;
			}
		}
	}

	private void PlayAnimationSound(AnimationSoundInfo info, Vector3 pos)
	{
        if (mEffectMute)
			return;

		// Random.Range(int, int) excludes 100, so Rate 30 plays 30% of the time, Rate 100 always
		// plays and Rate 0 never does.
		bool enabled = Random.Range(0, 100) < info.Rate;
		if(enabled != false)
		{
            string soundName = null;
			if(info.SoundNames != null)
			{
				// The upper bound is excluded, so each listed name has an equal chance.
				soundName = info.SoundNames[Random.Range(0, info.SoundNames.Count)];
			}
			else
			{
				soundName = info.SoundName;
			}
			Play3DSound(info.Group, soundName, pos, info.Delay);
		}
	}

	public void Play3DSound(SoundGroup group, string soundName, Vector3 pos, float delay = 0.0f)
	{
        if (mEffectMute)
			return;

        M2Player player = WorldMgr.Instance.PlayerInstance;
		// Without a player the distance counts as 0, and the sound plays at full scale.
		float distance = player != null ? (player.Tm.position - pos).magnitude : 0;
		if(distance <= 10.0f)
		{
			// Full volume within 5 units, then a linear fade to 0 at 10: at 7.5 units the scale is
			// 0.5; at exactly 10 it is 0, which PlaySoundEffect rejects.
			float volumeScale = distance <= 5f ? 1f : (10f - distance) / 5f;
			PlaySoundEffect(group, soundName, volumeScale, delay);
		}
	}

	public AnimationSoundInfo GetAnimationSoundInfo(string name)
		{
		AnimationSoundInfo result;
		if(mAnimationSounds.TryGetValue(name, out result))
			return result;
		return null;
	}

	public static void PreloadAnimationSound(AnimationSoundInfo info)
	{
		// Calls the loader for every referenced sound ahead of any play.
		if(!string.IsNullOrEmpty(info.SoundName))
		{
			ResourceMgr.LoadSoundEffect(info.SoundName);
				}
		if(info.SoundNames != null)
		{
			for(int i=0; i<info.SoundNames.Count; ++i)
			{
				ResourceMgr.LoadSoundEffect(info.SoundNames[i]);
					}
				}
			}

	public void LoadHitSoundList()
	{
		LoadSoundList("HitSoundList", mHitSounds, SoundGroup.SFX);
		// Only hit sounds are preloaded here; animation sounds are loaded when they first play.
		foreach(var pair in mHitSounds)
		{
			PreloadAnimationSound(pair.Value);
		}
	}

    public void PlayHitSound(string modelName, Vector3 pos)
    {
        PlayAnimationSound(mHitSounds, modelName, pos);
    }

	//------------------------------------------------------------------------
	private class SoundEffect
	{
		/// <summary>
		/// Id -1 marks a free or stopped slot; StopSoundEffect finds sounds by Id.
		/// </summary>
		public readonly AudioSource AudioSource;
		public int Id;

		public SoundEffect(AudioSource audioSource)
		{
			AudioSource = audioSource;
			Id = -1;
			}

		public void Play(int id, AudioClip clip, float volume, AudioMixerGroup mixerGroup)
        {
			AudioClip prevClip = AudioSource.clip;
			// The outgoing clip is removed from the cache if it never finished loading.
			if(prevClip != null && prevClip.loadState != AudioDataLoadState.Loaded)
				ResourceMgr.Instance.RemoveCaching(prevClip.name, typeof(AudioClip));
			Id = id;
            AudioSource.clip = clip;
			AudioSource.volume = volume;
			AudioSource.outputAudioMixerGroup = mixerGroup;
			AudioSource.Play();
			}

		public void Stop()
        {
            AudioSource.Stop();
			// Clearing the clip also makes any SoundQueue holding this slot drop it at its next
			// validation.
			AudioSource.clip = null;
			Id = -1;
			}
		}

	private class SoundQueue
	{
		/// <summary>
		/// Entries go stale when the ring gives their slot to another clip; ValidateAudioSources
		/// detects this by comparing the source's clip with Clip.
		/// </summary>
		public readonly AudioClip Clip;
		public List<SoundEffect> SoundEffects = new List<SoundEffect>();
		public int LastPlayedFrame;
		public float LastPlayedTime;

		public SoundQueue(AudioClip clip)
        {
			Clip = clip;
			LastPlayedFrame = -1;
			LastPlayedTime = -1f;
        }

		public void ValidateAudioSources(int maxOverlapCount)
        {
			SoundEffect seToStop = null;
			float longestPlayedTime = -1f;
			// Iterates backwards so that RemoveAt does not skip entries.
			for(int i=SoundEffects.Count-1; i>=0; --i )
            {
				SoundEffect se = SoundEffects[i];
				if(se.AudioSource.clip != Clip)
                {
					// Dropped without stopping, because the slot now plays another clip.
					SoundEffects.RemoveAt(i);
                }
				else if(!se.AudioSource.isPlaying)
                {
					SoundEffects.RemoveAt(i);
					se.Stop();
                }
				else
                {
					if(se.AudioSource.time > longestPlayedTime)
					{
						longestPlayedTime = se.AudioSource.time;
						seToStop = se;
					}
                }
            }
			if(SoundEffects.Count > maxOverlapCount && seToStop != null)
            {
				SoundEffects.Remove(seToStop);
				seToStop.Stop();
            }
        }

		public void Add(int frame, float time, SoundEffect se)
        {
			LastPlayedFrame = frame;
			LastPlayedTime = time;
			SoundEffects.Add(se);
        }
    }

	public class DelayedSoundInfo
	{
		public int Id;
		public SoundGroup Group;
		public AudioClip Clip;
		public float VolumeScale;
		public float Timer;
	}

    public class AnimationSoundInfo
	{
		public string Name;
		public int Rate;
		public float Delay;
		public string SoundName;
		public List<string> SoundNames;
		public SoundGroup Group;
		public AnimationSoundInfo NextInfo;
    }

	//프로세서에서 처리되는 사운드 처리
	private void ProcessDelayedSounds()
	{
		// Iterates backwards so that RemoveAt is safe; each timer drops by the frame time, so a
		// 0.3 s delay fires on the first frame where the elapsed time reaches 0.3.
		for(int i=mDelayedSounds.Count-1; i>=0; --i )
		{
			DelayedSoundInfo info = mDelayedSounds[i];
            info.Timer -= Time.deltaTime;
            if (info.Timer <= 0f)
            {
				SoundEffect se = mSoundEffects[mNextSoundEffectIndex];
				// If the same clip already started this frame, the sound is discarded rather than
				// retried; either way its entry is removed.
				if(PlaySoundEffect(se, info.Id, info.Group, info.Clip, info.VolumeScale))
					mNextSoundEffectIndex = (mNextSoundEffectIndex + 1) % mSoundEffects.Length;
				mDelayedSounds.RemoveAt(i);
			}
        }
    }

	private void AddDelayedSounds(int id, SoundGroup group, AudioClip clip, float volumeScale, float delay)
	{
		DelayedSoundInfo info = new DelayedSoundInfo
		{
			Id = id,
			Group = group,
			Clip = clip,
			VolumeScale = volumeScale,
			Timer = delay,
		};
		mDelayedSounds.Add(info);
    }

	//멈추는 기능
	public void StopSoundEffect(int id)
	{
		// Searches the pool first, then the pending delayed sounds; an id whose slot was reused by
		// a later sound is no longer found, and an unknown id does nothing.
		for(int i=0; i<mSoundEffects.Length; ++i)
		{
			SoundEffect se = mSoundEffects[i];
			if(se.Id == id)
			{
				se.Stop();
				return;
			}
		}
		for(int i=0; i<mDelayedSounds.Count; ++i )
		{
			DelayedSoundInfo info = mDelayedSounds[i];
			if(info.Id == id)
			{
				mDelayedSounds.RemoveAt(i);
				return;
			}
        }
	}
}
