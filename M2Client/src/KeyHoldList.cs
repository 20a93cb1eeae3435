using System;
using System.Collections.Generic;

/// <summary>
/// A list of (key, value) pairs in the order they were added; unlike a dictionary a key may come
/// more than once. List&lt;TKey, TValue&gt; is the same list under its short name.
/// </summary>
[Serializable]
public class KeyHoldList<TKey, TValue> : List<KeyValuePair<TKey, TValue>>
{
    /// <summary>
    /// A pair kept apart from such a list (List&lt;KeyHoldList&lt;K, V&gt;.Pair&gt;) and added to one later.
    /// </summary>
    [Serializable]
    public struct Pair
    {
        public TKey Key;
        public TValue Value;

        public Pair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public static implicit operator KeyValuePair<TKey, TValue>(Pair pair)
        {
            return new KeyValuePair<TKey, TValue>(pair.Key, pair.Value);
        }
    }

    public KeyHoldList()
    {
    }

    public KeyHoldList(IEnumerable<KeyValuePair<TKey, TValue>> collection) : base(collection)
    {
    }

    public void AddRange(IEnumerable<Pair> pairs)
    {
        foreach (Pair pair in pairs)
            Add(pair);
    }
}

/// <summary>
/// The (key, value) calls, on any list of pairs.
/// </summary>
public static class KeyHoldList
{
    public static void Add<TKey, TValue>(this List<KeyValuePair<TKey, TValue>> list, TKey key, TValue value)
    {
        list.Add(new KeyValuePair<TKey, TValue>(key, value));
    }

    public static void Add<TKey, TValue>(this List<KeyHoldList<TKey, TValue>.Pair> list, TKey key, TValue value)
    {
        list.Add(new KeyHoldList<TKey, TValue>.Pair(key, value));
    }

    public static bool Contains<TKey, TValue>(this List<KeyValuePair<TKey, TValue>> list, TKey key, TValue value)
    {
        return list.Contains(new KeyValuePair<TKey, TValue>(key, value));
    }

    /// <summary>
    /// Removes the first matching pair only.
    /// </summary>
    public static bool Remove<TKey, TValue>(this List<KeyValuePair<TKey, TValue>> list, TKey key, TValue value)
    {
        return list.Remove(new KeyValuePair<TKey, TValue>(key, value));
    }
}
