/*
 * Places a start point on the map that owns a spawned UI marker. Init makes it visible, stores its
 * index, then spawns the marker and wires its click handler; OnDespawn returns the marker.
 * Selection and listener toggles are forwarded to the marker only if it exists, and SetVisible
 * switches both the marker and this object.
 */
using UnityEngine;

public class M2StartPoint : M2Object
{
    private UIStartPoint mStartPoint;
    public int PointIndex { get; private set; }

    public override M2ObjectType Type { get { return M2ObjectType.StartPoint; } }

    public void Init(int index, UIEventListener.VoidDelegate onClickAction)
    {
        // SetVisible runs before the marker is spawned, so at this point it only activates this
        // object.
        SetVisible(true);
        PointIndex = index;

        UIMgr.Instance.SpawnStartPointUI(ref mStartPoint, this);
        mStartPoint.SetListener(onClickAction);
    }

    public UIEventListener GetListener()
    {
        // This reads the marker directly, so it must only be called after Init has spawned it.
        return mStartPoint.IconListener;
    }

	public void UseListener() 
	{
		if (mStartPoint != null)
			mStartPoint.UseListener ();
	}

	public void NonUseListener() 
	{
		if (mStartPoint != null)
			mStartPoint.NonUseListener ();
	}

    public override void OnDespawn()
    {
        base.OnDespawn();
        UIMgr.DespawnUIObject(ref mStartPoint);
    }

    public void Select()
    {
        if (mStartPoint != null)
            mStartPoint.Select();
    }

    public void Deselect()
    {
        if (mStartPoint != null)
            mStartPoint.Deselect();
    }

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (mStartPoint != null)
            mStartPoint.SafeSetActive(visible);

        gameObject.SafeSetActive(visible);
    }
}
