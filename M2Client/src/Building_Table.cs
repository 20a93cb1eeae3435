using M2;
/// <summary>
/// Row views over "Building". The methods and properties are not listed in column order. The
/// per-level mesh data sits in columns 5 to 20 between CONSTRUCT_MESH (4) and REQUIRE_CATEGORY
/// (21), so always check the index, not the position in the file.
/// </summary>
public class Building_Table : M2TableView<Building_Table,Building_Data>
{
	public Building_Table():base(){}

	public override string TableName{get{return "Building";}}
	public M2IntColumn<Building_Data> rowsByID{get{return GetIntColumn(0);}}
	public M2StringColumn<Building_Data> rowsByNAME{get{return GetStringColumn(1);}}
	
	/// <summary>
	/// ID and NAME are prepared for keyed lookup. Every other column is reachable only through the
	/// FindAllRows scans.
	/// </summary>
	protected override void OnCreate()
	{
		rowsByID.PrepareLookUp(true);
		rowsByNAME.PrepareLookUp(true);
	}
	
	/// <summary>
	/// As the name says, a missing ID yields the default result, so the result must be checked
	/// before use.
	/// </summary>
	public Building_Data GetDataByID(int key)
	{
		return rowsByID.FindRowOrDefault(key);
	}
	public Building_Data GetDataByNAME(string key)
	{
		return rowsByNAME.FindRowOrDefault(key);
	}
	

