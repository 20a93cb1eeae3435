/*
 * Shows stacked system messages that expire on their own, each as an HTML widget under this
 * object. SetSystemMessage or SetArraySystemMessage escapes the text and wraps it in colour and
 * outline tags. It gets an Entry from Create, which reuses a pooled entry or builds a new widget
 * with a background prefab. Each frame, Update drives an entry's offset and alpha from the time
 * since its stay ended and its pop-in scale from its start time. Expired entries go back to the
 * pool through Delete, and the live ones are restacked upward starting from the newest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISystemMessage : MonoBehaviour
{
    public UIPanel Panel;

    public int fontSize = 20;

    public UIFont bitmapFont = null;

    public int depth = 0;

    public UILabel.Effect effect = UILabel.Effect.None;

    public Color effectColor = Color.black;

    /// <summary>
    /// The default offset rises from 0 to 40 over the three seconds after an entry's stay ends.
    /// </summary>
    public UnityEngine.AnimationCurve offsetCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(0f, 0f), new UnityEngine.Keyframe(3f, 40f));

    /// <summary>
    /// Evaluated on the same post-stay time as offsetCurve; by default it falls from 1 at one
    /// second to 0 at three seconds.
    /// </summary>
    public UnityEngine.AnimationCurve alphaCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(1f, 1f), new UnityEngine.Keyframe(3f, 0f));

    /// <summary>
    /// Unlike the other two curves, this one is evaluated from the entry's creation time, so by
    /// default the entry grows to full size in its first quarter second.
    /// </summary>
    public UnityEngine.AnimationCurve scaleCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(0f, 0f), new UnityEngine.Keyframe(0.25f, 1f));

    private int counter;

    /// <summary>
    /// The key arrays are cached in the first Update only, so later edits to the curves do not
    /// change the deletion time computed from them.
    /// </summary>
    private UnityEngine.Keyframe[] mOffsets;

    private UnityEngine.Keyframe[] mAlphas;

    private UnityEngine.Keyframe[] mScales;

    protected class Entry
    {
        public float time;

        public float stay;

        public float offset;

        public NGUIHTML html;

        public UIWidget widget;

        public UIWidget BgRoot;

        public UIFocusFx FocusFx;

        public SystemMessageType SystemMessageType;

        /// <summary>
        /// For example, an entry created at 10.0 with stay 2 starts rising and fading at 12.0.
        /// </summary>
        public float movementStart
        {
            get
            {
                return time + stay;
            }
        }
    }

    /// <summary>
    /// True while any entry is live, including one still in its stay period.
    /// </summary>
    public bool isVisible
    {
        get
        {
            return mList.Count != 0;
        }
    }

    /// <summary>
    /// Walks backwards because Delete removes the entry from mList.
    /// </summary>
    public void ClearAllMessages()
    {
        int i = mList.Count;

        while (i > 0)
            Delete(mList[--i]);
    }

    /// <summary>
    /// Spaces and angle brackets are escaped first, so the img tag inserted afterwards keeps its
    /// own brackets. With fontSize 20 the image is 30 by 30.
    /// </summary>
    public string ReplaceSystemMessage(string text)
    {
        text = text.Replace(" ", "&nbsp;");
        text = text.Replace("<", "&lt;");
        text = text.Replace(">", "&gt;");

        int replaceImg = text.IndexOf("[img=");

        if (replaceImg >= 0)
            text = text.Replace("[img=", string.Format("<img width='{0}' height='{0}' src='", fontSize * 1.5f)).Replace("#]", "'>");

        return text;
    }

    /// <summary>
    /// Live entries in creation order; Update treats the last one as the newest.
    /// </summary>
    private List<Entry> mList = new List<Entry>();
    /// <summary>
    /// Pooled entries whose GameObjects are inactive, reused last-in first-out by Create.
    /// </summary>
    private List<Entry> mUnused = new List<Entry>();

    /// <summary>
    /// Unlike SetSystemMessage, this still adds a message while an ANNOUNCEMENT is on screen. Alpha
    /// starts at 0 until Update sets it from alphaCurve.
    /// </summary>
    public void SetArraySystemMessage(SystemMessageData msgData, string text)
    {
        if (!enabled)
            return;

        var curMsg = Create();
        curMsg.stay = msgData.StayDuration;
        curMsg.widget.alpha = 0;
        curMsg.SystemMessageType = msgData.SysMsgType;

        string parseText = ReplaceSystemMessage(text);

        // Each colour channel is written as two hex digits; for example r 255, g 128, b 0 gives
        // #FF8000.
        curMsg.html.html = string.Format("<effect name=outline color=black><font color='#{0:X2}{1:X2}{2:X2}'>{3}</font></effect>",
            msgData.MsgColor.r, msgData.MsgColor.g, msgData.MsgColor.b, parseText);

        curMsg.FocusFx.SafeSetActive(msgData.EnableFx);
    }

    public void SetSystemMessage(SystemMessageData msgData)
    {
        // Nothing is added while a live ANNOUNCEMENT entry exists, even during its stay.
        if (!enabled || IsSystemMessageBySystemMessageType(SystemMessageType.ANNOUNCEMENT))
            return;

        var curMsg = Create();
        curMsg.stay = msgData.StayDuration;
        curMsg.widget.alpha = 0;
        curMsg.SystemMessageType = msgData.SysMsgType;

        string parseText = ReplaceSystemMessage(msgData.Text);

        curMsg.html.html = string.Format("<effect name=outline color=black><font color='#{0:X2}{1:X2}{2:X2}'>{3}</font></effect>",
            msgData.MsgColor.r, msgData.MsgColor.g, msgData.MsgColor.b, parseText);

        curMsg.FocusFx.SafeSetActive(msgData.EnableFx);
    }

    /// <summary>
    /// Only live entries are checked; pooled entries keep their old type but are ignored.
    /// </summary>
    public bool IsSystemMessageBySystemMessageType(SystemMessageType type)
    {
        if (mList.Count > 0)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                if (mList[i].SystemMessageType == type)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The reuse path resets time, depth, offset, active state and contents scale, because a pooled
    /// entry keeps the values from its last use.
    /// </summary>
    private Entry Create()
    {
        if (mUnused.Count > 0)
        {
            var ret = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);

            ret.time = Time.realtimeSinceStartup;
            ret.html.depth = depth;
            NGUITools.SetActive(ret.html.gameObject, true);

            ret.offset = 0;
            ret.html.contentsRoot.transform.localScale = Vector3.one;
            if (ret.FocusFx != null)
                ret.FocusFx.ResetTweener();

            mList.Add(ret);

            return ret;
        }

        var nEntry = new Entry();

        nEntry.time = Time.realtimeSinceStartup;
        // The pool is empty, so a new widget is built with its HTML component, a contents root and
        // an instance of the background prefab.
        nEntry.widget = NGUITools.AddWidget<UIWidget>(gameObject, int.MaxValue);

        nEntry.html = nEntry.widget.cachedGameObject.AddComponent<NGUIHTML>();
        nEntry.html.name = counter.ToString();
        nEntry.html.depth = depth;
        nEntry.html.defaultFont = bitmapFont;
        nEntry.html.fontSize = fontSize;

        nEntry.html.maxLineWidth = 1000000;
        // The lambda captures this entry, so each HTML change resizes only its own background.
        nEntry.html.OnChanged = () => { OnChangedHTML(nEntry); };

        nEntry.html.contentsRoot = NGUITools.AddWidget<UIWidget>(nEntry.widget.gameObject, int.MaxValue).transform;

        // The prefab is loaded once, cached and kept inactive; each copy is activated only after
        // it has been parented and reset.
        if (BGPrefab == null)
        {
            BGPrefab = ResourceMgr.LoadUIPrefab2D("SYSTEM_MSG");
            BGPrefab.SetActive(false);
        }

        var BgObj = (GameObject)Instantiate(BGPrefab);
        BgObj.transform.parent = nEntry.html.transform;
        BgObj.transform.localPosition = Vector3.zero;
        BgObj.transform.localScale = Vector3.one;
        BgObj.transform.localRotation = Quaternion.identity;

        BgObj.SetActive(true);

        nEntry.BgRoot = BgObj.GetComponent<UIWidget>();

        // Starts near zero so that scaleCurve can grow it, matching the 0.001 floor in Update.
        nEntry.widget.cachedTransform.localScale = new Vector3(0.001f, 0.001f, 0.001f);

        nEntry.FocusFx = nEntry.BgRoot.GetComponentInChildren<UIFocusFx>(true);

        if (nEntry.FocusFx != null)
            nEntry.FocusFx.ResetTweener();

        mList.Add(nEntry);

        // Only new entries advance the counter, so each built widget gets a distinct name.
        counter++;

        return nEntry;
    }

    private GameObject BGPrefab;

    /// <summary>
    /// Fits the background to the text. For a 1000-wide window, tmpWidth is 925 and layoutWidth is
    /// 850. A 1000-wide text shrinks by max(0.75, 0.85) = 0.85, with background width min(1100,
    /// 925) = 925. A 500-wide text keeps scale 1 on a 600-wide background.
    /// </summary>
    private void OnChangedHTML(Entry entry)
    {
        Vector3 localScale = Vector3.one;

        var v2 = Panel.GetWindowSize();
        var tmpWidth = v2.x - 75;
        var layoutWidth = tmpWidth - 75;
        var preWidth = entry.html.Compiler.GetWidth();

        var bigSize = preWidth + 100;

        if (preWidth > layoutWidth)
            localScale *= Mathf.Max(0.75f, layoutWidth / preWidth);

        entry.BgRoot.width = Mathf.Min(bigSize, (int)tmpWidth);

        entry.BgRoot.height = 46;

        // Scale is one only while the anchors are applied, then it goes back to near zero; Update
        // sets the animated scale again each frame.
        entry.html.CachedTransform.localScale = Vector3.one;

        AnchorsController.SetAnchors(entry.BgRoot, UIRect.AnchorUpdate.OnEnable);

        entry.html.CachedTransform.localScale = Vector3.one * 0.001f;
        entry.html.contentsRoot.localScale = localScale;
    }

    /// <summary>
    /// The entry is kept for reuse, and its GameObject is deactivated rather than destroyed.
    /// </summary>
    private void Delete(Entry ent)
    {
        mList.Remove(ent);
        mUnused.Add(ent);
        NGUITools.SetActive(ent.html.gameObject, false);
    }

    /// <summary>
    /// Live entries stay in mList with their HTML disabled, and Update re-enables them; entries
    /// whose HTML object is gone are dropped.
    /// </summary>
    private void OnDisable()
    {
        for (int i = mList.Count; i > 0; )
        {
            var p = mList[--i];

            if (p.html != null)
            {
                p.html.enabled = false;
            }
            else
            {
                mList.RemoveAt(i);
            }
        }
    }

    private void Update()
    {
        float time = RealTime.time;
        
        if (mOffsets == null)
        {
            mOffsets = offsetCurve.keys;
            mAlphas = alphaCurve.keys;
            mScales = scaleCurve.keys;
        }

        float offsetTime = mOffsets[mOffsets.Length - 1].time;
        float alphaTime = mAlphas[mAlphas.Length - 1].time;
        float scaleTime = mScales[mScales.Length - 1].time;
        // With the default curves t is max(0.25, 3, 3) = 3, so an entry is deleted three seconds
        // after its stay ends.
        float t = Mathf.Max(scaleTime, Mathf.Max(offsetTime, alphaTime));

        for (int i = mList.Count; i > 0; )
        {
            var ent = mList[--i];
            var movemlastTime = time - ent.movementStart;
            ent.offset = offsetCurve.Evaluate(movemlastTime);
            ent.widget.alpha = alphaCurve.Evaluate(movemlastTime);

            float scale = scaleCurve.Evaluate(time - ent.time);

            // The scale never reaches zero.
            if (scale < 0.001f)
                scale = 0.001f;

            ent.widget.cachedTransform.localScale = new Vector3(scale, scale, scale);

            if (movemlastTime > t)
            {
                Delete(ent);
            }
            else
            {
                ent.html.enabled = true;
            }
        }

        float y = 0f;

        // Runs from the newest entry. Each entry sits at least 40 above the stack top or above its
        // own offset, whichever is higher. For example, with fontSize 20 at scale 1 the newest
        // entry is at 40 and the stack top becomes 60, so the next entry is placed at 100.
        for (int i = mList.Count; i > 0; )
        {
            Entry ent = mList[--i];
            y = Mathf.Max(y, ent.offset) + 40f;
            ent.widget.cachedTransform.localPosition = new Vector3(0f, y, 0f);
            y += Mathf.Round(ent.widget.cachedTransform.localScale.y * ent.html.fontSize);
        }
    }
}
