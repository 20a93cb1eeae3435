/*
 * Gives typed read access to the rows of a table named "Spot", each row a Spot_Data, on top of the
 * M2TableView base class. Every query is a single call into a column object fetched by numeric
 * index, through either GetIntColumn or GetStringColumn, so the index and the accessor kind
 * together decide which field is searched. OnCreate calls PrepareLookUp on the two key columns, ID
 * at index 0 and NAME at index 1. The GetDataBy methods read one row through those same two
 * columns, while the SelectBy methods return a List of all rows matching a value in the named
 * column. The numbered stage fields sit in triples of land level, monster level and stage, with a
 * block of other fields between the fiftieth and fifty-first triple, so most indexes follow a
 * step-of-three pattern.
 */
using System.Collections.Generic;

/// <summary>
/// Passes its own type and Spot_Data as the base type arguments. It declares no fields, so all row
/// and column state lives in the base class, and every member here only forwards to base methods or
/// to the column objects they return.
/// </summary>
public class Spot_Table : M2TableView<Spot_Table,Spot_Data>
{
	#region implementation of abstract class

	/// <summary>
	/// Adds nothing to the base constructor. Column preparation happens later, in OnCreate, not
	/// here.
	/// </summary>
	public Spot_Table () : base(){}

	/// <summary>
	/// Overrides the base class's table name with the fixed literal "Spot". Changing the literal
	/// changes the name this view reports to the base class.
	/// </summary>
	public override string TableName {
		get {
			return "Spot";
		}
	}

	/// <summary>
	/// Fetches the int column at index 0 anew on each access, since nothing is cached in this
	/// class. GetDataByID and SelectByID both depend on index 0, so moving the ID column means
	/// changing all three places.
	/// </summary>
	public M2IntColumn<Spot_Data> rowsByID {
		get {
			return GetIntColumn (0);
		}
	}

	/// <summary>
	/// Fetches the string column at index 1 on each access. GetDataByNAME, SelectByNAME and
	/// OnCreate all reach index 1, either through this property or directly.
	/// </summary>
	public M2StringColumn<Spot_Data> rowsByNAME {
		get {
			return GetStringColumn (1);
		}
	}

	/// <summary>
	/// Runs the base class's creation hook. Only the two key columns receive a PrepareLookUp call,
	/// both with the argument true. The other indexes used by the SelectBy methods get no such call
	/// in this class.
	/// </summary>
	protected override void OnCreate ()
	{
		// ID is prepared before NAME. Each property call fetches the column again, so the prepared
		// object is whatever GetIntColumn and GetStringColumn hand back.
		rowsByID.PrepareLookUp (true);
		rowsByNAME.PrepareLookUp (true);

	}

	#endregion implementation of abstract class

	#region Get datas

	/// <summary>
	/// Returns a single Spot_Data, not a list, from the ID column's FindRowOrDefault. When no row
	/// has this key, FindRowOrDefault decides what comes back.
	/// </summary>
	public Spot_Data GetDataByID (int key){
		return rowsByID.FindRowOrDefault (key);
	}

	/// <summary>
	/// Same as GetDataByID but matches the string NAME column at index 1. How a null or empty key
	/// is handled is left to FindRowOrDefault.
	/// </summary>
	public Spot_Data GetDataByNAME (string key){
		return rowsByNAME.FindRowOrDefault (key);
	}
	#endregion

	#region Simple Selectors

	/// <summary>
	/// Calls GetIntColumn(0) directly instead of going through rowsByID, but it reaches the same
	/// column. Unlike GetDataByID, it returns a List of all matching rows from FindAllRows.
	/// </summary>
	public List<Spot_Data> SelectByID (int val){
		return GetIntColumn (0).FindAllRows (val);
	}

	/// <summary>
	/// Reads index 1 directly, the same column that rowsByNAME wraps. It returns every row whose
	/// NAME equals val, where GetDataByNAME returns one.
	/// </summary>
	public List<Spot_Data> SelectByNAME (string val){
		return GetStringColumn (1).FindAllRows (val);
	}

