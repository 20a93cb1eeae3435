/*
 * Provides a lazily built, sorted lookup over one column of a table view, so rows can be found by
 * value with binary search. Create binds the column to its view and index and drops any cache. The
 * first lookup calls PrepareLookUp, which reads the column's values in row order into mValues and
 * sorts an array of row indices by those values. LowerBound and UpperBound then bracket the run of
 * equal values in that order. The find, enumerate and join members turn sorted positions back into
 * row indices and rows through the view.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public abstract partial class M2TableColumn<TValue, TRow> : ITableColumn where TValue : IComparable<TValue>
{
	#region fields

	protected ITableView<TRow> mView;
	protected int mColumnIndex;

	////

	protected TValue[] mValues;
	/// <summary>
	/// Row indices ordered by their values in mValues. Position p here is a sorted position, and
	/// mSortedIndices[p] is a row index.
	/// </summary>
	protected int[] mSortedIndices;

	protected abstract TValue[] GetValuesFromTable(bool isKey);
	protected abstract TValue GetValueFromTable(int rowIndex);

	#endregion

	#region constructors and finalizer

	protected M2TableColumn()
	{
	}

	////

	int LowerBound(TValue value)
	{
		// Returns the first sorted position whose value is not less than value, or mValues.Length
		// if there is none; count acts as the exclusive end of the search range. It needs both
		// caches built. For example, sorted values 3,5,5 give 1 for 5 and 3 for 7.
		int first = 0;
		int count = mValues.Length;
		while (first < count)
		{
			int step = (first + count) / 2;
			if (value.CompareTo(mValues[mSortedIndices[step]]) <= 0)
			{
				count = step;
			}
			else
			{
				first = step + 1;
			}
		}
		return first;
	}

	int UpperBound(TValue value)
	{
		// Returns the first sorted position whose value is greater than value. For sorted values
		// 3,5,5 and value 5 it returns 3, so positions 1 and 2 hold the equal run.
		int first = 0;
		int count = mValues.Length;
		while (first < count)
		{
			int step = (first + count) / 2;
			if (value.CompareTo(mValues[mSortedIndices[step]]) < 0)
			{
				count = step;
			}
			else
			{
				first = step + 1;
			}
		}
		return count;
	}

	#endregion

	#region property accessors

	////

	/// <summary>
	/// (Friend) TableView instance which owns this instance.
	/// </summary>
	public ITableView<TRow> View
	{
		get { return mView; }
	}

	#endregion

	#region ITableColumn implements for AccessChainEvaluator

	////

	/// <summary>
	/// @see ITableColumn.count
	/// </summary>
	public int Count
	{
		// Taken from the view's row count, not from the cached values.
		get { return mView.RowCount; }
	}

	////

	/// <summary>
	/// @see ITableColumn.this[]
	/// 
	/// This does NOT guarantee 'O(log n)'.
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public TRow this[TValue value]
	{
		get { return FindRow(value); }
	}

	/// <summary>
	/// @see ITableColumn.keys
	/// </summary>
	public List<TValue> Keys
	{
		// Forces PrepareLookUp and builds a new list on every access.
		get { return new List<TValue>(GetAllValues()); }
	}

	/// <summary>
	/// @see ITableColumn.values
	/// </summary>
	public TRow[] Values
	{
		get { return mView.Rows; }
	}

	#endregion

	#region - ITableView.columns[i] -> M2TableColumn can be accessed only through ITableView.columns[].

	/// <summary>
	/// (Friend) create.
	/// 
	/// called when lazily constructed by ITableView.
	/// </summary>
	/// <param name="view"></param>
	/// <param name="index"></param>
	public void Create(ITableView<TRow> view, int index)
	{
		mView = view;
		mColumnIndex = index;
		// Clearing both caches makes the next lookup rebuild them for the new view and index.
		mValues = null;
		mSortedIndices = null;
	}

	/// <summary>
	/// constructs data lazily to enable fast look-up operations on a target column.
	/// </summary>
	/// <param name="isKey"></param>
	public void PrepareLookUp(bool isKey = false)
	{
		// Only the first successful call builds the cache, so isKey from later calls is ignored.
		if (mValues != null)
		{
			return;
		}
		mValues = GetValuesFromTable(isKey);
		if (mValues == null)
		{
			// A null value array leaves the cache unbuilt, and the next call tries again. The
			// binary searches need it to be present.
			return;
		}

		int n = mValues.Length;
		mSortedIndices = new int[n];
		for (int i = 0; i < n; ++i)
		{
			mSortedIndices[i] = i;
		}
		// Sorts row indices instead of values, keeping mValues in row order for GetValue and the
		// plain enumerator. Array.Sort is not stable, so rows with equal values may appear in any
		// order within their run.
		Array.Sort(mSortedIndices, new Comparer(this));
	}

	////

	/// <summary>
	/// Check whether a key-value exists or not.
	/// </summary>
	/// <param name="keyValue"></param>
	public bool ContainsKey(TValue keyValue)
	{
		int t = FindRowIndex(keyValue);
		return t >= 0;
	}

	////

	/// <summary>
	/// @see ITableColumn.TryGetValue
	/// </summary>
	/// <param name="keyValue"></param>
	/// <param name="row"></param>
	/// <returns></returns>
	public bool TryGetValue(TValue keyValue, out TRow row)
	{
		int t = FindRowIndex(keyValue);
		// On a miss GetRow is still called with -1, so row holds whatever the view returns for
		// that index.
		row = mView.GetRow(t);
		return t >= 0;
	}

	/// <summary>
	/// O(log n)
	/// 
	/// Search exactly one instance of TRow if key(type of ReferenceKeyValue) match with
	///   a targeted column(type of the GrammrarTable data). 
	/// </summary>
	/// <param name="keyValue"></param>
	/// <returns></returns>
	public TRow FindRow(TValue keyValue)
	{
		int rowIndex = FindRowIndex(keyValue);
		return mView.GetRow(rowIndex);
	}

	////

	public TRow FindRowOrDefault(TValue keyValue)
	{
		int rowIndex = FindRowIndex(keyValue);
		if (rowIndex < 0)
		{
			Debug.LogErrorFormat("Table에 Key값이 존재하지 않습니다. - Table : {0}, FindKey {1}", mView.TableName, keyValue);
			return mView.DefaultRow;
		}
		return mView.GetRow(rowIndex);
	}

	////

	/// <summary>
	/// O(log n)
	/// 
	/// Search row index of specifc key.
	/// </summary>
	/// <param name="keyValue"></param>
	/// <returns index="">-1 if does not exist</returns>
	public int FindRowIndex(TValue keyValue)
	{
		PrepareLookUp();
		int i = LowerBound(keyValue);
		// A key larger than every value gives a lower bound past the end.
		if (i >= mSortedIndices.Length)
		{
			return -1;
		}
		// The lower bound is the only candidate, and it matches only if it compares equal. With
		// duplicates this returns whichever equal row sorted first.
		int rowIndex = mSortedIndices[i];
		TValue v = mValues[rowIndex];
		bool isFound = keyValue.CompareTo(v) == 0;
		return isFound ? rowIndex : -1;
	}
	#endregion

	#region - for looking-up value using pair key (main/sub key look-up)

	public TRow FindRowOrDefaultJoined<TRValue>(TValue keyValue, M2TableColumn<TRValue, TRow> column2, TRValue keyValue2) where TRValue : IComparable<TRValue>
	{
		// Takes the rows equal to keyValue in this column and those equal to keyValue2 in column2,
		// and returns the first row the joined enumerator yields.
		M2TableColumnJoinedEnumerator<TValue, TRValue, TRow> ie = GetEnumerator(keyValue).Join(column2.GetEnumerator(keyValue2));
		if (!ie.MoveNext())
		{
			Debug.LogErrorFormat("Table에 Key값이 존재하지 않습니다. - Table : {0}, FindPairKey : {1}, {2}", mView.TableName, keyValue, keyValue2);
			return mView.DefaultRow;
		}
		return ie.Current;
	}
	#endregion

	#region Find all TRow by Value

	////

	/// <summary>
	/// Search all value and rows corresponding with 'value' parameter.
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public List<TRow> FindAllRows(TValue value)
	{
		PrepareLookUp();

		int lowerBound = LowerBound(value);
		int upperBound = UpperBound(value);
		// Keeps the capacity non-negative. For a present value the bounds give the size of its
		// run, e.g. 2 for value 5 in 3,5,5.
		int n = Mathf.Max(upperBound - lowerBound, 0);

		List<TRow> list = new List<TRow>(n);
		for (int i = lowerBound; i < upperBound; ++i)
		{
			int rowIndex = mSortedIndices[i];
			TRow row = mView.GetRow(rowIndex);
			list.Add(row);
		}
		return list;
	}
	#endregion

	#region for runtime base operation

	////

	public TValue GetValue(int rowIndex)
	{
		if (rowIndex < 0)
		{
			return default(TValue);
		}
		// Uses the cache only when it is built and covers the index. Otherwise it reads straight
		// from the table without building the cache.
		if (mValues != null && rowIndex < mValues.Length)
		{
			return mValues[rowIndex];
		}
		else
		{
			return GetValueFromTable(rowIndex);
		}
	}

	////

	public TValue[] GetAllValues()
	{
		PrepareLookUp();
		return mValues;
	}
	#endregion

	#region - ForEach

	public Enumerator GetEnumerator()
	{
		// The enumerator walks mValues in row order, not sorted order, pairing each value with the
		// view's row at the same index.
		PrepareLookUp();
		return new Enumerator(this);
	}

	////

	/// <summary>
	/// Enumerates the rows whose value equals 'value'.
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public RangeEnumerator GetEnumerator(TValue value)
	{
		PrepareLookUp();
		int begin = LowerBound(value);
		int end = UpperBound(value);
		// An absent value gives begin equal to end, so the enumerator yields nothing.
		return new RangeEnumerator(this, begin, end);
	}

	#endregion

	#region etc. find first row

	public KeyValuePair<TValue, TRow> First()
	{
		TValue value = GetValue(0);
		TRow row = mView.GetRow(0);
		// GetValue(0) has already run, and a null row from the view is treated as an empty table.
		if (row == null)
		{
			throw new ArgumentOutOfRangeException("no row exists.");
		}
		return new KeyValuePair<TValue, TRow>(value, row);
	}

	#endregion

	#region enumerator
	private struct Comparer : IComparer<int>
	{
		private readonly M2TableColumn<TValue, TRow> mColumn;
		public Comparer(M2TableColumn<TValue, TRow> column)
		{
			this.mColumn = column;
		}
		public int Compare(int x, int y)
		{
			// Orders row indices by delegating to the column's Compare on those indices.
			return mColumn.Compare(x, y);
		}
	}

	public struct Enumerator : IEnumerator<KeyValuePair<TValue, TRow>>
	{
		readonly M2TableColumn<TValue, TRow> mParent;
		/// <summary>
		/// Index into mValues of the next pair to return.
		/// </summary>
		int mNextIndex;

		public Enumerator(M2TableColumn<TValue, TRow> parent)
		{
			mParent = parent;
			mNextIndex = 0;
			Current = new KeyValuePair<TValue, TRow>();
		}

		public KeyValuePair<TValue, TRow> Current { get; private set; }

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			// mValues must already be built, which GetEnumerator ensures through PrepareLookUp.
			if (mNextIndex < mParent.mValues.Length)
			{
				TValue value = mParent.mValues[mNextIndex];
				TRow row = mParent.mView.GetRow(mNextIndex);
				++mNextIndex;
				Current = new KeyValuePair<TValue, TRow>(value, row);
				return true;
			}
			else
			{
				Current = new KeyValuePair<TValue, TRow>();
				return false;
			}
		}

		public void Reset()
		{
			mNextIndex = 0;
			Current = new KeyValuePair<TValue, TRow>();
		}

		public void Dispose()
		{
		}
	}

	////

	public struct RangeEnumerator : IEnumerator<TRow>
	{
		readonly M2TableColumn<TValue, TRow> mParent;
		readonly int mLowerBound;
		readonly int mUpperBound;
		int mNextIndex;
		/// <summary>
		/// Holds -1 before the first MoveNext and after the range is exhausted, and Current passes
		/// it to the view's GetRow.
		/// </summary>
		int mCurrentRowIndex;

		public RangeEnumerator(M2TableColumn<TValue, TRow> parent
			, int lowerBound
			, int upperBound)
		{
			mParent = parent;
			mLowerBound = lowerBound;
			mUpperBound = upperBound;
			mNextIndex = mLowerBound;
			mCurrentRowIndex = -1;
		}

		public int CurrentRowIndex
		{
			get { return mCurrentRowIndex; }
		}

		public TRow Current
		{
			get { return mParent.mView.GetRow(this.CurrentRowIndex); }
		}

		object System.Collections.IEnumerator.Current
		{
			get { return this.Current; }
		}

		public bool MoveNext()
		{
			if (mNextIndex < mUpperBound)
			{
				// Converts the sorted position into its row index, then advances the position.
				mCurrentRowIndex = mParent.mSortedIndices[mNextIndex++];
				return true;
			}
			else
			{
				mCurrentRowIndex = -1;
				return false;
			}
		}

		public void Reset()
		{
			mNextIndex = mLowerBound;
			mCurrentRowIndex = -1;
		}

		public void Dispose()
		{
		}

		////

		public M2TableColumnJoinedEnumerator<TValue, TRValue, TRow> Join<TRValue>(M2TableColumn<TRValue, TRow>.RangeEnumerator right) where TRValue : IComparable<TRValue>
		{
			// Both enumerators are structs passed by value, so the joined enumerator works on
			// copies of their positions.
			return new M2TableColumnJoinedEnumerator<TValue, TRValue, TRow>(this, right);
		}
	}
	#endregion
}
