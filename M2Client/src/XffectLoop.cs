/*
 * Repeats an Xffect effect near the player. Once the player is within Distance, it waits Delay
 * seconds and plays the effect. After the object is disabled, it reactivates after a random
 * interval between IntervalMin and IntervalMax and checks the distance again. The effect is kept
 * paused between plays and set not to destroy itself, so the same instance is reused.
 */
using UnityEngine;
using Xft;

[DisallowMultipleComponent]
public class XffectLoop : MonoBehaviour
{
    public float Distance = 12;
    public float IntervalMin = 5;
    public float IntervalMax = 10;
    public float Delay = 0;

    XffectComponent mXffect;

    State mState;
    enum State
    {
        CheckDistance,
        Waiting,
        Playing,
    }
    
    float mTimer;

    void Awake()
    {
        mXffect = GetComponent<XffectComponent>();
        if(mXffect != null)
        {
            mXffect.AutoDestroy = false;
            mXffect.FrustumCulling = false;
            mXffect.EditView = false;
            mXffect.UpdateWhenOffScreen = true;
            mXffect.Paused = true;
        }
    }

    void Update()
    {
        switch (mState)
        {
            case State.CheckDistance:
                if (IsInArea())
                {
                    WaitAndPlay();
                }
                break;
            case State.Waiting:
                // The timer counts down by frame time, and play starts on the first frame it
                // reaches zero or below.
                Waiting();
                if(!IsWaiting())
                {
                    Play();
                }
                break;
            case State.Playing:
                // Playing lasts until the object is disabled; only Activate returns the state to
                // CheckDistance.
                break;
        }
    }

    bool IsInArea()
    {
        // 可能有副本隐藏，会导致控制台检测不到
        WorldMgr world = WorldMgr.Instance;
        if(world == null)
        {
            return false;
        }

        M2Player player = world.PlayerInstance;
        // 有可能没有初始化角色，这里判断一下
        if (player == null)
        {
            return false;
        }

        // Squared lengths avoid a square root. With Distance 12, a player 11 units away gives 121
        // < 144 and counts as inside.
        float dis2 = (player.Tm.position - this.transform.position).sqrMagnitude;
        return dis2 < Distance * Distance;
    }

    void WaitAndPlay()
    {
        // A zero or negative Delay plays in the same frame the player enters range.
        if(Delay > 0)
        {
            mState = State.Waiting;
            mTimer = Delay;
        }
        else
        {
            Play();
        }
    }

    void Waiting()
    {
        mTimer -= Time.deltaTime;
    }

    bool IsWaiting()
    {
        return mTimer > 0;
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

    void OnDisable()
    {
        if(mXffect == null)
        {
            return;
        }
        // The float form of Random.Range includes both ends, so with 5 and 10 the next activation
        // comes 5 to 10 seconds after the disable.
        float time = Random.Range(IntervalMin, IntervalMax);
        Invoke("Activate", time);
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
