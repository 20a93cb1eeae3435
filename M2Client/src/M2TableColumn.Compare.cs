using System;

public abstract partial class M2TableColumn<TValue, TRow> where TValue : IComparable<TValue>
{
	/// <summary>
	/// Orders two rows by their cached values (mValues); equal values keep row order, so the first
	/// of several equal keys is the one found first.
	/// </summary>
	protected int Compare(int x, int y)
	{
		int result = mValues[x].CompareTo(mValues[y]);
		return result != 0 ? result : x.CompareTo(y);
	}
}
