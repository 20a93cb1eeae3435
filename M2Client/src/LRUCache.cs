using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// LRU Least Recently Used 알고리즘 사용한 Cache
/// </summary>
public class LRUCache<K, V> where V : class
{
    /// <summary>
    /// Each list node keeps its key so eviction can remove the matching dictionary entry.
    /// </summary>
    class Item<Key, Value>
    {
        public Key key;
        public Value value;

        public Item(Key k, Value v)
        {
            key = k;
            value = v;
        }
    }

    private int capacity;
    private Dictionary<K, LinkedListNode<Item<K, V>>> cacheMap = new Dictionary<K, LinkedListNode<Item<K, V>>>();
    /// <summary>
    /// Ordered from least recently used at First to most recently used at Last. V is a class so
    /// that Get can return null on a miss.
    /// </summary>
    private LinkedList<Item<K, V>> lruList = new LinkedList<Item<K, V>>();

    public LRUCache(int _capacity)
    {
        capacity = _capacity;
    }

    protected virtual void OnCacheHit(K key, V val) { }
    protected virtual void OnCacheMiss(K key) { }
    protected virtual void OnCacheIn(K key, V val) { }
    protected virtual void OnCacheOut(K key, V val) { }

    /// <summary>
    /// 캐쉬로부터 참조값을 얻는다.
    /// </summary>
    public virtual V Get(K key)
    {
        LinkedListNode<Item<K, V>> node;

        // A hit moves the entry to the end, marking it most recent. Example with capacity 2: add
        // A, add B, Get(A), then add C evicts B.
        if (cacheMap.TryGetValue(key, out node))
        {
            V val = node.Value.value;

            // LRU 리스트의 끝(최근 사용)으로 이동
            lruList.Remove(node);
            lruList.AddLast(node);

            OnCacheHit(key, val);

            return val;
        }

        else
        {
            OnCacheMiss(key);

            return null;
        }
    }

    /// <summary>
    /// 캐쉬에 항목을 추가한다.
    /// </summary>
    public virtual void Add(K key, V val)
    {
        // 캐쉬에 있는 경우 추가하지 않음
        if (cacheMap.ContainsKey(key))
        {
            // An existing key keeps its old value and its position in the recency order.
            return;
        }

        // 캐쉬 Miss로 실제 값을 캐쉬에 추가해줘야한다. 캐쉬가 가득찼다면, 가장 오랫동안 사용 되지 않은 항목을 지운다.
        if (cacheMap.Count >= capacity)
        {
            // Eviction happens before insertion, so Count never exceeds capacity after Add.
            RemoveFirst();
        }

        // Cache에 대응되는 LRU 리스트를 생성한다.
        Item<K, V> item = new Item<K, V>(key, val);
        LinkedListNode<Item<K, V>> node = new LinkedListNode<Item<K, V>>(item);
        lruList.AddLast(node);
        cacheMap.Add(key, node);

        OnCacheIn(key, item.value);
    }

    /// <summary>
    /// 캐쉬의 크기를 지정한다.
    /// </summary>
    public void SetCapacity(int _capacity)
    {
        capacity = _capacity;
        // Shrinking evicts the oldest entries until the cache fits. Each evicted entry gets
        // OnCacheOut.
        while (lruList.Count > capacity)
        {
            RemoveFirst();
        }
    }

    /// <summary>
    /// 캐쉬의 크기를 얻는다.
    /// </summary>
    public int GetCapacity()
    {
        return capacity;
    }

    /// <summary>
    /// 가장 오랫동안 사용하지 않은 항목을 지운다.
    /// </summary>
    private void RemoveFirst()
    {
        // Remove from LRUPriority
        LinkedListNode<Item<K, V>> node = lruList.First;

        // The hook sees the entry before it leaves both the list and the dictionary.
        OnCacheOut(node.Value.key, node.Value.value);

        lruList.RemoveFirst();

        // Remove from cache
        cacheMap.Remove(node.Value.key);
    }

    public void Remove(K key)
    {
        if (!cacheMap.ContainsKey(key))
        {
            return;
        }

        OnCacheOut(key, cacheMap[key].Value.value);

        // Remove from LRUPriority
        lruList.Remove(cacheMap[key].Value);

        // Remove from Cache
        cacheMap.Remove(key);
    }

}
