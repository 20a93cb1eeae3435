// Stand-in for NGUI HUD Text's HUDText: keeps the floating texts that were added, each until its
// stay time has passed (numbers shown signed, a number added to a live number entry sums into it);
// it draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    public class Entry
    {
        public string text;
        public Color color;
        public float endTime;
        /// <summary>Set for numbers, which later numbers may add to.</summary>
        public float? value;
    }

    public UIFont bitmapFont;

    readonly List<Entry> mList = new List<Entry>();

    /// <summary>The texts being shown, oldest first.</summary>
    public List<Entry> entries { get { return mList; } }

    public void Add(object obj, Color c, float stayDuration)
    {
        Add(obj, c, stayDuration, true);
    }

    /// <summary>
    /// Shows obj for stayDuration seconds. With accumulate, a number is added to the newest entry
    /// that still shows a number, which then stays for stayDuration from now.
    /// </summary>
    public void Add(object obj, Color c, float stayDuration, bool accumulate)
    {
        float? number = null;
        if (obj is int || obj is long || obj is float || obj is double || obj is short)
            number = System.Convert.ToSingle(obj);

        Entry entry = null;
        if (number.HasValue && accumulate && mList.Count > 0 && mList[mList.Count - 1].value.HasValue)
        {
            entry = mList[mList.Count - 1];
            number = entry.value.Value + number.Value;
        }
        if (entry == null)
        {
            entry = new Entry();
            mList.Add(entry);
        }
        entry.value = number;
        entry.text = number.HasValue ? (number.Value > 0f ? "+" : "") + number.Value : (obj != null ? obj.ToString() : "");
        entry.color = c;
        entry.endTime = Time.realtimeSinceStartup + stayDuration;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        mList.RemoveAll(e => e.endTime <= now);
    }
}
