/// <summary>
/// 우선순위 통지 데이터
/// One entry of NotifyMgr's queue: which handler shows it (NotifyType) and where it queues. A lower
/// MajorPriorityType comes first, then a lower minor priority, then the earlier entry.
/// </summary>
public class PriorityNotifyData
{
    public NotifyType NotifyType { get; private set; }
    public PriorityType MajorPriorityType;
    public int MinorPriority;
    public bool IsMultiShow { get; private set; }

    /// <summary>
    /// Lets NotifyMgr.RemoveNotifyDataByCustomNotifyId find this entry again.
    /// </summary>
    public CustomNotifyId CustomId = CustomNotifyId.NONE;

    public PriorityNotifyData(NotifyType notifyType, PriorityType priorityType, int minorPriority, bool isMultiShow)
    {
        NotifyType = notifyType;
        MajorPriorityType = priorityType;
        MinorPriority = minorPriority;
        IsMultiShow = isMultiShow;
    }

    public PriorityNotifyData SetPriority(PriorityType priorityType)
    {
        MajorPriorityType = priorityType;
        return this;
    }

    public PriorityNotifyData SetMultiShow(bool isMultiShow)
    {
        IsMultiShow = isMultiShow;
        return this;
    }

    /// <summary>
    /// Queues this entry; immediately also runs the queue now instead of on the next frame.
    /// </summary>
    public virtual void Show(bool immediately = false)
    {
        NotifyMgr notifyMgr = NotifyMgr.Instance;
        if (notifyMgr == null)
            return;

        notifyMgr.AddNotifyData(this);
        if (immediately)
            notifyMgr.UpdateImmedeately();
    }
}
