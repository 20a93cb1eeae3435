/*
 * Exposes the Monster_Stat_Group data table as typed lookups: the table class maps column indices
 * to queries, and the row class reads those indices as properties. Column 0 is an integer ID and
 * column 1 a NAME, and columns 2 through 20 each hold one integer stat with no repeating groups.
 * OnCreate prepares lookups on ID and NAME for GetDataByID and GetDataByNAME. Every SelectBy
 * method fetches its column by index and returns all rows with an equal value as a list.
 */
using System.Collections.Generic;
using M2;

public class Monster_Stat_Group_Table : M2TableView<Monster_Stat_Group_Table, Monster_Stat_Group_Data>
{
    public override string TableName { get { return "Monster_Stat_Group"; } }

    public M2IntColumn<Monster_Stat_Group_Data> rowsByID { get { return GetIntColumn(0); } }

    public M2StringColumn<Monster_Stat_Group_Data> rowsByNAME { get { return GetStringColumn(1); } }

    /// <summary>
    /// Only the ID and NAME columns are prepared for lookup; the nineteen stat columns are searched
    /// only through FindAllRows.
    /// </summary>
    protected override void OnCreate()
    {
        rowsByID.PrepareLookUp(true);
        rowsByNAME.PrepareLookUp(true);
    }

    /// <summary>
    /// Returns a single row for an ID, converting the int key to M2Int to match the column type.
    /// SelectByID instead returns every row with that ID as a list.
    /// </summary>
    public Monster_Stat_Group_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault((M2Int)key);
    }

    public Monster_Stat_Group_Data GetDataByNAME(string key)
    {
        return rowsByNAME.FindRowOrDefault(key);
    }

    public List<Monster_Stat_Group_Data> SelectByID(int val)
    {
        return this.GetIntColumn(0).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByNAME(string val)
    {
        return this.GetStringColumn(1).FindAllRows(val);
    }
    /// <summary>
    /// Each stat selector searches exactly the column its row property reads, from MAX_HP at column
    /// 2 to NO_DEF_RATE_RESISTANCE at column 20, so an index changed in one place must change in
    /// the other.
    /// </summary>
    public List<Monster_Stat_Group_Data> SelectByMAX_HP(int val)
    {
        return this.GetIntColumn(2).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByATK(int val)
    {
        return this.GetIntColumn(3).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByATK_RND(int val)
    {
        return this.GetIntColumn(4).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByDEF(int val)
    {
        return this.GetIntColumn(5).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByCRI(int val)
    {
        return this.GetIntColumn(6).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByCRI_DMG_RATE(int val)
    {
        return this.GetIntColumn(7).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByEVA(int val)
    {
        return this.GetIntColumn(8).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByPARRY(int val)
    {
        return this.GetIntColumn(9).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByBLK(int val)
    {
        return this.GetIntColumn(10).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByACC(int val)
    {
        return this.GetIntColumn(11).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByRESISTANCE(int val)
    {
        return this.GetIntColumn(12).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByATK_SPEED(int val)
    {
        return this.GetIntColumn(13).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByATK_DELAY(int val)
    {
        return this.GetIntColumn(14).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByHP_REGEN(int val)
    {
        return this.GetIntColumn(15).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByCRI_RESISTANCE(int val)
    {
        return this.GetIntColumn(16).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByDEF_PENETRATION(int val)
    {
        return this.GetIntColumn(17).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectBySKILL_ACC(int val)
    {
        return this.GetIntColumn(18).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByHATE_RATE(int val)
    {
        return this.GetIntColumn(19).FindAllRows((M2Int)val);
    }
    public List<Monster_Stat_Group_Data> SelectByNO_DEF_RATE_RESISTANCE(int val)
    {
        return this.GetIntColumn(20).FindAllRows((M2Int)val);
    }
}
/// <summary>
/// Row type whose properties read their column on every access and keep no cached fields, unlike
/// the array properties of the skill group rows.
/// </summary>
public class Monster_Stat_Group_Data : M2TableRow<Monster_Stat_Group_Table, Monster_Stat_Group_Data>
{
    public M2Int ID { get { return this.GetIntValue(0); } }
    public string NAME { get { return this.GetStringValue(1); } }
    /// <summary>
    /// Values come back as M2Int, the same type the table's selectors compare against after
    /// converting their int argument.
    /// </summary>
    public M2Int MAX_HP { get { return this.GetIntValue(2); } }
    public M2Int ATK { get { return this.GetIntValue(3); } }
    public M2Int ATK_RND { get { return this.GetIntValue(4); } }
    public M2Int DEF { get { return this.GetIntValue(5); } }
    public M2Int CRI { get { return this.GetIntValue(6); } }
    public M2Int CRI_DMG_RATE { get { return this.GetIntValue(7); } }
    public M2Int EVA { get { return this.GetIntValue(8); } }
    public M2Int PARRY { get { return this.GetIntValue(9); } }
    public M2Int BLK { get { return this.GetIntValue(10); } }
    public M2Int ACC { get { return this.GetIntValue(11); } }
    public M2Int RESISTANCE { get { return this.GetIntValue(12); } }
    public M2Int ATK_SPEED { get { return this.GetIntValue(13); } }
    public M2Int ATK_DELAY { get { return this.GetIntValue(14); } }
    public M2Int HP_REGEN { get { return this.GetIntValue(15); } }
    public M2Int CRI_RESISTANCE { get { return this.GetIntValue(16); } }
    public M2Int DEF_PENETRATION { get { return this.GetIntValue(17); } }
    public M2Int SKILL_ACC { get { return this.GetIntValue(18); } }
    public M2Int HATE_RATE { get { return this.GetIntValue(19); } }
    /// <summary>
    /// Column 20 is the last column this row reads.
    /// </summary>
    public M2Int NO_DEF_RATE_RESISTANCE { get { return this.GetIntValue(20); } }
}
