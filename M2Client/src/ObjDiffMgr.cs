/*
 * Holds before-and-after snapshots of game objects so a change can be reported later. ObjDiffMgr
 * is a lazily created singleton that keeps at most one ObjDiffData per ObjDiffType.
 * ClassCombatDiffData stores a class's combat power when it is created and compares it with the
 * class's current power each time its value is read. NotifyMgr fills the CLASS_COMBAT slot and
 * later takes the value out to build a combat message.
 */
using System.Collections;
using System.Collections.Generic;
using M2Client;
using UnityEngine;
using SimpleJSON;

public abstract class ObjDiffData
{
    protected object mDiffData;

    public ObjDiffData()
    {
    }

    protected virtual void SaveData()
    {
    }

    protected virtual void CreateDiffData()
    {
    }

    /// <summary>
    /// Recomputes the value on every call before casting, so it reflects the object's current
    /// state. A T that does not match the stored value's type throws InvalidCastException.
    /// </summary>
    public T GetDiffData<T>()
    {
        CreateDiffData();
        return (T)mDiffData;
    }
}

public class ClassCombatDiffData : ObjDiffData
{
    private PriorityType mPriorityType;
    private M2Client.BaseClassData mSaveObject = null;
    private int mPreCombatPower = 0;

    /// <summary>
    /// Stores the combat power at construction and keeps a reference to the live object for the
    /// later comparison.
    /// </summary>
    public ClassCombatDiffData(M2Client.BaseClassData saveObject, PriorityType priorityType)
    {
        mSaveObject = saveObject;
        mPriorityType = priorityType;
        SaveData();
    }

    protected override void SaveData()
    {
        mPreCombatPower = (int)mSaveObject.CombatPower;
    }

    /// <summary>
    /// Reads the live object: NPC classes are identified by DbId, others by ClassId. For example, a
    /// snapshot of 800 and a current value of 950 give ChangedCombatPower 150, CombatPower 950 and
    /// PreCombatPower 800.
    /// </summary>
    protected override void CreateDiffData()
    {
        CombatDiffValue value = new CombatDiffValue();

        value.BaseClass = mSaveObject.ClassEnum;

        if (mSaveObject.ClassEnum == BaseClassEnum.NPC)
        {
            value.Id = (mSaveObject as NpcClassData).DbId;
        }
        else
        {
            value.Id = mSaveObject.ClassId;
        }

        value.ChangedCombatPower = (int)mSaveObject.CombatPower - mPreCombatPower;
        value.CombatPower = (int)mSaveObject.CombatPower;
        value.PreCombatPower = mPreCombatPower;
        value.PriorityType = mPriorityType;

        mDiffData = value;
    }

    public class CombatDiffValue
    {
        public PriorityType PriorityType;
        public BaseClassEnum BaseClass;
        public long Id;
        public int PreCombatPower;
        public int CombatPower;
        public int ChangedCombatPower;
    }
}

// 차이를 띄울 데이터
public enum ObjDiffType
{
    CLASS_COMBAT, // 클래스 전투력
    LEVEL, // 레벨
}

/// <summary>
/// Hashes by the enum's integer value and compares with ==.
/// </summary>
public struct ObjDiffTypeComparer : IEqualityComparer<ObjDiffType>
{
    public bool Equals(ObjDiffType x, ObjDiffType y)
    {
        return x == y;
    }

    public int GetHashCode(ObjDiffType obj)
    {
        return (int)obj;
    }
}

public class ObjDiffMgr
{
    private static ObjDiffMgr mInstance = null;

    private Dictionary<ObjDiffType, ObjDiffData> mDiffDatas = new Dictionary<ObjDiffType, ObjDiffData>(new ObjDiffTypeComparer());

    public static ObjDiffMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                // Created on first access and kept for the rest of the run.
                mInstance = new ObjDiffMgr();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Replaces any existing CLASS_COMBAT entry, since AddDiffData assigns by key.
    /// </summary>
    public static ObjDiffData CreateClassCombat(M2Client.BaseClassData diffObject, PriorityType priority)
    {
        ObjDiffData objDiffData = new ClassCombatDiffData(diffObject, priority);
        Instance.AddDiffData(ObjDiffType.CLASS_COMBAT, objDiffData);
        return objDiffData;
    }

    public void AddDiffData(ObjDiffType diffType, ObjDiffData diffData)
    {
        mDiffDatas[diffType] = diffData;
    }

    public void RemoveDiffData(ObjDiffType diffType)
    {
        if (mDiffDatas.ContainsKey(diffType))
        {
            mDiffDatas.Remove(diffType);
        }
    }

    /// <summary>
    /// Reads without removing. When the slot is empty it returns default(T), which is null for
    /// class types.
    /// </summary>
    public T GetDiffData<T>(ObjDiffType diffType)
    {
        if (mDiffDatas.ContainsKey(diffType))
        {
            ObjDiffData diffData = mDiffDatas[diffType];
            return diffData.GetDiffData<T>();
        }

        return default(T);
    }

    /// <summary>
    /// Removes the entry before computing its value, so each snapshot can be read this way only
    /// once.
    /// </summary>
    public T GetDiffDataNRemove<T>(ObjDiffType diffType)
    {
        if (mDiffDatas.ContainsKey(diffType))
        {
            ObjDiffData diffData = mDiffDatas[diffType];
            mDiffDatas.Remove(diffType);
            return diffData.GetDiffData<T>();
        }

        return default(T);
    }

    public bool IsDiffDataByDiffType(ObjDiffType diffType)
    {
        return mDiffDatas.ContainsKey(diffType);
    }

    public void Clear(bool isNoLog = false)
    {
        if (isNoLog == false)
        {
            if (mDiffDatas.Count > 0)
            {
                var elements = mDiffDatas.GetEnumerator();

                while (elements.MoveNext())
                {
                }
            }
        }

        // The map is emptied whatever isNoLog is.
        mDiffDatas.Clear();
    }
}
