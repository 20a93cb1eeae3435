/*
 * Scene object paired with a boss point UI element. InitComponent makes it visible and spawns the
 * UI, the public methods forward to that UI when it exists, and OnDespawn hands it back through
 * UIMgr.DespawnUIObject.
 */
using UnityEngine;
using SytaVia;

/// <summary>
/// 보스 포인트 오브젝트
/// </summary>
public class M2BossPoint : M2Object
{
    UIBossPoint mBossPoint;

    public override M2ObjectType Type
    {
        get { return M2ObjectType.BossPoint; }
    }

    public override void InitComponent ()
    {
        base.InitComponent ();
        SetVisible (true);

        // 보스 포인트 UI 생성
        UIMgr.Instance.SpawnBossPointUI (ref mBossPoint, this);    
    }

    public UIEventListener GetIconListener ()
    {
        // Each accessor here tolerates a missing UI by returning null or doing nothing, e.g.
        // before InitComponent has spawned it.
        if (mBossPoint == null)
            return null;
        return mBossPoint.IconListener;
    }

    public void ShowIcon (bool show)
    {
        if (mBossPoint == null)
            return;   
        mBossPoint.ShowBossIcon (show);
    }

    public void SetPointIndex (int index)
    {
        if (mBossPoint == null)
            return;
        mBossPoint.Index = index;
    }

    public override void OnDespawn ()
    {
        base.OnDespawn ();
        UIMgr.DespawnUIObject (ref mBossPoint);
    }

    public void Change3DPanel (UI3DPanelType panelType)
    {
        if (mBossPoint == null)
            return;
        GameObject panel = UIMgr.Instance.GetPanel (panelType);
        // Reparents the UI under the chosen 3D panel.
        mBossPoint.transform.parent = panel.transform;
    }
    public override void SetVisible (bool visible)
    {
        // Visibility is applied to both the UI element and this object's own GameObject.
        base.SetVisible (visible);
        if (mBossPoint != null)
        {
            mBossPoint.SafeSetActive (visible);
        }
        gameObject.SafeSetActive (visible);
    }
}
