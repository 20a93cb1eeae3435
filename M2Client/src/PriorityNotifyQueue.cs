using System.Collections.Generic;

/// <summary>
/// 우선순위 통지 큐
/// Keeps PriorityNotifyData in showing order: MajorPriorityType, then MinorPriority, both low
/// first; equal entries keep the order they came in.
/// </summary>
public class PriorityNotifyQueue
{
    private List<PriorityNotifyData> mList = new List<PriorityNotifyData>();

    public int Count
    {
        get { return mList.Count; }
    }

    public void Enqueue(PriorityNotifyData data)
    {
        // Goes after every entry that is not behind it, so equal priorities stay first in, first
        // out.
        int index = mList.Count;
        while (index > 0 && IsBefore(data, mList[index - 1]))
        {
            --index;
        }
        mList.Insert(index, data);
    }

    public PriorityNotifyData Peek()
    {
        return mList[0];
    }

    public PriorityNotifyData Dequeue()
    {
        PriorityNotifyData data = mList[0];
        mList.RemoveAt(0);
        return data;
    }

    public int GetCount(NotifyType type)
    {
        int count = 0;
        for (int i = 0; i < mList.Count; ++i)
        {
            if (mList[i].NotifyType == type)
                ++count;
        }
        return count;
    }

    public void Clear(NotifyType type)
    {
        mList.RemoveAll(x => x.NotifyType == type);
    }

    /// <summary>
    /// The entries in showing order, as a copy.
    /// </summary>
    public List<PriorityNotifyData> GetList()
    {
        return new List<PriorityNotifyData>(mList);
    }

    /// <summary>
    /// Whether an entry of the given major priority is waiting.
    /// </summary>
    public bool CheckPriorityQueue(PriorityType type)
    {
        return mList.Exists(x => x.MajorPriorityType == type);
    }

    static bool IsBefore(PriorityNotifyData x, PriorityNotifyData y)
    {
        if (x.MajorPriorityType != y.MajorPriorityType)
            return x.MajorPriorityType < y.MajorPriorityType;
        return x.MinorPriority < y.MinorPriority;
    }
}
