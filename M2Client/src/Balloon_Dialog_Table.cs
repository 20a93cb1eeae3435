/*
 * Gives typed access to the "Balloon_Dialog" table. Balloon_Dialog_Table finds rows by column, and
 * each Balloon_Dialog_Data row reads its own cells by fixed column index. The fifty columns start
 * with ID at 0 and NAME at 1, then run as repeating groups to column 49. Each group is one integer
 * rate column followed directly by two or three string columns. Only ID and NAME are prepared for
 * keyed lookup when the table is created, and every other column is reached through the
 * FindAllRows filters. Row properties read their cell on each access, except the grouped string
 * arrays, which are built once per row and then kept.
 */
using M2;
/// <summary>
/// Every index in this class must match the same index in Balloon_Dialog_Data. Both classes write
/// the numbers as literals, so a moved column has to be changed in both places.
/// </summary>
public class Balloon_Dialog_Table : M2TableView<Balloon_Dialog_Table,Balloon_Dialog_Data>
{
	public Balloon_Dialog_Table():base(){}

	public override string TableName{get{return "Balloon_Dialog";}}
	/// <summary>
	/// The column is fetched through GetIntColumn on every read, not stored, so this property and
	/// SelectByID both work on column 0.
	/// </summary>
	public M2IntColumn<Balloon_Dialog_Data> rowsByID{get{return GetIntColumn(0);}}
	public M2StringColumn<Balloon_Dialog_Data> rowsByNAME{get{return GetStringColumn(1);}}
	
	/// <summary>
	/// Prepares only the two columns that GetDataByID and GetDataByNAME search. Columns not named
	/// here get no lookup preparation.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}
	
