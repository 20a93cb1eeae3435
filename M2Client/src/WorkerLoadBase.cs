/*
 * Describes one load step. The base runs a synchronous Action as a single-step coroutine, which
 * invokes it on the first MoveNext rather than at construction.
 */
using System;
using System.Collections;

public class WorkerLoadBase
{
    public string Message;
    public Action Action;
    public float  Size;
    public float  ProgressStep;
    public bool   Parallel;
    public IEnumerator Routine;

    public WorkerLoadBase(string message, Action action, float size = 1f, float progressStep = 0.01f)
    {
        Message = message;
        Action = action;
        Size = size;
        ProgressStep = progressStep;
        Routine = Run();
    }

    IEnumerator Run()
    {
        Action.Invoke();
        yield break;
    }
}
