/*
 * Assertion helper whose IsTrue calls are compiled out unless UNITY_EDITOR is defined.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class M2Assert
{
    private static HashSet<string> IgnoreSet = new HashSet<string>(); 

    [Conditional("UNITY_EDITOR")]
    public static void IsTrue(bool condition, string message = "")
    {
    }
}
