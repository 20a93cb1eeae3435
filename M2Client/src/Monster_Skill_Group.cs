/*
 * Exposes the Monster_Skill_Group data table as typed lookups: the table class maps column indices
 * to named queries, and the row class reads the same indices back as properties. Each row holds an
 * integer ID in column 0 and a NAME in column 1, then ten skill slots of seven columns each, so
 * slot k starts at column 2 + 7*(k-1). OnCreate prepares lookups on the ID and NAME columns, which
 * GetDataByID and GetDataByNAME read for a single row. The SelectBy methods fetch a column by
 * index and return every matching row as a list. The row class gathers each slot field across all
 * ten slots into an array that it builds once per row.
 */
using System.Collections.Generic;
using M2;

/// <summary>
/// The row type is passed as the second generic argument, which is why the column helpers here hand
/// back Monster_Skill_Group_Data rows, as the SelectBy return types show.
/// </summary>
public class Monster_Skill_Group_Table : M2TableView<Monster_Skill_Group_Table, Monster_Skill_Group_Data>
{
    /// <summary>
    /// Table name reported to the base view; it is the only place this view names its table.
    /// </summary>
    public override string TableName { get { return "Monster_Skill_Group"; } }

    /// <summary>
    /// Column 0 holds the integer ID. Monster_Skill_Group_Data.ID and SelectByID read the same
    /// index, so all three must move together if the layout changes.
    /// </summary>
    public M2IntColumn<Monster_Skill_Group_Data> rowsByID { get { return GetIntColumn(0); } }

    /// <summary>
    /// Column 1 holds NAME, the same index the row's NAME property and SelectByNAME use.
    /// </summary>
    public M2StringColumn<Monster_Skill_Group_Data> rowsByNAME { get { return GetStringColumn(1); } }

    /// <summary>
    /// Lookup preparation runs for the two key columns only; the other seventy columns, indices 2
    /// through 71, are searched through FindAllRows without a PrepareLookUp call here.
    /// </summary>
    protected override void OnCreate()
    {
        // These prepared columns are the ones GetDataByID and GetDataByNAME search below.
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }

