/*
 * Wraps a Dictionary and lazily keeps a List copy of its values. The copy is rebuilt on the next
 * List read after an Add, Remove or indexer set marks it dirty. Lookups go straight to the
 * dictionary, and Sort orders that cached list in place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ListableDictionary
/// </summary>
public class ListableDictionary<TKey, TValue>
{
    private Dictionary<TKey, TValue> mDic;
    private List<TValue> mList;
    /// <summary>
    /// Set by every mutation, even a Remove that finds nothing; cleared only by a rebuild or by
    /// Clear.
    /// </summary>
    private bool mDirty;

    public ListableDictionary()
    {
        mDic = new Dictionary<TKey, TValue>();
    }

    public ListableDictionary(int capacity)
    {
        mDic = new Dictionary<TKey, TValue>(capacity);
    }

    public ListableDictionary(IEqualityComparer<TKey> iequalityComparer)
    {
        mDic = new Dictionary<TKey, TValue>(iequalityComparer);
    }

    public ListableDictionary(ListableDictionary<TKey, TValue> dictionary)
    {
        // Copies only the dictionary; the list starts null, so the first List read builds it.
        mDic = new Dictionary<TKey, TValue>(dictionary.mDic);
    }

    public int Count
    {
        get
        {
            return mDic.Count;
        }
    }

    public TValue this[TKey key]
    {
        get
        {
            return mDic[key];
        }
        set
        {
            mDirty = true;
            mDic[key] = value;
        }
    }

    public void Add(TKey key, TValue value)
    {
        mDirty = true;
        // Dirty is set before Add, so a duplicate key that throws still leaves the flag set,
        // costing only an extra rebuild.
        mDic.Add(key, value);
    }

    public void Clear()
    {
        mDic.Clear();

        // Clear empties the existing list in place, so a caller holding that same list instance
        // sees it empty.
        if (mList != null)
        {
            mDirty = false;
            mList.Clear();
        }
    }

    public bool ContainsKey(TKey key)
    {
        return mDic.ContainsKey(key);
    }

    public bool ContainsValue(TValue value)
    {
        return mDic.ContainsValue(value);
    }

    public bool Remove(TKey key)
    {
        mDirty = true;
        return mDic.Remove(key);
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
        return mDic.TryGetValue(key, out value);
    }

    public List<TValue> List
    {
        get
        {
            // A rebuild creates a new List, so a reference taken earlier is not updated after
            // later mutations. The order follows the dictionary's enumeration.
            if (mList == null || mDirty)
            {
                mDirty = false;
                mList = new List<TValue>(mDic.Values);
            }

            return mList;
        }
    }

    // foreach (KeyValuePair<TKey, TValue> kvp in ListableD)
    public Dictionary<TKey, TValue>.Enumerator GetEnumerator()
    {
        return mDic.GetEnumerator();
    }

    /// <summary>
    /// Keys
    /// </summary>
    public Dictionary<TKey, TValue>.KeyCollection Keys
    {
        get
        {
            return mDic.Keys;
        }
    }

    /// <summary>
    /// Values
    /// </summary>
    public Dictionary<TKey, TValue>.ValueCollection Values
    {
        get
        {
            return mDic.Values;
        }
    }

    /// <summary>
    /// Reading through the List property rebuilds a stale list first. The sorted order lasts only
    /// until the next mutation, whose rebuild restores dictionary order.
    /// </summary>
    public List<TValue> Sort(Comparison<TValue> comparison)
    {
        List.Sort(comparison);
        return mList;
    }


}
