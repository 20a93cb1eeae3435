/*
 * Assertion helper: calls compile away unless ENABLE_PROFILER is defined, and false throws.
 */
using System;
using System.Diagnostics;

public class DebugUtil
{
    [Conditional("ENABLE_PROFILER")]
    public static void Assert(bool condition)
    {
        if (!condition)
        {
            throw new Exception();
        }
    }
}
