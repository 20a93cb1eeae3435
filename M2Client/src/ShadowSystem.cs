/*
 * Holds the game-wide shadow quality, applies it to every registered ShadowComponent, and hands
 * shadow receivers to the FastShadowReceiver projector manager. Components register through static
 * methods. Before an instance exists, those calls are queued in static lists, which OnEnable
 * drains and then drops. Changing the quality, whether directly or after most scene loads, pushes
 * it to each shadow and clears the shadow render texture pool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ShadowSystem : MonoBehaviour
{
    private static ShadowSystem mInstance;
    public static ShadowSystem Instance { get { return mInstance; } }

    //=============================================================
    
    #region Quality Settings

    private ShadowQuality mQuality;
    public ShadowQuality Quality
    {
        get { return mQuality; }
        set
        {
            // The setter skips equal values, but SetQuality itself always reapplies, which the
            // scene-load handler relies on.
            if (mQuality == value) return;
            SetQuality(value);
        }
    }

    [SerializeField]
    private ShadowQuality ShadowQuality;
    #endregion
    //=============================================================
    #region Entries

    private static List<ShadowComponent> mShadowsStatic;
    private static List<ShadowReceiverHolder> mReceiversStatic;

    private List<ShadowComponent> mShadows = new List<ShadowComponent>();
    #endregion
    //=============================================================
    #region Unity Events
    private void Awake()
    {
        // From this point, static add and remove calls go to this instance, even while it is
        // disabled.
        mInstance = this;
    }

    private void OnEnable()
    {
        // 대기 중이던 엔트리 등록
        if (mShadowsStatic != null)
        {
            for (int i = 0; i < mShadowsStatic.Count; ++i)
            {
                AddShadow(mShadowsStatic[i]);
            }
            // Nulling the list makes later static adds go straight to the instance. Pending
            // removals made before the instance existed are taken out of this list beforehand.
            mShadowsStatic = null;
        }
        if (mReceiversStatic != null)
        {
            for (int i = 0; i < mReceiversStatic.Count; ++i)
            {
                AddReceiver(mReceiversStatic[i]);
            }
            mReceiversStatic = null;
        }
        // Subscribed on every enable and removed in OnDisable, so only one handler is attached at
        // a time.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnDestroy()
    {
        if (mInstance == this) mInstance = null;
    }
    #endregion
    //=============================================================
    #region Public Members - Entry

    /// <summary>
    /// SymtemReady 상태에 관계 없이 엔트리를 등록합니다.
    /// </summary>
    public static void AddShadowStatic(ShadowComponent shadow)
    {
        if (Instance != null)
        {
            Instance.AddShadow(shadow);
        }
        else
        {
            if (mShadowsStatic == null)
            {
                mShadowsStatic = new List<ShadowComponent>();
            }
            mShadowsStatic.Add(shadow);
        }
    }
    public static void RemoveShadowStatic(ShadowComponent shadow)
    {
        if (Instance != null)
        {
            Instance.RemoveShadow(shadow);
        }
        else if (mShadowsStatic != null)
        {
            mShadowsStatic.Remove(shadow);
        }
    }

    /// <summary>
    /// SymtemReady 상태에 관계 없이 엔트리를 등록합니다.
    /// </summary>
    public static void AddReceiverStatic(ShadowReceiverHolder receiver)
    {
        if (Instance != null)
        {
            Instance.AddReceiver(receiver);
        }
        else
        {
            if (mReceiversStatic == null)
            {
                mReceiversStatic = new List<ShadowReceiverHolder>();
            }
            mReceiversStatic.Add(receiver);
        }
    }
    public static void RemoveReceiverStatic(ShadowReceiverHolder receiver)
    {
        if (Instance != null)
        {
            Instance.RemoveReceiver(receiver);
        }
        else if (mReceiversStatic != null)
        {
            mReceiversStatic.Remove(receiver);
        }
    }

    public void AddShadow(ShadowComponent shadow)
    {
        // A new shadow takes the current quality at once. The list is not checked for duplicates.
        shadow.SetQuality(mQuality);
        mShadows.Add(shadow);
    }
    public void RemoveShadow(ShadowComponent shadow)
    {
        mShadows.Remove(shadow);
    }

    public void AddReceiver(ShadowReceiverHolder receiver)
    {
        // A holder whose hierarchy has no receiver is ignored.
        if (receiver != null && receiver.Receiver != null)
        {
            // 알아서 S/C 관리하겠다. =_=
            receiver.Receiver.manualUpdate = true;
            FastShadowReceiver.ProjectorManager.Instance.AddReceiver(receiver.Receiver);
        }
    }

    public void RemoveReceiver(ShadowReceiverHolder receiver)
    {
        // Unlike AddReceiver, this does nothing when there is no projector manager instance.
        if (receiver != null && receiver.Receiver != null && FastShadowReceiver.ProjectorManager.Instance != null)
        {
            FastShadowReceiver.ProjectorManager.Instance.RemoveReceiver(receiver.Receiver);
        }
    }

    #endregion
    //=============================================================
    #region Scene Event Handlers

    private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        // Scenes named Main, or starting with UI, leave the shadows as they are. Any other loaded
        // scene reapplies the quality to the registered shadows and clears the texture pool.
        var loadFromDataPool = scene.name == "Main" || scene.name.StartsWith("UI");
        if (!loadFromDataPool)
        {
            SetQuality(mQuality);
        }
    }
    #endregion
    //=============================================================
    #region Implements

    public void SetQuality(ShadowQuality quality)
    {
        mQuality = quality;
        RefreshAllShadowQuality();
        // Runs after every shadow has been given the new quality.
        DynamicShadowProjector.RenderTexturePool.Clear();
    }

    #endregion

    #region Devles

    /// <summary>
    /// Only steps the field; nothing is reapplied until SetQuality or ChangeToQuality runs.
    /// </summary>
    public void AddQuality()
    {
        mQuality = mQuality + 1;
    }

    public void SubQuality()
    {
        mQuality = mQuality - 1;
    }

    public void ChangeToQuality()
    {
        // Pulls the one-step overshoots back into range: MAX becomes HIGH, and one below VERYLOW
        // becomes VERYLOW. Then it applies the result.
        if (mQuality == ShadowQuality.MAX)
            mQuality = ShadowQuality.HIGH;
        else if (mQuality == ShadowQuality.VERYLOW - 1)
            mQuality = ShadowQuality.VERYLOW;


        SetQuality(mQuality);
    }


    #endregion
    //=============================================================
    #region Privates
    private void RefreshAllShadowQuality()
    {
        for (int i = 0; i < mShadows.Count; ++i)
        {
            mShadows[i].SetQuality(mQuality);
        }
    }
    #endregion
}
