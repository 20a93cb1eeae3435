/*
 * Client-side helpers that turn building table rows and per-building state into display data:
 * names with level labels, meshes, scales, icons, colours, mask materials, description text and
 * level-up notifications. Most lookups go through M2TableDB tables keyed by ID, name, category or
 * a (building, level) pair. Many overloads only resolve a table row and forward to the overload
 * that takes Building_Data. Level-dependent picks (mesh, scale, icon, level row) scan for the
 * highest configured level at or below the requested one. Two static members are shared across
 * calls: the mDesc buffer used while expanding #TOKEN# placeholders, and a cache of mask materials
 * keyed by building ID and mask name.
 */
using SytaVia;
using M2Client;
using M2Share;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SiteData = M2Client.SiteData;

public static class GBuildingHelper
{
  //ui에서 buildingStaticMesh 그릴때, 속도 개선을 위해 static으로 선언
  static StringBuilder mDesc = new StringBuilder(100);
  /// <summary>
  /// Cache of mask materials filled by SetBuildingMask, keyed by the building table ID followed by
  /// the mask texture name. Nothing shown here removes entries, so each distinct key keeps its
  /// material for as long as this static class lives.
  /// </summary>
  static Dictionary<string, Material> mBuildingMaskMatDic = new Dictionary<string, Material>();

  /// <summary>
  /// 이전 레벨과 현재 레벨의 건물 mesh가 다른지 조회
  /// </summary>
  public static bool IsDiffBuildingMeshName(Building_Data tableData, int preLevel, int level)
  {
    // A zero or negative previous level counts as a change, so a first build always reports a
    // different mesh.
    if (preLevel <= 0)
      return true;

    string preMeshName = GetMesh(tableData, preLevel);
    string meshName = GetMesh(tableData, level);

    // Compares the names GetMesh picks for each level; two levels that fall in the same MESH_LV
    // band get the same name and report false.
    return preMeshName.Equals(meshName) == false;
  }

