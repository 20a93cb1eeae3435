/*
 * Lays a click overlay over a control to explain why it can't be used. SetGuideInfo records guide
 * kinds with optional integer keys and sizes a child "GuideInfo" collider to the control's widget,
 * active only while the control's own BoxCollider is disabled. A click checks the kinds in the
 * order first added and shows a one-button dialog for the first whose condition holds, its Guide
 * text formatted with strings built from the keys. RemoveGuideInfo re-enables the control's
 * collider and clears the kinds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using SytaVia;
using UnityEngine;

/// <summary>
/// Equal when the kinds are equal; hashes by the kind's integer value.
/// </summary>
public struct UIGuideKindComparer : IEqualityComparer<UIGuideKind>
{
    public bool Equals(UIGuideKind x, UIGuideKind y)
    {
        return x == y;
    }

    public int GetHashCode(UIGuideKind obj)
    {
        return (int)obj;
    }
}

public class UIGuideInfo : MonoBehaviour
{
    public GameObject ColliderRoot;

    List<UIGuideKind> mKindList = new List<UIGuideKind>();
    Dictionary<UIGuideKind, int[]> mKeyDic = new Dictionary<UIGuideKind, int[]>(new UIGuideKindComparer());

    /// <summary>
    /// Only the first kind whose condition holds is used; if its text is empty, no dialog appears
    /// and later kinds are not tried.
    /// </summary>
    void OnClickGuideInfo(GameObject obj)
    {
        for (int i = 0; i < mKindList.Count; ++i)
        {
            UIGuideKind kind = mKindList[i];
            if (CheckCondition(kind))
            {
                string text = GetGuideString(kind);
                if (text.IsNullOrEmtpyOrZero())
                    break;

                SystemDialogData data = new SystemDialogData(text, DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
                NotifyMgr.Instance.AddNotifyData(data);
                break;
            }
        }
    }

    string GetGuideString(UIGuideKind kind)
    {
        // Looked up by the enum's name; an ID of 0 or less means not found and yields an empty
        // string, which suppresses the dialog.
        Guide_Data data = M2TableDB.Guide.GetDataByNAME(kind.ToString());
        if(data.ID <= 0)
        {
            Debug.LogErrorFormat("{0} 가이드테이블에서 찾을 수 없습니다.", kind.ToString());
            return string.Empty;
        }

        // AddKind always stores keys with the kind, so this branch is taken for every recorded
        // kind, even with an empty key array.
        if (mKeyDic.ContainsKey(kind))
        {
            string[] keyStrings = GetKeyStrings(kind);
            return M2Util.OutputStringFormat(data.STRING, StringType.NORMAL, keyStrings);
        }

        return M2Util.OutputStringFormat(data.STRING, StringType.NORMAL);
    }

    bool CheckCondition(UIGuideKind kind)
    {
        // True means the guide applies; kinds without a case here always apply.
        switch (kind)
        {
            // 파견 탭이 열리지 않는 이유 : 파티 건물 짓기전
            case UIGuideKind.POPUP_PARTY_DISPATCH_TAB_NOT_BUILD:
                if (Player.Instance.IsBuiltByCategory(BuildingCategory.PARTY) == false)
                    return true;
                return false;

            // 파견 탭이 열리지 않는 이유 : 클리어 레벨 미달
            case UIGuideKind.POPUP_PARTY_DISPATCH_TAB_NOT_ENOUGH_CLEAR_LEVEL:
                // This kind needs at least one key, the clear level, passed to SetGuideInfo.
                int clearLevel = mKeyDic[kind][0];

                if (GStageHelper.IsClearStageByMaxClearLevel(clearLevel) == false)
                    return true;
                
                return false;
        }

        return true;
    }

    /// <summary>
    /// Only ICONLIST_PC_CLASS_NOT_ACQUIRE turns keys into text, one string per key in order: the PC
    /// class name, or an error text when the ID is not found. Other kinds yield an empty array.
    /// </summary>
    string[] GetKeyStrings(UIGuideKind kind)
    {
        List<string> stringList = new List<string>();

        int[] keys = mKeyDic[kind];
        for (int i = 0; i < keys.Length; ++i)
        {
            switch (kind)
            {
                case UIGuideKind.ICONLIST_PC_CLASS_NOT_ACQUIRE:
                    PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(keys[i]);
                    if (data == null)
                        stringList.Add(GetErrorKeyString(kind, i, keys[i]));
                    else
                        stringList.Add(M2Util.OutputString(data.STRING, StringType.NORMAL));
                    break;
            }
        }

        return stringList.ToArray();
    }

    string GetErrorKeyString(UIGuideKind kind, int keyIndex, int keyValue)
    {
        return string.Format("Cannot Found String Data. Kind : {0}, KeyIndex : {1}, KeyValue : {2}", kind, keyIndex, keyValue);
    }

    /// <summary>
    /// The first call for a kind fixes its place in click order; later calls only replace its keys.
    /// </summary>
    void AddKind(UIGuideKind kind, params int[] keys)
    {
        if (!mKindList.Contains(kind))
        {
            mKindList.Add(kind);
            mKeyDic.Add(kind, keys);
        }
        else
        {
            mKeyDic[kind] = keys;
        }
    }

    /// <summary>
    /// The overlay and its listener are created once; later calls only resize it and update whether
    /// it is active.
    /// </summary>
    void SetCollider(GameObject obj)
    {
        if (ColliderRoot == null)
        {
            ColliderRoot = new GameObject("GuideInfo");
            ColliderRoot.transform.parent = obj.transform;
            ColliderRoot.transform.ResetLocal();

            ColliderRoot.AddComponent<UIWidget>();
            ColliderRoot.AddComponent<BoxCollider>();

            UIEventListener listener = ColliderRoot.AddComponent<UIEventListener>();
            listener.onClick = OnClickGuideInfo;
        }

        UIWidget srcWidget = obj.GetComponent<UIWidget>();
        UIWidget destWidget = ColliderRoot.GetComponent<UIWidget>();

        destWidget.autoResizeBoxCollider = true;
        destWidget.width = srcWidget.width;
        destWidget.height = srcWidget.height;
        destWidget.depth = srcWidget.depth;

        BoxCollider collider = obj.GetComponent<BoxCollider>();
        // Active only while the control's collider is off, so the overlay catches clicks just when
        // the control can't; without a BoxCollider its state is left as is.
        if (collider != null)
            ColliderRoot.SetActive(!collider.enabled);

        BoxCollider destCollider = ColliderRoot.GetComponent<BoxCollider>();
        destCollider.size = new Vector3(destWidget.width, destWidget.height);
    }

    public static void SetGuideInfo(GameObject obj, UIGuideKind kind, params int[] keys)
    {
        if (obj == null)
            return;

        UIGuideInfo info = obj.SafeGetComponent<UIGuideInfo>();
        info.enabled = true;
        
        info.AddKind(kind, keys);
        info.SetCollider(obj);

        // NGUI's UIDragScrollView lets drags that start on the overlay still move an enclosing
        // scroll view.
        info.ColliderRoot.SafeGetComponent<UIDragScrollView>();        
    }

    public static void RemoveGuideInfo(GameObject obj)
    {
        UIGuideInfo info = obj.GetComponent<UIGuideInfo>();
        if (info != null)
        {
            BoxCollider collider = obj.GetComponent<BoxCollider>();
            if (collider != null)
                collider.enabled = true;

            // The component stays on the object, so a later SetGuideInfo reuses this overlay.
            info.ColliderRoot.SetActive(false);
            info.mKindList.Clear();
            info.mKeyDic.Clear();
            info.enabled = false;
        }
    }
}
