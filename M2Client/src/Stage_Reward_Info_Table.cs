/*
 * Queries the Stage_Reward_Info table. When the view is created it prepares a keyed lookup on the
 * NAME column, and it offers one SelectBy method per column. GetDataByNAME goes through the
 * prepared NAME column and returns a single row. Every SelectBy method fetches its column by index
 * on each call and returns the list from FindAllRows. The column indices here match the ones
 * Stage_Reward_Info_Data reads, so both files must change together if the column layout moves.
 */
using System.Collections.Generic;

public class Stage_Reward_Info_Table : M2TableView<Stage_Reward_Info_Table, Stage_Reward_Info_Data>
{
	public Stage_Reward_Info_Table()
	{
	}

	public override string TableName
	{
		get
		{
			return "Stage_Reward_Info";
		}
	}

	/// <summary>
	/// Exposes column 1 as a string column. OnCreate and GetDataByNAME both go through this
	/// property, so changing the index here moves both the prepared lookup and the single-row
	/// search.
	/// </summary>
	public M2StringColumn<Stage_Reward_Info_Data> rowsByNAME
	{
		get
		{
			return this.GetStringColumn(1);
		}
	}

	/// <summary>
	/// Prepares a lookup on the NAME column only. No other column of this table gets one, so ID has
	/// no GetDataBy counterpart here.
	/// </summary>
	protected override void OnCreate()
	{
		this.rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// Searches the NAME column prepared in OnCreate and returns one row, or whatever
	/// FindRowOrDefault yields when no row matches key.
	/// </summary>
	public Stage_Reward_Info_Data GetDataByNAME(string key)
	{
		return this.rowsByNAME.FindRowOrDefault(key);
	}

	/// <summary>
	/// Reads column 0 as integers. Unlike the NAME lookup, it fetches the column afresh and
	/// collects every matching row in a list.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByID(int val)
	{
		return this.GetIntColumn(0).FindAllRows(val);
	}

	/// <summary>
	/// Searches the same column 1 as rowsByNAME, but returns all rows with that name rather than
	/// one.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByNAME(string val)
	{
		return this.GetStringColumn(1).FindAllRows(val);
	}

	/// <summary>
	/// REWARD_nn reads string column 2 × nn: 01 is column 2, 13 is column 26 and 25 is column 50.
	/// Each matches REWARD_[nn-1] on the row type.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByREWARD_01(string val)
	{
		return this.GetStringColumn(2).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_02(string val)
	{
		return this.GetStringColumn(4).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_03(string val)
	{
		return this.GetStringColumn(6).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_04(string val)
	{
		return this.GetStringColumn(8).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_05(string val)
	{
		return this.GetStringColumn(10).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_06(string val)
	{
		return this.GetStringColumn(12).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_07(string val)
	{
		return this.GetStringColumn(14).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_08(string val)
	{
		return this.GetStringColumn(16).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_09(string val)
	{
		return this.GetStringColumn(18).FindAllRows(val);
	}

	/// <summary>
	/// The suffix counts from 01, so column 20 here is REWARD_[9] in the row's zero-based array.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByREWARD_10(string val)
	{
		return this.GetStringColumn(20).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_11(string val)
	{
		return this.GetStringColumn(22).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_12(string val)
	{
		return this.GetStringColumn(24).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_13(string val)
	{
		return this.GetStringColumn(26).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_14(string val)
	{
		return this.GetStringColumn(28).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_15(string val)
	{
		return this.GetStringColumn(30).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_16(string val)
	{
		return this.GetStringColumn(32).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_17(string val)
	{
		return this.GetStringColumn(34).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_18(string val)
	{
		return this.GetStringColumn(36).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_19(string val)
	{
		return this.GetStringColumn(38).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_20(string val)
	{
		return this.GetStringColumn(40).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_21(string val)
	{
		return this.GetStringColumn(42).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_22(string val)
	{
		return this.GetStringColumn(44).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_23(string val)
	{
		return this.GetStringColumn(46).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_24(string val)
	{
		return this.GetStringColumn(48).FindAllRows(val);
	}

	/// <summary>
	/// Column 50 is the last of the regular reward name columns; the priority reward names begin
	/// two columns later.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByREWARD_25(string val)
	{
		return this.GetStringColumn(50).FindAllRows(val);
	}

	/// <summary>
	/// REWARD_VALUE_nn reads integer column 2 × nn + 1, the column just after REWARD_nn: 01 is
	/// column 3 and 25 is column 51. Each matches REWARD_VALUE_[nn-1].
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_01(int val)
	{
		return this.GetIntColumn(3).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_02(int val)
	{
		return this.GetIntColumn(5).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_03(int val)
	{
		return this.GetIntColumn(7).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_04(int val)
	{
		return this.GetIntColumn(9).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_05(int val)
	{
		return this.GetIntColumn(11).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_06(int val)
	{
		return this.GetIntColumn(13).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_07(int val)
	{
		return this.GetIntColumn(15).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_08(int val)
	{
		return this.GetIntColumn(17).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_09(int val)
	{
		return this.GetIntColumn(19).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_10(int val)
	{
		return this.GetIntColumn(21).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_11(int val)
	{
		return this.GetIntColumn(23).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_12(int val)
	{
		return this.GetIntColumn(25).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_13(int val)
	{
		return this.GetIntColumn(27).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_14(int val)
	{
		return this.GetIntColumn(29).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_15(int val)
	{
		return this.GetIntColumn(31).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_16(int val)
	{
		return this.GetIntColumn(33).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_17(int val)
	{
		return this.GetIntColumn(35).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_18(int val)
	{
		return this.GetIntColumn(37).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_19(int val)
	{
		return this.GetIntColumn(39).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_20(int val)
	{
		return this.GetIntColumn(41).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_21(int val)
	{
		return this.GetIntColumn(43).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_22(int val)
	{
		return this.GetIntColumn(45).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_23(int val)
	{
		return this.GetIntColumn(47).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_24(int val)
	{
		return this.GetIntColumn(49).FindAllRows(val);
	}

	/// <summary>
	/// Column 51 closes the regular reward pairs, matching the last of the 25 indices in the row
	/// type's REWARD_VALUE_ array.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByREWARD_VALUE_25(int val)
	{
		return this.GetIntColumn(51).FindAllRows(val);
	}

	/// <summary>
	/// PRIORITY_REWARD_nn continues after the 25 reward pairs at string column 50 + 2 × nn: 01 is
	/// column 52 and 03 is column 56. Each matches PRIORITY_REWARD_[nn-1].
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_01(string val)
	{
		return this.GetStringColumn(52).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_02(string val)
	{
		return this.GetStringColumn(54).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_03(string val)
	{
		return this.GetStringColumn(56).FindAllRows(val);
	}

	/// <summary>
	/// PRIORITY_REWARD_VALUE_nn reads integer column 51 + 2 × nn, one past its reward: 01 is column
	/// 53 and 03 is column 57.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_VALUE_01(int val)
	{
		return this.GetIntColumn(53).FindAllRows(val);
	}

	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_VALUE_02(int val)
	{
		return this.GetIntColumn(55).FindAllRows(val);
	}

	/// <summary>
	/// Column 57 is the highest index any method of this table reads.
	/// </summary>
	public List<Stage_Reward_Info_Data> SelectByPRIORITY_REWARD_VALUE_03(int val)
	{
		return this.GetIntColumn(57).FindAllRows(val);
	}
}
