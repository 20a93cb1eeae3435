/*
 * Extension telling whether a HideFlags value includes any DontSave bit.
 */
using UnityEngine;

public static class UnityExt
{
    public static bool DontSave(this HideFlags hideFlags)
    {
        return (hideFlags & (HideFlags.DontSave)) != 0;
    }    
}
