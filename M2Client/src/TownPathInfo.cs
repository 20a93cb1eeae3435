/*
 * Wraps one spawn point as a town path that only one character can hold at a time. Position,
 * rotation, animation type and stay time come from the point data. Activate claims the path and
 * Deactivate releases it.
 */
using M2Client;
using UnityEngine;

public class TownPathInfo
{
    const float MIN_HEIGHT_ON_TERRAIN = 0.01f;

    SpawnPointData   mPointData;
    M2CharacterBase mPathOwner; // 해당 애님포인트를 사용중인 캐릭터나 유닛

    public TownPathInfo(SpawnPointData pathPointData)
    {
        PathId = pathPointData.Index;
        IsMainPath = pathPointData.TownMainPath;
        mPointData = pathPointData;
        mPathOwner = null;
    }

    public int PathId { get; private set; }
    public bool IsMainPath { get; private set; }

    public Vector3 GetPosition()
    {
        return SpawnDataUtil.GetPosition(mPointData, MIN_HEIGHT_ON_TERRAIN);
    }

    public Quaternion GetDirection()
    {
        return SpawnDataUtil.GetDirection(mPointData);
    }

    public TownAnimType GetAnimType()
    {
        return mPointData.TownAnimType;
    }

    public float GetStayTime()
    {
        // The stay time is the point's ResourceInterval value.
        return mPointData.ResourceInterval;
    }

    public bool IsAvailablePath()
    {
        return mPathOwner == null;
    }

    /// <summary>
    /// The current owner can activate again and gets true; a different character gets false and the
    /// owner stays unchanged.
    /// </summary>
    public bool Activate(M2CharacterBase character)
    {
        if ( mPathOwner != null && mPathOwner != character )
        {
            return false;
        }

        mPathOwner = character;

        return true;
    }

    public void Deactivate(M2CharacterBase character)
    {
        // Release by any character other than the owner is ignored.
        if (mPathOwner == character)
            mPathOwner = null;
    }
}