	/// <summary>
	/// Indexes 2 through 9 form the leading fields that come before the first stage triple at 10.
	/// This one searches string column 2.
	/// </summary>
	public List<Spot_Data> SelectBySTRING (string val){
		return GetStringColumn (2).FindAllRows (val);
	}

	/// <summary>
	/// String column 3. Like every selector here, it passes val unchanged to FindAllRows.
	/// </summary>
	public List<Spot_Data> SelectByREQUIRE_STAGE (string val){
		return GetStringColumn (3).FindAllRows (val);
	}

	/// <summary>
	/// Index 4 is read as an int. Each index in this class is always read through the same accessor
	/// kind, so a new selector should follow that pairing.
	/// </summary>
	public List<Spot_Data> SelectBySPOT_INDEX (int val){
		return GetIntColumn (4).FindAllRows (val);
	}

	/// <summary>
	/// String column 5.
	/// </summary>
	public List<Spot_Data> SelectBySKYISLE_MESH (string val){
		return GetStringColumn (5).FindAllRows (val);
	}

	/// <summary>
	/// String column 6.
	/// </summary>
	public List<Spot_Data> SelectBySPOT_TYPE (string val){
		return GetStringColumn (6).FindAllRows (val);
	}

	/// <summary>
	/// String column 7.
	/// </summary>
	public List<Spot_Data> SelectByOPEN_TYPE (string val){
		return GetStringColumn (7).FindAllRows (val);
	}

	/// <summary>
	/// String column 8.
	/// </summary>
	public List<Spot_Data> SelectByDIFFICULTY (string val){
		return GetStringColumn (8).FindAllRows (val);
	}

	/// <summary>
	/// Int column 9 is the last leading field. Index 10 starts the first land level, monster level
	/// and stage triple.
	/// </summary>
	public List<Spot_Data> SelectByDISPATCH_PROBE_LEVEL (int val){
		return GetIntColumn (9).FindAllRows (val);
	}

	/// <summary>
	/// Index 160 comes right after the first fifty triples: 10 + 50 × 3 = 160. The coordinate pair
	/// uses 160 and 161, both as ints.
	/// </summary>
	public List<Spot_Data> SelectByCOORDINATE_X (int val){
		return GetIntColumn (160).FindAllRows (val);
	}

	/// <summary>
	/// Int column 161, the second half of the coordinate pair that starts at 160.
	/// </summary>
	public List<Spot_Data> SelectByCOORDINATE_Y (int val){
		return GetIntColumn (161).FindAllRows (val);
	}

	/// <summary>
	/// String column 162. The two PVP fields sit at 162 and 163, between the coordinates and the
	/// star reward pairs at 164 to 169.
	/// </summary>
	public List<Spot_Data> SelectByPVP_DAY (string val){
		return GetStringColumn (162).FindAllRows (val);
	}

	/// <summary>
	/// String column 163.
	/// </summary>
	public List<Spot_Data> SelectByPVP_STAGE (string val){
		return GetStringColumn (163).FindAllRows (val);
	}

	/// <summary>
	/// Int column 170, placed after the last star reward count at 169. Together with 171, it closes
	/// the block that separates the fiftieth triple from the fifty-first.
	/// </summary>
	public List<Spot_Data> SelectByABYSSAL_SET (int val){
		return GetIntColumn (170).FindAllRows (val);
	}

	/// <summary>
	/// String column 171. The next index, 172, starts the fifty-first triple.
	/// </summary>
	public List<Spot_Data> SelectByABYSSAL_ATTRIBUTE (string val){
		return GetStringColumn (171).FindAllRows (val);
	}

	/// <summary>
	/// String column 232 follows the last triple, which ends at 231.
	/// </summary>
	public List<Spot_Data> SelectBySPOT_GROUP (string val){
		return GetStringColumn (232).FindAllRows (val);
	}

