/*
 * Represents one table row as a view plus a row index, and reads a cell by asking the view for the
 * typed column at an index and fetching this row's value from it. Rows are built with the
 * parameterless constructor, so Create must run before any getter.
 */
using M2;
public abstract class M2TableRow<TView, TRow> where TView : M2TableView<TView, TRow>, new() where TRow : M2TableRow<TView, TRow>, new()
{
    protected TView mView;
    protected int mRowIndex;

    protected M2TableRow()
    {
    }

    /// <summary>
    /// The view passes -1 here for its DefaultRow.
    /// </summary>
    public void Create(TView view, int index)
    {
        mView = view;
        mRowIndex = index;
    }

    public void SetStringValue(int columnIndex, string value)
    {
    }

    public void SetIntValue(int columnIndex, int value)
    {
    }

    public void SetFloatValue(int columnIndex, float value)
    {
    }

    protected string GetStringValue(int columnIndex)
    {
        return mView.GetStringColumn(columnIndex).GetValue(mRowIndex);
    }

    protected M2Int GetIntValue(int columnIndex)
    {
        return mView.GetIntColumn(columnIndex).GetValue(mRowIndex);
    }

    protected M2Float GetFloatValue(int columnIndex)
    {
        return mView.GetFloatColumn(columnIndex).GetValue(mRowIndex);
    }

    /// <summary>
    /// Collects values from the listed columns in the order given, e.g. GetStringArray(2, 5)
    /// returns column 2's value and then column 5's for this row.
    /// </summary>
    protected string[] GetStringArray(params int[] columnIndices)
    {
        string[] values = new string[columnIndices.Length];

        for (int i = 0; i < values.Length; i++)
        {
            values[i] = GetStringValue(columnIndices[i]);
        }

        return values;
    }

    protected M2Int[] GetIntArray(params int[] columnIndices)
    {
        M2Int[] values = new M2Int[columnIndices.Length];

        for (int i = 0; i < values.Length; i++)
        {
            values[i] = GetIntValue(columnIndices[i]);
        }

        return values;
    }

    protected M2Float[] GetFloatArray(params int[] columnIndices)
    {
        M2Float[] values = new M2Float[columnIndices.Length];

        for (int i = 0; i < values.Length; i++)
        {
            values[i] = GetFloatValue(columnIndices[i]);
        }

        return values;
    }
}
