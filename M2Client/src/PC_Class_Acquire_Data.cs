/*
 * Exposes one row of the PC_Class_Acquire table as typed, read-only properties, each reading a
 * fixed column index through the base row's GetIntValue or GetStringValue. Indices 0 to 8 must
 * stay in step with the column numbers PC_Class_Acquire_Table passes to its queries.
 */
using SytaVia;
using M2;

public class PC_Class_Acquire_Data : M2TableRow<PC_Class_Acquire_Table, PC_Class_Acquire_Data> {
    public PC_Class_Acquire_Data() : base() {}

    public M2Int ID { get { return GetIntValue(0); } } // int
    public string KEY { get { return GetStringValue(1); } } // string
    public string CLASS { get { return GetStringValue(2); } } // string
    public M2Int GRADE { get { return GetIntValue(3); } } // int
    public string REQUIRE_ITEM { get { return GetStringValue(4); } } // string
    public M2Int REQUIRE_ITEM_NUM { get { return GetIntValue(5); } } // int
    public M2Int COST_RUBIT { get { return GetIntValue(6); } } // int
    public string REQUIRE_CLASS { get { return GetStringValue(7); } } // string
    public M2Int REQUIRE_GRADE { get { return GetIntValue(8); } } // int
}