  /// <summary>
  /// Formats the localized level label; GetBuildingFullName puts it before or after the name
  /// depending on the language.
  /// </summary>
  public static string GetPrefix(int level)
  {
    return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_BUILDING_LEVEL, level);
  }

  // buildingTableId로 building name 얻기
  public static string GetBuildingName(int id)
  {
    // The looked-up row is passed on as is; the Building_Data overload reads data.STRING, so the
    // id must exist in the table.
    Building_Data data = M2TableDB.Building.GetDataByID(id);
    return GetBuildingName(data);
  }

  // buildingName으로 building name 얻기
  public static string GetBuildingName(string buildingName)
  {
    Building_Data data = M2TableDB.Building.GetDataByNAME(buildingName);
    return GetBuildingName(data);
  }


  // 건물 category로 건물 명칭 얻기
  // many to One에서는  cacahce로직으로 처리가안될 수 있다.
  public static string GetBuildingName(SytaVia.BuildingCategory category)
  {
    // The enum member name is compared with each row's CATEGORY text, so both must be spelled
    // identically.
    string foundCategoryString = category.ToString();
    // Linear scan of the name-keyed rows where the first row with the matching category wins. When
    // several buildings share a category, the result depends on this column's enumeration order.
    // An unmatched category returns an empty string.
    M2TableColumn<string, Building_Data>.Enumerator it = M2TableDB.Building.rowsByNAME.GetEnumerator();
    while (it.MoveNext())
    {
      Building_Data item = it.Current.Value;
      if (item.CATEGORY.Equals(foundCategoryString))
        return GetBuildingName(item);
    }

    return string.Empty;
  }

  // 건물테이블데이터로  건물명칭얻기
  public static string GetBuildingName(Building_Data data)
  {
    // Resolves the row's localized string; any level suffix in it is cut off below.
    string buildingName = M2Util.OutputString(data.STRING, StringType.NORMAL);

    // Keeps only the text before the first " LV", matched case-insensitively. Example: "Barracks
    // Lv3" finds index 8 and returns "Barracks". The leading space is part of the pattern, so a
    // name without that sequence is returned whole.
    int findLevelIndex = buildingName.IndexOf(" LV", StringComparison.OrdinalIgnoreCase);
    if (findLevelIndex > -1)
      return buildingName.Substring(0, findLevelIndex);

    return buildingName;
  }

  /// <summary>
  /// level:pefix대신 String으로 보여줄 수 있도록 제공
  /// </summary>
  public static string GetBuildingFullName(BuildingData data)
  {
    return GetBuildingFullName(data.GetTableData(), data.Level);
  }

  public static string GetBuildingFullName(BuildingDataBase data)
  {
    Building_Data buildingTableData = M2TableDB.Building.GetDataByID(data.BuildingTableId);
    return GetBuildingFullName(buildingTableData, data.Level);
  }

  /// <summary>
  /// buildingTableId, level를 이용해서  건물명칭표시
  /// </summary>
  public static string GetBuildingFullName(int buildingTableId, int level)
  {
    Building_Data buildingTableData = M2TableDB.Building.GetDataByID(buildingTableId);
    return GetBuildingFullName(buildingTableData, level);
  }


  /// <summary>
  /// Every GetBuildingFullName overload ends here, joining the suffix-free name from
  /// GetBuildingName with the label from GetPrefix.
  /// </summary>
  public static string GetBuildingFullName(Building_Data data, int level)
  {
    // 레벨이 없으면 1레벨로 사용
    level = level == 0 ? 1 : level;

    // Level 0 was mapped to 1 just above, so an unbuilt building shows as level 1. For Chinese and
    // Japanese the level label follows the name; for every other language it comes first.
    if (OptionData.Instance.SelectLanguage == SytaVia.LanguageType.CN ||
        OptionData.Instance.SelectLanguage == SytaVia.LanguageType.JP)
      return $"{GetBuildingName(data)} {GetPrefix(level)}";
    else
      return $"{GetPrefix(level)} {GetBuildingName(data)}";
  }

  /// <summary>
  /// 건물 카테고리에 해당하는 건물 LV String 조회 (LVN 형식으로 조회됨. 접두어에 이미 건물명 있음)
  /// </summary>
  public static string GetBuildingLevelString(SytaVia.BuildingCategory category, int level)
  {
    return M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, level);
  }

  /// <summary>
  /// 건물 카테고리에 해당하는 다음 레벨 건물 테이블 id 조회
  /// </summary>
  public static int GetNextLevelBuildingTableId(BuildingData buildingData)
  {
    Building_Level_Data nextBuildingLevelData;
    // Looks up the level row for the building's category text at Level + 1 and returns its ID. It
    // returns 0 when the table has no row for that pair.
    if (M2TableDB.Building_Level.rowsByBUILDINGLEVELPair
        .TryGetValue(buildingData.Category.ToString(), (M2.M2Int)(buildingData.Level + 1), out nextBuildingLevelData))
      return (int)nextBuildingLevelData.ID;
    return 0;
  }

  /// <summary>
  /// Same lookup as the BuildingData overload, with the category text and current level given
  /// directly. It returns the ID of the level + 1 row, or 0 when there is none.
  /// </summary>
  public static int GetNextLevelBuildingTableId(string category, int level)
  {
    Building_Level_Data nextBuildingLevelData;
    if (M2TableDB.Building_Level.rowsByBUILDINGLEVELPair
        .TryGetValue(category, (M2.M2Int)(level + 1), out nextBuildingLevelData))
      return (int)nextBuildingLevelData.ID;
    return 0;
  }

  /// <summary>
  /// Reports whether going from preLevel to level changes the spawned NPC's CHARACTER. For both
  /// levels it follows the level row, then its NPC_SPAWN name, then the NPC_Spawn row.
  /// </summary>
  public static bool IsDiffNpcSpawnName(Building_Data data, int preLevel, int level)
  {
    //위치와 상관없이 항상 보여지는 건물.
    if (M2EnumHelper.ToEnumFast<BuildSpotType>(data.BUILD_SPOT, BuildSpotType.SPOT_TYPE_01) == BuildSpotType.SPOT_TYPE_02)
      return false;

    // Buildings whose BUILD_SPOT parses to SPOT_TYPE_02 were answered false above; an unparseable
    // value counts as SPOT_TYPE_01 there. Here a missing previous level counts as a change.
    if (preLevel <= 0)
      return true;

    // Both levels go through GetBuildingLevelTableData, so a level without its own row reuses the
    // nearest lower row, and two levels sharing a row compare equal.
    Building_Level_Data preBDLevelTableData = GetBuildingLevelTableData(data.NAME, preLevel);
    Building_Level_Data bdLevelTableData = GetBuildingLevelTableData(data.NAME, level);

    NPC_Spawn_Data preSpawnData = M2TableDB.NPC_Spawn.GetDataByNAME(preBDLevelTableData.NPC_SPAWN);
    NPC_Spawn_Data spawnData = M2TableDB.NPC_Spawn.GetDataByNAME(bdLevelTableData.NPC_SPAWN);

    // Only CHARACTER decides the result, so two different spawn rows naming the same character
    // report no change.
    return preSpawnData.CHARACTER.Equals(spawnData.CHARACTER) == false;
  }

  /// <summary>
  /// GetBuildingLevelTableData(BuildingData buildingData) 오버로딩
  /// </summary>
  public static Building_Level_Data GetBuildingLevelTableData(BuildingData buildingData)
  {
    // Resolves the table row first because the level table is keyed by building NAME, not by table
    // ID.
    Building_Data buildingData2 = M2TableDB.Building.GetDataByID(buildingData.BuildingTableId);
    return GetBuildingLevelTableData(buildingData2.NAME, buildingData.Level);
  }


  /// <summary>
  /// Follows the level row to MONSTER_NAME, then the Monster row, its STAT_GROUP and the stat group
  /// row, and returns that row's MAX_HP. Any missing link yields 0.
  /// </summary>
  public static int GetBuildingMaxHP(string buildingName, int level)
  {
    Building_Level_Data buildingLvData = GetBuildingLevelTableData(buildingName, level);
    if (buildingLvData != null && buildingLvData.MONSTER_NAME != null)
    {
      Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(buildingLvData.MONSTER_NAME);
      if (monsterData != null)
      {
        Monster_Stat_Group_Data statGrpData = M2TableDB.Monster_Stat_Group.GetDataByNAME(monsterData.STAT_GROUP);
        if (statGrpData != null)
        {
          return (int)statGrpData.MAX_HP;
        }
      }
    }

    return 0;
  }

  /// <summary>
  /// buildingName, level를 이용해설 건물 테이블 조회
  /// </summary>
  public static Building_Level_Data GetBuildingLevelTableData(string buildingName, int level)
  {
    // Level 0 is read as level 1, matching GetBuildingFullName and SetBuildingIcon.
    if (level == 0)
    {
      level = 1;
    }
    // 1) 해당 레벨로 가져오기
    Building_Level_Data bdLevelTableData;
    // Fast path: the exact (building name, level) key.
    if (M2TableDB.Building_Level.rowsByBUILDINGLEVELPair.TryGetValue(buildingName, ((M2.M2Int)level), out bdLevelTableData))
    {
      return bdLevelTableData;
    }

    // 2) 층별 perfix가 다른경우.
    List<Building_Level_Data> tableData = M2TableDB.Building_Level.SelectByBUILDING(buildingName);
    {
      // Without an exact row, walks down from level to 1 and returns the first level that has a
      // row. Example: rows exist for levels 1, 3 and 5; asking for 4 misses the key, finds nothing
      // for 4, then returns the level-3 row. The result is null only when no row exists at or
      // below the level.
      for (int foundLevel = level; foundLevel > 0; foundLevel--)
      {
        // FindIndex rescans the whole list for each candidate level, so the cost grows with the
        // level times the row count.
        int index = tableData.FindIndex(x => x.LEVEL == foundLevel);
        if (index > -1)
        {
          return tableData[index];
        }
      }
    }

    return null;
  }

  //건물 습득한 FunctionKind에 의한 테이블직접 접근
  public static Building_Function_Data GetBuildingFuncTableData(Building_Level_Data buildingLevelTableData, BuildingFunctionKind functionKind)
  {
    // The result stays null, with an error logged, when the level row is null or none of its
    // function slots match.
    Building_Function_Data findFunctionData = null;

    if (buildingLevelTableData == null)
    {
      Debug.LogError("GetBuildingFuncTableData - Building_Data is Null");
      return findFunctionData;
    }

    string foundFunctionKindString = functionKind.ToString();
    for (int i = 0; i < buildingLevelTableData.FUNCTION_.Length; i++)
    {
      // Empty or zero FUNCTION_ slots are unused and skipped.
      if (buildingLevelTableData.FUNCTION_[i].IsNullOrEmtpyOrZero())
        continue;

      Building_Function_Data buildingFunTableData = M2TableDB.Building_Function.GetDataByNAME(buildingLevelTableData.FUNCTION_[i]);
      // The first slot whose function row's FUNCTION text equals the enum name wins; later slots
      // of the same kind are ignored.
      if (buildingFunTableData.FUNCTION.Equals(foundFunctionKindString))
      {
        findFunctionData = buildingFunTableData;
        break;
      }
    }

    if (findFunctionData == null)
      Debug.LogError(string.Format("GetBuildingFuncTableData - FunctionKind find error {0}", foundFunctionKindString));

    return findFunctionData;
  }

  /// <summary>
  /// 건물 레벨업에 의한 string 표시
  /// </summary>
  public static void ShowDescription_LevelUp_System(Building_Level_Data preBuildingLevelTableData, Building_Level_Data buildingLevelTableData, int currentLevel, int stringIndex)
  {
    // Produces no output at all when either singleton is missing.
    if (NotifyMgr.Instance == null || OptionData.Instance == null) return;

    // One builder is reused for every slot and cleared before each message, so each announced
    // function gets its own notification.
    StringBuilder sb = new StringBuilder(300);

    //이전 레벨의 string 과 다른 부분만 표시
    for (int i = 0; i < buildingLevelTableData.FUNCTION_.Length; i++)
    {
      // Walks the new level row's slots by index; empty slots produce nothing.
      if (buildingLevelTableData.FUNCTION_[i].IsNullOrEmtpyOrZero())
        continue;

      // A slot that holds the same function name as the same slot on the previous row is not
      // announced, so only new or replaced functions appear. With a null previous row, every
      // non-empty slot is announced. The previous row is read at the same index, so both rows need
      // at least as many slots.
      if (preBuildingLevelTableData != null && preBuildingLevelTableData.FUNCTION_[i].Equals(buildingLevelTableData.FUNCTION_[i]))
        continue;

      Building_Function_Data buildingFunTableData = M2TableDB.Building_Function.GetDataByNAME(buildingLevelTableData.FUNCTION_[i]);
      if (buildingFunTableData == null)
        continue;


      //Level_up_text 갯수 넘어간것에 대해 string 조회....
      if (stringIndex < 0 || buildingFunTableData.LEVEL_UP_SYSTEM_STRING_.Length <= stringIndex)
        return;

      // An out-of-range stringIndex ends the whole method at the check above, dropping all later
      // slots too. An empty string at a valid index only skips this slot.
      if (buildingFunTableData.LEVEL_UP_SYSTEM_STRING_[stringIndex].IsNullOrEmtpyOrZero())
        continue;

      // The localized template may contain #TOKEN# placeholders, which GetDescription fills in.
      string output = M2Util.OutputString(buildingFunTableData.LEVEL_UP_SYSTEM_STRING_[stringIndex], StringType.NORMAL);

      if (sb.Length > 0)
        sb.Clear();
      // The lambda writes its replacements straight into the shared mDesc buffer that
      // GetDescription is filling, using currentLevel for level-based tokens. Returning false
      // leaves an unknown token in the text.
      sb.Append(GetDescription(output, (findString) =>
      {
        string reserveValue = string.Empty;
        bool find = GetReserveValue(buildingFunTableData, currentLevel, findString, out reserveValue);
        if (find)
        {
          mDesc.Replace(findString, reserveValue);
        }
        return find;
      }));
      // Korean text also goes through ReplaceJosa before being queued; every message is queued as
      // a real-time system message.
      if (OptionData.Instance.SelectLanguage == SytaVia.LanguageType.KR)
      {
        NotifyMgr.Instance.AddNotifyData(new SystemMessageData(sb.ToString().ReplaceJosa(), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true));
      }
      else
      {
        NotifyMgr.Instance.AddNotifyData(new SystemMessageData(sb.ToString(), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true));
      }
    }
  }

  /// <summary>
  /// 건물 설명글에 설정된 버프 추가
  /// </summary>
  private static void AddBuffDesc(StringBuilder returnValue, Building_Level_Data buildingLevelTableData)
  {
    // A BUFF of "NONE", empty or zero means the level has no buff, and nothing is appended.
    if (buildingLevelTableData.BUFF.Equals("NONE")
        || buildingLevelTableData.BUFF.IsNullOrEmtpyOrZero())
      return;

    // The skill description starts on a new line after the existing text, using the skill row
    // found by the BUFF name.
    returnValue.AppendLine();
    Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(buildingLevelTableData.BUFF);
    returnValue.Append(GSkillHelper.GetSkillDesc(skillData.ID, 1, 1));
  }

  /// <summary>
  /// 건물 상세정보 표시될때
  /// </summary>
  public static bool GetReserveValue(Building_Function_Data buildingFunTableData, int currentLevel, string reserveString, out string reserveValue)
  {
    // Returns true for a known token and sets reserveValue to its display text. A null or unknown
    // token returns false with an empty value, so GetDescription leaves that token unchanged.
    reserveValue = string.Empty;
    // "n0" gives whole numbers with group separators, e.g. 12345 becomes "12,345" under an English
    // culture.
    string format = "n0";

    if (reserveString != null)
    {
      // VALUE_01 tokens read VALUE_[0] and VALUE_02 tokens read VALUE_[1], with or without the
      // NEXT_ prefix.
      if (reserveString == "#VALUE_01#")
        reserveValue = buildingFunTableData.VALUE_[0].ToString(format);
      else if (reserveString == "#NEXT_VALUE_01#")
        reserveValue = buildingFunTableData.VALUE_[0].ToString(format);
      else if (reserveString == "#VALUE_02#")
        reserveValue = buildingFunTableData.VALUE_[1].ToString(format);
      else if (reserveString == "#NEXT_VALUE_02#")
        reserveValue = buildingFunTableData.VALUE_[1].ToString(format);
      else if (reserveString == "#CURRENT#")
      {
        // Linear formula: base plus step times level. Example: VALUE_ = [100, 20] and currentLevel
        // 3 give 100 + 20 × 3 = 160.
        int mineValue = (int)buildingFunTableData.VALUE_[0] + (int)buildingFunTableData.VALUE_[1] * currentLevel;
        reserveValue = mineValue.ToString(format);
      }
      else if (reserveString == "#NEXT_CURRENT#")
      {
        int mineValue = (int)buildingFunTableData.VALUE_[0] + (int)buildingFunTableData.VALUE_[1] * currentLevel;
        reserveValue = mineValue.ToString(format);
      }
      else if (reserveString == "#MAXIMUM#")
      {
        // Both MAXIMUM tokens only log an error and still return true, so the token is replaced
        // with an empty string.
        Debug.LogError("MAXIMUM, NEXT_MAXIMUM Used?");
      }
      else if (reserveString == "#NEXT_MAXIMUM#")
      {
        Debug.LogError("MAXIMUM, NEXT_MAXIMUM Used?");
      }
      else if (reserveString == "#STORAGE#")
      {
        // Uses the same formula as #CURRENT#, plus Player's GetStorageExtendSize only when
        // User.Instance.IsVisit is false. Example: [100, 20], level 3 and an extend size of 40
        // give 200.
        if (User.Instance.IsVisit)
          reserveValue = ((int)buildingFunTableData.VALUE_[0] + (int)buildingFunTableData.VALUE_[1] * currentLevel).ToString(format);
        else
          reserveValue = ((int)buildingFunTableData.VALUE_[0] + (int)buildingFunTableData.VALUE_[1] * currentLevel + Player.Instance.GetStorageExtendSize()).ToString(format);
      }
      else if (reserveString == "#NEXT_STORAGE#")
      {
        // Shows VALUE_[0] without the per-level term, plus the extend size when not visiting.
        if (User.Instance.IsVisit)
          reserveValue = buildingFunTableData.VALUE_[0].ToString(format);
        else
          reserveValue = ((int)buildingFunTableData.VALUE_[0] + Player.Instance.GetStorageExtendSize()).ToString(format);
      }
      else if (
      reserveString == "#BUILDING_GOLEM_1#" ||
      reserveString == "#BUILDING_GOLEM_2#" ||
      reserveString == "#BUILDING_GOLEM_3#" ||
      reserveString == "#BUILDING_BARRACK_1#" ||
      reserveString == "#BUILDING_BARRACK_2#" ||
      reserveString == "#BUILDING_BARRACK_3#"
      )
      {
        // Stripping the '#' characters turns the token into a skill NAME, e.g.
        // "#BUILDING_GOLEM_1#" becomes "BUILDING_GOLEM_1". A missing skill returns false, and the
        // token stays in the text.
        reserveString = reserveString.Replace("#", string.Empty);

        // The skill needs at least two EFFECT_STAT entries; the text lists the stat name and
        // amount% for effects 0 and 1, joined by a comma.
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(reserveString);
        if (skillData == null)
          return false;

        // "종류" 마다 함수표시되는데 2가지 종류이기 때문에 수동으로 만들어준듯. Refer: 40040004
        reserveValue = string.Format("{0:n0} : {1:n0}%, {2:n0} : {3:n0}%",
          GStatHelper.GetStatTypeString(skillData.EFFECT_STAT[0]), skillData.GetEffectAmount(0, null),
          GStatHelper.GetStatTypeString(skillData.EFFECT_STAT[1]), skillData.GetEffectAmount(1, null));
      }
      else
        return false;
    }
    else
      return false;

    return true;
  }

  /// <summary>
  /// Expands #TOKEN# placeholders by passing each candidate to reserveFunc, which does its own
  /// replacement in mDesc; the returned text is that buffer's final content. Null or empty input
  /// returns an empty string without touching mDesc.
  /// </summary>
  static string GetDescription(string desc, Func<string, bool> reserveFunc)
  {
    if (string.IsNullOrEmpty(desc))
      return string.Empty;

    // mDesc is a static buffer shared with the callback, so every call clears and refills it, and
    // the result is copied out with ToString.
    mDesc.Clear();
    mDesc.Append(desc);

    //예약후보에 걸린 string 따로 저장.
    int findStartHashIndex = 0;
    // Tokens are found in this unchanged snapshot while replacements go into mDesc, so search
    // positions stay valid even when a replacement has a different length.
    string tempData = mDesc.ToString();
    while (true)
    {
      // A candidate runs from one '#' to the next; an unpaired trailing '#' ends the scan.
      int start = tempData.IndexOf('#', findStartHashIndex);
      if (start == -1) break;
      int end = tempData.IndexOf('#', start + 1);
      if (end == -1) break;

      string findString = tempData.Substring(start, end - start + 1);
      // On success the search resumes after the closing '#'; otherwise that '#' is reused as the
      // next opening one. Example: in "#a #VALUE_01#", "#a #" is rejected, the scan restarts at
      // index 3 and then finds "#VALUE_01#". StringBuilder.Replace swaps every occurrence, so a
      // repeated token is filled at its first match.
      bool find = reserveFunc(findString);

      //예약된 문구가 아니라면 다음 시작으로
      findStartHashIndex = find ? end + 1 : end;
    }

    return mDesc.ToString();
  }

  /// <summary>
  /// During a town battle the battle target's faction wins, then the host's faction when visiting,
  /// then the local player's. GetBuildingColor uses this when a palette entry asks for the default
  /// colour.
  /// </summary>
  static SytaVia.Faction GetBuildingOwnerFaction()
  {
    // 공성전 일때는 출전한 파이션으로 설정.
    if (WorldMgr.Instance.IsTownBattle == true)
      return GBattleZoneHelper.TownBattleTarget.Faction;

    if (User.Instance.IsVisit)
      return HostPlayer.Instance.Faction;

    return Player.Instance.Faction;
  }

  /// <summary>
  /// Same priority order as GetBuildingOwnerFaction: town battle, then visit, then the local
  /// player.
  /// </summary>
  static int GetBuildingOwnerTownSetId()
  {
    // 공성전 일때는 출전한 도시아이디로 설정.
    if (WorldMgr.Instance.IsTownBattle == true)
      return (int)LevelController.Instance.TownBattleTownSetId;

    if (User.Instance.IsVisit)
      return (int)HostPlayer.Instance.TownSetId;

    return (int)Player.Instance.TownSetId;
  }


  /// <summary>
  /// Picks the table ID and 1-based index for part A or B. Any other part keeps both at 0, which
  /// GetBuildingColor turns into gray.
  /// </summary>
  public static Color GetColor(M2Client.BuildingData buildingData, PageBuildingDyeing.BuildingColorPart part)
  {
    int colorTableId = 0;
    int colorIndex = 0;

    if (part == PageBuildingDyeing.BuildingColorPart.A)
    {
      colorTableId = buildingData.ColorTableIdA;
      colorIndex = buildingData.ColorIndexA;
    }
    else if (part == PageBuildingDyeing.BuildingColorPart.B)
    {
      colorTableId = buildingData.ColorTableIdB;
      colorIndex = buildingData.ColorIndexB;
    }
    return GetBuildingColor(colorTableId, colorIndex, part);
  }


  /// <summary>
  /// Same selection as the M2Client.BuildingData overload, for the shared BuildingDataBase type.
  /// </summary>
  public static Color GetColor(SytaVia.BuildingDataBase buildingData, PageBuildingDyeing.BuildingColorPart part)
  {
    int colorTableId = 0;
    int colorIndex = 0;

    if (part == PageBuildingDyeing.BuildingColorPart.A)
    {
      colorTableId = buildingData.ColorTableIdA;
      colorIndex = buildingData.ColorIndexA;
    }
    else if (part == PageBuildingDyeing.BuildingColorPart.B)
    {
      colorTableId = buildingData.ColorTableIdB;
      colorIndex = buildingData.ColorIndexB;
    }
    return GetBuildingColor(colorTableId, colorIndex, part);
  }


  static Color GetBuildingColor(int colorTableId, int colorIndex, PageBuildingDyeing.BuildingColorPart colorPart)
  {
    // Table ID 0 means no dye is set and gives gray.
    if (colorTableId == 0)
      return Color.gray;

    Building_Color_Data tableData = M2TableDB.Building_Color.GetDataByID(colorTableId);
    // colorIndex is 1-based, valid from 1 to COLOR.Length, so index 2 reads COLOR[1]. Any other
    // index, or a missing table row, gives gray.
    if (tableData == null || colorIndex <= 0 || colorIndex > tableData.COLOR.Length)
      return Color.gray;

    // A "0" or "NONE" entry asks for the owner's default colour: the town set's colour first, then
    // the faction's configured colour.
    if (tableData.COLOR[colorIndex - 1].Equals("0") || tableData.COLOR[colorIndex - 1].Equals("NONE"))
    {
      int townSetId = GetBuildingOwnerTownSetId();
      SytaVia.Faction faction = GetBuildingOwnerFaction();
      return GetDefaultBuildingColor(townSetId, faction, colorPart);
    }
    else
    {
      // Any other entry is parsed as RGB text by RgbToColor.
      return tableData.COLOR[colorIndex - 1].RgbToColor();
    }
  }

  /// <summary>
  /// The colour part's enum value indexes COLOR_, so parts A and B must line up with the town set's
  /// colour columns.
  /// </summary>
  public static Color GetDefaultBuildingColor(int townSetId, SytaVia.Faction faction, PageBuildingDyeing.BuildingColorPart colorPart)
  {
    Town_Set_Data townTableData = M2TableDB.Town_Set.GetDataByID(townSetId);
    if (townTableData != null && townTableData.COLOR_.Length > (int)colorPart)
    {
      string color = townTableData.COLOR_[(int)colorPart];
      if (!color.IsNullOrEmtpyOrZero())
        return color.RgbToColor();
    }

    // Every faction other than CELESTIAL, including NEUTRAL, gets the DEMONIC default.
    if (faction == SytaVia.Faction.CELESTIAL)
    {
      return M2SharedConfig.Instance.DEFAULT_BUILDING_COLOR_CELESTIAL.RgbToColor();
    }
    else
    {
      return M2SharedConfig.Instance.DEFAULT_BUILDING_COLOR_DEMONIC.RgbToColor();
    }
  }

  /// <summary>
  /// Both the R and G mask colours must be set; either one alone turns the mask off.
  /// </summary>
  public static bool UseBuildingMeshColor(Building_Data tableData)
  {
    return (!tableData.MESH_COLORR.IsNullOrEmtpyOrZero() && !tableData.MESH_COLORG.IsNullOrEmtpyOrZero());
  }

  // 테이블 설정에 건물 Mask Material 생성 후 texture 에 설정
  public static void SetBuildingMask(Building_Data buildingTabledata, UITexture texture, int level)
  {
    // Null table data, a null texture or missing mesh colours leave the texture's material
    // untouched.
    if (buildingTabledata == null || texture == null) return;

    // building data table 에 색상 값(MESH_COLORR,MESH_COLORG)정보가 들어있는지 체크
    if (UseBuildingMeshColor(buildingTabledata) == false) return;

    ////////////////////////////////////////////
    //                                        //
    // 색상은 MESH_COLORR,MESH_COLORG 로만 체크 //
    // MESH_BASE_COLOR 의 경우 건물 설치하는 site 의 색상 그 자체의 경우만 사용하고, 여기서는 체크하지 않음  //
    //                                        //
    ////////////////////////////////////////////

    string maskName = GetBuildingIconName(buildingTabledata, level, SytaVia.Faction.NEUTRAL) + "_mask";
    // The mask name is the NEUTRAL-faction icon name plus "_mask", so DEMONIC icon variants share
    // one mask. The cache key puts the numeric building ID directly before that name.
    string matKey = buildingTabledata.ID + maskName;

    // 같은 건물 ID, 같은 mask 의 경우 이전에 이미 Material 이 만들어져 있었다면 새로 만들 필요 없이 그대로 사용.
    if (mBuildingMaskMatDic.ContainsKey(matKey))
    {
      // On a cache hit, each texture gets its own copy of the cached material, so changes to that
      // copy do not reach the cache entry.
      Material tempMat = new Material(mBuildingMaskMatDic[matKey]);
      texture.material = tempMat;
    }
    else
    {
      //GUI_MaskShader.shader 스크립트를 7레벨로 아직 설정해서 Shader가 공유되기 때문에 다른 쉐이더로 설정
      Material matShader = new Material(GUIHelper.GetMaskShader());
      // On a cache miss, the material is built from the mask shader, the mask texture and the two
      // table colours. It is both assigned to this texture and stored in the cache, so they share
      // one instance.
      Texture tempTex = ResourceMgr.Instance.LoadData<Texture>(maskName);
      matShader.SetTexture("_Mask", tempTex);
      matShader.SetColor("_MaskColor", GetBuildingMeshColorR(buildingTabledata));
      matShader.SetColor("_MaskColor2", GetBuildingMeshColorG(buildingTabledata));
      texture.material = matShader;

      mBuildingMaskMatDic.Add(matKey, matShader);
    }
  }
  public static Color GetBuildingMeshColorR(Building_Data tableData)
  {
    return tableData.MESH_COLORR.RgbToColor();
  }


  public static Color GetBuildingMeshColorG(Building_Data tableData)
  {
    return tableData.MESH_COLORG.RgbToColor();
  }


  /// <summary>
  /// 건물 레벨에 따른 건물 Mesh.
  /// </summary>
  public static string GetMesh(this Building_Data tableData, int level)
  {
    // Walks MESH_LV from the last slot down, skipping 0 thresholds, and returns the first
    // non-empty mesh whose threshold is at or below level. Example: MESH_LV = [1, 5, 10] and level
    // 7 skip slot 2 (10 > 7) and return MESH_[1]. MESH_ is read with the same indices.
    for (int i = tableData.MESH_LV.Length - 1; i >= 0; i--)
    {
      if ((int)tableData.MESH_LV[i] == 0)
        continue;

      if ((int)tableData.MESH_LV[i] <= level)
      {
        string meshName = tableData.MESH_[i];
        if (!meshName.IsNullOrEmtpyOrZero())
          return meshName;
      }
    }

    // When no slot qualifies, e.g. level 0 with every threshold at least 1, the first mesh is
    // used.
    return tableData.MESH_[0];
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 Mesh.
  /// </summary>
  public static string GetMesh2(this Building_Data tableData, int level)
  {
    // Same band search as GetMesh, over MESH2_LV and MESH2_.
    for (int i = tableData.MESH2_LV.Length - 1; i >= 0; i--)
    {
      if ((int)tableData.MESH2_LV[i] == 0)
        continue;

      if ((int)tableData.MESH2_LV[i] <= level)
      {
        string meshName = tableData.MESH2_[i];
        if (!meshName.IsNullOrEmtpyOrZero())
          return meshName;
      }
    }

    return tableData.MESH2_[0];
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 Mesh Scale.
  /// </summary>
  public static int GetScale(this Building_Data tableData, int level)
  {
    // Uses the MESH_LV bands from GetMesh, so scale and mesh change at the same levels. A slot
    // with scale 0 is skipped and the search goes on to lower slots.
    for (int i = tableData.MESH_LV.Length - 1; i >= 0; i--)
    {
      if ((int)tableData.MESH_LV[i] == 0)
        continue;

      if ((int)tableData.MESH_LV[i] <= level)
      {
        int scale = (int)tableData.MESH_SCALE_[i];
        if (scale != 0)
          return scale;
      }
    }

    // When no band matches, MESH_SCALE_[0] is returned as is, even if it is 0.
    return (int)tableData.MESH_SCALE_[0];
  }

  /// <summary>
  /// 통해 게임플레이상에서 건물 제작 화면인지 조회
  /// </summary>
  public static bool IsCraft(BuildingCategory category)
  {
    switch (category)
    {
      case BuildingCategory.BARRACK:
      case BuildingCategory.SMITHY:
        return true;
      default:
        return false;
    }
  }

  /// <summary>
  /// 통해 게임플레이상에서 건물 탐색 화면인지 조회
  /// </summary>
  public static bool IsSearch(BuildingCategory category)
  {
    // The same three categories as BuildingSearchResultTimeOut, which has a timeout message only
    // for these.
    switch (category)
    {
      case BuildingCategory.INN:
      case BuildingCategory.PROBE:
      case BuildingCategory.MARKET:
        return true;
      default:
        return false;
    }
  }

  /// <summary>
  /// 특정 건물 카테고리의 모든 건물이 설치 가능 건물 타입이 일치하는지 확인. 일치하면 값 상출 아니면 false 반환
  /// </summary>
  public static bool TryGetBuildSpotTypeByCategory(BuildingCategory category, out BuildSpotType resultType)
  {
    // resultType is SPOT_TYPE_01 whenever false is returned, so only a true result carries a real
    // spot type.
    resultType = BuildSpotType.SPOT_TYPE_01;

    // 건물 정보 roop
    var buildingList = M2TableDB.Building.SelectByCATEGORY(category.ToString());
    // A category with no buildings returns false.
    if (buildingList.Count <= 0)
      return false;

    // Every later row is compared with the first row's spot type, and one mismatch returns false.
    // Example: the spot types [01, 01, 02] stop at index 2.
    BuildSpotType criteriaBuildSpotType = buildingList[0].BUILD_SPOT.ToEnumFast<BuildSpotType>();
    for (int i = 1, iend = buildingList.Count; i < iend; ++i)
    {
      BuildSpotType currentBuildSpotType = buildingList[i].BUILD_SPOT.ToEnumFast<BuildSpotType>();

      if (currentBuildSpotType != criteriaBuildSpotType)
        return false;
    }

    resultType = criteriaBuildSpotType;
    return true;
  }

  /// <summary>
  /// 특정 건물 카테고리의 건물이 모두 동일함을 확인. 일치하면 이름 상출 아니면 거짓 반환
  /// </summary>
  public static bool TryGetBuildingNameByCategory(BuildingCategory category, out string resultName)
  {
    // Same pattern as TryGetBuildSpotTypeByCategory, comparing each NAME exactly and
    // case-sensitively with the first row's.
    resultName = string.Empty;

    // 건물 정보 roop
    var buildingList = M2TableDB.Building.SelectByCATEGORY(category.ToString());
    if (buildingList.Count <= 0)
      return false;

    string criteriaName = buildingList[0].NAME;
    for (int i = 1, iend = buildingList.Count; i < iend; ++i)
    {
      if (buildingList[i].NAME != criteriaName)
        return false;
    }

    resultName = criteriaName;
    return true;
  }

  /// <summary>
  /// 특정 건물 카테고리의 모든 건물이 설치 가능 건물 타입이 일치하는지 확인. 일치하면 값 상출 아니면 false 반환
  /// </summary>
  public static bool TryGetBuildingNameAndSpotType(BuildingCategory category, out string resultName, out BuildSpotType resultType)
  {
    resultName = string.Empty;
    resultType = BuildSpotType.SPOT_TYPE_01;

    // 건물 정보 roop

    var buildingList = M2TableDB.Building.SelectByCATEGORY(category.ToString());
    if (buildingList.Count <= 0)
      return false;

    // The first row sets both criteria. The loop starts at 0, so that row matches itself, and
    // every other row must match both name and spot type.
    BuildSpotType criteriaBuildSpotType = buildingList[0].BUILD_SPOT.ToEnumFast<BuildSpotType>();
    string criteriaName = buildingList[0].NAME;

    for (int i = 0, iend = buildingList.Count; i < iend; ++i)
    {
      BuildSpotType currentBuildSpotType = buildingList[i].BUILD_SPOT.ToEnumFast<BuildSpotType>();
      if (currentBuildSpotType != criteriaBuildSpotType || buildingList[i].NAME != criteriaName)
        return false;
    }

    resultName = criteriaName;
    resultType = criteriaBuildSpotType;
    return true;
  }

  /// <summary>
  /// 즉시완료해서 건물 레벨업에 대한 루비계산
  /// </summary>
  public static int GetInstantCompletePrice(System.DateTime endTime)
  {
    // Passes the seconds remaining until endTime and the configured BUILDING_TIME_COST to the
    // shared calculator, which returns the price.
    return SytaVia.SharedCalculator.GetInstantCompletePrice(TimeUtil.GetDiffRemainTime(endTime).TotalSeconds, (int)M2SharedConfig.Instance.BUILDING_TIME_COST);
  }

  //////////////////////////////////////////////////////// 건물 기능탐색 ////////////////////////////////////////////////////////
  //건물정보에 습득하고있는 기능인지
  public static bool HasBuildingFunction(BuildingData buildingData, SytaVia.BuildingFunctionKind function)
  {
    bool hasFunction = false;
    // Uses GetBuildingLevelTableData, so a level without its own row is checked against the
    // nearest lower level's functions.
    Building_Level_Data levelData = GetBuildingLevelTableData(buildingData);
    for (int i = 0; i < levelData.FUNCTION_.Length; i++)
    {
      string functionName = levelData.FUNCTION_[i];
      if (functionName.IsNullOrEmtpyOrZero())
        continue;

      Building_Function_Data data = M2TableDB.Building_Function.GetDataByNAME(levelData.FUNCTION_[i]);
      if (data == null)
        continue;

      // Parses the FUNCTION text to the enum, and skips slots whose function row is missing.
      if (data.FUNCTION.ToEnumFast<SytaVia.BuildingFunctionKind>() == function)
      {
        hasFunction = true;
        break;
      }
    }
    return hasFunction;
  }

  /// <summary>
  /// True as soon as any production row for the category has a REQUIRE_LEVEL at or below level.
  /// </summary>
  public static bool IsBuildingProduceEnable(BuildingCategory category, int level)
  {
    Building_Generate_Data tableData = GBuildingHelper.GetBuildingProduceData(category, level);
    return tableData != null;
  }

  public static Building_Generate_Data GetBuildingProduceData(BuildingCategory category, int level)
  {
    Building_Generate_Data findData = null;
    // Scans every production row without stopping. Each row for the category with REQUIRE_LEVEL at
    // or below level overwrites findData, so the last such row in rowsByID enumeration order is
    // returned, or null if none matches.
    var it = M2TableDB.Building_Generate.rowsByID.GetEnumerator();
    while (it.MoveNext())
    {
      if (it.Current.Value.BUILDING_CATEGORY == category.ToString() && it.Current.Value.REQUIRE_LEVEL <= level)
        findData = it.Current.Value;
    }
    return findData;
  }

  public static bool IsBuildingFullProduce(BuildingData data)
  {
    if (data == null)
      return false;

    // False when the building has no production at its level.
    Building_Generate_Data generateData = GetBuildingProduceData(data.Category, data.Level);
    if (generateData == null)
      return false;

    DateTime lastProduceTime = Player.Instance.GetBuildingProduceTime(data.Category);
    // DateTime.MinValue from GetBuildingProduceTime is treated as no recorded production and gives
    // false.
    if (lastProduceTime == DateTime.MinValue)
      return false;

    // GetRechargeAssetCountSec receives the maximum, GENERATE_TIME and the span from
    // lastProduceTime to now. The building counts as full when the result reaches
    // GENERATE_MAX_VALUE.
    int maxGenerateCount = (int)generateData.GENERATE_MAX_VALUE;

    // 최대생산량 초과하였는지
    int generateCount = SytaVia.Util.GetRechargeAssetCountSec((int)generateData.GENERATE_MAX_VALUE,
        (int)generateData.GENERATE_TIME, lastProduceTime, TimeUtil.GetCurrentDateTime());

    // 최대 가능한 생산량이 계산되어져 있으면 ok
    if (generateCount >= maxGenerateCount)
      return true;

    return false;
  }


  public static void BuildingSearchResultTimeOut(BuildingCategory category)
  {
    string searchMessage = string.Empty;
    // Only INN, PROBE and MARKET have a timeout message; every other category returns without
    // showing a dialog.
    switch (category)
    {
      case BuildingCategory.INN:
        searchMessage = M2Util.OutputString(M2StrID.BUILDING_SEARCH_TIME_OUT_INN, StringType.UI);
        break;
      case BuildingCategory.PROBE:
        searchMessage = M2Util.OutputString(M2StrID.BUILDING_SEARCH_TIME_OUT_PROBE, StringType.UI);
        break;
      case BuildingCategory.MARKET:
        searchMessage = M2Util.OutputString(M2StrID.BUILDING_SEARCH_TIME_OUT_MARKET, StringType.UI);
        break;
      default:
        return;
    }

    // Shows the message in a one-button system dialog.
    SystemDialogData.Create(searchMessage, DialogButtonType.ONE_BUTTON).Show(false);
  }

  ////////////////////////////////////////////////////////////////

  public static BuildSpotType GetBuildSpotTypeByServerIndex(int serverIndex)
  {
    // Indices below 128 give SPOT_TYPE_01 and 128 or more give SPOT_TYPE_02, matching the key
    // layout of CreateDefaultSiteDataList; e.g. 130 gives SPOT_TYPE_02.
    return serverIndex < 128 ? BuildSpotType.SPOT_TYPE_01 : BuildSpotType.SPOT_TYPE_02;
  }

  /// <summary>
  /// SiteId를 이용한 일반 건물일 경우와 수성건물일 경우를 나누고
  /// 일반 건물의 경우 0번부터 사용하고
  /// 수성건물의 경우에는 128번부터 사용한다.
  /// </summary>
  /// <param name="mainCount">일반 건물</param>
  /// <param name="subCount">수성 건물</param>
  public static ListableDictionary<int, SiteData> CreateDefaultSiteDataList(int mainCount, int subCount)
  {
    // Main sites get keys from 0 to mainCount - 1, and sub sites from 128 upward. Example:
    // mainCount 3 and subCount 2 give keys 0, 1, 2, 128 and 129. mainCount above 128 would overlap
    // the sub keys, and each ID must fit in a byte, so subCount can be at most 128.
    var defaultSiteDataList = new ListableDictionary<int, SiteData>();
    for (int i = 0; i < mainCount; ++i)
      defaultSiteDataList.Add(i, new SiteData((byte)i));

    for (int i = 0; i < subCount; ++i)
      defaultSiteDataList.Add(i + 128, new SiteData((byte)(i + 128)));

    return defaultSiteDataList;
  }

  /// <summary>
  /// Same key layout as CreateDefaultSiteDataList, with every value null.
  /// </summary>
  public static ListableDictionary<int, T> CreateEmptySiteDataList<T>(int mainCount, int subCount) where T : class
  {
    var defaultSiteDataList = new ListableDictionary<int, T>();
    for (int i = 0; i < mainCount; ++i)
      defaultSiteDataList.Add(i, null);

    for (int i = 0; i < subCount; ++i)
      defaultSiteDataList.Add(i + 128, null);

    return defaultSiteDataList;
  }

  /// <summary>
  /// 자유사진
  /// </summary>
  public static bool CheckBuildingPhotoPicture(int tableId)
  {
    Building_Data data = M2TableDB.Building.GetDataByID(tableId);
    return CheckBuildingPhotoPicture(data);
  }

  public static bool CheckBuildingPhotoPicture(Building_Data data)
  {
    bool value = true;
    // True when ICON_[0] is empty or zero; value is always true, so the comparison returns that
    // check unchanged.
    return data.ICON_[0].IsNullOrEmtpyOrZero() == value;
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 아이콘 텍스처 세팅
  /// </summary>
  public static void SetBuildingIcon(UITexture texture, BuildingData buildingData, SytaVia.Faction faction)
  {
    // The null texture check runs before buildingData is used; the level is passed on unchanged
    // and mapped in the Building_Data overload.
    if (texture == null)
    {
      Debug.LogErrorFormat("texture is Null");
      return;
    }
    SetBuildingIcon(texture, buildingData.GetTableData(), buildingData.Level, faction);
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 아이콘 텍스처 세팅
  /// </summary>
  public static void SetBuildingIcon(UITexture texture, int buildingTableId, int level, SytaVia.Faction faction)
  {
    if (texture == null)
    {
      Debug.LogErrorFormat("texture is Null");
      return;
    }
    Building_Data data = M2TableDB.Building.GetDataByID(buildingTableId);
    SetBuildingIcon(texture, data, level, faction);
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 아이콘 텍스처 세팅
  /// </summary>
  public static void SetBuildingIcon(UITexture texture, Building_Data buildingData, int level, SytaVia.Faction faction)
  {
    if (texture == null)
    {
      Debug.LogErrorFormat("texture is Null");
      return;
    }

    //SomewhereElse에서 material을 고치기때문에 원본 텍스쳐를 위해 Normal Shader로 셋팅
    texture.shader = GUIHelper.GetTextureNormalShader();

    // Level 0 shows the level-1 icon, but SetBuildingMask below receives the original level, so at
    // level 0 the mask name comes from GetBuildingIconName with level 0.
    int findLevel = level == 0 ? 1 : level;
    string iconName = GetBuildingIconName(buildingData, findLevel, faction);

    // The mask step runs after the icon texture is set and may replace the material; without mesh
    // colours, the normal shader set above stays.
    texture.mainTexture = ResourceMgr.LoadTexture(iconName, false, false, false);

    // 건물 data 에 건물 마스킹 처리되어 있는 경우 건물icon 에 shader 처리
    GBuildingHelper.SetBuildingMask(buildingData, texture, level);
  }

  /// <summary>
  /// 건물 레벨에 따른 건물 아이콘 명칭
  /// </summary>
  public static string GetBuildingIconName(Building_Data data, int level, SytaVia.Faction faction)
  {
    //icon if - else condition for ( > <= ) : 이유  테스트결과 NPC는 간혹 exact가 되게 처리.. 건물은 구간별 ICON을 변경되도록 처리 
    string iconName = data.ICON_[0];
    // Same downward band scan as GetMesh, reading ICON_ at MESH_LV indices; ICON_[0] is kept when
    // no slot qualifies.
    for (int i = data.MESH_LV.Length - 1; i >= 0; i--)
    {
      if ((int)data.MESH_LV[i] == 0)
        continue;

      if ((int)data.MESH_LV[i] <= level)
      {
        string icon = data.ICON_[i];
        if (!icon.IsNullOrEmtpyOrZero())
        {
          iconName = icon;
          break;
        }
      }
    }

    // Only buildings whose BUILD_SPOT parses to SPOT_TYPE_01 get a faction suffix, and an
    // unparseable value counts as SPOT_TYPE_02 here. With DEMONIC, an icon name X becomes
    // "X_DEMONIC".
    if (data.BUILD_SPOT.ToEnumFast<BuildSpotType>(BuildSpotType.SPOT_TYPE_02) == BuildSpotType.SPOT_TYPE_01
      && faction == SytaVia.Faction.DEMONIC)
    {
      iconName = string.Format("{0}_{1}", iconName, SytaVia.Faction.DEMONIC);
    }

    return iconName;
  }

  public static string GetStartBuildingRequireString(Building_Data data)
  {
    // Returns the first unmet requirement as localized text, checking the required category level
    // before free slots; an empty string means both checks pass.
    BuildingCategory category = M2Util.GetBuildingCategory(data.REQUIRE_CATEGORY);
    int requireLevel = (int)data.REQUIRE_LEVEL;

    // Example: REQUIRE_LEVEL 5 with the player's building of that category at level 3 returns the
    // message with that category's building name and 5.
    if (Player.Instance.GetBuildingLevel(category) < requireLevel)
    {
      return M2Util.OutputStringFormat(M2StrID.REQUIRE_BUILDING_CATEGORY_LEVEL, GetBuildingName(category), requireLevel);
    }

    if (Player.Instance.IsConstructSubBuildingEnoughEmptySlot(data) == false)
    {
      return M2Util.OutputString(M2StrID.TOWNMAP_TOWER_BUILDING_FAILED_BY_MAXCOUNT, StringType.UI);
    }

    return string.Empty;
  }

  /// <summary>
  /// 건물타입 인지 조회
  /// </summary>
  /// <param name="type">M2ObjectType</param>
  public static bool IsTownBuilding(this M2ObjectType type)
  {
    // Extension method; the town building types, including the animated and combat variants,
    // return true, and every other type returns false.
    switch (type)
    {
      case M2ObjectType.TownBuilding:
      case M2ObjectType.TownBuildingAnimated:
      case M2ObjectType.CombatTownBuilding:
      case M2ObjectType.CombatGuardTower:
        return true;
      default:
        return false;
    }
  }
}
