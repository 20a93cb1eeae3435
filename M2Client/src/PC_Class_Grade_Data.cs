/*
 * Exposes a PC_Class_Grade row: GRADE from column 0 and MAX_SKILL_LEVEL from column 1.
 */
using SytaVia;
using M2;

public class PC_Class_Grade_Data : M2TableRow<PC_Class_Grade_Table, PC_Class_Grade_Data> {
    public PC_Class_Grade_Data() : base() {}

    public M2Int GRADE { get { return GetIntValue(0); } } // int
    public M2Int MAX_SKILL_LEVEL { get { return GetIntValue(1); } } // int
}
