/*
 * Defines nested types for the player class and two static comparison routines that set the
 * display order of reward entries. Both comparers work out each side's grade, rarity and NPC rank
 * from the reward's Type. They read the NPC class, land and item tables or the equipment base
 * data, then compare key by key. They return -1 when x should come first in an ascending sort. The
 * random-goods comparer also derives a shop category from the reward and uses the
 * RandomShopGoodsSortOrder member order as one of its keys.
 */
using M2Client;
public partial class BasePlayer {
  protected delegate void InitFunc();
  /// <summary>
  /// Max comes after the six toggles, so its value, 6, equals the number of toggles.
  /// </summary>
  public enum ToogleState {
    Item_Sell_Grade,
    Item_Sell_Rarity,
    Item_Sell_Harvest,
    Npc_Sell_Retire,
    Npc_Contract_Summon,
    Show_Develop_EquipItem,
    Max,
  }

  [System.Serializable]
  private class ToggleState {
    public System.Collections.Generic.List<bool> toggleStateList
        = new System.Collections.Generic.List<bool>();
  }

  /// <summary>
  /// Orders reward entries this way: entries whose PriceType is NONE come first, then higher grade,
  /// higher rarity, higher NPC rank value and higher SaleRate, and the lower key breaks any
  /// remaining tie. Each side's Type must match its runtime class, because the as casts below are
  /// dereferenced without a null check.
  /// </summary>
  private static int CompareRewardProbData(System.Collections.Generic.KeyValuePair<int, SytaVia.RewardObject> x, System.Collections.Generic.KeyValuePair<int, SytaVia.RewardObject> y) {
    // Initial variables for comparison
    SytaVia.RewardObject xReward = x.Value;
    SytaVia.RewardObject yReward = y.Value;

    int xGrade = 0;
    int yGrade = 0;

    // Rarity starts at -1, so a non-equipment reward ranks below equipment of the same grade whose
    // rarity value is above -1. For example, an item and a rarity-2 equipment, both at grade 5,
    // put the equipment first.
    SytaVia.ItemRarity xRarity = (SytaVia.ItemRarity)(-1);
    SytaVia.ItemRarity yRarity = (SytaVia.ItemRarity)(-1);

    // Rewards that are not NPCs count as rank A for the rank comparison.
    GClassHelper.NPC_RANK xRank = GClassHelper.NPC_RANK.A;
    GClassHelper.NPC_RANK yRank = GClassHelper.NPC_RANK.A;

    // Set variables based on types [x]
    if (xReward.Type == SytaVia.RewardType.NPC) {
      var npc = xReward as SytaVia.RewardNpc;
      var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npc.NpcClassId);
      xGrade = npc.Grade;
      // The table's RANK is converted with A passed as the fallback enum value.
      xRank = npcClassTableData.RANK.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);
    } else if (xReward.Type == SytaVia.RewardType.LAND) {
      var land = xReward as SytaVia.RewardLand;
      var tableData = M2TableDB.Land.GetDataByID(land.LandTableId);
      xGrade = (int)tableData.GRADE;
    } else if (xReward.Type == SytaVia.RewardType.ETERNAL_ITEM || xReward.Type == SytaVia.RewardType.EQUIPMENT) {
      var equipment = xReward as SytaVia.RewardEquipmentDetail;
      xGrade = equipment.EquipItemBaseData.Grade;
      xRarity = equipment.EquipItemBaseData.Rarity;
    } else if (xReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER || xReward.Type == SytaVia.RewardType.ITEM) {
      var item = xReward as SytaVia.RewardItem;
      var tableData = M2TableDB.Item.GetDataByID(item.ItemTableId);
      xGrade = (int)tableData.GRADE;
    }

    // Set variables based on types [y]
    if (yReward.Type == SytaVia.RewardType.NPC) {
      var npc = yReward as SytaVia.RewardNpc;
      var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npc.NpcClassId);
      yGrade = npc.Grade;
      yRank = npcClassTableData.RANK.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);
    } else if (yReward.Type == SytaVia.RewardType.LAND) {
      var land = yReward as SytaVia.RewardLand;
      var tableData = M2TableDB.Land.GetDataByID(land.LandTableId);
      yGrade = (int)tableData.GRADE;
    } else if (yReward.Type == SytaVia.RewardType.ETERNAL_ITEM || yReward.Type == SytaVia.RewardType.EQUIPMENT) {
      var equipment = yReward as SytaVia.RewardEquipmentDetail;
      yGrade = equipment.EquipItemBaseData.Grade;
      yRarity = equipment.EquipItemBaseData.Rarity;
    } else if (yReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER || yReward.Type == SytaVia.RewardType.ITEM) {
      var item = yReward as SytaVia.RewardItem;
      var tableData = M2TableDB.Item.GetDataByID(item.ItemTableId);
      yGrade = (int)tableData.GRADE;
    }

    // Price type decides before anything else: a NONE price type sorts ahead of any other price
    // type, whatever the grades are.
    if (xReward.PriceType == SytaVia.ItemCategory.NONE && yReward.PriceType != SytaVia.ItemCategory.NONE) {
      return -1;
    }
    if (xReward.PriceType != SytaVia.ItemCategory.NONE && yReward.PriceType == SytaVia.ItemCategory.NONE) {
      return 1;
    }

    // Check grade, if not match, check others
    if (xGrade > yGrade) {
      return -1;
    }
    if (xGrade < yGrade) {
      return 1;
    }

    // Check rarity, if not match, check others
    if (xRarity > yRarity) {
      return -1;
    }
    if (xRarity < yRarity) {
      return 1;
    }

    // Check rank, if not match, check others
    if (xRank > yRank) {
      return -1;
    }
    if (xRank < yRank) {
      return 1;
    }

    // Check saleRate, if not match, check others
    if (xReward.SaleRate > yReward.SaleRate) {
      return -1;
    }
    if (xReward.SaleRate < yReward.SaleRate) {
      return 1;
    }

    // Check index, if not match, check others
    if (x.Key < y.Key) {
      return -1;
    }
    if (x.Key > y.Key) {
      return 1;
    }

    return 0;
  }

  /// <summary>
  /// The member order is the category sort key in CompareRandomGoodsData. Lower values sort first,
  /// so equipment leads and Others trails.
  /// </summary>
  public enum RandomShopGoodsSortOrder {
    Equipment, // 매칭 장비
    Npc, // 전투 캐릭터
    Cube, // 상급 재료
    Soulstone, //소울 스톤
    Others, //기타
  }

  /// <summary>
  /// Orders random-shop goods this way: higher SaleRate first, then higher grade, rarity and rank,
  /// then category in RandomShopGoodsSortOrder, then lower reward id. Last, a NONE price type comes
  /// ahead of the others. Unlike CompareRewardProbData, price type is the final tie-breaker here,
  /// not the first key.
  /// </summary>
  private static int CompareRandomGoodsData(SytaVia.RandomGoods x, SytaVia.RandomGoods y) {
    // Initial variables for comparison
    SytaVia.RewardObject xReward = x.Reward;
    SytaVia.RewardObject yReward = y.Reward;

    int xGrade = 0;
    int yGrade = 0;

    SytaVia.ItemRarity xRarity = (SytaVia.ItemRarity)(-1);
    SytaVia.ItemRarity yRarity = (SytaVia.ItemRarity)(-1);

    GClassHelper.NPC_RANK xRank = GClassHelper.NPC_RANK.A;
    GClassHelper.NPC_RANK yRank = GClassHelper.NPC_RANK.A;

    // Land rewards, and any item not classified below, stay in Others.
    RandomShopGoodsSortOrder xCategory = RandomShopGoodsSortOrder.Others;
    RandomShopGoodsSortOrder yCategory = RandomShopGoodsSortOrder.Others;

    // Set variables based on types [x]
    if (xReward.Type == SytaVia.RewardType.NPC) {
      var npc = xReward as SytaVia.RewardNpc;
      var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npc.NpcClassId);
      xGrade = npc.Grade;
      xRank = npcClassTableData.RANK.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);
      xCategory = RandomShopGoodsSortOrder.Npc;
    } else if (xReward.Type == SytaVia.RewardType.LAND) {
      var land = xReward as SytaVia.RewardLand;
      var tableData = M2TableDB.Land.GetDataByID(land.LandTableId);
      xGrade = (int)tableData.GRADE;
    } else if (xReward.Type == SytaVia.RewardType.ETERNAL_ITEM || xReward.Type == SytaVia.RewardType.EQUIPMENT) {
      var equipment = xReward as SytaVia.RewardEquipmentDetail;
      xGrade = equipment.EquipItemBaseData.Grade;
      xRarity = equipment.EquipItemBaseData.Rarity;
      xCategory = RandomShopGoodsSortOrder.Equipment;
    } else if (xReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER || xReward.Type == SytaVia.RewardType.ITEM) {
      var item = xReward as SytaVia.RewardItem;
      var tableData = M2TableDB.Item.GetDataByID(item.ItemTableId);
      xGrade = (int)tableData.GRADE;
      // Combat-power items are always Soulstone. Plain items become Cube only when their table
      // category is CUBE.
      if (xReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER) {
        xCategory = RandomShopGoodsSortOrder.Soulstone;
      } else {
        SytaVia.ItemCategory outCategory;
        // The boolean result is ignored; outCategory is compared with whatever value the call
        // leaves in it.
        GItemHelper.TryGetItemTableCategory(tableData, out outCategory);
        if (outCategory == SytaVia.ItemCategory.CUBE) {
          xCategory = RandomShopGoodsSortOrder.Cube;
        }
      }
    }

    // Set variables based on types [y]
    if (yReward.Type == SytaVia.RewardType.NPC) {
      var npc = yReward as SytaVia.RewardNpc;
      var npcClassTableData = M2TableDB.NPC_Class.GetDataByID(npc.NpcClassId);
      yGrade = npc.Grade;
      yRank = npcClassTableData.RANK.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);
      yCategory = RandomShopGoodsSortOrder.Npc;
    } else if (yReward.Type == SytaVia.RewardType.LAND) {
      var land = yReward as SytaVia.RewardLand;
      var tableData = M2TableDB.Land.GetDataByID(land.LandTableId);
      yGrade = (int)tableData.GRADE;
    } else if (yReward.Type == SytaVia.RewardType.ETERNAL_ITEM || yReward.Type == SytaVia.RewardType.EQUIPMENT) {
      var equipment = yReward as SytaVia.RewardEquipmentDetail;
      yGrade = equipment.EquipItemBaseData.Grade;
      yRarity = equipment.EquipItemBaseData.Rarity;
      yCategory = RandomShopGoodsSortOrder.Equipment;
    } else if (yReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER || yReward.Type == SytaVia.RewardType.ITEM) {
      var item = yReward as SytaVia.RewardItem;
      var tableData = M2TableDB.Item.GetDataByID(item.ItemTableId);
      yGrade = (int)tableData.GRADE;
      if (yReward.Type == SytaVia.RewardType.ITEM_INCREASE_COMBATPOWER) {
        yCategory = RandomShopGoodsSortOrder.Soulstone;
      } else {
        SytaVia.ItemCategory outCategory;
        GItemHelper.TryGetItemTableCategory(tableData, out outCategory);
        if (outCategory == SytaVia.ItemCategory.CUBE) {
          yCategory = RandomShopGoodsSortOrder.Cube;
        }
      }
    }

    // Check saleRate, if not match, check others
    if (xReward.SaleRate > yReward.SaleRate) {
      return -1;
    }
    if (xReward.SaleRate < yReward.SaleRate) {
      return 1;
    }

    // Check grade, if not match, check others
    if (xGrade > yGrade) {
      return -1;
    }
    if (xGrade < yGrade) {
      return 1;
    }

    // Check rarity, if not match, check others
    if (xRarity > yRarity) {
      return -1;
    }
    if (xRarity < yRarity) {
      return 1;
    }

    // Check rank, if not match, check others
    if (xRank > yRank) {
      return -1;
    }
    if (xRank < yRank) {
      return 1;
    }

    // Check category, if not match, check others
    if (xCategory < yCategory) {
      return -1;
    } 
    if (xCategory > yCategory) {
      return 1;
    }

    // Check tableId, if not match, check others
    if (xReward.GetRewardId() < yReward.GetRewardId()) {
      return -1;
    } 
    if (xReward.GetRewardId() > yReward.GetRewardId()) {
      return 1;
    }

    // This is reached only when the reward ids match, so price type only separates otherwise
    // identical goods.
    if (xReward.PriceType == SytaVia.ItemCategory.NONE && yReward.PriceType != SytaVia.ItemCategory.NONE) {
      return -1;
    }
    if (xReward.PriceType != SytaVia.ItemCategory.NONE && yReward.PriceType == SytaVia.ItemCategory.NONE) {
      return 1;
    }

    return 0;
  }

  public struct DispatchNpcInfo {
    public int DispatchTableId;
    public int TeamIndex;
  }

  public struct DispatchTimeInfo {
    public int DispatchTableId;
    public System.DateTime EndDispatchTime;
  }

  public enum WORLD_BOSS_STATE_TYPE {
    CLOSE,
    OPEN_WAIT,
    OPEN,
  }

}
