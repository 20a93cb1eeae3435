/*
 * Tags a GameObject as a focus target by kind and index and caches the colliders under it. Static
 * SetFocusInfo reuses a component of the same kind or adds a new one, and RemoveAllFocusInfo sets
 * Index to -1. When UIFocusSystem focuses it, SetFocus gives each collider a UIFocusEventListener
 * and, for default focus with input lock, moves the colliders a frame later onto the focus UI
 * layer, which the system then leaves as the only input layer besides the UI top layer; ResetFocus
 * moves them back and removes the listeners.
 */
using System.Collections;
using System;
using UnityEngine;

public class UIFocusInfo : MonoBehaviour
{
    public UIFocusKind Kind;
    public long Index;
    public bool DisableFx { get; private set; }

    private Collider[] mColliders;
    UIWidget mWidget = null;

    /// <summary>
    /// Returns null when colliders were never found, were cleared, or none exist; otherwise the
    /// first one found, which the tooltip, effect and dimming anchor on.
    /// </summary>
    public Collider GetFirstCollider()
    {
        if (null == mColliders || 0 >= mColliders.Length)
            return null;

       return mColliders[0];
    }

    /// <summary>
    /// Only a widget on this object whose final alpha is 0 or less makes it invisible; with no
    /// widget it counts as visible.
    /// </summary>
    public bool IsVisible()
    {
        if (mWidget != null && mWidget.finalAlpha <= 0f)
            return false;
       
        return true;
    }

    public bool IsEnableCollider()
    {
        Collider collider = GetFirstCollider();

        if (null != collider && collider.enabled)
            return true;

        return false;
    }

    void Awake()
    {
        FindCollider();
        mWidget = GetComponent<UIWidget>();
    }

    public void SetIndex(int index)
    {
        Index = index;
    }

    public static void RemoveAllFocusInfo(UIEventListener listener)
    {
        if (null == listener)
            return;

        UIFocusInfo[] infos = listener.GetComponents<UIFocusInfo>();

        if (null != infos)
        {
            // -1 keeps the component but leaves it out of UIFocusSystem's lowest-index fallback,
            // which counts only positive indices.
            for (int i = 0; i < infos.Length; ++i)
                infos[i].Index = -1;
        }
    }

    public static void RemoveAllFocusInfo(GameObject obj,bool removeCollider = false)
    {
        if (null == obj)
            return;

        UIFocusInfo[] infos = obj.GetComponents<UIFocusInfo>();

        if (null != infos)
        {
            for (int i = 0; i < infos.Length; ++i)
            {
                infos[i].Index = -1;
                // Clearing the cache makes the next SetFocusInfo for this kind run FindCollider
                // again.
                if (removeCollider)
                    infos[i].mColliders = null;
            }
        }
    }

    /// <summary>
    /// FocusInfo를 설정하고 listener를 바탕으로 collider들을 찾는다. 
    /// </summary>
    public static void SetFocusInfo(UIEventListener listener, UIFocusKind kind, bool disableFx)
    { 
        SetFocusInfo(listener, kind, 0, disableFx);
    }

    public static void SetFocusInfo(UIEventListener listener, UIFocusKind kind, long index = 0, bool disableFx = false)
    {
        SetFocusInfo(listener.gameObject, kind, index, disableFx);
    }

    public static void SetFocusInfo(GameObject obj, UIFocusKind kind, bool disableFx)
    {
        SetFocusInfo(obj, kind, 0, disableFx);
    }

    public static void SetFocusInfo(GameObject obj, UIFocusKind kind, long index = 0, bool disableFx = false)
    {
        if (null == obj)
            return;

        UIFocusInfo[] infos = obj.GetComponents<UIFocusInfo>();

        if (null != infos)
        {
            for (int i = 0; i < infos.Length; ++i)
            {
                UIFocusInfo info = infos[i];
                // Only the first component with this kind is updated, and its DisableFx stays as
                // it was; a new component is added only when none matches.
                if (info.Kind == kind)
                {
                    info.Index = index;

                    if (info.mColliders == null)
                        info.FindCollider();

                    return;
                }
            }
        }

        // A newly added component finds its colliders in its own Awake rather than here.
        UIFocusInfo newInfo = obj.AddComponent<UIFocusInfo>();
        newInfo.Kind = kind;
        newInfo.Index = index;
        newInfo.DisableFx = disableFx;
    }

    void FindCollider()
    {
        // Includes inactive children, so colliders switched off at this moment are still cached.
        mColliders = GetComponentsInChildren<Collider>(true);
    }

    public void SetFocus(bool enableInputLock, UIFocusType focusType)
    {
        // Stops any layer switch still pending from an earlier focus.
        StopAllCoroutines();

        if (mColliders != null)
        {
            for (int i = 0; i < mColliders.Length; ++i)
            {
                if (UIFocusType.DEFAULT == focusType)
                {
                    if (enableInputLock)
                        StartCoroutine(Co_SetFocusLayer());
                }

                UIFocusEventListener listener = mColliders[i].gameObject.SafeGetComponent<UIFocusEventListener>();
                listener.SetFocusInfo(this);
            }
        }
    }

    public void ResetFocus()
    {
        StopAllCoroutines();

        if (mColliders != null)
        {
            for (int i = 0; i < mColliders.Length; ++i)
            {
                // Only colliders on the focus UI layer are moved back; colliders on any other
                // layer keep it.
                if (mColliders[i].gameObject.layer == GM2Enum.INT_LAYER_FOCUS_UI)
                    mColliders[i].gameObject.layer = GM2Enum.INT_LAYER_DEFAULT;

                UIFocusEventListener listener = mColliders[i].GetComponent<UIFocusEventListener>();
                if (null != listener)
                    Destroy(listener);
            }
        }
    }

    IEnumerator Co_SetFocusLayer()
    {
        // 이벤트가 생성되고 바로 레이어를 바꾸면 
        // 아래 문제 발생. 그래서 한 프레임 기다림.

        // 튜토리얼                
        // 튜토리얼이 진행되면서 focus 되어있는 버튼에 마우스커서가 닿은 상태로 
        // 해당 버튼이 눌려 초록색 칸이 버튼 위에 생김.
        // 이 상태로 튜토리얼이 종료되면 튜토리얼에서 사용한 초록색 박스는 사라지는데 
        // 눌려진 버튼 위에 있던 초록색 박스는 남아있음.
        yield return null;

        for (int i = 0; i < mColliders.Length; ++i)
        {
            if (mColliders[i].gameObject.layer == GM2Enum.INT_LAYER_DEFAULT)
                mColliders[i].gameObject.layer = GM2Enum.INT_LAYER_FOCUS_UI;
        }
    }
}
