/*
 * Walks the row indexes that two column range enumerators have in common and yields rows taken
 * from the left side. It is a nested scan: the right side is rewound for each left match.
 */
using System;
using System.Collections.Generic;

public struct M2TableColumnJoinedEnumerator<TLValue, TRValue, TRow> : IEnumerator<TRow>
    where TLValue : IComparable<TLValue>
    where TRValue : IComparable<TRValue>
{
    private M2TableColumn<TLValue, TRow>.RangeEnumerator mLeft;
    private M2TableColumn<TRValue, TRow>.RangeEnumerator mRight;

	public M2TableColumnJoinedEnumerator (M2TableColumn<TLValue, TRow>.RangeEnumerator left, M2TableColumn<TRValue, TRow>.RangeEnumerator right)
	{
        mLeft = left;
        mRight = right;
	}

    public int CurrentRowIndex { get { return mLeft.CurrentRowIndex; } }
    public TRow Current { get { return mLeft.Current; } }
    object System.Collections.IEnumerator.Current { get { return Current; } }

    public bool MoveNext()
    {
        while (mLeft.MoveNext())
        {
            // Rewinding here lets every left row be compared against the full right range; without
            // it only the first left row could ever find a match.
            mRight.Reset();

            while (mRight.MoveNext())
            {
                if (mLeft.CurrentRowIndex == mRight.CurrentRowIndex)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void Reset()
    {
        mLeft.Reset();
        mRight.Reset();
    }

    public void Dispose()
    {
    }
}
