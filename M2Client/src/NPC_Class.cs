using M2;
using System.Collections.Generic;

/// <summary>
/// Read-only view over the NPC_Class table; every accessor reads by column position, so the column
/// order of the loaded data must match the indexes used here, with ID at 0 and CLASS at 1.
/// </summary>
public class NPC_Class_Table : M2TableView<NPC_Class_Table, NPC_Class_Data>
{
    public NPC_Class_Table()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    public override string TableName { get { return "NPC_Class"; } }

    /// <summary>   
    /// ID
    /// </summary>
    public M2IntColumn<NPC_Class_Data> rowsByID { get { return GetIntColumn(0); } }

    /// <summary>   
    /// CLASS
    /// </summary>
    public M2StringColumn<NPC_Class_Data> rowsByCLASS { get { return GetStringColumn(1); } }


    /// <summary>
    /// Builds the key lookups for the two columns that have GetDataBy accessors; the other columns
    /// are only reached through FindAllRows searches.
    /// </summary>
    protected override void OnCreate()
    {
        // ID is prepared as a lookup column, so GetDataByID expects one row per ID; duplicate IDs
        // would make that single-row answer ambiguous.
        rowsByID.PrepareLookUp(true);
        // CLASS is also prepared for lookup, so class names are expected to be distinct across
        // rows, just like IDs.
        rowsByCLASS.PrepareLookUp(true);
    }
    /// <summary>
    /// Returns the row whose ID equals key, or the default when no row matches, so callers must
    /// handle a missing row instead of expecting an exception.
    /// </summary>
    public NPC_Class_Data GetDataByID(int key)
    {
        return rowsByID.FindRowOrDefault(key);
    }
    /// <summary>
    /// Same as GetDataByID but keyed on the CLASS string; an unknown class gives the default rather
    /// than a row.
    /// </summary>
    public NPC_Class_Data GetDataByCLASS(string key)
    {
        return rowsByCLASS.FindRowOrDefault(key);
    }
    /// <summary>
    /// 원하는 ID 테이블 검색 
    /// </summary>
    public List<NPC_Class_Data> SelectByID(int val) { return GetIntColumn(0).FindAllRows(val); }
    /// <summary>
    /// NPC 분류 
    /// </summary>
    public List<NPC_Class_Data> SelectByCLASS(string val) { return GetStringColumn(1).FindAllRows(val); }
    /// <summary>
    /// 종족 출력 스트링 아이디 참조 
    /// </summary>
    public List<NPC_Class_Data> SelectBySTRING(string val) { return GetStringColumn(2).FindAllRows(val); }
    /// <summary>
    /// 종족 상세 설명 
    /// </summary>
    public List<NPC_Class_Data> SelectBySTRING_DESC(string val) { return GetStringColumn(3).FindAllRows(val); }
    /// <summary>
    /// Each SelectBy method returns every row whose value in that column equals val, so an empty
    /// list means no match and several rows may come back.
    /// </summary>
    public List<NPC_Class_Data> SelectBySKILL_CLASS(string val) { return GetStringColumn(4).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByTYPE(string val) { return GetStringColumn(5).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByMONSTER_BLOCKABLE(string val) { return GetStringColumn(6).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByCLASS_TYPE(string val) { return GetStringColumn(7).FindAllRows(val); }
    /// <summary>
    /// Ai Type
    /// </summary>
    public List<NPC_Class_Data> SelectByAI_TYPE(string val) { return GetStringColumn(8).FindAllRows(val); }
    /// <summary>
    /// NPC 장착슬롯칸
    /// </summary>
    public List<NPC_Class_Data> SelectByEQUIP(string val) { return GetStringColumn(9).FindAllRows(val); }
    /// <summary>
    /// 등급	
    /// </summary>
    public List<NPC_Class_Data> SelectByGRADE(int val) { return GetIntColumn(10).FindAllRows(val); }
    /// <summary>
    /// NPC 고유 능력치
    /// </summary>
    public List<NPC_Class_Data> SelectBySTAT(string val) { return GetStringColumn(11).FindAllRows(val); }
    /// <summary>
    /// The column index in each SelectBy call must stay equal to the index used by the matching
    /// property on NPC_Class_Data, or searches and reads will disagree.
    /// </summary>
    public List<NPC_Class_Data> SelectByCHAIN_IN_SKILL_TREE(string val) { return GetStringColumn(12).FindAllRows(val); }
    /// <summary>
    /// NPC 썸네일 리소스 명칭
    /// </summary>
    public List<NPC_Class_Data> SelectByICON(string val) { return GetStringColumn(13).FindAllRows(val); }
    /// <summary>
    /// NPC 카드 노멀 이미지 리소스 명칭
    /// </summary>
    public List<NPC_Class_Data> SelectByMAIN(string val) { return GetStringColumn(14).FindAllRows(val); }
    /// <summary>
    /// NPC 카드 상세 이미지 리소스 명칭
    /// </summary>
    public List<NPC_Class_Data> SelectBySUB(string val) { return GetStringColumn(15).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByARMOR(string val) { return GetStringColumn(16).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByMAIN_PREVIEW(string val) { return GetStringColumn(17).FindAllRows(val); }
    public List<NPC_Class_Data> SelectBySUB_PREVIEW(string val) { return GetStringColumn(18).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByARMOR_PREVIEW(string val) { return GetStringColumn(19).FindAllRows(val); }
    /// <summary>
    /// NPC 이름 텍스트 
    /// </summary>
    public List<NPC_Class_Data> SelectByNAME_STRING(string val) { return GetStringColumn(20).FindAllRows(val); }
    /// <summary>
    /// 캐릭터 폰 클래스
    /// </summary>
    public List<NPC_Class_Data> SelectByCHARACTER(string val) { return GetStringColumn(21).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByVISIBLE_GATHERINGTOOL(string val) { return GetStringColumn(22).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByMAIN_STAT(string val) { return GetStringColumn(23).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByATTRIBUTE(string val) { return GetStringColumn(24).FindAllRows(val); }
    public List<NPC_Class_Data> SelectBySTORAGE_ONLY(string val) { return GetStringColumn(25).FindAllRows(val); }
    /// <summary>
    /// FEED_FOR_GRADE_UP and FEED_FOR_EXP are stored as strings, so searching them needs the exact
    /// text held in the table.
    /// </summary>
    public List<NPC_Class_Data> SelectByFEED_FOR_GRADE_UP(string val) { return GetStringColumn(26).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByFEED_FOR_EXP(string val) { return GetStringColumn(27).FindAllRows(val); }
    /// <summary>
    /// 경험치 비율
    /// </summary>
    public List<NPC_Class_Data> SelectByFEED_EXP_ADJ(int val) { return GetIntColumn(28).FindAllRows(val); }
    /// <summary>
    /// 지불해야 하는 비용 비율
    /// </summary>
    public List<NPC_Class_Data> SelectByFEED_EXP_COST_ADJ(int val) { return GetIntColumn(29).FindAllRows(val); }
    /// <summary>
    /// 시그니쳐 스킬 가진 경우
    /// </summary>
    public List<NPC_Class_Data> SelectBySIG_SKILL(string val) { return GetStringColumn(30).FindAllRows(val); }
    /// <summary>
    /// 캐릭터 스킬 그룹
    /// </summary>
    public List<NPC_Class_Data> SelectBySKILL_GROUP(string val) { return GetStringColumn(31).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByDROP_STAGE(string val) { return GetStringColumn(32).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByDROP_STRING(string val) { return GetStringColumn(33).FindAllRows(val); }
    /// <summary>
    /// 직급
    /// </summary>
    public List<NPC_Class_Data> SelectByRANK(string val) { return GetStringColumn(34).FindAllRows(val); }
    /// <summary>
    /// 종족: 피조물을 묘사,기술,특징짓는 유형 
    /// </summary>
    public List<NPC_Class_Data> SelectByRACE(string val) { return GetStringColumn(35).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByBREAK_LIMIT_GROUP(string val) { return GetStringColumn(36).FindAllRows(val); }
    /// <summary>
    /// ATK_RND, like the other int columns here, is searched through GetIntColumn; using the string
    /// accessor on an int column index would read the wrong column type.
    /// </summary>
    public List<NPC_Class_Data> SelectByATK_RND(int val) { return GetIntColumn(37).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByCLASS_COND(string val) { return GetStringColumn(38).FindAllRows(val); }
    /// <summary>
    /// 표적 변환 전환률 
    /// </summary>
    public List<NPC_Class_Data> SelectByTARGET_CHANGE_RATE(int val) { return GetIntColumn(39).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByGAUGE_UPPER(int val) { return GetIntColumn(40).FindAllRows(val); }
    /// <summary>
    /// 전투력 판단 기준
    /// </summary>
    public List<NPC_Class_Data> SelectByPOWER_LEVEL(string val) { return GetStringColumn(41).FindAllRows(val); }
    /// <summary>
    /// 도감 등록
    /// </summary>
    public List<NPC_Class_Data> SelectByREGISTER_ALBUM(string val) { return GetStringColumn(42).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByALBUM_INDEX(int val) { return GetIntColumn(43).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByEQUIP_LIMIT_NPC_GROUP(string val) { return GetStringColumn(44).FindAllRows(val); }
    public List<NPC_Class_Data> SelectByRANK_MARK(string val) { return GetStringColumn(45).FindAllRows(val); }
}

/// <summary>
/// One row of NPC_Class; each property reads its value by column index on every call, with no
/// caching in this class.
/// </summary>
public class NPC_Class_Data : M2TableRow<NPC_Class_Table, NPC_Class_Data>
{
    public NPC_Class_Data()
    {
    }
    //-------------------------DO NOT DENIFE VARIABLE ABOVE

    /// <summary>   
    /// ID
    /// </summary>
    public M2Int ID { get { return GetIntValue(0); } }

    /// <summary>   
    /// NPC 분류
    /// </summary>
    public string CLASS { get { return GetStringValue(1); } }

    /// <summary>   
    /// 종족 출력 스트링 아이디 참조
    /// </summary>
    public string STRING { get { return GetStringValue(2); } }

    /// <summary>   
    /// 종족 상세 설명
    /// </summary>
    public string STRING_DESC { get { return GetStringValue(3); } }

    public string SKILL_CLASS { get { return GetStringValue(4); } }

    public string TYPE { get { return GetStringValue(5); } }

    public string MONSTER_BLOCKABLE { get { return GetStringValue(6); } }

    public string CLASS_TYPE { get { return GetStringValue(7); } }

    /// <summary>   
    /// Ai Type
    /// </summary>
    public string AI_TYPE { get { return GetStringValue(8); } }

    /// <summary>   
    /// NPC 장착슬롯칸 
    /// </summary>
    public string EQUIP { get { return GetStringValue(9); } }

    /// <summary>   
    /// 등급
    /// </summary>
    public M2Int GRADE { get { return GetIntValue(10); } }

    /// <summary>   
    /// NPC 고유 능력치
    /// </summary>
    public string STAT { get { return GetStringValue(11); } }

    public string CHAIN_IN_SKILL_TREE { get { return GetStringValue(12); } }

    /// <summary>   
    /// NPC 썸네일 리소스 명칭
    /// </summary>
    public string ICON { get { return GetStringValue(13); } }

    /// <summary>   
    /// NPC 카드 노멀 이미지 리소스 명칭
    /// </summary>
    public string MAIN { get { return GetStringValue(14); } }

    /// <summary>   
    /// NPC 카드 상세 이미지 리소스 명칭
    /// </summary>
    public string SUB { get { return GetStringValue(15); } }

    public string ARMOR { get { return GetStringValue(16); } }

    public string MAIN_PREVIEW { get { return GetStringValue(17); } }

    public string SUB_PREVIEW { get { return GetStringValue(18); } }

    public string ARMOR_PREVIEW { get { return GetStringValue(19); } }

    /// <summary>   
    /// NPC 이름 텍스트
    /// </summary>
    public string NAME_STRING { get { return GetStringValue(20); } }

    /// <summary>   
    /// 캐릭터 폰 클래스
    /// </summary>
    public string CHARACTER { get { return GetStringValue(21); } }

    public string VISIBLE_GATHERINGTOOL { get { return GetStringValue(22); } }

    public string MAIN_STAT { get { return GetStringValue(23); } }

    public string ATTRIBUTE { get { return GetStringValue(24); } }

    public string STORAGE_ONLY { get { return GetStringValue(25); } }

    public string FEED_FOR_GRADE_UP { get { return GetStringValue(26); } }

    public string FEED_FOR_EXP { get { return GetStringValue(27); } }

    /// <summary>   
    /// 경험치 비율
    /// </summary>
    public M2Int FEED_EXP_ADJ { get { return GetIntValue(28); } }

    /// <summary>   
    /// 지불해야 하는 비용 비율
    /// </summary>
    public M2Int FEED_EXP_COST_ADJ { get { return GetIntValue(29); } }

    /// <summary>   
    /// 시그니쳐 스킬 가진 경우
    /// </summary>
    public string SIG_SKILL { get { return GetStringValue(30); } }

    /// <summary>   
    /// 캐릭터 스킬 그룹
    /// </summary>
    public string SKILL_GROUP { get { return GetStringValue(31); } }

    public string DROP_STAGE { get { return GetStringValue(32); } }

    public string DROP_STRING { get { return GetStringValue(33); } }

    /// <summary>   
    /// 직급
    /// </summary>
    public string RANK { get { return GetStringValue(34); } }

    /// <summary>   
    /// 종족: 피조물을 묘사,기술,특징짓는 유형
    /// </summary>
    public string RACE { get { return GetStringValue(35); } }

    public string BREAK_LIMIT_GROUP { get { return GetStringValue(36); } }

    public M2Int ATK_RND { get { return GetIntValue(37); } }

    public string CLASS_COND { get { return GetStringValue(38); } }

    /// <summary>   
    /// 표적 변환 전환률
    /// </summary>
    public M2Int TARGET_CHANGE_RATE { get { return GetIntValue(39); } }

    public M2Int GAUGE_UPPER { get { return GetIntValue(40); } }

    /// <summary>   
    /// 전투력 판단 기준
    /// </summary>
    public string POWER_LEVEL { get { return GetStringValue(41); } }

    /// <summary>   
    /// 도감 등록
    /// </summary>
    public string REGISTER_ALBUM { get { return GetStringValue(42); } }

    /// <summary>
    /// ALBUM_INDEX is an int column at index 43 while REGISTER_ALBUM at 42 is text, so the two
    /// cannot share a search method.
    /// </summary>
    public M2Int ALBUM_INDEX { get { return GetIntValue(43); } }

    public string EQUIP_LIMIT_NPC_GROUP { get { return GetStringValue(44); } }

    public string RANK_MARK { get { return GetStringValue(45); } }

}
