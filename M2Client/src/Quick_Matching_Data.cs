/*
 * Typed view of one Quick_Matching row: each property reads a fixed column index, column 0 as an
 * integer and columns 1 to 5 as strings.
 */
using M2;

public class Quick_Matching_Data : M2TableRow<Quick_Matching_Table, Quick_Matching_Data>
{
    public M2Int ID => GetIntValue(0);

    public string NAME => GetStringValue(1);

    public string STRING => GetStringValue(2);

    public string STRING_DESC => GetStringValue(3);

    public string ICON => GetStringValue(4);

    public string STAGE_TYPE => GetStringValue(5);
}
