using System;
using System.Collections.Generic;

/// <summary>
/// Short name of KeyHoldList: a list of (key, value) pairs, e.g. List&lt;QuestType, int&gt; of quest
/// kinds and ids, usable wherever a List&lt;KeyValuePair&lt;TKey, TValue&gt;&gt; is asked for.
/// </summary>
[Serializable]
public class List<TKey, TValue> : KeyHoldList<TKey, TValue>
{
    public List()
    {
    }

    public List(IEnumerable<KeyValuePair<TKey, TValue>> collection) : base(collection)
    {
    }
}
