/*
 * Plays one randomly chosen entry from Sounds through the sound manager, on the first Start and on
 * every later enable, and can preload all of them.
 */
using UnityEngine;
using System;

public class SoundEffect : MonoBehaviour, ISound
{
    public float Delay = 0f;
    public string[] Sounds;
    public float Volume = 1f;

    /// <summary>
    /// OnEnable runs before Start on first activation, so this flag keeps the first activation from
    /// playing twice.
    /// </summary>
    private bool mStarted;

    private void OnEnable()
    {
        if(mStarted)
            Play();
    }

    private void Start()
    {
        Play();
        mStarted = true;
    }

    public void Play()
    {
        if(SoundMgr.Instance == null) return;

        if (Sounds != null && Sounds.Length > 0)
        {
            int index = UnityEngine.Random.Range(0, Sounds.Length);
            if (Sounds[index] != null)
            {
                SoundMgr.Instance.PlaySoundEffect(SoundGroup.SFX, Sounds[index], Volume, Delay);
            }
        }
    }

    public void PreloadSound()
    {
        if (Sounds != null)
        {
            for (int i = 0; i < Sounds.Length; ++i)
            {
                ResourceMgr.LoadSoundEffect(Sounds[i]);
            }
        }
    }
}
