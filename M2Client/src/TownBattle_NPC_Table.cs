/*
 * Indexes "TownBattle_NPC" rows by column so callers can fetch one row by ID or faction, or every
 * row whose chosen column equals a value. Only the ID and faction columns are prepared for lookup
 * in OnCreate. Every Select method instead asks the base view for a column by index and calls
 * FindAllRows on it. The defender Select methods are numbered from 1, while their columns follow
 * the row's interleaved layout: names on even indexes from 8, grades on odd indexes from 9.
 */
using System.Collections.Generic;
using UnityEngine;

public class TownBattle_NPC_Table : M2TableView<TownBattle_NPC_Table, TownBattle_NPC_Data>
{
	public TownBattle_NPC_Table() : base()
	{

	}

	/// <summary>
	/// Table name given to the base view; every column index used in this class assumes that
	/// table's layout.
	/// </summary>
	public override string TableName { get { return "TownBattle_NPC"; } }
	/// <summary>
	/// Column 0 as a typed int column. OnCreate and GetDataByID go through this property, while
	/// SelectByID fetches the same index directly.
	/// </summary>
	public M2IntColumn<TownBattle_NPC_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<TownBattle_NPC_Data> rowsByFACTION { get { return GetStringColumn(1); } }

	/// <summary>
	/// Prepares the ID and faction columns, the two that the GetDataBy methods search. No other
	/// column is prepared here.
	/// </summary>
	protected override void OnCreate()
	{
		this.rowsByID.PrepareLookUp(true);
		this.rowsByFACTION.PrepareLookUp(true);
	}

	/// <summary>
	/// Returns one row for the key, using FindRowOrDefault on the prepared ID column. SelectByID
	/// returns every row with that ID as a list.
	/// </summary>
	public TownBattle_NPC_Data GetDataByID(int key)
	{
		return this.rowsByID.FindRowOrDefault(key);
	}

	/// <summary>
	/// Returns one row for the faction. When several rows share a faction, SelectByFACTION is the
	/// call that returns them all.
	/// </summary>
	public TownBattle_NPC_Data GetDataByFACTION(string key)
	{
		return this.rowsByFACTION.FindRowOrDefault(key);
	}

	/// <summary>
	/// Reads the same column as rowsByID, reached by index instead of the property, and returns a
	/// list rather than one row.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByFACTION(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}

	/// <summary>
	/// Boss monster, town set and class (columns 2, 3 and 6) are string columns. Town level, tier
	/// and combat power (columns 4, 5 and 7) are int columns.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByBOSS_MONSTER(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByTOWN_SET(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByTOWN_LEVEL(int val)
	{
		return GetIntColumn(4).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByTIER(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByCLASS(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByCOMBAT_POWER(int val)
	{
		return GetIntColumn(7).FindAllRows(val);
	}

	/// <summary>
	/// Defender slot n (1 to 20) maps to name column 8 + 2 × (n − 1). Slot 1 is column 8, which is
	/// element 0 of the row's DEFENSE_NPC_NAME.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME1(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME2(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME3(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME4(string val)
	{
		return GetStringColumn(14).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME5(string val)
	{
		return GetStringColumn(16).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME6(string val)
	{
		return GetStringColumn(18).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME7(string val)
	{
		return GetStringColumn(20).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME8(string val)
	{
		return GetStringColumn(22).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME9(string val)
	{
		return GetStringColumn(24).FindAllRows(val);
	}

	/// <summary>
	/// Slot 10: 8 + 2 × 9 = 26, the tenth element of the row's DEFENSE_NPC_NAME array.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME10(string val)
	{
		return GetStringColumn(26).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME11(string val)
	{
		return GetStringColumn(28).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME12(string val)
	{
		return GetStringColumn(30).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME13(string val)
	{
		return GetStringColumn(32).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME14(string val)
	{
		return GetStringColumn(34).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME15(string val)
	{
		return GetStringColumn(36).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME16(string val)
	{
		return GetStringColumn(38).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME17(string val)
	{
		return GetStringColumn(40).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME18(string val)
	{
		return GetStringColumn(42).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME19(string val)
	{
		return GetStringColumn(44).FindAllRows(val);
	}

	/// <summary>
	/// Last name slot, column 46. The next column, 47, holds the last grade slot.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_NAME20(string val)
	{
		return GetStringColumn(46).FindAllRows(val);
	}

	/// <summary>
	/// Grade slot n maps to column 9 + 2 × (n − 1), one past its name column.
	/// SelectByDEFENSE_NPC_GRADE1 and SelectByDEFENSE_NPC_NAME1 therefore read the same defender
	/// pair.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE1(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE2(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE3(int val)
	{
		return GetIntColumn(13).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE4(int val)
	{
		return GetIntColumn(15).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE5(int val)
	{
		return GetIntColumn(17).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE6(int val)
	{
		return GetIntColumn(19).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE7(int val)
	{
		return GetIntColumn(21).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE8(int val)
	{
		return GetIntColumn(23).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE9(int val)
	{
		return GetIntColumn(25).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE10(int val)
	{
		return GetIntColumn(27).FindAllRows(val);
	}

	/// <summary>
	/// Slot 11: 9 + 2 × 10 = 29, which pairs with name column 28.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE11(int val)
	{
		return GetIntColumn(29).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE12(int val)
	{
		return GetIntColumn(31).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE13(int val)
	{
		return GetIntColumn(33).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE14(int val)
	{
		return GetIntColumn(35).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE15(int val)
	{
		return GetIntColumn(37).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE16(int val)
	{
		return GetIntColumn(39).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE17(int val)
	{
		return GetIntColumn(41).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE18(int val)
	{
		return GetIntColumn(43).FindAllRows(val);
	}

	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE19(int val)
	{
		return GetIntColumn(45).FindAllRows(val);
	}

	/// <summary>
	/// Column 47, the highest index this view reads.
	/// </summary>
	public List<TownBattle_NPC_Data> SelectByDEFENSE_NPC_GRADE20(int val)
	{
		return GetIntColumn(47).FindAllRows(val);
	}

}
