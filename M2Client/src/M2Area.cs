/*
 * Trigger zone for the local player. Each frame while AI is enabled, it checks the player's
 * squared distance. Inside range, it asks LevelController whether to start its named trigger
 * through the game's TriggerSystem.
 */
using UnityEngine;
using SytaVia;
using M2;

/// <summary>
/// 스톱트리거 발동을 위한 "Area" 구역 오브젝트
/// </summary>
public class M2Area : M2Object
{
    public override M2ObjectType Type
    {
        get { return M2ObjectType.Area; }
    }

    public M2Int AreaIndex
    {
        // 진입한 구역 인덱스
        get; protected set;
    }
    protected float   mRangeSq;
    protected string  mTriggerName;

    public bool InitArea (Vector3 position, int areaIndex, float range, string triggerName)
    {
        Tm.position = position;
        AreaIndex   = areaIndex;
        // Stored squared so Update can compare against sqrMagnitude without a square root; e.g. a
        // range of 5 gives 25.
        mRangeSq    = range * range;
        mTriggerName= triggerName;

        return true;
    }

    public override void OnDespawn ()
    {
        base.OnDespawn ();
    }

    void Update ()
    {
        if (!LevelController.Instance.EnableAI) return;    // AI 를 꺼 둔 경우는 업데이트 할 필요가 없음

        float sqrMag = (M2.Player.Instance.Tm.position - Tm.position).sqrMagnitude;
        // Called on every frame the player stays inside, not just the first;
        // LevelController.OnEnterArea decides whether the trigger actually starts.
        if (sqrMag < mRangeSq)
        {
            OnEnterRange();
        }
    }

    protected override void OnDestroy ()
    {
        base.OnDestroy ();
        OnDespawn ();
    }

    protected virtual void OnEnterRange ()
    {
        if (LevelController.Instance.OnEnterArea (this))
        {
            GameManager.Instance.TriggerSystem.StartTrigger (mTriggerName);
        }
    }
}
