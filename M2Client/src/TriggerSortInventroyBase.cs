/// <summary>
/// Base for the inventory sort triggers. It parses STRINGVALUE into TriggerType to choose the
/// target view, completes at once by default, and reports itself invalid when the type is NONE;
/// GetErrorString supplies the reason TriggerSystem logs for a step that fails validation.
/// </summary>
public class TriggerSortInventroyBase : ITrigger, ITriggerCustomErrorMessage
{
    public enum TriggerType
    {
        NONE,
        ITEM_DEVELOP,
        CLASS_DEVELOP,
        CHARACTER_SELECT,
    }

    public TriggerType triggerType;
    public TriggerSortInventroyBase(Trigger_Data data)
    {
        triggerType = M2EnumHelper.ToEnumFast<TriggerType>(data.STRINGVALUE);
    }

    public virtual void Execute()
    {
        
    }

    public virtual void OnFinishTrigger()
    {
        
    }

    public virtual bool IsComplete()
    {
        return true;
    }

    public virtual bool IsTimePause()
    {
        return false;
    }

    public virtual bool IsSkipable()
    {
        return false;
    }

    public virtual bool IsValid()
    {
        return triggerType != TriggerType.NONE;
    }

    public virtual bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }

    public string GetErrorString()
    {
        return string.Format("TriggherType - None");
    }
}
