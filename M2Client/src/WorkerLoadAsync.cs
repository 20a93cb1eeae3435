/*
 * Wraps a caller-supplied coroutine as a load step, replacing the routine the base builds.
 */
using System.Collections;

public class WorkerLoadAsync : WorkerLoadBase
{
    public WorkerLoadAsync(string message, IEnumerator routine, float size = 1f, float progressStep = 0.01f):
        base(message, null, size, progressStep)
    {
        Routine = routine;
    }
}
