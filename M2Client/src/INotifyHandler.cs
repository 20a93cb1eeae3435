/// <summary>
/// Notification handler contract with flag queries and a Show method receiving PriorityNotifyData.
/// </summary>
public interface INotifyHandler
{
    bool UseCurrentNotifyType { get; }
    bool IsReset { get; }

    bool IsShow();
    bool IsRestrict();
    void Show(PriorityNotifyData data);
}
