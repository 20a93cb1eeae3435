/*
 * Plays a configured UI sound when one chosen trigger fires on the same GameObject: enable,
 * disable, hover in or out, press, release or click. Awake caches any sibling UIButton and
 * UIEventListener so that mCanPlay can block playback while this component or the button is
 * disabled. Hover and press share the mIsOver flag, which drops a repeated notification of the
 * same state. Every path ends in Play, which hands AudioFileName to SoundMgr; GetUIEffectSound is
 * a separate static loader for clips under a fixed resource folder.
 */
using UnityEngine;
using System.Text;

public class M2UISound : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        Custom,
        OnEnable,
        OnDisable,
    }

    /// <summary>
    /// Prefix joined to a file name in GetUIEffectSound to form the Resources.Load path.
    /// </summary>
    private static string mBasePath = "Patch/SE/";
    public string AudioFileName;
    [Range(0f, 1f)]
    public float Volume = 1f;
    [Range(0f, 2f)]
    public float Pitch = 1f;

    public Trigger PlayTrigger;
    public bool PlaySoundEffect;

    /// <summary>
    /// One buffer is shared by every call to GetUIEffectSound, so each call empties it before
    /// building a new path.
    /// </summary>
    private static StringBuilder mAudioFileFullName = new StringBuilder(100);

    private bool mIsOver;
    private UIButton mButton;
    private UIEventListener mListener;

    /// <summary>
    /// True only while this component is enabled and there is either no UIButton or that button
    /// reports isEnabled.
    /// </summary>
    private bool mCanPlay
    {
        get
        {
            if (!enabled)
                return false;

            return mButton == null || mButton.isEnabled;
        }
    }

    private void Awake()
    {
        mButton = GetComponent<UIButton>();
        mListener = GetComponent<UIEventListener>();
    }

    private void OnEnable()
    {
        if (PlayTrigger == Trigger.OnEnable)
            Play();
    }

    private void OnDisable()
    {
        if (PlayTrigger == Trigger.OnDisable)
            Play();
    }

    private void OnHover(bool isOver)
    {
        if (PlayTrigger == Trigger.OnMouseOver)
        {
            // Only the OnMouseOver trigger tracks state, so a second OnHover(true) with no false
            // in between plays nothing; an OnMouseOut trigger plays on every false.
            if (mIsOver == isOver)
                return;

            mIsOver = isOver;
        }

        if (mCanPlay)
        {
            if ((isOver && PlayTrigger == Trigger.OnMouseOver) ||
                (!isOver && PlayTrigger == Trigger.OnMouseOut))
            {
                Play();
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        if (PlayTrigger == Trigger.OnPress)
        {
            // mIsOver doubles as the pressed state for the OnPress trigger; a repeated press
            // without a release is ignored.
            if (mIsOver == isPressed)
                return;

            mIsOver = isPressed;
        }

        if (mCanPlay)
        {
            if ((isPressed && PlayTrigger == Trigger.OnPress) ||
                (!isPressed && PlayTrigger == Trigger.OnRelease))
            {
                Play();
            }
        }
    }

    /// <summary>
    /// If a UIEventListener is attached, the click sound plays only when that listener has an
    /// onClick handler assigned.
    /// </summary>
    private void OnClick()
    {
        if (mCanPlay && PlayTrigger == Trigger.OnClick && 
            (mListener == null || mListener.onClick != null))
            Play();
    }

    /// <summary>
    /// A deselect is always passed on as a hover-out, but a select counts as a hover-in only under
    /// the controller scheme.
    /// </summary>
    private void OnSelect(bool isSelected)
    {
        if (mCanPlay && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
            OnHover(isSelected);
    }

    public static AudioClip GetUIEffectSound(string fileName)
    {
        // Example: fileName "Click" becomes the path "Patch/SE/Click"; the as-cast returns null if
        // no AudioClip loads.
        mAudioFileFullName.Remove(0, mAudioFileFullName.Length);
        mAudioFileFullName.AppendFormat("{0}{1}", mBasePath, fileName);

        return Resources.Load(mAudioFileFullName.ToString(), typeof(AudioClip)) as AudioClip;
    }

    public void Play()
    {
		// With no SoundMgr instance the call does nothing; PlaySoundEffect chooses the effect
		// path, which takes Volume, or the plain GUI sound path.
		if( SoundMgr.Instance == null )
			return;

        if (PlaySoundEffect)
            SoundMgr.Instance.PlayUISoundEffect(AudioFileName, Volume, 0f);
        else
            SoundMgr.Instance.PlayGUISound(AudioFileName);
    }
}