	/// <summary>
	/// Returns a single row through the OrDefault lookup on column 0, so check the result before
	/// use when the ID may be absent. SelectByID returns the matches as a list instead.
	/// </summary>
	public Balloon_Dialog_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	/// <summary>
	/// The same single-row lookup as GetDataByID, keyed on the NAME string in column 1.
	/// </summary>
	public Balloon_Dialog_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}
	

	/// <summary>
	/// Each Select method filters one column by the given value and returns a list. Rate columns
	/// take an int and text columns take a string, matching the GetIntColumn or GetStringColumn
	/// call inside.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	/// <summary>
	/// The rate columns head the groups at 2, 5, 8, 11, 14, 18, 22, 26, 29, 32, 35, 38, 41, 44 and
	/// 47. Each rate index is the previous rate plus that group's text count plus one, so IDLE_RATE
	/// at 14 with three texts puts INTERACTION_RATE at 18.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByME_DIE_RATE(int val)
	{
		return GetIntColumn(2).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENEMY_DIE_RATE(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGATHERING_RATE(int val)
	{
		return GetIntColumn(8).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByMOVE_RATE(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIDLE_RATE(int val)
	{
		return GetIntColumn(14).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByINTERACTION_RATE(int val)
	{
		return GetIntColumn(18).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_MOVE_RATE(int val)
	{
		return GetIntColumn(22).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGIFT_RATE(int val)
	{
		return GetIntColumn(26).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIN_SIGHT_RATE(int val)
	{
		return GetIntColumn(29).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByBUILDING_DESTROY_RATE(int val)
	{
		return GetIntColumn(32).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_ATTACK_RATE(int val)
	{
		return GetIntColumn(35).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_DEFENCE_RATE(int val)
	{
		return GetIntColumn(38).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_HELP_RATE(int val)
	{
		return GetIntColumn(41).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_THANK_RATE(int val)
	{
		return GetIntColumn(44).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_FRIEND_RATE(int val)
	{
		return GetIntColumn(47).FindAllRows(val);
	}
	/// <summary>
	/// The text filters cover the columns between the rate columns. A group's texts follow its rate
	/// directly, so ME_DIE1 and ME_DIE2 at 3 and 4 come right after ME_DIE_RATE at 2.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByME_DIE1(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByME_DIE2(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENEMY_DIE1(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENEMY_DIE2(string val)
	{
		return GetStringColumn(7).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGATHERING1(string val)
	{
		return GetStringColumn(9).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGATHERING2(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByMOVE1(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByMOVE2(string val)
	{
		return GetStringColumn(13).FindAllRows(val);
	}
	/// <summary>
	/// IDLE, INTERACTION and TOWN_MOVE are the only groups with three text columns (15 to 17, 19 to
	/// 21 and 23 to 25). Every other group has two.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIDLE1(string val)
	{
		return GetStringColumn(15).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIDLE2(string val)
	{
		return GetStringColumn(16).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIDLE3(string val)
	{
		return GetStringColumn(17).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByINTERACTION1(string val)
	{
		return GetStringColumn(19).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByINTERACTION2(string val)
	{
		return GetStringColumn(20).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByINTERACTION3(string val)
	{
		return GetStringColumn(21).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_MOVE1(string val)
	{
		return GetStringColumn(23).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_MOVE2(string val)
	{
		return GetStringColumn(24).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_MOVE3(string val)
	{
		return GetStringColumn(25).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGIFT1(string val)
	{
		return GetStringColumn(27).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByGIFT2(string val)
	{
		return GetStringColumn(28).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIN_SIGHT1(string val)
	{
		return GetStringColumn(30).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByIN_SIGHT2(string val)
	{
		return GetStringColumn(31).FindAllRows(val);
	}
	/// <summary>
	/// From BUILDING_DESTROY on, the text filters use _01 and _02 suffixes instead of 1 and 2, but
	/// the layout is unchanged: BUILDING_DESTROY_RATE is at 32 and its texts are at 33 and 34.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByBUILDING_DESTROY_01(string val)
	{
		return GetStringColumn(33).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByBUILDING_DESTROY_02(string val)
	{
		return GetStringColumn(34).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_ATTACK_01(string val)
	{
		return GetStringColumn(36).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_ATTACK_02(string val)
	{
		return GetStringColumn(37).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_DEFENCE_01(string val)
	{
		return GetStringColumn(39).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_DEFENCE_02(string val)
	{
		return GetStringColumn(40).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_HELP_01(string val)
	{
		return GetStringColumn(42).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_HELP_02(string val)
	{
		return GetStringColumn(43).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_THANK_01(string val)
	{
		return GetStringColumn(45).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByENTER_STAGE_THANK_02(string val)
	{
		return GetStringColumn(46).FindAllRows(val);
	}
	/// <summary>
	/// TOWN_FRIEND is the last group, and its texts at 48 and 49 are the final columns of the
	/// table.
	/// </summary>
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_FRIEND_01(string val)
	{
		return GetStringColumn(48).FindAllRows(val);
	}
	public System.Collections.Generic.List<Balloon_Dialog_Data> SelectByTOWN_FRIEND_02(string val)
	{
		return GetStringColumn(49).FindAllRows(val);
	}
}
/// <summary>
/// One table row. Scalar cells are read through GetIntValue or GetStringValue each time the
/// property is used. The per-group texts are exposed only as arrays, not as numbered properties.
/// </summary>
public class Balloon_Dialog_Data : M2TableRow<Balloon_Dialog_Table,Balloon_Dialog_Data>
{
	public Balloon_Dialog_Data():base(){}
	
	public M2Int ID {get {return GetIntValue(0);}}
	public string NAME {get {return GetStringValue(1);}}
	/// <summary>
	/// These indices match the SelectBy..._RATE filters in Balloon_Dialog_Table, and the values
	/// come back as M2Int, not plain int.
	/// </summary>
	public M2Int ME_DIE_RATE {get {return GetIntValue(2);}}
	public M2Int ENEMY_DIE_RATE {get {return GetIntValue(5);}}
	public M2Int GATHERING_RATE {get {return GetIntValue(8);}}
	public M2Int MOVE_RATE {get {return GetIntValue(11);}}
	public M2Int IDLE_RATE {get {return GetIntValue(14);}}
	public M2Int INTERACTION_RATE {get {return GetIntValue(18);}}
	public M2Int TOWN_MOVE_RATE {get {return GetIntValue(22);}}
	public M2Int GIFT_RATE {get {return GetIntValue(26);}}
	public M2Int IN_SIGHT_RATE {get {return GetIntValue(29);}}
	public M2Int BUILDING_DESTROY_RATE {get {return GetIntValue(32);}}
	public M2Int ENTER_STAGE_ATTACK_RATE {get {return GetIntValue(35);}}
	public M2Int ENTER_STAGE_DEFENCE_RATE {get {return GetIntValue(38);}}
	public M2Int ENTER_STAGE_HELP_RATE {get {return GetIntValue(41);}}
	public M2Int ENTER_STAGE_THANK_RATE {get {return GetIntValue(44);}}
	public M2Int TOWN_FRIEND_RATE {get {return GetIntValue(47);}}
	
	/// <summary>
	/// Holds the ME_DIE array for this row. It stays null until the property is first read.
	/// </summary>
	private string[] mME_DIE;
	/// <summary>
	/// The ?? assignment builds the array from columns 3 and 4 on first access and returns the
	/// stored instance after that. Every caller gets the same array, so a change made to it is seen
	/// by later readers of this row.
	/// </summary>
	public string[] ME_DIE { get {return mME_DIE ?? (mME_DIE =GetStringArray(new int[]{3,4}));}}
	
	private string[] mENEMY_DIE;
	public string[] ENEMY_DIE { get {return mENEMY_DIE ?? (mENEMY_DIE =GetStringArray(new int[]{6,7}));}}
	
	private string[] mGATHERING;
	public string[] GATHERING { get {return mGATHERING ?? (mGATHERING =GetStringArray(new int[]{9,10}));}}
	
	private string[] mMOVE;
	public string[] MOVE { get {return mMOVE ?? (mMOVE =GetStringArray(new int[]{12,13}));}}
	
	private string[] mIDLE;
	/// <summary>
	/// IDLE is built from three columns, 15, 16 and 17, while most groups pass two. INTERACTION and
	/// TOWN_MOVE below also pass three.
	/// </summary>
	public string[] IDLE { get {return mIDLE ?? (mIDLE =GetStringArray(new int[]{15,16,17}));}}
	
	private string[] mINTERACTION;
	public string[] INTERACTION { get {return mINTERACTION ?? (mINTERACTION =GetStringArray(new int[]{19,20,21}));}}
	
	private string[] mTOWN_MOVE;
	public string[] TOWN_MOVE { get {return mTOWN_MOVE ?? (mTOWN_MOVE =GetStringArray(new int[]{23,24,25}));}}
	
	private string[] mGIFT;
	public string[] GIFT { get {return mGIFT ?? (mGIFT =GetStringArray(new int[]{27,28}));}}
	
	private string[] mIN_SIGHT;
	public string[] IN_SIGHT { get {return mIN_SIGHT ?? (mIN_SIGHT =GetStringArray(new int[]{30,31}));}}
	
	/// <summary>
	/// From here the arrays pair the texts that follow rates 32, 35, 38, 41, 44 and 47: columns
	/// 33-34, 36-37, 39-40, 42-43, 45-46 and 48-49.
	/// </summary>
	private string[] mBUILDING_DESTROY_;
	public string[] BUILDING_DESTROY_ { get {return mBUILDING_DESTROY_ ?? (mBUILDING_DESTROY_ =GetStringArray(new int[]{33,34}));}}
	
	private string[] mENTER_STAGE_ATTACK_;
	public string[] ENTER_STAGE_ATTACK_ { get {return mENTER_STAGE_ATTACK_ ?? (mENTER_STAGE_ATTACK_ =GetStringArray(new int[]{36,37}));}}
	
	private string[] mENTER_STAGE_DEFENCE_;
	public string[] ENTER_STAGE_DEFENCE_ { get {return mENTER_STAGE_DEFENCE_ ?? (mENTER_STAGE_DEFENCE_ =GetStringArray(new int[]{39,40}));}}
	
	private string[] mENTER_STAGE_HELP_;
	public string[] ENTER_STAGE_HELP_ { get {return mENTER_STAGE_HELP_ ?? (mENTER_STAGE_HELP_ =GetStringArray(new int[]{42,43}));}}
	
	private string[] mENTER_STAGE_THANK_;
	public string[] ENTER_STAGE_THANK_ { get {return mENTER_STAGE_THANK_ ?? (mENTER_STAGE_THANK_ =GetStringArray(new int[]{45,46}));}}
	
	private string[] mTOWN_FRIEND_;
	public string[] TOWN_FRIEND_ { get {return mTOWN_FRIEND_ ?? (mTOWN_FRIEND_ =GetStringArray(new int[]{48,49}));}}
}
