using System;
using System.Collections.Generic;
using M2;

//' このコードは次のプログラムで自動生成されました
//' Data Converter(NT) 経由で Assets/Projects/World_Boss_Reward/World_Boss_Reward.xlsx からデータをインポートし Assets/Data/DataTables/3_Raid/World_Boss_Reward.asset に保存しました
//' ------------------------------------------------------------------

///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Reward_Table : M2TableView<World_Boss_Reward_Table, World_Boss_Reward_Data>
{
	/// <summary>
	/// This name must match the World_Boss_Reward data asset.
	/// </summary>
	public override string TableName { get { return "World_Boss_Reward"; } }

	/// <summary>
	/// Only ID is indexed; RANK and REWARD_TYPE are searched with FindAllRows.
	/// </summary>
	public M2IntColumn<World_Boss_Reward_Data> rowsByID { get { return GetIntColumn(0); } }

	protected override void OnCreate()
	{
		// IDのルックアップテーブルの作成
		rowsByID.PrepareLookUp(true);
	}

	/// <summary>
	/// IDをキーにデータを取得
	/// </summary>
	/// <param name='key'>
	///  キー
	/// </param>
	public World_Boss_Reward_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault((M2Int)key); }

	/// <summary>
	/// IDが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// REWARD_TYPEが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Data> SelectByREWARD_TYPE(string val)
	{
		// REWARD_TYPE is a string column, so matching is on its text.
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// RANKが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Reward_Data> SelectByRANK(int val)
	{
		return GetIntColumn(2).FindAllRows((M2Int)val);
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
    public List<World_Boss_Reward_Data> SelectByREWARD1(string val)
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
    public List<World_Boss_Reward_Data> SelectByREWARD2(string val)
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
    public List<World_Boss_Reward_Data> SelectByREWARD_COUNT1(int val)
	{
		// REWARD_COUNT1 is at column 4, between REWARD1 and REWARD2.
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
    public List<World_Boss_Reward_Data> SelectByREWARD_COUNT2(int val)
	{
		return GetIntColumn(6).FindAllRows((M2Int)val);
	}
}

//' このデータは
//' Data/DataTables/3_Raid/World_Boss_Reward
//' ディレクトリに保存されています
//' 
///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Reward_Data : M2TableRow<World_Boss_Reward_Table, World_Boss_Reward_Data>
{
	public M2Int ID { get { return GetIntValue(0); } }
	public string REWARD_TYPE { get { return GetStringValue(1); } }
	public M2Int RANK { get { return GetIntValue(2); } }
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
