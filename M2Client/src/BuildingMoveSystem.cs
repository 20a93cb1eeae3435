/*
 * Moves the object's local position back and forth between two corners of a box placed around a
 * start position, with an optional steady spin, and lets equal setups be compared and rebuilt.
 * Each frame, Update advances a timer, builds the box from mStartPosition plus the Min/Max
 * offsets, and places the object on a cosine curve, so it starts at the max corner and comes back
 * after SecondTime seconds. Awake sets the start position to zero, so SetStartPosition decides
 * where the box lies. Enabling the component resets the timer, so motion restarts from the max
 * corner.
 */
using UnityEngine;

public class BuildingMoveSystem : MonoBehaviour, ICombinableComponent
{
    public bool     IsMove;                 // 움직이는지.
    public float MinX;                 // 좌표들.
    public float MaxX;
    public float MinY;
    public float MaxY;
    public float MinZ;
    public float MaxZ;
    public float     SecondTime;             // 시간.
    public Vector3 RotationSpeed;

    bool    mIsBuilding;
    bool    mIsTestScene;
    Vector3 mStartPosition;                 // 시작 지점.
    float   mTime;                          // 시간.

    Vector3 mFirstPos;
    Vector3 mLastPos;
    Vector3 mDiff;
    Vector3 mCenter;
    float   mValue;
    Transform mTm;

    void Awake()
    {
        mTm = gameObject.transform;
        mStartPosition = Vector3.zero;
        mIsBuilding    = false;
    }

    void Enable()
    {
        mTime = 0;
    }

    void OnEnable()
    {
        Enable();
    }

    public void SetStartPosition(Vector3 localposition)
    {
        mStartPosition = localposition;
    }

    void Update()
    {
        if (!IsMove) return;
        if (!gameObject.activeSelf) return;
        // Only objects flagged through SetIsBuilding pause during a cutscene; the timer does not
        // advance while paused, so motion resumes where it stopped.
        if (!mIsTestScene && mIsBuilding && CutSceneMgr.Instance.IsShowCutScene) return;
        // Stops for zero or negative periods, which also keeps the 1 / SecondTime below from
        // dividing by zero.
        if (SecondTime <= 0) return;

        mTime += Time.deltaTime;

        mFirstPos =  mStartPosition + new Vector3(MinX, MinY, MinZ);
        mLastPos  =  mStartPosition + new Vector3(MaxX, MaxY, MaxZ);
        // Half the box extent and its midpoint: MinX -1 and MaxX 3 give a half extent of 2 and a
        // centre at start + 1.
        mDiff     = (mLastPos - mFirstPos) * 0.5f;
        mCenter   = (mDiff + mFirstPos);
        // One full cosine cycle every SecondTime seconds: with SecondTime 4, mTime 0 gives 1 (max
        // corner), mTime 1 gives 0 (centre), mTime 2 gives -1 (min corner).
        mValue    = Mathf.Cos(mTime * Mathf.PI * 2f * (1f / SecondTime));
        mTm.localPosition = (mDiff * mValue) + (mCenter);
        // Rotation adds to the current angles, so RotationSpeed acts as degrees per second on each
        // axis.
        if ( VectorUtil.IsZero(RotationSpeed) == false )
        {
            Vector3 euler = mTm.localRotation.eulerAngles;
            {
				Vector3 amountRot = RotationSpeed * Time.deltaTime;
                mTm.localRotation = Quaternion.Euler(euler + amountRot);
            }
        }
    }

    public void SetIsBuilding(bool isBuilding)
    {
        mIsBuilding = isBuilding;
    }


    //ICombinableComponent 구현
    public void RestoreComponent(GameObject go)
    {
        // Copies only the public settings onto a new component; start position, building flag and
        // timer start fresh on the copy.
        var ct = go.AddComponent<BuildingMoveSystem>();
        ct.IsMove = this.IsMove;
        ct.MinX = this.MinX;
        ct.MaxX = this.MaxX;
        ct.MinY = this.MinY;
        ct.MaxY = this.MaxY;
        ct.MinZ = this.MinZ;
        ct.MaxZ = this.MaxZ;
        ct.SecondTime = this.SecondTime;
        ct.RotationSpeed = this.RotationSpeed;
    }

    public int GetComponentHashCode()
    {
        // Every hashed field is also compared in ComponentEquals, so components that compare equal
        // give equal hashes.
        return IsMove.GetHashCode()
            ^ MinX.GetHashCode()            << 4
            ^ MaxX.GetHashCode()            << 4
            ^ MinY.GetHashCode()            << 8
            ^ MaxY.GetHashCode()            << 8
            ^ MinZ.GetHashCode()            << 12
            ^ MaxY.GetHashCode()            << 12
            ^ SecondTime.GetHashCode()      << 16
            ^ RotationSpeed.GetHashCode()   << 20;
    }

    public bool ComponentEquals(ICombinableComponent rhs)
    {
        // Any other component type is unequal; floats and the vector are compared exactly.
        var component = rhs as BuildingMoveSystem;
        if (component == null) return false;

        return IsMove.Equals(component.IsMove) &&
            MinX.Equals(component.MinX) &&
            MaxX.Equals(component.MaxX) &&
            MinY.Equals(component.MinY) &&
            MaxY.Equals(component.MaxY) &&
            MinZ.Equals(component.MinZ) &&
            MaxZ.Equals(component.MaxZ) &&
            SecondTime.Equals(component.SecondTime) &&
            RotationSpeed.Equals(component.RotationSpeed);
    }
}
