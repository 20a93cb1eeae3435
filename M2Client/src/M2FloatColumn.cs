/*
 * Reads a float column by parsing the table's stored strings with ParseFloat, either the whole
 * column at once or a single cell on demand.
 */
using M2;
public class M2FloatColumn<TRow> : M2TableColumn<M2Float, TRow>
{
    /// <summary>
    /// The isKey flag does not change the result; key and non-key reads parse alike.
    /// </summary>
    protected override M2Float[] GetValuesFromTable(bool isKey)
    {
        string[] values = mView.Table.GetColumnData(mColumnIndex);
        int columnCount = values.Length;
        M2Float[] floats = new M2Float[columnCount];

        for (int i = 0; i < columnCount; i++)
        {
            floats[i] = values[i].ParseFloat();
        }

        return floats;
    }

    protected override M2Float GetValueFromTable(int rowIndex)
    {
        return mView.Table.GetData(rowIndex, mColumnIndex).ParseFloat();
    }
}
