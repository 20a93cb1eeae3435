using System.Collections.Generic;

/// <summary>
/// Dictionary keyed by two values at once; each key is the pair (key1, key2) as a KeyValuePair, so
/// enumeration gives the pair in Key.Key and Key.Value.
/// </summary>
public class PairKeyDictionary<TKey1, TKey2, TValue> : Dictionary<KeyValuePair<TKey1, TKey2>, TValue>
{
    public TValue this[TKey1 key1, TKey2 key2]
    {
        get { return this[new KeyValuePair<TKey1, TKey2>(key1, key2)]; }
        set { this[new KeyValuePair<TKey1, TKey2>(key1, key2)] = value; }
    }

    public bool ContainsKey(TKey1 key1, TKey2 key2)
    {
        return ContainsKey(new KeyValuePair<TKey1, TKey2>(key1, key2));
    }

    public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
    {
        return TryGetValue(new KeyValuePair<TKey1, TKey2>(key1, key2), out value);
    }
}
