/*
 * Keeps the renderers under this GameObject drawn just in front of or just behind a UI panel or
 * widget by rewriting their material render queues every frame. A static helper attaches the
 * component and calls an Init overload, which records the target, the direction, restrict mode and
 * whether a single widget's draw call is followed. LateUpdate derives a target queue, saves each
 * child renderer's original queue the first time it is seen and applies the new value; OnDisable
 * puts the saved values back and re-enables the renderers.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAutoRenderQueue : MonoBehaviour
{
    #region PROPERTY

    private UIWidget mTargetWidget = null;

    private UIPanel mTargetPanel = null;

    /// <summary>
    /// Original render queue per renderer, filled on first sight in LateUpdate and emptied by
    /// OnDisable after restoring.
    /// </summary>
    private Dictionary<Renderer, int> mDefaultRenderQueue = new Dictionary<Renderer, int>();

    private bool mUseRestrict = false;

    private bool mBackward = false;

    private bool mFixedTarget = false;

    /// <summary>
    /// Reused buffer that GetComponentsInChildren refills each frame.
    /// </summary>
    private List<Renderer> mRendererList = new List<Renderer>();

    #endregion // PROPERTY

    /// <summary>
    /// Orders renderers by ascending current material render queue, for restrict mode.
    /// </summary>
    public class RenderQueueComparer : IComparer<Renderer>
    {
        public int Compare(Renderer x, Renderer y)
        {
            return x.material.renderQueue.CompareTo(y.material.renderQueue);
        }
    }


    private RenderQueueComparer mRenderQueueComparer = new RenderQueueComparer();




    public static void SetAutoRenderQueuePanelForward(UIPanel targetPanel, GameObject obj, bool useRestrict = true)
    {
        if (null != targetPanel)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetPanel, useRestrict, false);
        }
    }

    public static void SetAutoRenderQueuePanelBackward(UIPanel targetPanel, GameObject obj, bool useRestrict = true)
    {
        if (null != targetPanel)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetPanel, useRestrict, true);
        }
    }

    /// <summary>
    /// Follows the widget's panel rather than its own draw call, because fixedTarget is false.
    /// </summary>
    public static void SetAutoRenderQueuePanelForward(UIWidget targetWidget, GameObject obj, bool useRestrict = true)
    {
        if (null != targetWidget)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetWidget, useRestrict, false, false);
        }
    }

    public static void SetAutoRenderQueuePanelBackward(UIWidget targetWidget, GameObject obj, bool useRestrict = true)
    {
        if (null != targetWidget)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetWidget, useRestrict, true, false);
        }
    }

    public static void SetAutoRenderQueueWidgetForward(UIWidget targetWidget, GameObject obj, bool useRestrict = true)
    {
        if (null != targetWidget)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetWidget, useRestrict, false, true);
        }
    }

    public static void SetAutoRenderQueueWidgetBackward(UIWidget targetWidget, GameObject obj, bool useRestrict = true)
    {
        if (null != targetWidget)
        {
            UIAutoRenderQueue component = obj.SafeGetComponent<UIAutoRenderQueue>();
            component.Init(targetWidget, useRestrict, true, true);
        }
    }



    private void Init(UIPanel targetPanel, bool useRestrict, bool backward)
    {
        mTargetWidget = null;
        mTargetPanel = targetPanel;
        mUseRestrict = useRestrict;
        mBackward = backward;
        mFixedTarget = false;
    }

    /// <summary>
    /// The widget's panel is read at once, so callers must pass a non-null widget, which all the
    /// static helpers check.
    /// </summary>
    private void Init(UIWidget targetWidget, bool useRestrict, bool backward, bool fixedTarget)
    {
        mTargetWidget = targetWidget;
        mTargetPanel = mTargetWidget.panel;
        mUseRestrict = useRestrict;
        mBackward = backward;
        mFixedTarget = fixedTarget;
    }

    private void OnDisable()
    {
        foreach (KeyValuePair<Renderer, int> element in mDefaultRenderQueue)
        {
            if (null == element.Key)
            {
                continue;
            }

            element.Key.enabled = true;
            element.Key.material.renderQueue = element.Value;
        }

        mDefaultRenderQueue.Clear();
    }



    private void LateUpdate()
    {
        int targetRenderQueue = 0;

        // Fixed target, e.g. a draw call at queue 3005 gives 3006 forward and 3004 backward; a
        // missing draw call or zero alpha gives 0.
        if (mFixedTarget)
        {
            if (null == mTargetWidget || null == mTargetWidget.drawCall || 0.0f == mTargetWidget.finalAlpha)
            {
                targetRenderQueue = 0;
            }
            else
                if (mBackward)
                {
                    targetRenderQueue = mTargetWidget.drawCall.renderQueue - 1;
                }
                else
                {
                    targetRenderQueue = mTargetWidget.drawCall.renderQueue + 1;
                }
        }
        else
        {
            // Resolves the panel again if the widget had none when Init ran.
            if (null == mTargetPanel && null != mTargetWidget)
            {
                mTargetPanel = mTargetWidget.panel;
            }

            if (null == mTargetPanel || 0.0f == mTargetPanel.finalAlpha || false == mTargetPanel.gameObject.activeSelf)
            {
                targetRenderQueue = 0;
            }
            else
                if (mBackward)
                {
                    // Backward sits one slot before the panel's 20-step block: start 3000 gives
                    // 2981.
                    targetRenderQueue = mTargetPanel.startingRenderQueue - 20 + 1;
                }
                else
                {
                    // Forward goes past the last draw call: start 3000 with 3 draw calls gives
                    // 3000 + 2 * 20 + 1 = 3041.
                    targetRenderQueue = mTargetPanel.startingRenderQueue + (mTargetPanel.drawCalls.Count - 1) * 20 + 1;
                }
        }

        // In restrict mode any target of 3000 or less becomes 0, so the backward case above hides
        // the renderers instead.
        if (true == mUseRestrict && 3000 >= targetRenderQueue)
        {
            targetRenderQueue = 0;
        }

        this.GetComponentsInChildren<Renderer>(mRendererList);

        List<Renderer> rendererList = mRendererList;

        // Sorting matters only when queues are rewritten under restrict mode, since neighbours are
        // compared there.
        if (true == mUseRestrict && 0 < targetRenderQueue)
        {
            rendererList.Sort(mRenderQueueComparer);
        }

        for (int i = 0; i < rendererList.Count; ++i)
        {
            Renderer renderer = rendererList[i];

            Renderer r = renderer;
            // A target of 0 hides every child renderer instead of giving it queue 0.
            r.enabled = 0 == targetRenderQueue ? false : true;

            // Saved only once, so later rewrites never replace the original value restored in
            // OnDisable.
            if (false == mDefaultRenderQueue.ContainsKey(renderer))
            {
                mDefaultRenderQueue[renderer] = rendererList[i].material.renderQueue;
            }

            if (false == renderer.enabled)
            {
                continue;
            }

            if (true == mUseRestrict)
            {
                // Restrict mode leaves queues below 3000 untouched; the rest get the target in
                // sorted order.
                if (3000 <= rendererList[i].material.renderQueue)
                {
                    if (0 == i)
                    {
                        rendererList[i].material.renderQueue = targetRenderQueue;
                    }
                    else
                    {
                        // Compares the saved original queues, so neighbours that started equal
                        // still match after the previous one was rewritten.
                        if (mDefaultRenderQueue[rendererList[i]] == mDefaultRenderQueue[rendererList[i - 1]])
                        {
                            rendererList[i].material.renderQueue = targetRenderQueue;
                        }
                        else
                        {
                            // Each new original value raises the target by one, e.g. originals
                            // 3000, 3000 and 3100 with target 3041 become 3041, 3041 and 3042.
                            rendererList[i].material.renderQueue = (++targetRenderQueue);
                        }
                    }
                }
            }
            else
            {
                // Without restrict every enabled renderer gets the same target queue.
                rendererList[i].material.renderQueue = targetRenderQueue;
            }
        }
    }
}
