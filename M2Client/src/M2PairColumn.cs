/*
 * Looks up a row by a pair of values held in two columns of the same view, joining the rows each
 * column yields for its value and taking the first row both share. Create must be called before
 * any lookup. A missing pair gives default(TRow), which the Contains and TryGet methods test
 * against null.
 */
using System;
using System.Collections.Generic;

public class M2PairColumn<TLValue, TRValue, TRow> : ITableColumn
    where TLValue : IComparable<TLValue>
    where TRValue : IComparable<TRValue>
{
    private M2TableColumn<TLValue, TRow> mLeft;
    private M2TableColumn<TRValue, TRow> mRight;

    /// <summary>
    /// Returns default(TRow) for a missing pair instead of throwing.
    /// </summary>
    public TRow this[KeyValuePair<TLValue, TRValue> pair] { get { return FindRow(pair.Key, pair.Value); } }

    public void Create(M2TableColumn<TLValue, TRow> left, M2TableColumn<TRValue, TRow> right)
    {
        mLeft = left;
        mRight = right;
    }

    public bool ContainsKey(KeyValuePair<TLValue, TRValue> pair)
    {
        return ContainsKey(pair.Key, pair.Value);
    }

    public bool ContainsKey(TLValue keyValue1, TRValue keyValue2)
    {
        TRow row = FindRow(keyValue1, keyValue2);
        return row != null;
    }

    public bool TryGetValue(KeyValuePair<TLValue, TRValue> pair, out TRow row)
    {
        return TryGetValue(pair.Key, pair.Value, out row);
    }

    public bool TryGetValue(TLValue keyValue1, TRValue keyValue2, out TRow row)
    {
        row = FindRow(keyValue1, keyValue2);
        return row != null;
    }

    protected TRow FindRow(TLValue keyValue1, TRValue keyValue2)
    {
        // Cost grows with left matches times right matches, since the join is a nested scan.
        M2TableColumnJoinedEnumerator<TLValue, TRValue, TRow> joinedEnumerator = mLeft.GetEnumerator(keyValue1).Join(mRight.GetEnumerator(keyValue2));

        if (joinedEnumerator.MoveNext() == false)
        {
            return default(TRow);
        }

        return joinedEnumerator.Current;
    }
}
