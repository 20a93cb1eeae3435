/*
 * Carries one queued cutscene: its coroutine enumerator, options set through chained calls, and
 * the objects whose state must be put back when it ends. Callers build it and chain SetFlag,
 * SetTag and SetSkipButtonInterval. They register snapshots with AddRestoreObj while the scene is
 * still unchanged, and finish with EndCutScene, which writes every snapshot back.
 * CutSceneEndFuncData adds a callback that runs before the restore.
 */
using M2Client;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneBaseData : PriorityNotifyData
{
    public delegate bool HandleESCDelegate();
    public IEnumerator CurrentCutSceneEnumerator { get; set; }
    public Coroutine CutSceneCoroutine = null;
    public Coroutine CutSceneMgrCoroutine = null;
    public HandleESCDelegate OnHandleESC = null;
    public bool ContinuousCutSceneImmedeately { get; private set; } //유지되고있는 컷씬 끝나고remove없이 바로 다음 컷씬시작
    public CutSceneTag CutSceneTag { get; private set; } = CutSceneTag.NONE;
    /// <summary>
    /// Depends on enum order: any tag declared after NONE counts as having a tag.
    /// </summary>
    public bool HasTag { get { return CutSceneTag > CutSceneTag.NONE; } }

    protected float mSkipButtonIntervalSecond = 0;
    public Coroutine CoroutineSkipButtonInterval = null; //컷씬에 버튼 보이기 인터벌

    protected List<CutSceneRestoreObj> mRestoreObjList = new List<CutSceneRestoreObj>();

    public CutSceneBaseData(IEnumerator cutSceneEnumerator, PriorityType priorityType = PriorityType.CUTSCENE_FIRST_PRIORITY)
        : base(NotifyType.CUTSCENE, priorityType, 0, false)
    {
        ContinuousCutSceneImmedeately = false;
        CurrentCutSceneEnumerator = cutSceneEnumerator;
        CutSceneTag = CutSceneTag.NONE;
    }

    /// <summary>
    /// Holds one bit per CutSceneBitFlag value below MAX; a flag at or above MAX makes SetFlag
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    private System.Collections.BitArray mBitFlag = new System.Collections.BitArray((int)CutSceneBitFlag.MAX);
    public System.Collections.BitArray GetFlagBitArray()
    {
        return mBitFlag;
    }

    public CutSceneBaseData SetFlag(params CutSceneBitFlag[] flags)
    {
        for (int i = 0; i < flags.Length; i++)
        {
            mBitFlag[(int)flags[i]] = true;
        }

        return this;
    }


    public CutSceneBaseData SetTag(CutSceneTag tag)
    {
        CutSceneTag = tag;
        return this;
    }

    public CutSceneBaseData SetSkipButtonInterval(float sec)
    {
        // The interval is stored only if INTERVAL_SKIP_BTN is already set, so SetFlag must come
        // before this call in a chain; otherwise the interval stays 0.
        if (mBitFlag[(int)CutSceneBitFlag.INTERVAL_SKIP_BTN])
            mSkipButtonIntervalSecond = sec;

        return this;
    }

    public virtual void EndCutScene(bool isSkip)
    {
        //레스토어 처리
        for (int i = 0; i < mRestoreObjList.Count; i++)
        {
            // Snapshots are written back in the order they were added; if two cover the same
            // object, the one added later wins. Clearing the list afterwards makes a second
            // EndCutScene call restore nothing.
            mRestoreObjList[i].RestoreObject();
        }
        mRestoreObjList.Clear();
    }

    public void AddRestoreObj(CutSceneRestoreObj obj)
    {
        if (null == obj)
            return;
        
        // The snapshot is taken now, so objects must be added before the cutscene changes them.
        obj.SaveObject();
        mRestoreObjList.Add(obj);
    }

    public void SetContinuousCutSceneImmedeately(bool enable = true)
    {
        ContinuousCutSceneImmedeately = enable;
    }

    public virtual bool IsValidData()
    {
        if (null == CurrentCutSceneEnumerator)
        {
            Debug.LogErrorFormat("Invalid CutSceneData - Coroutine");
            return false;
        }
        return true;
    }


    public IEnumerator Co_AppearSkipButtonWithInterval()
    {
        // Real time is used, so Time.timeScale does not change this delay; the interval defaults
        // to 0.
        yield return new WaitForSecondsRealtime(mSkipButtonIntervalSecond);
        PageSystem.Instance.SetVisibleCutsceneSkipButton(true);
    }
}

public class CutSceneEndFuncData : CutSceneBaseData
{
    public CutSceneEndFuncData(IEnumerator cutSceneEnumerator, System.Action<bool> endFunc, PriorityType priorityType = PriorityType.CUTSCENE_FIRST_PRIORITY) : base(cutSceneEnumerator, priorityType)
    {
        mEndFunc = endFunc;
    }

    public override void EndCutScene(bool isSkip)
    {
        // The callback runs before the snapshots are restored, so it still sees the cutscene's
        // state; a null callback throws here, which IsValidData checks for.
        mEndFunc(isSkip);
        base.EndCutScene(isSkip);
    }

    System.Action<bool> mEndFunc;

    public override bool IsValidData()
    {
        if ((null == CurrentCutSceneEnumerator) || (null == mEndFunc))
        {
            Debug.LogErrorFormat("Invalid CutSceneEndFuncData - Coroutine or EndFunc");
            return false;
        }
        return true;
    }
}
