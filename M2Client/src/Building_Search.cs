/*
 * Maps the "Building_Search" table onto typed access. Building_Search_Table turns a column index
 * into a column object, and Building_Search_Data reads one row's cells by the same indices. Only
 * column 0 gets a lookup prepared in OnCreate, so the single-row getter is keyed on ID alone. Each
 * SelectBy method returns every row whose cell in one column equals the given value. Columns 7 to
 * 15 hold three interleaved triples of reward, count and generate strings, which the table queries
 * one column at a time and the row also exposes as three lazily built arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using M2;

/// <summary>
/// Every column accessor here is a fixed index, so the indices in this class and in
/// Building_Search_Data must stay in step with the table's column layout.
/// </summary>
public class Building_Search_Table : M2TableView<Building_Search_Table, Building_Search_Data>
{
    public Building_Search_Table()
        :base()
    {
    }
    public override string TableName { get { return "Building_Search"; } }
    /// <summary>
    /// Builds the column object for index 0 on each access. OnCreate and SelectByID address the
    /// same index, so changing it here alone would split the lookup from the query.
    /// </summary>
    public M2IntColumn<Building_Search_Data> rowsByID { get { return GetIntColumn(0); } }

    /// <summary>
    /// Prepares a lookup only on the ID column. NAME and every other column get none and are
    /// reached only through FindAllRows in the SelectBy methods.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
    }


    // Helper for query
    public Building_Search_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault(key); }

    /// <summary>
    /// Returns a list of all rows with this ID, where GetDataByID yields a single row.
    /// </summary>
    public List<Building_Search_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    public List<Building_Search_Data> SelectByNAME(string val) { return GetStringColumn(1).FindAllRows(val); }
    public List<Building_Search_Data> SelectByBUILDING_CATEGORY(string val) { return GetStringColumn(2).FindAllRows(val); }
    /// <summary>
    /// An int column takes an int key and a string column a string key, and the index must match
    /// the getter kind of the matching property. For example, REQUIRE_LEVEL reads GetIntValue(3)
    /// and this query reads GetIntColumn(3).
    /// </summary>
    public List<Building_Search_Data> SelectByREQUIRE_LEVEL(int val) { return GetIntColumn(3).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySTRING(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_TIME(int val) { return GetIntColumn(5).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_LIST_COUNT(int val) { return GetIntColumn(6).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_INFO_BANNER(string val) { return GetStringColumn(16).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_INFO_STRING(string val) { return GetStringColumn(17).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_INFO_LIST(string val) { return GetStringColumn(18).FindAllRows(val); }
    /// <summary>
    /// DISCOUNT is a string column, so a discount is matched by passing text here, not a number.
    /// </summary>
    public List<Building_Search_Data> SelectByDISCOUNT(string val) { return GetStringColumn(19).FindAllRows(val); }
    public List<Building_Search_Data> SelectByCOST_NAME(string val) { return GetStringColumn(20).FindAllRows(val); }
    public List<Building_Search_Data> SelectByCOST_VALUE(int val) { return GetIntColumn(21).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_COUNT(int val) { return GetIntColumn(22).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_01(string val) { return GetStringColumn(23).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_RATE_01(int val) { return GetIntColumn(24).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_ITEM_GENERATE_01(string val) { return GetStringColumn(25).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_02(string val) { return GetStringColumn(26).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_RATE_02(int val) { return GetIntColumn(27).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_ITEM_GENERATE_02(string val) { return GetStringColumn(28).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_03(string val) { return GetStringColumn(29).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_RATE_03(int val) { return GetIntColumn(30).FindAllRows(val); }
    public List<Building_Search_Data> SelectByREWARD_ITEM_GENERATE_03(string val) { return GetStringColumn(31).FindAllRows(val); }
    public List<Building_Search_Data> SelectByINSTANT_TYPE(string val) { return GetStringColumn(32).FindAllRows(val); }
    public List<Building_Search_Data> SelectByINSTANT_COUNT(int val) { return GetIntColumn(33).FindAllRows(val); }
    /// <summary>
    /// These nine queries reach the interleaved triples directly. Column 7 is the first search
    /// reward, 8 its count and 9 its generate value, and the pattern repeats at 10 to 12 and at 13
    /// to 15.
    /// </summary>
    public List<Building_Search_Data> SelectBySEARCH_REWARD_01(string val) { return GetStringColumn(7).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_REWARD_02(string val) { return GetStringColumn(10).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_REWARD_03(string val) { return GetStringColumn(13).FindAllRows(val); }
    /// <summary>
    /// Search reward counts are string columns, so a count is matched by passing a string, not an
    /// int.
    /// </summary>
    public List<Building_Search_Data> SelectBySEARCH_REWARD_COUNT_01(string val) { return GetStringColumn(8).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_REWARD_COUNT_02(string val) { return GetStringColumn(11).FindAllRows(val); }
    public List<Building_Search_Data> SelectBySEARCH_REWARD_COUNT_03(string val) { return GetStringColumn(14).FindAllRows(val); }
    public List<Building_Search_Data> SelectByITEM_GENERATE_01(string val) { return GetStringColumn(9).FindAllRows(val); }
    public List<Building_Search_Data> SelectByITEM_GENERATE_02(string val) { return GetStringColumn(12).FindAllRows(val); }
    public List<Building_Search_Data> SelectByITEM_GENERATE_03(string val) { return GetStringColumn(15).FindAllRows(val); }
}

/// <summary>
/// Each property reads its cell by index on every access. Only the three array wrappers below keep
/// their result on the row.
/// </summary>
public class Building_Search_Data : M2TableRow<Building_Search_Table, Building_Search_Data>
{
    public Building_Search_Data()
        : base()
    {
    }
    // Field
    public M2Int ID { get { return GetIntValue(0); } }
    public string NAME { get { return GetStringValue(1); } }
    public string BUILDING_CATEGORY { get { return GetStringValue(2); } }
    public M2Int REQUIRE_LEVEL { get { return GetIntValue(3); } }
    public string STRING { get { return GetStringValue(4); } }
    public M2Int SEARCH_TIME { get { return GetIntValue(5); } }
    public M2Int SEARCH_LIST_COUNT { get { return GetIntValue(6); } }
    /// <summary>
    /// Columns 16 onward follow the search triples, which occupy 7 to 15 and are read on the row
    /// only through the arrays below.
    /// </summary>
    public string REWARD_INFO_BANNER { get { return GetStringValue(16); } }
    public string REWARD_INFO_STRING { get { return GetStringValue(17); } }
    public string REWARD_INFO_LIST { get { return GetStringValue(18); } }
    public string DISCOUNT { get { return GetStringValue(19); } }
    public string COST_NAME { get { return GetStringValue(20); } }
    public M2Int COST_VALUE { get { return GetIntValue(21); } }
    public M2Int REWARD_COUNT { get { return GetIntValue(22); } }
    /// <summary>
    /// The reward block from 23 to 31 repeats a reward string, an int rate and a generate string
    /// three times. Unlike the search block, it is read as separate properties with no array
    /// wrapper.
    /// </summary>
    public string REWARD_01 { get { return GetStringValue(23); } }
    public M2Int REWARD_RATE_01 { get { return GetIntValue(24); } }
    public string REWARD_ITEM_GENERATE_01 { get { return GetStringValue(25); } }
    public string REWARD_02 { get { return GetStringValue(26); } }
    public M2Int REWARD_RATE_02 { get { return GetIntValue(27); } }
    public string REWARD_ITEM_GENERATE_02 { get { return GetStringValue(28); } }
    public string REWARD_03 { get { return GetStringValue(29); } }
    public M2Int REWARD_RATE_03 { get { return GetIntValue(30); } }
    public string REWARD_ITEM_GENERATE_03 { get { return GetStringValue(31); } }
    public string INSTANT_TYPE { get { return GetStringValue(32); } }
    public M2Int INSTANT_COUNT { get { return GetIntValue(33); } }

    // Array Wrapper
    private string[] mSEARCH_REWARD_ = null;
    /// <summary>
    /// Gathers columns 7, 10 and 13 into one array on first read and keeps it in the private field.
    /// Index 0 of the array is the cell SelectBySEARCH_REWARD_01 queries, and index 2 the cell
    /// SelectBySEARCH_REWARD_03 queries. If GetStringArray returns null, the null check fails again
    /// and the array is rebuilt on the next read.
    /// </summary>
    public string[] SEARCH_REWARD_
    {
        get
        {
            return mSEARCH_REWARD_ == null ? mSEARCH_REWARD_ = GetStringArray(7, 10, 13) : mSEARCH_REWARD_;
        }
    }
    /// <summary>
    /// Once this field holds an array, later reads return that same instance, so a change one
    /// caller makes to its elements is seen by every other caller of the property.
    /// </summary>
    private string[] mSEARCH_REWARD_COUNT_ = null;
    public string[] SEARCH_REWARD_COUNT_
    {
        get
        {
            // Columns 8, 11 and 14 each sit one after a reward column, so SEARCH_REWARD_COUNT_[i]
            // pairs with SEARCH_REWARD_[i] for i from 0 to 2.
            return mSEARCH_REWARD_COUNT_ == null ? mSEARCH_REWARD_COUNT_ = GetStringArray(8, 11, 14) : mSEARCH_REWARD_COUNT_;
        }
    }
    private string[] mITEM_GENERATE_ = null;
    public string[] ITEM_GENERATE_
    {
        get
        {
            // Columns 9, 12 and 15 complete each triple. For example, the entry at index 1 reads
            // column 12, the same cell SelectByITEM_GENERATE_02 queries.
            return mITEM_GENERATE_ == null ? mITEM_GENERATE_ = GetStringArray(9, 12, 15) : mITEM_GENERATE_;
        }
    }
}
