/*
 * Tracks, for each disable kind, the UIDisableInfo objects it has hidden. SetDisableUI first
 * restores whatever that kind hid before. When disabling, it then hides every active UIDisableInfo
 * under the UI camera that has a matching kind, and records it. ResetDisableUI restores every kind
 * and forgets them all.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Compares and hashes the enum by its integer value for the dictionary below.
/// </summary>
public struct UIDisableKindComparer : IEqualityComparer<UIDisableKind>
{
    public bool Equals(UIDisableKind x, UIDisableKind y)
    {
        return x == y;
    }

    public int GetHashCode(UIDisableKind obj)
    {
        return (int)obj;
    }
}

public class UIDisableSystem
{
    private Dictionary<UIDisableKind, List<UIDisableInfo>> mCurrentDisableInfoList = new Dictionary<UIDisableKind, List<UIDisableInfo>>(new UIDisableKindComparer());

    public UIDisableSystem()
    {
    }


    public bool IsDisableUI(UIDisableKind kind)
    {
        List<UIDisableInfo> list;

        // A kind counts as disabled only while its recorded list is non-empty, so disabling a kind
        // that matches no objects still reports false.
        if (mCurrentDisableInfoList.TryGetValue(kind, out list) && list.Count > 0) 
        {
            return true;
        }

        return false;
    }

    public void SetDisableUI(UIDisableKind kind, bool disable)
    {
        // NONE is never tracked, so objects left with that kind are never hidden here.
        if (kind == UIDisableKind.NONE) 
        {
            return;
        }

        if (!mCurrentDisableInfoList.ContainsKey(kind)) 
        {
            mCurrentDisableInfoList[kind] = new List<UIDisableInfo>();
        }

        List<UIDisableInfo> list = mCurrentDisableInfoList[kind];

        for (int i = 0; i < list.Count; i++) 
        {
            list[i].SetDisableUI(false);
        }

        list.Clear();

        if (disable) 
        {
            Camera mainCamera = UICamera.mainCamera;
            UIDisableInfo[] infoArray = mainCamera.GetComponentsInChildren<UIDisableInfo>();

            for (int i = 0; i < infoArray.Length; i++) 
            {
                if (infoArray[i].Kind == kind) 
                {
                    infoArray[i].SetDisableUI(true);
                    list.Add(infoArray[i]);
                }
            }
        }
    }

    public void ResetDisableUI()
    {
        foreach (KeyValuePair<UIDisableKind, List<UIDisableInfo>> kv in mCurrentDisableInfoList)
        {
            for (int i = 0; i < kv.Value.Count; i++) 
            {
                kv.Value[i].SetDisableUI(false);
            }
        }
        mCurrentDisableInfoList.Clear();
    }
}
