using System;
using System.Collections.Generic;
using M2;

//' このコードは次のプログラムで自動生成されました
//' Data Converter(NT) 経由で Assets/Projects/World_Boss_Reward_Grade/World_Boss_Reward_Grade.xlsx からデータをインポートし Assets/Data/DataTables/3_Raid/World_Boss_Reward_Grade.asset に保存しました
//' ------------------------------------------------------------------

///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Reward_Grade_Table : M2TableView<World_Boss_Reward_Grade_Table, World_Boss_Reward_Grade_Data>
{
	/// <summary>
	/// This name must match the World_Boss_Reward_Grade data asset.
	/// </summary>
	public override string TableName { get { return "World_Boss_Reward_Grade"; } }

	public M2IntColumn<World_Boss_Reward_Grade_Data> rowsByID { get { return GetIntColumn(0); } }
	/// <summary>
	/// GRADE is also indexed, so GetDataByGRADE can find a row by its grade string.
	/// </summary>
	public M2StringColumn<World_Boss_Reward_Grade_Data> rowsByGRADE { get { return GetStringColumn(1); } }

	/// <summary>
	/// Builds lookups for both ID and GRADE.
	/// </summary>
	protected override void OnCreate()
	{
		// IDのルックアップテーブルの作成
		rowsByID.PrepareLookUp(true);
		// GRADEのルックアップテーブルの作成
		rowsByGRADE.PrepareLookUp(true);
	}

	/// <summary>
	/// IDをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public World_Boss_Reward_Grade_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault((M2Int)key); }
	/// <summary>
	/// GRADEをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public World_Boss_Reward_Grade_Data GetDataByGRADE(string key) { return rowsByGRADE.FindRowOrDefault(key); }

	/// <summary>
	/// IDが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// GRADEが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByGRADE(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_POINTが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByGRADE_POINT(int val)
	{
		return GetIntColumn(2).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// RANK_ICONが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByRANK_ICON(string val)
	{
		// RANK_ICON is the last column, 7, after the reward pairs in columns 3 to 6.
		return GetStringColumn(7).FindAllRows(val);
	}
	/// <summary>
	/// REWARD1が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByREWARD1(string val)
	{
		// Rewards and counts alternate: REWARD1 is at column 3, REWARD_COUNT1 at 4, REWARD2 at 5,
		// REWARD_COUNT2 at 6.
		return GetStringColumn(3).FindAllRows(val);
	}
	/// <summary>
	/// REWARD2が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByREWARD2(string val)
	{
		return GetStringColumn(5).FindAllRows(val);
	}
	/// <summary>
	/// REWARD_COUNT1が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByREWARD_COUNT1(int val)
	{
		return GetIntColumn(4).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// REWARD_COUNT2が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Grade_Data> SelectByREWARD_COUNT2(int val)
	{
		return GetIntColumn(6).FindAllRows((M2Int)val);
	}
}

//' このデータは
//' Data/DataTables/3_Raid/World_Boss_Reward_Grade
//' ディレクトリに保存されています
//' 
///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Reward_Grade_Data : M2TableRow<World_Boss_Reward_Grade_Table, World_Boss_Reward_Grade_Data>
{
	public M2Int ID { get { return GetIntValue(0); } }
	public string GRADE { get { return GetStringValue(1); } }
	public M2Int GRADE_POINT { get { return GetIntValue(2); } }
	/// <summary>
	/// Column 7 is read singly, not as part of the reward arrays.
	/// </summary>
	public string RANK_ICON { get { return GetStringValue(7); } }
	/// <summary>
	/// Columns 3 and 5 give REWARD[0] and REWARD[1]; the pair is read once and cached.
	/// </summary>
	public string[] REWARD { get { return mREWARD ?? (mREWARD = GetStringArray(new int[] { 3, 5 }));  } }
	/// <summary>
	/// Columns 4 and 6 give the counts, so REWARD_COUNT[i] belongs to REWARD[i].
	/// </summary>
	public M2Int[] REWARD_COUNT { get { return mREWARD_COUNT ?? (mREWARD_COUNT = GetIntArray(new int[] { 4, 6 }));  } }
	private string[] mREWARD;
	private M2Int[] mREWARD_COUNT;
}
