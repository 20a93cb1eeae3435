/*
 * Binds the PC_Class table to its row type, preparing keyed lookups on the ID and CLASS columns in
 * OnCreate for the two GetDataBy methods. The remaining methods are equality filters over columns
 * 0 through 47. Each reads a column by fixed index and returns every row whose value matches. A
 * filter's parameter type, int or string, must agree with that column's type, and the indices must
 * stay in step with the row class's column order.
 */
using System.Collections.Generic;

public class PC_Class_Table : M2TableView<PC_Class_Table, PC_Class_Data>
{

    public override string TableName { get { return "PC_Class"; } }

    #region LookUpTable

    // [PrimaryKey] ID

    public M2IntColumn<PC_Class_Data> rowsByID { get { return GetIntColumn(0); } }
	
    // [PrimaryKey] CLASS

    public M2StringColumn<PC_Class_Data> rowsByCLASS { get { return GetStringColumn(1); } }
	
    #endregion LookUpTable

    protected override void OnCreate()
    {
		
        // Both lookups depend on this preparation, so it must run before either GetDataBy method
        // is called.
        rowsByID.PrepareLookUp(true);
	
        rowsByCLASS.PrepareLookUp(true);
	
    }

    #region LookUpInterface

    // [PrimaryKey] ID
	
    public PC_Class_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

    // [PrimaryKey] CLASS
	
    public PC_Class_Data GetDataByCLASS(string key) { return rowsByCLASS.FindRowOrDefault(key); }



    #endregion LookUpInterface
		
    #region WhereInterface

    /// <summary>
    /// Reads the same column as rowsByID, but returns all matches as a list instead of one row.
    /// </summary>
    public List<PC_Class_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
	

    /// <summary>
    /// Relates to rowsByCLASS the same way SelectByID relates to rowsByID.
    /// </summary>
    public List<PC_Class_Data> SelectByCLASS(string val) { return GetStringColumn(1).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySTRING(string val) { return GetStringColumn(2).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySTRING_DESC(string val) { return GetStringColumn(3).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByCLASS_TYPE(string val) { return GetStringColumn(4).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySKILL_CLASS(string val) { return GetStringColumn(5).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBASE_CLASS(string val) { return GetStringColumn(6).FindAllRows(val); }
	

    /// <summary>
    /// Column 7 is an integer column between string columns, so this filter takes an int.
    /// </summary>
    public List<PC_Class_Data> SelectByBASE_GRADE(int val) { return GetIntColumn(7).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByICON(string val) { return GetStringColumn(8).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByMAIN(string val) { return GetStringColumn(9).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySUB(string val) { return GetStringColumn(10).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByARMOR(string val) { return GetStringColumn(11).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByRING(string val) { return GetStringColumn(12).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByEARRING(string val) { return GetStringColumn(13).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByNECKLACE(string val) { return GetStringColumn(14).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBELT(string val) { return GetStringColumn(15).FindAllRows(val); }
	

    /// <summary>
    /// MAIN_PREVIEW, SUB_PREVIEW and ARMOR_PREVIEW at columns 16 to 18 follow the string columns
    /// MAIN through BELT at 9 to 15.
    /// </summary>
    public List<PC_Class_Data> SelectByMAIN_PREVIEW(string val) { return GetStringColumn(16).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySUB_PREVIEW(string val) { return GetStringColumn(17).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByARMOR_PREVIEW(string val) { return GetStringColumn(18).FindAllRows(val); }
	

    /// <summary>
    /// Columns 19 to 22 form a run of integer filters, and column 23 returns to strings.
    /// </summary>
    public List<PC_Class_Data> SelectByBURST_HIT(int val) { return GetIntColumn(19).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBURST_DAMAGED(int val) { return GetIntColumn(20).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBURST_SKILLCASTED(int val) { return GetIntColumn(21).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBURST_GATHERED(int val) { return GetIntColumn(22).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByEQUIP(string val) { return GetStringColumn(23).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByAI_TYPE(string val) { return GetStringColumn(24).FindAllRows(val); }
	

    /// <summary>
    /// PREVIEW1 to PREVIEW3 read the consecutive string columns 25, 26 and 27.
    /// </summary>
    public List<PC_Class_Data> SelectByPREVIEW1(string val) { return GetStringColumn(25).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByPREVIEW2(string val) { return GetStringColumn(26).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByPREVIEW3(string val) { return GetStringColumn(27).FindAllRows(val); }
	

    /// <summary>
    /// Columns 28 to 31 are another run of integer columns, while GAUGE_GATHERING sits apart at
    /// index 37.
    /// </summary>
    public List<PC_Class_Data> SelectByGAUGE_SKILL(int val) { return GetIntColumn(28).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByGAUGE_ATK(int val) { return GetIntColumn(29).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByGAUGE_DEF(int val) { return GetIntColumn(30).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByGAUGE_HP(int val) { return GetIntColumn(31).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByMAIN_STAT(string val) { return GetStringColumn(32).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBURST_SKILL(string val) { return GetStringColumn(33).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySKILL_GROUP(string val) { return GetStringColumn(34).FindAllRows(val); }
	

    /// <summary>
    /// Columns 35 and 36 follow SKILL_GROUP at 34, and both are read as strings.
    /// </summary>
    public List<PC_Class_Data> SelectBySKILL_GROUP_TREE1(string val) { return GetStringColumn(35).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectBySKILL_GROUP_TREE2(string val) { return GetStringColumn(36).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByGAUGE_GATHERING(int val) { return GetIntColumn(37).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByRACE(string val) { return GetStringColumn(38).FindAllRows(val); }
	

    /// <summary>
    /// Columns 39 and 40 are integers, while 41 and 42 are strings again.
    /// </summary>
    public List<PC_Class_Data> SelectByATK_RND(int val) { return GetIntColumn(39).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByTARGET_CHANGE_RATE(int val) { return GetIntColumn(40).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByPOWER_LEVEL(string val) { return GetStringColumn(41).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByPVP_KILL_BUFF(string val) { return GetStringColumn(42).FindAllRows(val); }
	

    /// <summary>
    /// BURST_EVADE sits at column 43, apart from the other BURST integer columns at 19 to 22.
    /// </summary>
    public List<PC_Class_Data> SelectByBURST_EVADE(int val) { return GetIntColumn(43).FindAllRows(val); }
	

    /// <summary>
    /// REBIRTH_MAX_COUNT and REBIRTH_RUBIT_COST at columns 44 and 45 are integer columns, but
    /// REBIRTH_BOOK_COST at 47 is a string column.
    /// </summary>
    public List<PC_Class_Data> SelectByREBIRTH_MAX_COUNT(int val) { return GetIntColumn(44).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByREBIRTH_RUBIT_COST(int val) { return GetIntColumn(45).FindAllRows(val); }
	

    public List<PC_Class_Data> SelectByBUFF_TARGET(string val) { return GetStringColumn(46).FindAllRows(val); }
	

    /// <summary>
    /// Column 47 is the highest index any filter in this table reads.
    /// </summary>
    public List<PC_Class_Data> SelectByREBIRTH_BOOK_COST(string val) { return GetStringColumn(47).FindAllRows(val); }
	
    #endregion WhereInterface
}
