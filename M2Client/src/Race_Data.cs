/*
 * Typed view of one Race row: an integer ID in column 0 and a NAME in column 1.
 */
using M2;

public class Race_Data : M2TableRow<Race_Table, Race_Data>
{
    public M2Int ID => GetIntValue(0);

    public string NAME => GetStringValue(1);
}
