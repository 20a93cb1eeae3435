using System;
using System.Collections.Generic;
using M2;

//' このコードは次のプログラムで自動生成されました
//' Data Converter(NT) 経由で Assets/Projects/WeaponFX/WeaponFX.xlsx からデータをインポートし Assets/Data/DataTables/2_Assets/2_Effect/Weapon_FX.asset に保存しました
//' ------------------------------------------------------------------

///// <summary>
///// 定義シート: 武器エフェクト
///// </summary>
public class Weapon_FX_Table : M2TableView<Weapon_FX_Table, Weapon_FX_Data>
{
	/// <summary>
	/// The table is identified by this name, so it must match the data asset the table is loaded
	/// from.
	/// </summary>
	public override string TableName { get { return "Weapon_FX"; } }

	/// <summary>
	/// Column 0 holds ID; every accessor that reads IDs must use the same index.
	/// </summary>
	public M2IntColumn<Weapon_FX_Data> rowsByID { get { return GetIntColumn(0); } }
	public M2StringColumn<Weapon_FX_Data> rowsByNAME { get { return GetStringColumn(1); } }

	/// <summary>
	/// Builds lookups for ID and NAME so that GetDataByID and GetDataByNAME can find rows by key.
	/// </summary>
	protected override void OnCreate()
	{
		// IDのルックアップテーブルの作成
		rowsByID.PrepareLookUp(true);
		// NAMEのルックアップテーブルの作成
		rowsByNAME.PrepareLookUp(true);
	}

	/// <summary>
	/// IDをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public Weapon_FX_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault((M2Int)key); }
	/// <summary>
	/// NAMEをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public Weapon_FX_Data GetDataByNAME(string key) { return rowsByNAME.FindRowOrDefault(key); }

	/// <summary>
	/// IDが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByID(int val)
	{
		// Reads column 0 directly rather than through rowsByID; both refer to the same column.
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// NAMEが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// BREAK_LIMIT_01が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByBREAK_LIMIT_01(string val)
	{
		// Columns 2 to 6 hold BREAK_LIMIT_01 to _05 in order, and they are the same columns that
		// BREAK_LIMIT_ gathers.
		return GetStringColumn(2).FindAllRows(val);
	}
	/// <summary>
	/// BREAK_LIMIT_02が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByBREAK_LIMIT_02(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	/// <summary>
	/// BREAK_LIMIT_03が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByBREAK_LIMIT_03(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	/// <summary>
	/// BREAK_LIMIT_04が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByBREAK_LIMIT_04(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	/// <summary>
	/// BREAK_LIMIT_05が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<Weapon_FX_Data> SelectByBREAK_LIMIT_05(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
}

//' このデータは
//' Data/DataTables/2_Assets/2_Effect/Weapon_FX
//' ディレクトリに保存されています
//' 
///// <summary>
///// 定義シート: 武器エフェクト
///// </summary>
public class Weapon_FX_Data : M2TableRow<Weapon_FX_Table, Weapon_FX_Data>
{
	/// <summary>
	/// Column indexes here must match the Select methods in Weapon_FX_Table.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
	/// <summary>
	///(属性)+(アカウント上限突破:True_Sword)
	/// </summary>
	public string NAME { get { return GetStringValue(1); } }
	/// <summary>
	///(1:3:None:Slash,4:5:None:Slash,3:4:None:Slash)
	/// </summary>
	public string[] BREAK_LIMIT_ { get { return mBREAK_LIMIT_ ?? (mBREAK_LIMIT_ = GetStringArray(new int[] { 2, 3, 4, 5, 6 }));  } }
	/// <summary>
	/// Cache for BREAK_LIMIT_, filled on first read from columns 2 to 6, so element 0 is
	/// BREAK_LIMIT_01.
	/// </summary>
	private string[] mBREAK_LIMIT_;
}