	public System.Collections.Generic.List<Building_Data> SelectByID(int val)
	{
		return GetIntColumn(0).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByNAME(string val)
	{
		return GetStringColumn(1).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectBySTRING(string val)
	{
		return GetStringColumn(2).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectBySTRING_DESC(string val)
	{
		return GetStringColumn(3).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByCONSTRUCT_MESH(string val)
	{
		return GetStringColumn(4).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByREQUIRE_CATEGORY(string val)
	{
		return GetStringColumn(21).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByCATEGORY(string val)
	{
		return GetStringColumn(22).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByCONSTRUCT_STRING(string val)
	{
		return GetStringColumn(23).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByDEFAULT(string val)
	{
		return GetStringColumn(24).FindAllRows(val);
	}
	/// <summary>
	/// DEFAULT_SITE is an integer column, while DEFAULT in column 24 is a string. Their filters
	/// take different argument types.
	/// </summary>
	public System.Collections.Generic.List<Building_Data> SelectByDEFAULT_SITE(int val)
	{
		return GetIntColumn(25).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectBySKILL_TYPE(string val)
	{
		return GetStringColumn(26).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByAVAILABLE(string val)
	{
		return GetStringColumn(27).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByREQUIRE_LEVEL(int val)
	{
		return GetIntColumn(28).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByBUILD_SPOT(string val)
	{
		return GetStringColumn(29).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectBySELL_BUILDING(string val)
	{
		return GetStringColumn(30).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByINDEX(int val)
	{
		return GetIntColumn(31).FindAllRows(val);
	}
	/// <summary>
	/// The two colour columns come last, at 40 and 41, after the icon and scale blocks.
	/// </summary>
	public System.Collections.Generic.List<Building_Data> SelectByMESH_COLORR(string val)
	{
		return GetStringColumn(40).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_COLORG(string val)
	{
		return GetStringColumn(41).FindAllRows(val);
	}
	/// <summary>
	/// Each level uses a block of four columns: MESH_LV, MESH, MESH2_LV, MESH2. Level n starts at
	/// column 5 + 4(n-1), so level 3 is columns 13, 14, 15 and 16.
	/// </summary>
	public System.Collections.Generic.List<Building_Data> SelectByMESH_LV1(int val)
	{
		return GetIntColumn(5).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_LV2(int val)
	{
		return GetIntColumn(9).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_LV3(int val)
	{
		return GetIntColumn(13).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_LV4(int val)
	{
		return GetIntColumn(17).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_01(string val)
	{
		return GetStringColumn(6).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_02(string val)
	{
		return GetStringColumn(10).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_03(string val)
	{
		return GetStringColumn(14).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_04(string val)
	{
		return GetStringColumn(18).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_LV1(int val)
	{
		return GetIntColumn(7).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_LV2(int val)
	{
		return GetIntColumn(11).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_LV3(int val)
	{
		return GetIntColumn(15).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_LV4(int val)
	{
		return GetIntColumn(19).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_01(string val)
	{
		return GetStringColumn(8).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_02(string val)
	{
		return GetStringColumn(12).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_03(string val)
	{
		return GetStringColumn(16).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH2_04(string val)
	{
		return GetStringColumn(20).FindAllRows(val);
	}
	/// <summary>
	/// The icons for levels 1 to 4 are contiguous at columns 32 to 35.
	/// </summary>
	public System.Collections.Generic.List<Building_Data> SelectByICON_01(string val)
	{
		return GetStringColumn(32).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByICON_02(string val)
	{
		return GetStringColumn(33).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByICON_03(string val)
	{
		return GetStringColumn(34).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByICON_04(string val)
	{
		return GetStringColumn(35).FindAllRows(val);
	}
	/// <summary>
	/// The mesh scales for levels 1 to 4 are contiguous at columns 36 to 39, and they are stored as
	/// integers.
	/// </summary>
	public System.Collections.Generic.List<Building_Data> SelectByMESH_SCALE_01(int val)
	{
		return GetIntColumn(36).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_SCALE_02(int val)
	{
		return GetIntColumn(37).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_SCALE_03(int val)
	{
		return GetIntColumn(38).FindAllRows(val);
	}
	public System.Collections.Generic.List<Building_Data> SelectByMESH_SCALE_04(int val)
	{
		return GetIntColumn(39).FindAllRows(val);
	}
}
#if BUILDING_DATA_NUMBERED_COLUMNS // a second Building_Data; Building_Data.cs holds the array form the callers use
/// <summary>
/// One building row. Level-indexed values are exposed as separate numbered properties rather than
/// arrays, so selecting by level needs an explicit switch or mapping from level to property.
/// </summary>
public class Building_Data : M2TableRow<Building_Table,Building_Data>
{
	public Building_Data():base(){}
	
	public M2Int ID {get {return GetIntValue(0);}}
	public string NAME {get {return GetStringValue(1);}}
	public string STRING {get {return GetStringValue(2);}}
	public string STRING_DESC {get {return GetStringValue(3);}}
	public string CONSTRUCT_MESH {get {return GetStringValue(4);}}
	public string REQUIRE_CATEGORY {get {return GetStringValue(21);}}
	public string CATEGORY {get {return GetStringValue(22);}}
	public string CONSTRUCT_STRING {get {return GetStringValue(23);}}
	/// <summary>
	/// DEFAULT and AVAILABLE are strings, so any flag meaning they carry is tested by string
	/// comparison.
	/// </summary>
	public string DEFAULT {get {return GetStringValue(24);}}
	public M2Int DEFAULT_SITE {get {return GetIntValue(25);}}
	public string SKILL_TYPE {get {return GetStringValue(26);}}
	public string AVAILABLE {get {return GetStringValue(27);}}
	public M2Int REQUIRE_LEVEL {get {return GetIntValue(28);}}
	public string BUILD_SPOT {get {return GetStringValue(29);}}
	public string SELL_BUILDING {get {return GetStringValue(30);}}
	public M2Int INDEX {get {return GetIntValue(31);}}
	public string MESH_COLORR {get {return GetStringValue(40);}}
	public string MESH_COLORG {get {return GetStringValue(41);}}
	/// <summary>
	/// These follow the four-column level stride described above: MESH_LV at 5, 9, 13, 17 and MESH
	/// at 6, 10, 14, 18.
	/// </summary>
	public M2Int MESH_LV1 {get {return GetIntValue(5);}}
	public M2Int MESH_LV2 {get {return GetIntValue(9);}}
	public M2Int MESH_LV3 {get {return GetIntValue(13);}}
	public M2Int MESH_LV4 {get {return GetIntValue(17);}}
	public string MESH_01 {get {return GetStringValue(6);}}
	public string MESH_02 {get {return GetStringValue(10);}}
	public string MESH_03 {get {return GetStringValue(14);}}
	public string MESH_04 {get {return GetStringValue(18);}}
	/// <summary>
	/// MESH2_LV is offset by two from MESH_LV within each level block (7, 11, 15, 19), and MESH2 by
	/// three (8, 12, 16, 20).
	/// </summary>
	public M2Int MESH2_LV1 {get {return GetIntValue(7);}}
	public M2Int MESH2_LV2 {get {return GetIntValue(11);}}
	public M2Int MESH2_LV3 {get {return GetIntValue(15);}}
	public M2Int MESH2_LV4 {get {return GetIntValue(19);}}
	public string MESH2_01 {get {return GetStringValue(8);}}
	public string MESH2_02 {get {return GetStringValue(12);}}
	public string MESH2_03 {get {return GetStringValue(16);}}
	public string MESH2_04 {get {return GetStringValue(20);}}
	public string ICON_01 {get {return GetStringValue(32);}}
	public string ICON_02 {get {return GetStringValue(33);}}
	public string ICON_03 {get {return GetStringValue(34);}}
	public string ICON_04 {get {return GetStringValue(35);}}
	public M2Int MESH_SCALE_01 {get {return GetIntValue(36);}}
	public M2Int MESH_SCALE_02 {get {return GetIntValue(37);}}
	public M2Int MESH_SCALE_03 {get {return GetIntValue(38);}}
	public M2Int MESH_SCALE_04 {get {return GetIntValue(39);}}
}
#endif