    /// <summary>
    /// Returns a single row through the prepared ID column, converting the int key to M2Int to
    /// match the column's value type. To get every row sharing an ID, use SelectByID, which returns
    /// a list.
    /// </summary>
    public Monster_Skill_Group_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault((M2Int)key);
    }

    /// <summary>
    /// Single-row lookup by NAME through the prepared string column.
    /// </summary>
    public Monster_Skill_Group_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    /// <summary>
    /// Fetches column 0 again by index rather than through rowsByID, and returns all rows whose ID
    /// equals val, so duplicate IDs all appear in the list.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectByID(int val)
    {
        return this.GetIntColumn(0).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectByNAME(string val)
    {
        return this.GetStringColumn(1).FindAllRows(val);
    }
    /// <summary>
    /// The SKILL_COND selectors step by seven columns per slot: slot 1 is column 2 and slot 10 is 2
    /// + 7*9 = 65, matching the SKILL_COND array indices in the row class.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND1(string val)
    {
        return this.GetStringColumn(2).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND2(string val)
    {
        return this.GetStringColumn(9).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND3(string val)
    {
        return this.GetStringColumn(16).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND4(string val)
    {
        return this.GetStringColumn(23).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND5(string val)
    {
        return this.GetStringColumn(30).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND6(string val)
    {
        return this.GetStringColumn(37).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND7(string val)
    {
        return this.GetStringColumn(44).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND8(string val)
    {
        return this.GetStringColumn(51).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND9(string val)
    {
        return this.GetStringColumn(58).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND10(string val)
    {
        return this.GetStringColumn(65).FindAllRows(val);
    }
    /// <summary>
    /// Each condition value sits one column after its condition, so slot 1 is column 3 and slot 10
    /// is column 66.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE1(int val)
    {
        return this.GetIntColumn(3).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE2(int val)
    {
        return this.GetIntColumn(10).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE3(int val)
    {
        return this.GetIntColumn(17).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE4(int val)
    {
        return this.GetIntColumn(24).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE5(int val)
    {
        return this.GetIntColumn(31).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE6(int val)
    {
        return this.GetIntColumn(38).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE7(int val)
    {
        return this.GetIntColumn(45).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE8(int val)
    {
        return this.GetIntColumn(52).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE9(int val)
    {
        return this.GetIntColumn(59).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COND_VALUE10(int val)
    {
        return this.GetIntColumn(66).FindAllRows((M2Int)val);
    }
    /// <summary>
    /// Area columns are offset two from each slot start. For example, slot 4 begins at 2 + 7*3 =
    /// 23, so its area is column 25.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA1(int val)
    {
        return this.GetIntColumn(4).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA2(int val)
    {
        return this.GetIntColumn(11).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA3(int val)
    {
        return this.GetIntColumn(18).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA4(int val)
    {
        return this.GetIntColumn(25).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA5(int val)
    {
        return this.GetIntColumn(32).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA6(int val)
    {
        return this.GetIntColumn(39).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA7(int val)
    {
        return this.GetIntColumn(46).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA8(int val)
    {
        return this.GetIntColumn(53).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA9(int val)
    {
        return this.GetIntColumn(60).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_AREA10(int val)
    {
        return this.GetIntColumn(67).FindAllRows((M2Int)val);
    }
    /// <summary>
    /// Count columns are offset three from the slot start, running from 5 for slot 1 up to 68 for
    /// slot 10.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT1(int val)
    {
        return this.GetIntColumn(5).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT2(int val)
    {
        return this.GetIntColumn(12).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT3(int val)
    {
        return this.GetIntColumn(19).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT4(int val)
    {
        return this.GetIntColumn(26).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT5(int val)
    {
        return this.GetIntColumn(33).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT6(int val)
    {
        return this.GetIntColumn(40).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT7(int val)
    {
        return this.GetIntColumn(47).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT8(int val)
    {
        return this.GetIntColumn(54).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT9(int val)
    {
        return this.GetIntColumn(61).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_COUNT10(int val)
    {
        return this.GetIntColumn(68).FindAllRows((M2Int)val);
    }
    /// <summary>
    /// Rate columns are offset four from the slot start, running from 6 to 69.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE1(int val)
    {
        return this.GetIntColumn(6).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE2(int val)
    {
        return this.GetIntColumn(13).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE3(int val)
    {
        return this.GetIntColumn(20).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE4(int val)
    {
        return this.GetIntColumn(27).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE5(int val)
    {
        return this.GetIntColumn(34).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE6(int val)
    {
        return this.GetIntColumn(41).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE7(int val)
    {
        return this.GetIntColumn(48).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE8(int val)
    {
        return this.GetIntColumn(55).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE9(int val)
    {
        return this.GetIntColumn(62).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_RATE10(int val)
    {
        return this.GetIntColumn(69).FindAllRows((M2Int)val);
    }
    /// <summary>
    /// Cast time columns are offset five from the slot start, running from 7 to 70.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME1(int val)
    {
        return this.GetIntColumn(7).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME2(int val)
    {
        return this.GetIntColumn(14).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME3(int val)
    {
        return this.GetIntColumn(21).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME4(int val)
    {
        return this.GetIntColumn(28).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME5(int val)
    {
        return this.GetIntColumn(35).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME6(int val)
    {
        return this.GetIntColumn(42).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME7(int val)
    {
        return this.GetIntColumn(49).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME8(int val)
    {
        return this.GetIntColumn(56).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME9(int val)
    {
        return this.GetIntColumn(63).FindAllRows((M2Int)val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL_CASTTIME10(int val)
    {
        return this.GetIntColumn(70).FindAllRows((M2Int)val);
    }
    /// <summary>
    /// The skill itself is the last column of each slot, offset six from the slot start, so slot 1
    /// is column 8.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL1(string val)
    {
        return this.GetStringColumn(8).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL2(string val)
    {
        return this.GetStringColumn(15).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL3(string val)
    {
        return this.GetStringColumn(22).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL4(string val)
    {
        return this.GetStringColumn(29).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL5(string val)
    {
        return this.GetStringColumn(36).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL6(string val)
    {
        return this.GetStringColumn(43).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL7(string val)
    {
        return this.GetStringColumn(50).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL8(string val)
    {
        return this.GetStringColumn(57).FindAllRows(val);
    }
    public List<Monster_Skill_Group_Data> SelectBySKILL9(string val)
    {
        return this.GetStringColumn(64).FindAllRows(val);
    }
    /// <summary>
    /// Column 71 is the highest index this table uses; it closes slot 10 at 65 + 6.
    /// </summary>
    public List<Monster_Skill_Group_Data> SelectBySKILL10(string val)
    {
        return this.GetStringColumn(71).FindAllRows(val);
    }
}
/// <summary>
/// Row type whose properties read the same column indices that the table's selectors search. ID and
/// NAME are read on every access, while each slot field is gathered into a ten-element array on
/// first read and then kept.
/// </summary>
public class Monster_Skill_Group_Data : M2TableRow<Monster_Skill_Group_Table, Monster_Skill_Group_Data>
{
    public M2Int ID { get { return this.GetIntValue(0); } }
    public string NAME { get { return this.GetStringValue(1); } }
    /// <summary>
    /// Builds the array on first read and stores it in mSKILL_COND, so later reads return that same
    /// array. Index 0 is slot 1, and a caller that writes into the array changes what every later
    /// reader of this row sees.
    /// </summary>
    public string[] SKILL_COND { get { return this.mSKILL_COND ?? (this.mSKILL_COND = this.GetStringArray(new int[] { 2, 9, 16, 23, 30, 37, 44, 51, 58, 65 })); } }
    /// <summary>
    /// Array index follows slot order. For example, SKILL_COND_VALUE[2] is read from column 17, the
    /// value beside SKILL_COND[2] at column 16.
    /// </summary>
    public M2Int[] SKILL_COND_VALUE { get { return this.mSKILL_COND_VALUE ?? (this.mSKILL_COND_VALUE = this.GetIntArray(new int[] { 3, 10, 17, 24, 31, 38, 45, 52, 59, 66 })); } }
    public M2Int[] SKILL_AREA { get { return this.mSKILL_AREA ?? (this.mSKILL_AREA = this.GetIntArray(new int[] { 4, 11, 18, 25, 32, 39, 46, 53, 60, 67 })); } }
    public M2Int[] SKILL_COUNT { get { return this.mSKILL_COUNT ?? (this.mSKILL_COUNT = this.GetIntArray(new int[] { 5, 12, 19, 26, 33, 40, 47, 54, 61, 68 })); } }
    public M2Int[] SKILL_RATE { get { return this.mSKILL_RATE ?? (this.mSKILL_RATE = this.GetIntArray(new int[] { 6, 13, 20, 27, 34, 41, 48, 55, 62, 69 })); } }
    public M2Int[] SKILL_CASTTIME { get { return this.mSKILL_CASTTIME ?? (this.mSKILL_CASTTIME = this.GetIntArray(new int[] { 7, 14, 21, 28, 35, 42, 49, 56, 63, 70 })); } }
    /// <summary>
    /// SKILL[i] is the skill of slot i + 1 and pairs by index with the other six slot arrays of the
    /// same row.
    /// </summary>
    public string[] SKILL { get { return this.mSKILL ?? (this.mSKILL = this.GetStringArray(new int[] { 8, 15, 22, 29, 36, 43, 50, 57, 64, 71 })); } }
    /// <summary>
    /// Cache fields for the array properties. Each stays null until its property is first read; if
    /// the array helper returned null, the ?? would rebuild the array on the next read.
    /// </summary>
    string[] mSKILL_COND;
    M2Int[] mSKILL_COND_VALUE;
    M2Int[] mSKILL_AREA;
    M2Int[] mSKILL_COUNT;
    M2Int[] mSKILL_RATE;
    M2Int[] mSKILL_CASTTIME;
    string[] mSKILL;
}