	/// <summary>
	/// String column 233 is the highest index this class reads.
	/// </summary>
	public List<Spot_Data> SelectByOPEN (string val){
		return GetStringColumn (233).FindAllRows (val);
	}

	/// <summary>
	/// Land level n sits at 10 + 3(n−1) for n from 1 to 50. For example, n = 17 gives 10 + 48 = 58,
	/// which matches SelectBySTAGE_REQUIRE_LAND_LEVEL_17. Each value is searched as an int.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_01 (int val){
		return GetIntColumn (10).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_02 (int val){
		return GetIntColumn (13).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_03 (int val){
		return GetIntColumn (16).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_04 (int val){
		return GetIntColumn (19).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_05 (int val){
		return GetIntColumn (22).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_06 (int val){
		return GetIntColumn (25).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_07 (int val){
		return GetIntColumn (28).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_08 (int val){
		return GetIntColumn (31).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_09 (int val){
		return GetIntColumn (34).FindAllRows (val);
	}

	/// <summary>
	/// For n = 10, the formula gives 10 + 27 = 37.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_10 (int val){
		return GetIntColumn (37).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_11 (int val){
		return GetIntColumn (40).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_12 (int val){
		return GetIntColumn (43).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_13 (int val){
		return GetIntColumn (46).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_14 (int val){
		return GetIntColumn (49).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_15 (int val){
		return GetIntColumn (52).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_16 (int val){
		return GetIntColumn (55).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_17 (int val){
		return GetIntColumn (58).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_18 (int val){
		return GetIntColumn (61).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_19 (int val){
		return GetIntColumn (64).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_20 (int val){
		return GetIntColumn (67).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_21 (int val){
		return GetIntColumn (70).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_22 (int val){
		return GetIntColumn (73).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_23 (int val){
		return GetIntColumn (76).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_24 (int val){
		return GetIntColumn (79).FindAllRows (val);
	}

	/// <summary>
	/// For n = 25, the formula gives 10 + 72 = 82.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_25 (int val){
		return GetIntColumn (82).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_26 (int val){
		return GetIntColumn (85).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_27 (int val){
		return GetIntColumn (88).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_28 (int val){
		return GetIntColumn (91).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_29 (int val){
		return GetIntColumn (94).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_30 (int val){
		return GetIntColumn (97).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_31 (int val){
		return GetIntColumn (100).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_32 (int val){
		return GetIntColumn (103).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_33 (int val){
		return GetIntColumn (106).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_34 (int val){
		return GetIntColumn (109).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_35 (int val){
		return GetIntColumn (112).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_36 (int val){
		return GetIntColumn (115).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_37 (int val){
		return GetIntColumn (118).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_38 (int val){
		return GetIntColumn (121).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_39 (int val){
		return GetIntColumn (124).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_40 (int val){
		return GetIntColumn (127).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_41 (int val){
		return GetIntColumn (130).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_42 (int val){
		return GetIntColumn (133).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_43 (int val){
		return GetIntColumn (136).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_44 (int val){
		return GetIntColumn (139).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_45 (int val){
		return GetIntColumn (142).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_46 (int val){
		return GetIntColumn (145).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_47 (int val){
		return GetIntColumn (148).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_48 (int val){
		return GetIntColumn (151).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_49 (int val){
		return GetIntColumn (154).FindAllRows (val);
	}

	/// <summary>
	/// For n = 50, the formula gives 10 + 147 = 157. This is the last triple before the block of
	/// other fields from 158 to 171.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_50 (int val){
		return GetIntColumn (157).FindAllRows (val);
	}

	/// <summary>
	/// From n = 51 the step restarts at 172: index = 172 + 3(n−51). For example, n = 60 gives 172 +
	/// 27 = 199, which matches SelectBySTAGE_REQUIRE_LAND_LEVEL_60.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_51 (int val){
		return GetIntColumn (172).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_52 (int val){
		return GetIntColumn (175).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_53 (int val){
		return GetIntColumn (178).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_54 (int val){
		return GetIntColumn (181).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_55 (int val){
		return GetIntColumn (184).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_56 (int val){
		return GetIntColumn (187).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_57 (int val){
		return GetIntColumn (190).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_58 (int val){
		return GetIntColumn (193).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_59 (int val){
		return GetIntColumn (196).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_60 (int val){
		return GetIntColumn (199).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_61 (int val){
		return GetIntColumn (202).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_62 (int val){
		return GetIntColumn (205).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_63 (int val){
		return GetIntColumn (208).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_64 (int val){
		return GetIntColumn (211).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_65 (int val){
		return GetIntColumn (214).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_66 (int val){
		return GetIntColumn (217).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_67 (int val){
		return GetIntColumn (220).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_68 (int val){
		return GetIntColumn (223).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_69 (int val){
		return GetIntColumn (226).FindAllRows (val);
	}

	/// <summary>
	/// For n = 70, the formula gives 172 + 57 = 229, the first index of the final triple.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_REQUIRE_LAND_LEVEL_70 (int val){
		return GetIntColumn (229).FindAllRows (val);
	}

	/// <summary>
	/// Monster level n is always one index after land level n. That is 11 + 3(n−1) for n up to 50,
	/// and 173 + 3(n−51) from 51 onward. It is read as an int.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_01 (int val){
		return GetIntColumn (11).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_02 (int val){
		return GetIntColumn (14).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_03 (int val){
		return GetIntColumn (17).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_04 (int val){
		return GetIntColumn (20).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_05 (int val){
		return GetIntColumn (23).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_06 (int val){
		return GetIntColumn (26).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_07 (int val){
		return GetIntColumn (29).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_08 (int val){
		return GetIntColumn (32).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_09 (int val){
		return GetIntColumn (35).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_10 (int val){
		return GetIntColumn (38).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_11 (int val){
		return GetIntColumn (41).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_12 (int val){
		return GetIntColumn (44).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_13 (int val){
		return GetIntColumn (47).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_14 (int val){
		return GetIntColumn (50).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_15 (int val){
		return GetIntColumn (53).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_16 (int val){
		return GetIntColumn (56).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_17 (int val){
		return GetIntColumn (59).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_18 (int val){
		return GetIntColumn (62).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_19 (int val){
		return GetIntColumn (65).FindAllRows (val);
	}

	/// <summary>
	/// For n = 20, the formula gives 11 + 57 = 68, between land level 67 and stage 69.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_20 (int val){
		return GetIntColumn (68).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_21 (int val){
		return GetIntColumn (71).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_22 (int val){
		return GetIntColumn (74).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_23 (int val){
		return GetIntColumn (77).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_24 (int val){
		return GetIntColumn (80).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_25 (int val){
		return GetIntColumn (83).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_26 (int val){
		return GetIntColumn (86).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_27 (int val){
		return GetIntColumn (89).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_28 (int val){
		return GetIntColumn (92).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_29 (int val){
		return GetIntColumn (95).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_30 (int val){
		return GetIntColumn (98).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_31 (int val){
		return GetIntColumn (101).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_32 (int val){
		return GetIntColumn (104).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_33 (int val){
		return GetIntColumn (107).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_34 (int val){
		return GetIntColumn (110).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_35 (int val){
		return GetIntColumn (113).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_36 (int val){
		return GetIntColumn (116).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_37 (int val){
		return GetIntColumn (119).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_38 (int val){
		return GetIntColumn (122).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_39 (int val){
		return GetIntColumn (125).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_40 (int val){
		return GetIntColumn (128).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_41 (int val){
		return GetIntColumn (131).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_42 (int val){
		return GetIntColumn (134).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_43 (int val){
		return GetIntColumn (137).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_44 (int val){
		return GetIntColumn (140).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_45 (int val){
		return GetIntColumn (143).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_46 (int val){
		return GetIntColumn (146).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_47 (int val){
		return GetIntColumn (149).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_48 (int val){
		return GetIntColumn (152).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_49 (int val){
		return GetIntColumn (155).FindAllRows (val);
	}

	/// <summary>
	/// For n = 50, the formula gives 11 + 147 = 158.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_50 (int val){
		return GetIntColumn (158).FindAllRows (val);
	}

	/// <summary>
	/// For n = 51, the second formula gives 173, one past land level 51 at 172.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_51 (int val){
		return GetIntColumn (173).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_52 (int val){
		return GetIntColumn (176).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_53 (int val){
		return GetIntColumn (179).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_54 (int val){
		return GetIntColumn (182).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_55 (int val){
		return GetIntColumn (185).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_56 (int val){
		return GetIntColumn (188).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_57 (int val){
		return GetIntColumn (191).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_58 (int val){
		return GetIntColumn (194).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_59 (int val){
		return GetIntColumn (197).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_60 (int val){
		return GetIntColumn (200).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_61 (int val){
		return GetIntColumn (203).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_62 (int val){
		return GetIntColumn (206).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_63 (int val){
		return GetIntColumn (209).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_64 (int val){
		return GetIntColumn (212).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_65 (int val){
		return GetIntColumn (215).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_66 (int val){
		return GetIntColumn (218).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_67 (int val){
		return GetIntColumn (221).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_68 (int val){
		return GetIntColumn (224).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_69 (int val){
		return GetIntColumn (227).FindAllRows (val);
	}

	/// <summary>
	/// For n = 70, the formula gives 173 + 57 = 230.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_MONSTER_LEVEL_70 (int val){
		return GetIntColumn (230).FindAllRows (val);
	}

	/// <summary>
	/// Stage n is the string member of each triple, two indexes after land level n. That is 12 +
	/// 3(n−1) for n up to 50, and 174 + 3(n−51) from 51 onward. For example, n = 33 gives 12 + 96 =
	/// 108.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_01 (string val){
		return GetStringColumn (12).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_02 (string val){
		return GetStringColumn (15).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_03 (string val){
		return GetStringColumn (18).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_04 (string val){
		return GetStringColumn (21).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_05 (string val){
		return GetStringColumn (24).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_06 (string val){
		return GetStringColumn (27).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_07 (string val){
		return GetStringColumn (30).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_08 (string val){
		return GetStringColumn (33).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_09 (string val){
		return GetStringColumn (36).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_10 (string val){
		return GetStringColumn (39).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_11 (string val){
		return GetStringColumn (42).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_12 (string val){
		return GetStringColumn (45).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_13 (string val){
		return GetStringColumn (48).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_14 (string val){
		return GetStringColumn (51).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_15 (string val){
		return GetStringColumn (54).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_16 (string val){
		return GetStringColumn (57).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_17 (string val){
		return GetStringColumn (60).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_18 (string val){
		return GetStringColumn (63).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_19 (string val){
		return GetStringColumn (66).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_20 (string val){
		return GetStringColumn (69).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_21 (string val){
		return GetStringColumn (72).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_22 (string val){
		return GetStringColumn (75).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_23 (string val){
		return GetStringColumn (78).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_24 (string val){
		return GetStringColumn (81).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_25 (string val){
		return GetStringColumn (84).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_26 (string val){
		return GetStringColumn (87).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_27 (string val){
		return GetStringColumn (90).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_28 (string val){
		return GetStringColumn (93).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_29 (string val){
		return GetStringColumn (96).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_30 (string val){
		return GetStringColumn (99).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_31 (string val){
		return GetStringColumn (102).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_32 (string val){
		return GetStringColumn (105).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_33 (string val){
		return GetStringColumn (108).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_34 (string val){
		return GetStringColumn (111).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_35 (string val){
		return GetStringColumn (114).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_36 (string val){
		return GetStringColumn (117).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_37 (string val){
		return GetStringColumn (120).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_38 (string val){
		return GetStringColumn (123).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_39 (string val){
		return GetStringColumn (126).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_40 (string val){
		return GetStringColumn (129).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_41 (string val){
		return GetStringColumn (132).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_42 (string val){
		return GetStringColumn (135).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_43 (string val){
		return GetStringColumn (138).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_44 (string val){
		return GetStringColumn (141).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_45 (string val){
		return GetStringColumn (144).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_46 (string val){
		return GetStringColumn (147).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_47 (string val){
		return GetStringColumn (150).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_48 (string val){
		return GetStringColumn (153).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_49 (string val){
		return GetStringColumn (156).FindAllRows (val);
	}

	/// <summary>
	/// For n = 50, the formula gives 12 + 147 = 159. That is the last column before the coordinate
	/// pair at 160.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_50 (string val){
		return GetStringColumn (159).FindAllRows (val);
	}

	/// <summary>
	/// For n = 51, the formula gives 174, closing the triple 172, 173, 174.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_51 (string val){
		return GetStringColumn (174).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_52 (string val){
		return GetStringColumn (177).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_53 (string val){
		return GetStringColumn (180).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_54 (string val){
		return GetStringColumn (183).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_55 (string val){
		return GetStringColumn (186).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_56 (string val){
		return GetStringColumn (189).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_57 (string val){
		return GetStringColumn (192).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_58 (string val){
		return GetStringColumn (195).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_59 (string val){
		return GetStringColumn (198).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_60 (string val){
		return GetStringColumn (201).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_61 (string val){
		return GetStringColumn (204).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_62 (string val){
		return GetStringColumn (207).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_63 (string val){
		return GetStringColumn (210).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_64 (string val){
		return GetStringColumn (213).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_65 (string val){
		return GetStringColumn (216).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_66 (string val){
		return GetStringColumn (219).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_67 (string val){
		return GetStringColumn (222).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_68 (string val){
		return GetStringColumn (225).FindAllRows (val);
	}

	public List<Spot_Data> SelectBySTAGE_69 (string val){
		return GetStringColumn (228).FindAllRows (val);
	}

	/// <summary>
	/// For n = 70, the formula gives 174 + 57 = 231, closing the final triple 229, 230, 231.
	/// </summary>
	public List<Spot_Data> SelectBySTAGE_70 (string val){
		return GetStringColumn (231).FindAllRows (val);
	}

	/// <summary>
	/// The star reward fields alternate a string and an int. Reward k sits at 164 + 2(k−1) and its
	/// count at 165 + 2(k−1), so k = 2 gives 166 and 167.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_01 (string val){
		return GetStringColumn (164).FindAllRows (val);
	}

	/// <summary>
	/// For k = 2, the string reward is at 166 and its count at 167.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_02 (string val){
		return GetStringColumn (166).FindAllRows (val);
	}

	/// <summary>
	/// For k = 3, the string reward is at 168 and its count at 169, the last pair before 170.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_03 (string val){
		return GetStringColumn (168).FindAllRows (val);
	}

	/// <summary>
	/// The count for reward k is read as an int from the index just after that reward's string
	/// column. For k = 1, that is 165.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_COUNT_01 (int val){
		return GetIntColumn (165).FindAllRows (val);
	}

	/// <summary>
	/// Int column 167 pairs with the reward at 166.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_COUNT_02 (int val){
		return GetIntColumn (167).FindAllRows (val);
	}

	/// <summary>
	/// Int column 169 pairs with the reward at 168. It is the highest index in the star reward
	/// block.
	/// </summary>
	public List<Spot_Data> SelectBySTAR_REWARD_COUNT_03 (int val){
		return GetIntColumn (169).FindAllRows (val);
	}

	#endregion

}
