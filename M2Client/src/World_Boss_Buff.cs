using System;
using System.Collections.Generic;
using M2;

//' このコードは次のプログラムで自動生成されました
//' Data Converter(NT) 経由で Assets/Projects/World_Boss_Buff/World_Boss_Buff.xlsx からデータをインポートし Assets/Data/DataTables/3_Raid/World_Boss_Buff.asset に保存しました
//' ------------------------------------------------------------------

///// <summary>
///// 定義シート: 思い出の丘デバフ
///// </summary>
public class World_Boss_Buff_Table : M2TableView<World_Boss_Buff_Table, World_Boss_Buff_Data>
{
	/// <summary>
	/// This name must match the World_Boss_Buff data asset.
	/// </summary>
	public override string TableName { get { return "World_Boss_Buff"; } }

	/// <summary>
	/// Rows are keyed by DEFEAT_COUNT, not by ID.
	/// </summary>
	public M2IntColumn<World_Boss_Buff_Data> rowsByDEFEAT_COUNT { get { return GetIntColumn(0); } }

	/// <summary>
	/// Builds the DEFEAT_COUNT lookup that GetDataByDEFEAT_COUNT uses.
	/// </summary>
	protected override void OnCreate()
	{
		// DEFEAT_COUNTのルックアップテーブルの作成
		rowsByDEFEAT_COUNT.PrepareLookUp(true);
	}

	/// <summary>
	/// DEFEAT_COUNTをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public World_Boss_Buff_Data GetDataByDEFEAT_COUNT(int key) { return rowsByDEFEAT_COUNT.FindRowOrDefault((M2Int)key); }

	/// <summary>
	/// DEFEAT_COUNTが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Buff_Data> SelectByDEFEAT_COUNT(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// BUFF_SKILL1が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Buff_Data> SelectByBUFF_SKILL1(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// BUFF_SKILL2が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Buff_Data> SelectByBUFF_SKILL2(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	/// <summary>
	/// BUFF_SKILL3が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Buff_Data> SelectByBUFF_SKILL3(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
}

//' このデータは
//' Data/DataTables/3_Raid/World_Boss_Buff
//' ディレクトリに保存されています
//' 
///// <summary>
///// 定義シート: 思い出の丘デバフ
///// </summary>
public class World_Boss_Buff_Data : M2TableRow<World_Boss_Buff_Table, World_Boss_Buff_Data>
{
	/// <summary>
	/// Column 0 is DEFEAT_COUNT, the key column of this table.
	/// </summary>
	public M2Int DEFEAT_COUNT { get { return GetIntValue(0); } }
	/// <summary>
	/// Gathers BUFF_SKILL1 to 3 from columns 1 to 3 on first read and caches them, so element 0 is
	/// BUFF_SKILL1.
	/// </summary>
	public string[] BUFF_SKILL { get { return mBUFF_SKILL ?? (mBUFF_SKILL = GetStringArray(new int[] { 1, 2, 3 }));  } }
	private string[] mBUFF_SKILL;
}
