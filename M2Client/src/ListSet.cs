/*
 * A List whose Add skips an item already present, so items added this way stay unique; Reserve
 * only ever grows Capacity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 중복된 아이템이 들어가지 않는다는 전제하에 사용되는 List
/// </summary>
public class ListSet<T> : List<T>
{
    public ListSet()
        : base()
    {
    }

    public ListSet(int capacity)
        : base(capacity)
    {
    }

    public ListSet(IEnumerable<T> collection)
        : base(collection)
    {
    }

    /// <summary>
    /// Add hides the base method rather than overriding it, so calls through List&lt;T&gt;, Insert,
    /// AddRange or the collection constructor skip this check. Contains is linear, so each Add
    /// costs O(n).
    /// </summary>
    public new void Add(T item)
    {
        if (Contains(item))
        {
            return;
        }

        base.Add(item);
    }

    public void Reserve(int capacity)
    {
        if (Capacity < capacity)
        {
            Capacity = capacity;
        }
    }
}
