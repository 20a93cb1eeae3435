/*
 * Plays a named sound effect as fully 3D audio that follows a target transform. PlaySound3DEffect
 * loads the clip, activates the object, snaps it to the target and starts playback, optionally
 * after a delay. Update then copies the target's position every frame, and deactivates the object
 * once the target is null or destroyed, playback has ended, or the clip was released. The other
 * public methods forward volume, stop and pause control to the AudioSource and do nothing when it
 * is missing.
 */
using UnityEngine;

public class M2Sound3DEffect : MonoBehaviour
{    
    private AudioSource mSound3DEffect;
    private AudioClip mPlayAudioClip;
    private Transform mPosition;

    private void Awake()
    {
        mSound3DEffect = gameObject.SafeGetComponent<AudioSource>();
        // A spatial blend of 1 makes the source fully 3D, so its loudness and panning depend on
        // its distance from the listener.
        mSound3DEffect.spatialBlend = 1.0f;
    }

    private void Update()
    {
        // Deactivating the object also stops Update from running. The object stays idle until the
        // next PlaySound3DEffect reactivates it, and ReleaseClip clearing mPlayAudioClip ends
        // tracking on the next frame.
        if (mPosition == null || !mSound3DEffect.isPlaying || mPlayAudioClip == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.transform.SetPosition(mPosition);            
    }

    public Transform GetPosition()
    {
        return mPosition;
    }
  
    public bool CheckClip()
    {
        return (mSound3DEffect != null && mSound3DEffect.clip != null);        
    }

    public void SetVolume(float vol)
    {
        if (mSound3DEffect != null)
        {
            mSound3DEffect.volume = vol;            
        }
    }

    public void Stop()
    {
        if (mSound3DEffect != null)
        {
            mSound3DEffect.Stop();            
        }
    }

    public void Pause()
    {
        if (mSound3DEffect != null)
        {
            mSound3DEffect.Pause();            
        }
    }

    public void UnPause()
    {
        if (mSound3DEffect != null)
        {
            mSound3DEffect.UnPause();            
        }
    }

    public bool IsPlaying()
    {
        return (mSound3DEffect != null && mSound3DEffect.isPlaying);        
    }

    public void ReleaseClip()
    {
        mPlayAudioClip = null;

        if (mSound3DEffect != null)
        {
            mSound3DEffect.clip = null;         
        }
    }

    /// <summary>
    /// A null clip or target returns before activation, leaving the object's active state and any
    /// current playback untouched.
    /// </summary>
    public void PlaySound3DEffect(string name, Transform target, bool loop = false, float delay = 0.0f)
    {
        AudioClip clip = ResourceMgr.LoadSoundEffect(name);         
        if (clip == null || target == null)
        {
            return;
        }
        mPlayAudioClip = clip;

        // The object is activated before Stop and Play are called, because an AudioSource on an
        // inactive GameObject cannot play.
        gameObject.SetActive(true);

        if (mSound3DEffect.isPlaying)
        {
            mSound3DEffect.Stop();
        }
       
        mPosition = target;
        // The position is set here as well as in Update, so the sound starts at the target instead
        // of where the object was last left.
        gameObject.transform.SetPosition(mPosition);

        mSound3DEffect.clip = mPlayAudioClip;
        mSound3DEffect.loop = loop;

        // A delay of zero or less plays at once; a positive delay is taken as seconds, so 0.5
        // starts playback half a second later.
        if (delay <= 0.0f)
        {
            mSound3DEffect.Play();
        }
        else
        {
            mSound3DEffect.PlayDelayed(delay);
        }        
    }


}
