/*
 * Interns strings into an append-only list so each distinct value maps to one stable index and one
 * shared instance. The list is serialized by Unity. The dictionary is rebuilt from it after
 * deserialization, because Unity does not serialize dictionaries. Default is a lazily created
 * shared pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class StringPool : ISerializationCallbackReceiver
{
    static StringPool mDefault;
    
    public static StringPool Default
    {
        get
        {
            if (mDefault == null)
            {
                mDefault = new StringPool(102400);
            }
            return mDefault;
        }
    }

    [SerializeField]
    private List<string> mPool;
    private Dictionary<string, int> mLookup;

    public StringPool() : this(0) { }    
    public StringPool(int capacity)
    {
        mPool = new List<string>(capacity);
        mLookup = new Dictionary<string, int>(capacity);
    }

    public void OnAfterDeserialize()
    {
        int n = mPool.Count;
        mLookup = new Dictionary<string, int>(n);

        for (int i = 0; i < n; ++i)
        {
            string str = mPool[i];
            // If the serialized list holds a duplicate, the later index overwrites the earlier one
            // in the lookup.
            mLookup[str] = i;
        }
    }

    public void OnBeforeSerialize() { }

    public string Intern(string str)
    {
        var index = InternAndGetIndex(str);

        if (index >= 0 && index < mPool.Count)
            return mPool[index];

        Debug.LogErrorFormat("StringPool 인덱스 에러 ({0}=>{1})", str, index);
        return null;
    }

    public int InternAndGetIndex(string str)
    {
        int index;
        // Indexes never change once assigned, because strings are only appended and never removed.
        // A null key makes the dictionary throw.
        if (mLookup.TryGetValue(str, out index))
            return index;

        index = mPool.Count;
        mLookup[str] = index;
        mPool.Add(str);

        return index;
    }

    public string GetInterned(int index)
    {
        if (index >= 0 && index < mPool.Count)
            return mPool[index];

        Debug.LogErrorFormat("StringPool 인덱스 에러 ({0})", index);
        return null;
    }

    public bool IsInterned(string str)
    {
        return mLookup.ContainsKey(str);
    }
}
