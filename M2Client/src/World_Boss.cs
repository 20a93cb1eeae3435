using System;
using System.Collections.Generic;
using M2;

//' このコードは次のプログラムで自動生成されました
//' Data Converter(NT) 経由で Assets/Projects/World_Boss/World_Boss_Shooting.xlsx からデータをインポートし Assets/Data/DataTables/3_Raid/World_Boss.asset に保存しました
//' ------------------------------------------------------------------

///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Table : M2TableView<World_Boss_Table, World_Boss_Data>
{
	/// <summary>
	/// This name must match the World_Boss data asset.
	/// </summary>
	public override string TableName { get { return "World_Boss"; } }

	/// <summary>
	/// Only ID gets a lookup, so every other column is searched with FindAllRows.
	/// </summary>
	public M2IntColumn<World_Boss_Data> rowsByID { get { return GetIntColumn(0); } }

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
	public World_Boss_Data GetDataByID(int key) { return rowsByID.FindRowOrDefault((M2Int)key); }

	/// <summary>
	/// IDが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByID(int val)
	{
		// Column 0 is ID, the same column that rowsByID exposes.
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
    public List<World_Boss_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// SPOT_INDEXが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectBySPOT_INDEX(int val)
	{
		return GetIntColumn(2).FindAllRows((M2Int)val);
	}
	/// <summary>
	/// RAID_STAGEが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByRAID_STAGE(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	/// <summary>
	/// SPOT_EFFECTが指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectBySPOT_EFFECT(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_1が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_1(string val)
	{
		// Grade names and gauge colours alternate in the columns: GRADE_n is at 5, 7, 9, 11 and
		// GRADE_HP_GAUGE_RGB_n is at 6, 8, 10, 12.
		return GetStringColumn(5).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_2が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_2(string val)
	{
		// GRADE_2 is at column 7, not 6; column 6 holds the first gauge colour.
		return GetStringColumn(7).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_3が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_3(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_4が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_4(string val)
	{
		return GetStringColumn(11).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_HP_GAUGE_RGB_1が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_HP_GAUGE_RGB_1(string val)
	{
		// GRADE_HP_GAUGE_RGB_1 is at column 6, between GRADE_1 and GRADE_2.
		return GetStringColumn(6).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_HP_GAUGE_RGB_2が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_HP_GAUGE_RGB_2(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_HP_GAUGE_RGB_3が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_HP_GAUGE_RGB_3(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	/// <summary>
	/// GRADE_HP_GAUGE_RGB_4が指定した値のデータすべてを検索する
	/// </summary>
	/// <param name='val'>
	/// 条件値
	/// </param>
	/// <returns>
	/// 検索条件に一致したデータが格納されたリスト
	/// </returns>
    public List<World_Boss_Data> SelectByGRADE_HP_GAUGE_RGB_4(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}
}

//' このデータは
//' Data/DataTables/3_Raid/World_Boss
//' ディレクトリに保存されています
//' 
///// <summary>
///// 定義シート: 拠点
///// </summary>
public class World_Boss_Data : M2TableRow<World_Boss_Table, World_Boss_Data>
{
	/// <summary>
	/// Column indexes here must match the Select methods in World_Boss_Table.
	/// </summary>
	public M2Int ID { get { return GetIntValue(0); } }
    /// <summary>
    /// ランキングにおけるグループ名
    /// </summary>
	public string NAME { get { return GetStringValue(1); } }
    /// <summary>
    /// 思いのポット装飾順番
    /// </summary>
	public M2Int SPOT_INDEX { get { return GetIntValue(2); } }
    /// <summary>
    /// 使用するRaidStageのIDを入力
    /// TimeAttackで使用
    /// </summary>
	public string RAID_STAGE { get { return GetStringValue(3); } }
    /// <summary>
    /// 思いのポット装飾でグレード表示のBonusSpotに切り替わるエフェクトです。
    /// </summary>
	public string SPOT_EFFECT { get { return GetStringValue(4); } }
    /// <summary>
    /// グレードの名称
    /// FacilityBuffテーブルでデメリットを付加させる時は"[BUFFID]_[グレード]"で記載(ex 1001_1)
    /// </summary>
	public string[] GRADE_ { get { return mGRADE_ ?? (mGRADE_ = GetStringArray(new int[] { 5, 7, 9, 11 }));  } }
    /// <summary>
    /// RaidHP処理のデフォルト値
    /// </summary>
	public string[] GRADE_HP_GAUGE_RGB_ { get { return mGRADE_HP_GAUGE_RGB_ ?? (mGRADE_HP_GAUGE_RGB_ = GetStringArray(new int[] { 6, 8, 10, 12 }));  } }
	/// <summary>
	/// Cache for GRADE_, filled on first read from columns 5, 7, 9, 11, so element 0 is GRADE_1.
	/// </summary>
	private string[] mGRADE_;
	/// <summary>
	/// Cache for the gauge colours from columns 6, 8, 10, 12; index n lines up with GRADE_ index n.
	/// </summary>
	private string[] mGRADE_HP_GAUGE_RGB_;
}
