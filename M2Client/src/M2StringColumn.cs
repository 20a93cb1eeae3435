/// <summary>
/// Supplies a table column's raw strings; when building key values it uppercases every entry of the
/// fetched array in place, while single-row reads return the stored text unchanged.
/// </summary>
public class M2StringColumn<TRow> : M2TableColumn<string, TRow>
{
    protected override string[] GetValuesFromTable(bool isKey)
    {
        string[] values = mView.Table.GetColumnData(mColumnIndex);

        if (isKey)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = values[i].GetUpper();
            }
        }
            
        return values;
    }

    protected override string GetValueFromTable(int rowIndex)
    {
        return mView.Table.GetData(rowIndex, mColumnIndex);
    }
}
