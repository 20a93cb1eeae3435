/*
 * Typed view of one Raid_Boss row: integers sit in columns 0 and 2, strings in column 1 and in
 * columns 3 to 6, and each is read on access.
 */
using M2;

public class Raid_Boss_Data : M2TableRow<Raid_Boss_Table, Raid_Boss_Data>
{
    public M2Int ID => GetIntValue(0);

    public string NAME => GetStringValue(1);

    public M2Int INDEX => GetIntValue(2);

    public string STRING => GetStringValue(3);

    public string ICON => GetStringValue(4);

    public string SPOT => GetStringValue(5);

    public string STRING_DESC => GetStringValue(6);
}
