/*
 * Typed view of one Ranking_Report row: integers in columns 0, 2 and 4, strings in columns 1 and
 * 3.
 */
using M2;

public class Ranking_Report_Data : M2TableRow<Ranking_Report_Table, Ranking_Report_Data>
{
    public M2Int ID => GetIntValue(0);

    public string NAME => GetStringValue(1);

    public M2Int INDEX => GetIntValue(2);

    public string REPORT => GetStringValue(3);

    public M2Int RANKING => GetIntValue(4);
}
