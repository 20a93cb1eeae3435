/*
 * Exposes a PC_Class_Level_Up row: LEVEL in column 0, GRADE in column 1 and REQUIRE_EXP in column
 * 2.
 */
using SytaVia;
using M2;

public class PC_Class_Level_Up_Data : M2TableRow<PC_Class_Level_Up_Table, PC_Class_Level_Up_Data> {
    public PC_Class_Level_Up_Data() : base() {}

    public M2Int LEVEL { get { return GetIntValue(0); } } // int
    public M2Int GRADE { get { return GetIntValue(1); } } // int
    public M2Int REQUIRE_EXP { get { return GetIntValue(2); } } // int
}
