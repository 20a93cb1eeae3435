// Stand-in for NGUI's BetterList<T>: a growable list with a public size, as UIGeometry's buffers.
using System.Collections.Generic;

public class BetterList<T>
{
    readonly List<T> mList = new List<T>();

    public int size { get { return mList.Count; } }

    public T this[int i]
    {
        get { return mList[i]; }
        set { mList[i] = value; }
    }

    public void Add(T item) { mList.Add(item); }

    public void Clear() { mList.Clear(); }
}
