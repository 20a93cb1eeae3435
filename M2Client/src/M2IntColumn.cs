/*
 * Reads an int column through the table's own integer accessors, for the whole column or one cell.
 */
using M2;
public class M2IntColumn<TRow> : M2TableColumn<M2Int, TRow>
{
    protected override M2Int[] GetValuesFromTable(bool isKey)
    {
        return mView.Table.GetColumnDataInt(mColumnIndex);
    }

    protected override M2Int GetValueFromTable(int rowIndex)
    {
        return mView.Table.GetDataInt(rowIndex, mColumnIndex);
    }
}
