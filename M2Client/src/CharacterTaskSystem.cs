/*
 * Runs a character's commands one at a time from a first-in, first-out queue. AddTask enqueues a
 * command, by default after discarding the running and queued ones. Unity's per-frame Update
 * retires the current task once IsFinishTask reports it done, then dequeues the next and calls
 * OnEnterTask with the owning combat character. OnExitTask is called on every task that leaves the
 * current slot, whether it finished or was stopped. InitComponent must run before tasks are added
 * so the owner passed to these callbacks is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 캐릭터 명령 시스템
/// </summary>
public class CharacterTaskSystem : CharacterSystemBase
{
    // member
    Queue<ITask> mQueueTasks = new Queue<ITask>();
    M2CombatCharacterBase mOwner;
    ITask mCurrentTask;
    float mTaskStartTime;
    // end member

    #region MonoFunction
    override public void InitComponent()
    {
        base.InitComponent();
        mOwner = gameObject.SafeGetComponent<M2CombatCharacterBase>();
    }
    #endregion

    /// <summary>
    /// 명령 추가
    /// </summary>
    /// <param name="task">명령</param>
    public void AddTask(ITask task, bool bClearTask = true)
    {
        if (bClearTask)
            ClearAllTask();

        // When nothing is running, Update is called right away so the new task starts in this call
        // rather than on the next frame. With the default clear, mCurrentTask is always null at
        // that point.
        mQueueTasks.Enqueue(task);

        // 기본 명령일 경우 업데이트를 한번 돌린다.
        if (mCurrentTask == null)
            Update();
    }

    public void ClearAllTask()
    {
        StopCurrentTask();
        mQueueTasks.Clear();
    }

    public void StopCurrentTask()
    {
        if (mCurrentTask != null)
        {
            mCurrentTask.OnExitTask(mOwner);
            mCurrentTask = null;
        }
    }
    public float GetTaskExecuteTime()
    {
        // Measured from when the current task was dequeued. Before any task has started,
        // mTaskStartTime is still 0, so this equals Time.time.
        return (Time.time - mTaskStartTime);
    }

    public TaskType GetCurrentTaskType()
    {
        // Between a task finishing and the next Update, the head of the queue is reported as if it
        // were current.
        if (null == mCurrentTask)
        {
            if (mQueueTasks.Count > 0)
                return mQueueTasks.Peek().GetTaskType();
            else
                return TaskType.NONE;
        }
        else
        {
            return mCurrentTask.GetTaskType();
        }
    }

    public ITask FindTaskType(TaskType type)
    {
        // Only queued tasks are searched; the running task is not included.
        var it = mQueueTasks.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.GetTaskType() == type)
                return it.Current;
        }
        return null;
    }

    /// <summary>
    /// 현재 소유자의 명령을 가져온다.
    /// </summary>
    public ITask GetCurrentTask()
    {
        if (null == mCurrentTask)
        {
            if (mQueueTasks.Count > 0)
                return mQueueTasks.Peek();
            else
                return null;
        }
        else
        {
            return mCurrentTask;
        }
    }

    public bool IsStoppedAITask()
    {
        ITask curTask = GetCurrentTask();
        return null != curTask && curTask.IsStoppedAI();
    }

    public T GetCurrentTask<T>() where T : ITask
    {
        return GetCurrentTask() as T;
    }

    void Update()
    {
        // 명령을 수행중일 경우
        if (null != mCurrentTask && mCurrentTask.IsFinishTask(mOwner))
        {
            mCurrentTask.OnExitTask(mOwner);
            mCurrentTask = null;
        }

        //  명령이 없을 경우 다음 명령을 찾는다.
        if (null == mCurrentTask && mQueueTasks.Count > 0)
        {
            mTaskStartTime = Time.time;
            mCurrentTask = mQueueTasks.Dequeue();
            mCurrentTask.OnEnterTask(mOwner);
        }
    }
}
