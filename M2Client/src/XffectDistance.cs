/*
 * Plays an Xffect effect when the player, or a camera if UseCameraDistance is set, comes within
 * Distance, and fades it out once the target is beyond FadeDistance, using a state machine driven
 * from Update. When the object is disabled, unless SetForceDisable was called, it queues its own
 * reactivation with the effect paused and the state back at CheckDistance, so it can trigger
 * again.
 */
using UnityEngine;
using Xft;

[DisallowMultipleComponent]
public class XffectDistance : MonoBehaviour
{
    public float Distance = 10;
    public float FadeDistance = 11;
    public float FadeDuration = 1;
    public bool UseCameraDistance;

    XffectComponent mXffect;

    State mState;
    enum State
    {
        CheckDistance,
        Playing,
        Fading,
        ForceDisable,
    }

    void Awake()
    {
        mXffect = GetComponent<XffectComponent>();
        InitXffect();
    }

    void InitXffect()
    {
        if (mXffect == null)
        {
            return;
        }
        mXffect.enabled = true;
        mXffect.AutoDestroy = false;
        mXffect.FrustumCulling = false;
        mXffect.EditView = false;
        mXffect.UpdateWhenOffScreen = true;
        if (enabled)
        {
            // 允许暂停
            mXffect.Paused = true;
        }
        else
        {
            // 取消暂停
            mXffect.Paused = false;
        }
    }

    void OnValidate()
    {
        InitXffect();
        // Keeps the fade radius at least as large as the start radius, so the effect cannot fade
        // while the target is still inside the start area.
        if (FadeDistance < Distance)
        {
            FadeDistance = Distance;
        }
    }

    void Update()
    {
        // Fading and ForceDisable do nothing each frame; only OnEnable or Activate returns the
        // state to CheckDistance.
        switch (mState)
        {
            case State.CheckDistance:
                if (IsInArea(Distance))
                {
                    Play();
                }
                break;
            case State.Playing:
                if (!IsInArea(FadeDistance))
                {
                    Fade();
                }
                break;
            case State.Fading:
                break;
        }
    }

    bool IsInArea(float distance)
    {
        // 可能有副本隐藏，会导致控制台检测不到
        WorldMgr world = WorldMgr.Instance;
        if(world == null)
        {
            return false;
        }

        // 获取比较对象，摄像机或玩家
        Transform tmCompare = null;
        if (UseCameraDistance)
        {
            // If the world camera is missing or inactive, the first non-null camera on layer 0 is
            // used instead. If none is found, the target counts as out of range.
            Camera cam = world.WorldCamera.Cam;
            if (cam == null || !cam.isActiveAndEnabled)
            {
                Camera[] camArr = CameraUtil.GetAllCamera();
                foreach (Camera tempCam in camArr)
                {
                    if (tempCam == null)
                    {
                        continue;
                    }
                    if (tempCam.gameObject.layer == 0)
                    {
                        cam = tempCam;
                        break;
                    }
                }
                if (cam == null)
                {
                    return false;
                }
            }
            tmCompare = cam.transform;
        }
        else
        {
            M2Player player = world.PlayerInstance;
            // 有可能没有初始化角色，这里判断一下
            if (player == null)
            {
                return false;
            }
            tmCompare = player.Tm;
        }

        // Squared lengths are compared to avoid a square root. With Distance 10, a target 9 units
        // away gives 81 < 100 and counts as inside.
        float dis2 = (tmCompare.position - this.transform.position).sqrMagnitude;
        return dis2 < distance * distance;
    }

    void Play()
    {
        // 任务的目标会自己初始化，不能在初始化时就播放
        if (mXffect == null)
        {
            return;
        }
        mXffect.Paused = false;
        mXffect.Active();
        mState = State.Playing;
    }

    void Fade()
    {
        if (mXffect == null)
        {
            return;
        }
        // The state moves to Fading at once, so Update stops checking distance until the object is
        // enabled again.
        mXffect.StopSmoothly(FadeDuration);
        mState = State.Fading;
    }

    // 下面的两个句接口必须保留，因为特效会默认自身Activate或Deactivate来播放或停止动画
    // 下次进入时可达需要重新播放
    void OnEnable()
    {
        mState = State.CheckDistance;
    }

    public void SetForceDisable()
    {
        mState = State.ForceDisable;
        // Drops any reactivation already queued by OnDisable.
        CancelInvoke();
    }

    void OnDisable()
    {
        // 如果强制不可用，就不需要在下次进入时激活
        if (mState != State.ForceDisable)
        {
            // The reactivation is queued rather than done inside the disable callback.
            Invoke("Activate", 0);
        }
    }

    void Activate()
    {
        // 任务的目标会自己初始化，不能在初始化时就播放，所以先不激活
        if (mXffect == null)
        {
            return;
        }
        mXffect.Paused = true;
        // 禁用再启用，这样不会重复运行序列帧
        gameObject.SetActive(true);
        mState = State.CheckDistance;
    }
}
