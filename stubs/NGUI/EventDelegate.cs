// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list (onClick, onChange,
// onSubmit, onFinished) and called when the widget fires that event.
using System;
using System.Collections.Generic;

public class EventDelegate
{
    readonly Action mAction;

    public EventDelegate(Action action) { mAction = action; }

    public bool isValid { get { return mAction != null; } }

    public void Execute()
    {
        if (mAction != null) mAction();
    }

    /// <summary>Calls each delegate of the list (a copy, so a callee may change the list).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray()) del.Execute();
    }

    public static void Set(List<EventDelegate> list, Action action)
    {
        list.Clear();
        Add(list, action);
    }

    public static void Add(List<EventDelegate> list, Action action)
    {
        if (action != null) list.Add(new EventDelegate(action));
    }
}
