public partial class BasePlayer
{
  /// <summary>
  /// Builds a comparer for pairs of NPC id and slot type. Each comparison resolves both sides to
  /// class data through GetNpcClassData, then tries the sort keys in order and returns the first
  /// nonzero result from GetNpcComparison. Both flags are passed as false. With an empty sortOrder
  /// every pair compares equal, so the sort order is left to the sort algorithm.
  /// </summary>
  public global::System.Comparison<global::System.Collections.Generic.KeyValuePair<global::M2.M2Int64, global::UISlot.UISlotType>> GetNpcComparisonByKeyDevelopSlotPair(params global::ContentDetailSortType[] sortOrder)
  {
    return delegate(global::System.Collections.Generic.KeyValuePair<global::M2.M2Int64, global::UISlot.UISlotType> x, global::System.Collections.Generic.KeyValuePair<global::M2.M2Int64, global::UISlot.UISlotType> y)
     {
       // The class data is looked up again on every comparison, so sorting n entries costs O(n log
       // n) lookups, not n.
       global::M2Client.NpcClassBaseData npcClassBaseData = this.GetNpcClassData((long)x.Key, x.Value);
       global::M2Client.NpcClassBaseData npcClassBaseData2 = this.GetNpcClassData((long)y.Key, y.Value);
       for (int i = 0; i < sortOrder.Length; i++)
       {
         int npcComparison = this.GetNpcComparison(npcClassBaseData, npcClassBaseData2, sortOrder[i], false, false);
         if (npcComparison != 0)
         {
           return npcComparison;
         }
       }

       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer that puts newer town battle history entries first. A later IssueTime returns
  /// -1, so it sorts ahead of an earlier one.
  /// </summary>
  public global::System.Comparison<global::SytaVia.TownBattleHistory> GetTownBattleComparisonByHistoryData(params global::TownBattleHistorySortType[] sortOrder)
  {
    return delegate(global::SytaVia.TownBattleHistory x, global::SytaVia.TownBattleHistory y)
     {
       // Entries that are equal by == short-circuit to 0 without consulting any key.
       if (x == y)
       {
         return 0;
       }

       for (int i = 0; i < sortOrder.Length; i++)
       {
         global::TownBattleHistorySortType townBattleHistorySortType = sortOrder[i];
         // Only Issue_Time is handled here. Any other key in sortOrder is skipped, and if no key
         // separates the entries the result is 0.
         if (townBattleHistorySortType == global::TownBattleHistorySortType.Issue_Time && x.IssueTime > y.IssueTime)
         {
           return -1;
         }

         if (townBattleHistorySortType == global::TownBattleHistorySortType.Issue_Time && x.IssueTime < y.IssueTime)
         {
           return 1;
         }
       }

       return 0;
     };
  }

  /// <summary>
  /// Works like the town battle comparer, but for break-in histories: a later IssueTime sorts
  /// first, and any key other than Issue_Time is ignored.
  /// </summary>
  public global::System.Comparison<global::SytaVia.BreakInEnemyHistory> GetBreakInComparisonByHistoryData(params global::TownBattleHistorySortType[] sortOrder)
  {
    return delegate(global::SytaVia.BreakInEnemyHistory x, global::SytaVia.BreakInEnemyHistory y)
     {
       if (x == y)
       {
         return 0;
       }
       for (int i = 0; i < sortOrder.Length; i++)
       {
         global::TownBattleHistorySortType townBattleHistorySortType = sortOrder[i];
         if (townBattleHistorySortType == global::TownBattleHistorySortType.Issue_Time && x.IssueTime > y.IssueTime)
         {
           return -1;
         }

         if (townBattleHistorySortType == global::TownBattleHistorySortType.Issue_Time && x.IssueTime < y.IssueTime)
         {
           return 1;
         }
       }

       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer for land events. The keys are tried in the given order: ExpiredTime puts
  /// later expiry first, and IsMine puts the player's own events ahead of everyone else's. A key
  /// that cannot separate the two entries lets the next key decide.
  /// </summary>
  public global::System.Comparison<global::M2Client.LandEventData> GetLandEventDataComparisonByExpiredTime(params global::LandEventSortType[] sortOrder)
  {
    return delegate(global::M2Client.LandEventData x, global::M2Client.LandEventData y)
     {
       if (x == y)
       {
         return 0;
       }
       for (int i = 0; i < sortOrder.Length; i++)
       {
         global::LandEventSortType landEventSortType = sortOrder[i];
         if (landEventSortType != global::LandEventSortType.IsMine)
         {
           if (landEventSortType == global::LandEventSortType.ExpiredTime)
           {
             // The operands are reversed (y against x) so the order is descending. For example, x
             // expiring at 12:00 and y at 18:00 gives a positive result, so y comes first.
             int num = y.ExpiredTime.CompareTo(x.ExpiredTime);
             if (num != 0)
             {
               return num;
             }

           }

         }
         else
         {
           // When either side has no SimplePcData, ownership is unknown and this key is skipped
           // rather than treated as a tie-breaker.
           if (x.SimplePcData == null || y.SimplePcData == null)
           {
             continue;
           }
           // If both entries belong to the player, this key leaves them equal and the next key
           // decides.
           if ((long)x.SimplePcData.Id == this.PcDbId && (long)y.SimplePcData.Id != this.PcDbId)
           {
             return -1;
           }

           if ((long)y.SimplePcData.Id == this.PcDbId && (long)x.SimplePcData.Id != this.PcDbId)
           {
             return 1;
           }

         }
       }
       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer that orders building table rows by ascending INDEX. Keys other than Index
  /// are ignored.
  /// </summary>
  public global::System.Comparison<global::Building_Data> GetTownBuildingComparison(params global::TownBuildingSortType[] sortOrder)
  {
    return delegate(global::Building_Data x, global::Building_Data y)
     {
       if (x == y)
       {
         return 0;
       }
       for (int i = 0; i < sortOrder.Length; i++)
       {
         if (sortOrder[i] == global::TownBuildingSortType.Index)
         {
           if ((int)x.INDEX > (int)y.INDEX)
           {
             return 1;
           }

           if ((int)x.INDEX < (int)y.INDEX)
           {
             return -1;
           }

         }
       }
       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer for NPC illustration entries keyed by class id. The class data is read with
  /// BaseClassEnum.NPCILLUSTRATE. Possession_Npc is handled here, and every other key is forwarded
  /// to GetNpcComparison.
  /// </summary>
  public global::System.Comparison<long> GetIllustrationNpcComparisonById(params global::ContentDetailSortType[] sortOrder)
  {
    return delegate(long x, long y)
     {
       global::M2Client.NpcClassBaseData npcClassData = this.GetNpcClassData(global::BaseClassEnum.NPCILLUSTRATE, x);
       global::M2Client.NpcClassBaseData npcClassData2 = this.GetNpcClassData(global::BaseClassEnum.NPCILLUSTRATE, y);
       for (int i = 0; i < sortOrder.Length; i++)
       {
         // Owned NPCs sort first. If both sides are owned, or neither is, neither branch returns,
         // and the loop moves on to the next key.
         if (sortOrder[i] == global::ContentDetailSortType.Possession_Npc)
         {
           bool flag = global::Player.Instance.IsInNpcDirectory(npcClassData.ClassId);
           bool flag2 = global::Player.Instance.IsInNpcDirectory(npcClassData2.ClassId);
           if (flag && !flag2)
           {
             return -1;
           }

           if (!flag)
           {
             if (flag2)
             {
               return 1;
             }

           }
         }
         else
         {
           int npcComparison = this.GetNpcComparison(npcClassData, npcClassData2, sortOrder[i], false, false);
           if (npcComparison != 0)
           {
             return npcComparison;
           }

         }
       }
       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer for item ids from the item table, supporting three keys: ascending table id,
  /// ascending album index, and owned items first. A key that ties moves on to the next key.
  /// </summary>
  public global::System.Comparison<long> GetIllustrationEquipComparison(params global::ItemSortType[] sortOrder)
  {
    return delegate(long x, long y)
     {
       global::Item_Data dataByID = global::M2TableDB.Item.GetDataByID((int)x);
       global::Item_Data dataByID2 = global::M2TableDB.Item.GetDataByID((int)y);
       for (int i = 0; i < sortOrder.Length; i++)
       {
         global::ItemSortType itemSortType = sortOrder[i];
         // Each handled case ends in `continue` when its key ties, so the loop goes on. Any other
         // ItemSortType falls out of the switch to the `return 0` below, which ends the comparison
         // at once, even if later keys could still separate the items.
         switch (itemSortType)
         {
           case global::ItemSortType.ItemTableId:
             if ((int)dataByID.ID > (int)dataByID2.ID)
             {
               return 1;
             }

             if ((int)dataByID.ID < (int)dataByID2.ID)
             {
               return -1;
             }

             continue;
           case global::ItemSortType.AlbumIndex:
             if ((int)dataByID.ALBUM_INDEX > (int)dataByID2.ALBUM_INDEX)
             {
               return 1;
             }

             if ((int)dataByID.ALBUM_INDEX < (int)dataByID2.ALBUM_INDEX)
             {
               return -1;
             }

             continue;
           case global::ItemSortType.Possession:
             {
               // Ownership is read from the shared Player instance, not from this BasePlayer.
               bool flag = global::Player.Instance.IsInItemDirectory(dataByID.ID);
               bool flag2 = global::Player.Instance.IsInItemDirectory(dataByID2.ID);
               if (flag && !flag2)
               {
                 return -1;
               }

               if (!flag)
               {
                 if (flag2)
                 {
                   return 1;
                 }

               }
               continue;
             }
         }
         return 0;
       }
       return 0;
     };
  }

  /// <summary>
  /// Builds a comparer that orders chat messages by ascending MessageTime, so older messages come
  /// first. Keys other than Time are ignored.
  /// </summary>
  public global::System.Comparison<global::M2Client.ChatMessageData> GetChatMessageComparisonById(params global::ChatSortType[] sortOrder)
  {
    return delegate(global::M2Client.ChatMessageData x, global::M2Client.ChatMessageData y)
     {
       for (int i = 0; i < sortOrder.Length; i++)
       {
         if (sortOrder[i] == global::ChatSortType.Time)
         {
           if (x.MessageTime > y.MessageTime)
           {
             return 1;
           }

           if (y.MessageTime > x.MessageTime)
           {
             return -1;
           }

         }
       }
       return 0;
     };
  }

  /// <summary>
  /// Returns a single comparer, stored in a static field, that orders PvP NPC entries by combat
  /// power with the highest first. Every BasePlayer shares this delegate, which captures no
  /// instance state.
  /// </summary>
  public global::System.Comparison<global::M2Client.BaseClassData> GetPvpNpcListSortCombatPower()
  {
    if (global::BasePlayer.pvpNpcCombatPowerComparison == null)
    {
      global::BasePlayer.pvpNpcCombatPowerComparison = new global::System.Comparison<global::M2Client.BaseClassData>(delegate(global::M2Client.BaseClassData x, global::M2Client.BaseClassData y)
       {
         // The casts throw InvalidCastException if the list holds BaseClassData that is not
         // StageNpcData, so only stage NPC lists can be sorted with this.
         global::M2Client.StageNpcData x2 = (global::M2Client.StageNpcData)x;
         global::M2Client.StageNpcData y2 = (global::M2Client.StageNpcData)y;
         int num = 0;
         int num2 = 0;
         // The power reported by the simple battle info takes precedence. The class table value is
         // used only when that info is null.
         if (x2.GetSimpleBattleObjInfo() != null)
         {
           num = x2.GetSimpleBattleObjInfo().CombatPower;
         }
         else
         {
           num = (int)x2.NpcClassData.CombatPower;
         }

         if (y2.GetSimpleBattleObjInfo() != null)
         {
           num2 = y2.GetSimpleBattleObjInfo().CombatPower;
         }
         else
         {
           num2 = (int)y2.NpcClassData.CombatPower;
         }

         // Example: powers of 1200 and 900 return -1, so the 1200 entry is placed before the 900
         // entry.
         if (num > num2)
         {
           return -1;
         }

         if (num < num2)
         {
           return 1;
         }

         return 0;
       });
    }

    return global::BasePlayer.pvpNpcCombatPowerComparison;
  }

  /// <summary>
  /// Collects the reward item ids of every craft recipe for this building category whose required
  /// level is at or below the current building level. For example, at level 3 it includes recipes
  /// that require levels 1, 2 and 3.
  /// </summary>
  public global::System.Collections.Generic.List<global::M2.M2Int> GetCurrentCraftList(global::SytaVia.BuildingCategory category)
  {
    global::System.Collections.Generic.List<global::M2.M2Int> list = new global::System.Collections.Generic.List<global::M2.M2Int>();
    // The craft table is queried by the enum name of the category, so the table values must match
    // the enum member names.
    global::System.Collections.Generic.List<global::Building_Craft_Data> list2 = global::M2TableDB.Building_Craft.SelectByBUILDING_CATEGORY(category.ToString());
    int num = this.GetBuildingLevel(category);
    for (int i = 0; i < list2.Count; i++)
    {
      if ((int)list2[i].REQUIRE_LEVEL <= num)
      {
        // CRAFT_REWARD holds an item name, which is converted to its item table id here.
        global::Item_Data dataByNAME = global::M2TableDB.Item.GetDataByNAME(list2[i].CRAFT_REWARD);
        list.Add(dataByNAME.ID);
      }

    }

    return list;
  }

  /// <summary>
  /// Returns only the reward item ids that unlock at exactly the next building level. For example,
  /// at level 3 only recipes with REQUIRE_LEVEL 4 are returned, and a higher requirement is left
  /// out.
  /// </summary>
  public global::System.Collections.Generic.List<global::M2.M2Int> GetNextCraftList(global::SytaVia.BuildingCategory category)
  {
    global::System.Collections.Generic.List<global::M2.M2Int> list = new global::System.Collections.Generic.List<global::M2.M2Int>();
    global::System.Collections.Generic.List<global::Building_Craft_Data> list2 = global::M2TableDB.Building_Craft.SelectByBUILDING_CATEGORY(category.ToString());
    int num = this.GetBuildingLevel(category) + 1;
    for (int i = 0; i < list2.Count; i++)
    {
      if ((int)list2[i].REQUIRE_LEVEL == num)
      {
        global::Item_Data dataByNAME = global::M2TableDB.Item.GetDataByNAME(list2[i].CRAFT_REWARD);
        list.Add(dataByNAME.ID);
      }

    }

    return list;
  }

  /// <summary>
  /// Reports whether the first site building of the category has at least one craft whose
  /// calculated end time is already in the past. It returns false when no such building exists or
  /// when the building has no craft list.
  /// </summary>
  public bool IsFinishCraftOnceByCategory(global::SytaVia.BuildingCategory category)
  {
    global::M2Client.BuildingData buildingData = null;
    global::System.Collections.Generic.List<global::M2Client.SiteData> siteList = this.SiteDic.List;
    for (int i = 0; i < siteList.Count; i++)
    {
      // Only the first matching site is inspected. Other buildings of the same category are never
      // checked.
      if (siteList[i].Building.Category == category)
      {
        buildingData = siteList[i].Building;
        break;
      }
    }

    if (buildingData == null)
    {
      return false;
    }

    if (buildingData.CraftList == null)
    {
      return false;
    }

    for (int j = 0; j < buildingData.CraftList.Count; j++)
    {
      global::System.DateTime operationEventCalculatedValue_CraftOnce_EndTime = this.GetOperationEventCalculatedValue_CraftOnce_EndTime(buildingData.CraftList[j]);
      if (operationEventCalculatedValue_CraftOnce_EndTime < global::TimeUtil.GetCurrentDateTime())
      {
        return true;
      }

    }

    return false;
  }

  /// <summary>
  /// Reports whether any owned cube item has a count of at least its Cube table USE_COUNT, whatever
  /// its UI category. For example, 3 owned with a USE_COUNT of 5 is not usable, while 5 owned is.
  /// </summary>
  public bool HasAnyUseableCubeNFragmentCube()
  {
    global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int> allAssetByItemCategory = this.GetAllAssetByItemCategory(global::SytaVia.ItemCategory.CUBE);
    if (allAssetByItemCategory.Count > 0)
    {
      global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int>.Enumerator enumerator = allAssetByItemCategory.GetEnumerator();
      while (enumerator.MoveNext())
      {
        global::Item_Data dataByID = global::M2TableDB.Item.GetDataByID((int)enumerator.Current.Key);
        // An item whose table lookup yields an ID of zero or less is skipped without reading the
        // Cube table.
        if ((int)dataByID.ID > 0)
        {
          // The Cube row is found through the item's NAME, so the item table and the cube table
          // must share names.
          global::Cube_Data dataByNAME = global::M2TableDB.Cube.GetDataByNAME(dataByID.NAME);
          if ((int)enumerator.Current.Value >= (int)dataByNAME.USE_COUNT)
          {
            return true;
          }

        }

      }
    }

    return false;
  }

  /// <summary>
  /// Same check as HasAnyUseableCubeNFragmentCube, but limited to cubes whose UI_CATEGORY is
  /// "CUBE".
  /// </summary>
  public bool HasAnyUseableCube()
  {
    global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int> allAssetByItemCategory = this.GetAllAssetByItemCategory(global::SytaVia.ItemCategory.CUBE);
    if (allAssetByItemCategory.Count > 0)
    {
      global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int>.Enumerator enumerator = allAssetByItemCategory.GetEnumerator();
      while (enumerator.MoveNext())
      {
        global::Item_Data dataByID = global::M2TableDB.Item.GetDataByID((int)enumerator.Current.Key);
        if ((int)dataByID.ID > 0)
        {
          global::Cube_Data dataByNAME = global::M2TableDB.Cube.GetDataByNAME(dataByID.NAME);
          if (dataByNAME.UI_CATEGORY == "CUBE")
          {
            if ((int)enumerator.Current.Value >= (int)dataByNAME.USE_COUNT)
            {
              return true;
            }

          }

        }

      }
    }

    return false;
  }

  /// <summary>
  /// Same check again, limited to cubes whose UI_CATEGORY is "FRAGMENT".
  /// </summary>
  public bool HasAnyUseableFragmentCube()
  {
    global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int> allAssetByItemCategory = this.GetAllAssetByItemCategory(global::SytaVia.ItemCategory.CUBE);
    if (allAssetByItemCategory.Count > 0)
    {
      global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int>.Enumerator enumerator = allAssetByItemCategory.GetEnumerator();
      while (enumerator.MoveNext())
      {
        global::Item_Data dataByID = global::M2TableDB.Item.GetDataByID((int)enumerator.Current.Key);
        if ((int)dataByID.ID > 0)
        {
          global::Cube_Data dataByNAME = global::M2TableDB.Cube.GetDataByNAME(dataByID.NAME);
          if (dataByNAME.UI_CATEGORY == "FRAGMENT")
          {
            if ((int)enumerator.Current.Value >= (int)dataByNAME.USE_COUNT)
            {
              return true;
            }

          }

        }

      }
    }

    return false;
  }

  public bool HasLandCube()
  {
    return this.HasCubeItemByRewardType("LAND");
  }

  public bool HasNpcCube()
  {
    return this.HasCubeItemByRewardType("NPC");
  }

  /// <summary>
  /// Looks for an owned cube item whose Cube table REWARD_TYPE matches the argument. The result
  /// comes from the first matching entry only: it is true when that entry's count is positive.
  /// Later entries with the same reward type are not examined once a match is found.
  /// </summary>
  private bool HasCubeItemByRewardType(string cubeRewardType)
  {
    global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int> allAssetByItemCategory = this.GetAllAssetByItemCategory(global::SytaVia.ItemCategory.CUBE);
    global::System.Collections.Generic.Dictionary<global::M2.M2Int, global::M2.M2Int>.Enumerator enumerator = allAssetByItemCategory.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::Item_Data dataByID = global::M2TableDB.Item.GetDataByID((int)enumerator.Current.Key);
      // Both lookups are null-checked here, unlike the usable-cube checks above, so an item
      // without a table row or cube row is simply passed over.
      if (dataByID != null)
      {
        global::Cube_Data dataByNAME = global::M2TableDB.Cube.GetDataByNAME(dataByID.NAME);
        if (dataByNAME != null && dataByNAME.REWARD_TYPE == cubeRewardType)
        {
          return (int)enumerator.Current.Value > 0;
        }

      }

    }

    return false;
  }

  public global::M2Client.DeckData DeckData
  {
    get
    {
      return this.mPcData.DeckData;
    }
  }

  /// <summary>
  /// Replaces the player's deck locally with three PC ids and an NPC id list. Nothing is sent to
  /// the server here.
  /// </summary>
  public void SetPvpDefenceData(long pcDbId0, long pcDbId1, long pcDbId2, global::System.Collections.Generic.List<long> npcIdList)
  {
    global::M2Client.DeckData value = new global::M2Client.DeckData(pcDbId0, pcDbId1, pcDbId2, npcIdList);
    this.mPcData.SetDeckData(value);
  }

  /// <summary>
  /// Auto deck is available only until the tutorial named by PREVENT_AUTO_SAVE_DECK_TUTORIALID has
  /// been cleared. After that it always returns false.
  /// </summary>
  public bool HasAutoDeck()
  {
    if (global::GameManager.Instance.TutorialSystem.IsClearTutorial((int)global::M2SharedConfig.Instance.PREVENT_AUTO_SAVE_DECK_TUTORIALID))
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Proceeds only when DeckData.HasPcDbSaveDeck returns true for this id. It then updates the deck
  /// and sends the whole deck to the server.
  /// </summary>
  public void AddPcDbDeck(long pcDbId)
  {
    if (!this.DeckData.HasPcDbSaveDeck(pcDbId))
    {
      return;
    }

    this.DeckData.AddPcDbDeck(pcDbId);
    this.SendUpdateDeck();
  }

  /// <summary>
  /// The NPC counterpart of AddPcDbDeck: it is gated by HasNpcSaveDeck, and on success it adds the
  /// NPC and sends the full deck.
  /// </summary>
  public void AddNpcDbIdDeck(long npcDbId)
  {
    if (!this.DeckData.HasNpcSaveDeck(npcDbId))
    {
      return;
    }

    this.DeckData.AddNpcDeck(npcDbId);
    this.SendUpdateDeck();
  }

  /// <summary>
  /// Sends the full current deck, meaning all three PC ids and the NPC id list, and not just the
  /// change. The deck must therefore already be updated locally before this call.
  /// </summary>
  private void SendUpdateDeck()
  {
    global::M2Share.Packet.CGPacket.CGUpdateDeckReqPacket cGUpdateDeckReqPacket = new global::M2Share.Packet.CGPacket.CGUpdateDeckReqPacket();
    cGUpdateDeckReqPacket.PcDbId0 = this.mPcData.DeckData.PcDbId0;
    cGUpdateDeckReqPacket.PcDbId1 = this.mPcData.DeckData.PcDbId1;
    cGUpdateDeckReqPacket.PcDbId2 = this.mPcData.DeckData.PcDbId2;
    cGUpdateDeckReqPacket.NpcIdList = this.mPcData.DeckData.NpcDbIdList;
    global::M2Network.GGameServer.Instance.Send(cGUpdateDeckReqPacket, null, null, null, -1, true);
  }

  public global::System.Collections.Generic.List<long> GetNpcDbIdDeckList()
  {
    return this.DeckData.NpcDbIdList;
  }

  /// <summary>
  /// Builds a new three-element list from the fixed PC slots on each call, so a caller can change
  /// the list without affecting DeckData.
  /// </summary>
  public global::System.Collections.Generic.List<long> GetPcDbIdDeckList()
  {
    return new global::System.Collections.Generic.List<long>
    {
      this.DeckData.PcDbId0,
      this.DeckData.PcDbId1,
      this.DeckData.PcDbId2
    };
  }

  /// <summary>
  /// mDispatchNpcDic is keyed by NPC database id, so each NPC can be on at most one dispatch.
  /// Adding the same NPC again overwrites its land and team.
  /// </summary>
  public void AddDispatchNpc(long npcDbId, int diaptchTableId, int teamIndex)
  {
    this.mDispatchNpcDic[npcDbId] = new global::BasePlayer.DispatchNpcInfo
    {
      DispatchTableId = diaptchTableId,
      TeamIndex = teamIndex
    };
  }

  public void RemoveDispatchNpc(long npcDbId)
  {
    // The loop breaks right after Remove. Moving an enumerator on after the dictionary has been
    // changed throws InvalidOperationException.
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      if (enumerator.Current.Key == npcDbId)
      {
        this.mDispatchNpcDic.Remove(npcDbId);
        break;
      }
    }
  }

  /// <summary>
  /// Removes every NPC assigned to the given team. The matching keys are collected first and
  /// removed afterwards, because removing entries while enumerating the dictionary would invalidate
  /// the enumerator.
  /// </summary>
  public void RemoveDispatchNpcByTeamIndex(int teamIndex)
  {
    global::System.Collections.Generic.List<long> list = new global::System.Collections.Generic.List<long>();
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<long, global::BasePlayer.DispatchNpcInfo> current = enumerator.Current;
      if (current.Value.TeamIndex == teamIndex)
      {
        list.Add(enumerator.Current.Key);
      }

    }

    for (int i = 0; i < list.Count; i++)
    {
      if (this.mDispatchNpcDic.ContainsKey(list[i]))
      {
        this.mDispatchNpcDic.Remove(list[i]);
      }

    }

  }

  /// <summary>
  /// Reports whether the NPC has a dispatch entry, checked with a linear scan over the keys.
  /// </summary>
  public bool IsDispatchingNpc(long npcDbId)
  {
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      if (enumerator.Current.Key == npcDbId)
      {
        return true;
      }

    }

    return false;
  }

  /// <summary>
  /// Returns the dispatch table id recorded for the NPC, or 0 when the NPC is not dispatched.
  /// </summary>
  public int GetDispatchingNpcLandId(long npcDbId)
  {
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<long, global::BasePlayer.DispatchNpcInfo> current = enumerator.Current;
      if (current.Key == npcDbId)
      {
        return enumerator.Current.Value.DispatchTableId;
      }

    }

    return 0;
  }

  /// <summary>
  /// Returns the team index recorded for the NPC, or 0 when the NPC is not dispatched.
  /// </summary>
  public int GetDispatchingNpcLandTeam(long npcDbId)
  {
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<long, global::BasePlayer.DispatchNpcInfo> current = enumerator.Current;
      if (current.Key == npcDbId)
      {
        return enumerator.Current.Value.TeamIndex;
      }

    }

    return 0;
  }

  /// <summary>
  /// Lists the NPC ids assigned to a team. An unknown team gives an empty list.
  /// </summary>
  public global::System.Collections.Generic.List<long> GetFindTeamDispatchNpcList(int teamIndex)
  {
    global::System.Collections.Generic.List<long> list = new global::System.Collections.Generic.List<long>();
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<long, global::BasePlayer.DispatchNpcInfo> current = enumerator.Current;
      if (current.Value.TeamIndex == teamIndex)
      {
        list.Add(enumerator.Current.Key);
      }

    }

    return list;
  }

  /// <summary>
  /// Lists the NPC ids sent to a given dispatch table id. An unknown id gives an empty list.
  /// </summary>
  public global::System.Collections.Generic.List<long> GetFindLandDispatchNpcList(int diaptchTableId)
  {
    global::System.Collections.Generic.List<long> list = new global::System.Collections.Generic.List<long>();
    global::System.Collections.Generic.Dictionary<long, global::BasePlayer.DispatchNpcInfo>.Enumerator enumerator = this.mDispatchNpcDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<long, global::BasePlayer.DispatchNpcInfo> current = enumerator.Current;
      if (current.Value.DispatchTableId == diaptchTableId)
      {
        list.Add(enumerator.Current.Key);
      }

    }

    return list;
  }

  /// <summary>
  /// mDispatchLandEndTimeDic is keyed by team index, so each team holds at most one active
  /// dispatch. A new call replaces both the target and the end time.
  /// </summary>
  public void AddDispatchLandTime(int teamIndex, int diaptchTableId, global::System.DateTime endDispatchTime)
  {
    this.mDispatchLandEndTimeDic[teamIndex] = new global::BasePlayer.DispatchTimeInfo
    {
      DispatchTableId = diaptchTableId,
      EndDispatchTime = endDispatchTime
    };
  }

  /// <summary>
  /// Returns -1 for a team with no dispatch. The NPC lookups above use 0 for their not-found result
  /// instead.
  /// </summary>
  public int GetDispatchTableId(int teamIndex)
  {
    global::System.Collections.Generic.Dictionary<int, global::BasePlayer.DispatchTimeInfo>.Enumerator enumerator = this.mDispatchLandEndTimeDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<int, global::BasePlayer.DispatchTimeInfo> current = enumerator.Current;
      if (current.Key == teamIndex)
      {
        return enumerator.Current.Value.DispatchTableId;
      }

    }

    return -1;
  }

  /// <summary>
  /// Returns DateTime.MinValue when the team has no dispatch, so callers that compare the result
  /// with the current time see it as already ended.
  /// </summary>
  public global::System.DateTime GetDispatchLandTime(int teamIndex)
  {
    global::System.Collections.Generic.Dictionary<int, global::BasePlayer.DispatchTimeInfo>.Enumerator enumerator = this.mDispatchLandEndTimeDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      global::System.Collections.Generic.KeyValuePair<int, global::BasePlayer.DispatchTimeInfo> current = enumerator.Current;
      if (current.Key == teamIndex)
      {
        return enumerator.Current.Value.EndDispatchTime;
      }

    }

    return global::System.DateTime.MinValue;
  }

  public void RemoveDispatchLand(int teamIndex)
  {
    if (this.mDispatchLandEndTimeDic.ContainsKey(teamIndex))
    {
      this.mDispatchLandEndTimeDic.Remove(teamIndex);
    }
  }

  public bool IsDispatchingLand(int teamIndex)
  {
    global::System.Collections.Generic.Dictionary<int, global::BasePlayer.DispatchTimeInfo>.Enumerator enumerator = this.mDispatchLandEndTimeDic.GetEnumerator();
    while (enumerator.MoveNext())
    {
      if (enumerator.Current.Key == teamIndex)
      {
        return true;
      }

    }

    return false;
  }

  /// <summary>
  /// Team indices are treated as 1-based, from 1 to MAX_DISPATCH_COUNT for the current town level.
  /// For example, with a maximum of 3 and teams 1 and 2 busy, the check of team 3 finds it free and
  /// returns true. Team keys above the maximum are never examined.
  /// </summary>
  public bool HasAvailableDispatchSlot()
  {
    global::Town_Level_Data dataByLEVEL = global::M2TableDB.Town_Level.GetDataByLEVEL((short)this.TownLevel);
    int mAX_DISPATCH_COUNT = (int)dataByLEVEL.MAX_DISPATCH_COUNT;
    for (int i = 0; i < mAX_DISPATCH_COUNT; i++)
    {
      if (!this.mDispatchLandEndTimeDic.ContainsKey(i + 1))
      {
        return true;
      }

    }

    return false;
  }

  /// <summary>
  /// An Id of 0 means no event. In that case every stored field is reset, the reward arrays become
  /// null and the banner URL becomes empty. Any other Id copies the event info wholesale.
  /// </summary>
  public void SetEpicHeroEvent(global::SytaVia.ICEpicHeroEventInfo info)
  {
    if (info.Id == 0)
    {
      this.mEpicHeroEventId = (global::M2.M2Int)0;
      this.mEpicHeroSpotTableId = (global::M2.M2Int)0;
      this.mEpicHeroStartTime = global::System.DateTime.MinValue;
      this.mEpicHeroEndTime = global::System.DateTime.MinValue;
      this.mEpicHeroRewards = null;
      this.mEpicHeroRewardCalculate = null;
      this.mEpicHeroBannerURL = string.Empty;
    }
    else
    {
      this.mEpicHeroEventId = (global::M2.M2Int)info.Id;
      this.mEpicHeroSpotTableId = (global::M2.M2Int)info.SpotId;
      this.mEpicHeroStartTime = info.StartTime;
      this.mEpicHeroEndTime = info.EndTime;
      this.mEpicHeroRewards = info.RewardList;
      this.mEpicHeroRewardCalculate = info.CalculateItem;
      this.mEpicHeroBannerURL = info.ImgUrl;
    }
  }

  /// <summary>
  /// A mismatch between the server event id and the stored id is only logged as an error with both
  /// values. The progress is still applied.
  /// </summary>
  public void SetEpicHeroEventDetailData(int eventId, int progress)
  {
    if (eventId != (int)this.mEpicHeroEventId)
    {
      global::UnityEngine.Debug.LogErrorFormat("영웅 획득 이벤트 ID가 다릅니다. 인포:{0}, 게임서버:{1}", new object[]
      {
        this.mEpicHeroEventId,
        eventId
      });
    }

    this.SetEpicHeroProgress(progress);
  }

  /// <summary>
  /// The progress value is stored as the index of the next receivable reward, which the reward
  /// checks below read.
  /// </summary>
  public void SetEpicHeroProgress(int progress)
  {
    this.mEpicHeroReceivableIndex = (global::M2.M2Int)progress;
  }

  /// <summary>
  /// Resets the EPICHERO_EVENT info sequence to 0 and then asks the table manager to refresh that
  /// info table. The completion callback is built once into a static field and then reused.
  /// </summary>
  public void CheckEpicHeroEvent()
  {
    global::TableDataMgr.Instance.SetInfoSequence(global::InfoTableType.EPICHERO_EVENT, 0L);
    global::TableDataMgr tableDataMgr = global::TableDataMgr.Instance;
    global::InfoTableType type = global::InfoTableType.EPICHERO_EVENT;
    if (global::BasePlayer.epicHeroEventUpdated == null)
    {
      global::BasePlayer.epicHeroEventUpdated = delegate
       {
         // When the epic hero event page is the current additive page, it redraws with the
         // refreshed data. Otherwise the callback changes nothing on screen.
         global::PageEpicHeroEvent currentAdditivePage = global::M2.UI.GetCurrentAdditivePage<global::PageEpicHeroEvent>();
         if (currentAdditivePage != null)
         {
           currentAdditivePage.UpdateUI();
         }

         global::M2.UI.GetCurrentAdditivePage<global::PageWorldMapEpicHeroSpotInfo>();
       };
    }

    tableDataMgr.UpdateInfoTable(type, global::BasePlayer.epicHeroEventUpdated);
  }

  /// <summary>
  /// The event counts as open from StartTime inclusive to EndTime exclusive. For example, with an
  /// end time of 12:00:00 the event is already closed at exactly 12:00:00.
  /// </summary>
  public bool IsEpicHeroEventOpen()
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return false;
    }

    global::System.DateTime currentDateTime = global::TimeUtil.GetCurrentDateTime();
    return this.mEpicHeroStartTime <= currentDateTime && this.mEpicHeroEndTime > currentDateTime;
  }

  /// <summary>
  /// Decides whether the player can afford the next reward, paid in SILVER_MEDAL. Below the fixed
  /// index returned by GetEpicHeroRewardCalculateIndex, the cost is the per-index reward cost. From
  /// that index on, the calculate-reward cost applies. For example, at index 2 with a cost of 50
  /// and 60 medals it returns true.
  /// </summary>
  public bool HasEpicHeroEventReceivableReward()
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return false;
    }

    if (this.mEpicHeroRewards == null)
    {
      return false;
    }

    int epicHeroReceivableIndex = this.GetEpicHeroReceivableIndex();
    int epicHeroRewardCalculateIndex = this.GetEpicHeroRewardCalculateIndex();
    int asset = this.GetAsset(global::SytaVia.ItemCategory.SILVER_MEDAL);
    if (epicHeroReceivableIndex < epicHeroRewardCalculateIndex)
    {
      int epicHeroRewardCost = this.GetEpicHeroRewardCost(epicHeroReceivableIndex);
      return asset >= epicHeroRewardCost;
    }

    int epicHeroRewardCalculateCost = this.GetEpicHeroRewardCalculateCost();
    return asset >= epicHeroRewardCalculateCost;
  }

  public int GetEpicHeroEventId()
  {
    return (int)this.mEpicHeroEventId;
  }

  public int GetEpicHeroSpotTableId()
  {
    return (int)this.mEpicHeroSpotTableId;
  }

  public int GetEpicHeroReceivableIndex()
  {
    return (int)this.mEpicHeroReceivableIndex;
  }

  /// <summary>
  /// A fixed value, used by HasEpicHeroEventReceivableReward as the point where the per-index
  /// rewards give way to the calculate reward.
  /// </summary>
  public int GetEpicHeroRewardCalculateIndex()
  {
    return 7;
  }

  /// <summary>
  /// Returns null when there is no event, no reward list, or an index at or past the end of the
  /// list. Otherwise the RewardItemId name is resolved through the item table.
  /// </summary>
  public global::Item_Data GetEpicHeroRewardItemTableData(int index)
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return null;
    }

    if (this.mEpicHeroRewards == null)
    {
      return null;
    }

    if (index >= this.mEpicHeroRewards.Length)
    {
      return null;
    }

    string rewardItemId = this.mEpicHeroRewards[index].RewardItemId;
    return global::M2TableDB.Item.GetDataByNAME(rewardItemId);
  }

  /// <summary>
  /// Resolves the calculate reward's item name to its table row. It returns null when there is no
  /// event or no calculate reward.
  /// </summary>
  public global::Item_Data GetEpicHeroRewardCalculateItemTableData()
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return null;
    }

    if (this.mEpicHeroRewardCalculate == null)
    {
      return null;
    }

    string rewardItemId = this.mEpicHeroRewardCalculate.RewardItemId;
    return global::M2TableDB.Item.GetDataByNAME(rewardItemId);
  }

  /// <summary>
  /// Returns 0 instead of throwing when there is no event or the index is past the end of the
  /// reward list.
  /// </summary>
  public int GetEpicHeroRewardAmount(int index)
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return 0;
    }

    if (this.mEpicHeroRewards == null)
    {
      return 0;
    }

    if (index >= this.mEpicHeroRewards.Length)
    {
      return 0;
    }

    return this.mEpicHeroRewards[index].RewardAmount;
  }

  public int GetEpicHeroRewardCalculateAmount()
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return 0;
    }

    if (this.mEpicHeroRewardCalculate == null)
    {
      return 0;
    }

    return this.mEpicHeroRewardCalculate.RewardAmount;
  }

  /// <summary>
  /// The cost is read from CostCount, and 0 comes back under the same conditions as for the amount.
  /// HasEpicHeroEventReceivableReward compares this value with the medal count.
  /// </summary>
  public int GetEpicHeroRewardCost(int index)
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return 0;
    }

    if (this.mEpicHeroRewards == null)
    {
      return 0;
    }

    if (index >= this.mEpicHeroRewards.Length)
    {
      return 0;
    }

    return this.mEpicHeroRewards[index].CostCount;
  }

  /// <summary>
  /// The cost of the calculate reward, or 0 when there is no event or no calculate reward.
  /// </summary>
  public int GetEpicHeroRewardCalculateCost()
  {
    if ((int)this.mEpicHeroEventId == 0)
    {
      return 0;
    }

    if (this.mEpicHeroRewardCalculate == null)
    {
      return 0;
    }

    return this.mEpicHeroRewardCalculate.CostCount;
  }

  /// <summary>
  /// ToLocalTime treats a DateTime of kind Unspecified as UTC and returns one of kind Local
  /// unchanged.
  /// </summary>
  public global::System.DateTime GetEpicHeroEventStartTimeLocal()
  {
    return this.mEpicHeroStartTime.ToLocalTime();
  }

  public global::System.DateTime GetEpicHeroEventEndTimeLocal()
  {
    return this.mEpicHeroEndTime.ToLocalTime();
  }

  public string GetEpicHeroBannerURL()
  {
    return this.mEpicHeroBannerURL;
  }

  public bool IsReceiveEvent7DayCashChargeStraightReward
  {
    get
    {
      return this.mPcData.IsReceiveEvent7DayCashChargeStraightReward;
    }
  }

  public void SetIsReceiveEvent7DayCashChargeStraightReward(bool received)
  {
    this.mPcData.IsReceiveEvent7DayCashChargeStraightReward = received;
  }

  /// <summary>
  /// Marks a day's objective reward as received. A day id that is not in the dictionary is ignored,
  /// and the lazy fill in the Event7DayCashChargeDic getter is bypassed here.
  /// </summary>
  public void SetIsReceiveEvent7DayCashChargeObjectiveReward(int dayId)
  {
    if (this.mPcData.Event7DayCashChargeDic.ContainsKey(dayId))
    {
      this.mPcData.Event7DayCashChargeDic[dayId].IsReceiveReward = true;
    }
  }

  /// <summary>
  /// Marks a day as complete, again only for a day id that already exists.
  /// </summary>
  public void SetIsCompleteEvent7DayCashChargeReward(int dayId)
  {
    if (this.mPcData.Event7DayCashChargeDic.ContainsKey(dayId))
    {
      this.mPcData.Event7DayCashChargeDic[dayId].IsComplete = true;
    }
  }

  /// <summary>
  /// Lazily fills in the default per-day entries the first time the dictionary is read empty. If
  /// the table row is missing, the dictionary stays empty and the fill is tried again on every
  /// read.
  /// </summary>
  public global::System.Collections.Generic.Dictionary<int, global::SytaVia.Event7DayCashCharge> Event7DayCashChargeDic
  {
    get
    {
      if (this.mPcData.Event7DayCashChargeDic.Count <= 0)
      {
        this.SetEvent7DayCashCharge(null);
      }

      return this.mPcData.Event7DayCashChargeDic;
    }
  }

  /// <summary>
  /// Rebuilds the per-day dictionary with one entry for each index of EVENT_OBJECTIVE_VALUE_,
  /// starting at 0. Server entries are used where chargeMap has that index, and zeroed entries fill
  /// the rest. chargeMap keys outside that range are dropped.
  /// </summary>
  public void SetEvent7DayCashCharge(global::System.Collections.Generic.Dictionary<int, global::SytaVia.Event7DayCashCharge> chargeMap)
  {
    this.mPcData.Event7DayCashChargeDic.Clear();
    global::Quest_7day_Cash_Charge_Data dataByID = global::M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);
    // Only table row 1 is consulted. An ID of zero or less means no event config, so the
    // dictionary is left cleared.
    if ((int)dataByID.ID <= 0)
    {
      return;
    }

    for (int i = 0; i < dataByID.EVENT_OBJECTIVE_VALUE_.Length; i++)
    {
      if (chargeMap != null && chargeMap.ContainsKey(i))
      {
        this.mPcData.Event7DayCashChargeDic[i] = chargeMap[i];
      }
      else
      {
        global::SytaVia.Event7DayCashCharge event7DayCashCharge = new global::SytaVia.Event7DayCashCharge();
        event7DayCashCharge.Id = i;
        event7DayCashCharge.Amount = 0;
        event7DayCashCharge.IsComplete = false;
        event7DayCashCharge.IsReceiveReward = false;
        global::SytaVia.Event7DayCashCharge value = event7DayCashCharge;
        this.mPcData.Event7DayCashChargeDic[i] = value;
      }

    }

  }

  /// <summary>
  /// Counts completed days in a run, walking the dictionary in its enumeration order. It stops at
  /// lastCheckDayId or when EVENT_STRAIGHT_CLEAR_COUNT is reached, and an incomplete day resets the
  /// count before the next day.
  /// </summary>
  public int GetEvent7DayCashChargeStraightCount(int lastCheckDayId)
  {
    int num = 0;
    global::Quest_7day_Cash_Charge_Data dataByID = global::M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);
    if ((int)dataByID.ID > 0)
    {
      global::System.Collections.Generic.Dictionary<int, global::SytaVia.Event7DayCashCharge>.Enumerator enumerator = this.mPcData.Event7DayCashChargeDic.GetEnumerator();
      while (enumerator.MoveNext())
      {
        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.Event7DayCashCharge> current = enumerator.Current;
        // Example with threshold 3 and lastCheckDayId 3, where days 0, 1 and 3 are complete and
        // day 2 is not. The count goes 1, 2, then stays 2 on day 2 and is reset to 0 there, then
        // becomes 1 on day 3, where the loop breaks and returns 1.
        if (current.Value.IsComplete)
        {
          num++;
        }

        global::System.Collections.Generic.KeyValuePair<int, global::SytaVia.Event7DayCashCharge> current2 = enumerator.Current;
        // This check runs before the reset, so an incomplete day at lastCheckDayId keeps the
        // running count from the days before it.
        if (current2.Key == lastCheckDayId)
        {
          break;
        }

        if (num >= (int)dataByID.EVENT_STRAIGHT_CLEAR_COUNT)
        {
          break;
        }

        if (!enumerator.Current.Value.IsComplete)
        {
          num = 0;
        }

      }
    }

    return num;
  }

  /// <summary>
  /// The event is shown only when the CASH_7DAY_CHARGE content lock is OPEN. Within 7 days of the
  /// shared Player's CreationTime it is always visible. After that it stays visible only while
  /// HasEvent7DayCashChargeReward reports a reward.
  /// </summary>
  public bool Event7DayCashChargeVisible()
  {
    if (global::GContentLockHelper.GetContentsLockType(global::SytaVia.ContentsLock.CASH_7DAY_CHARGE) == global::GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
    {
      System.DateTime eventEndTime = global::Player.Instance.CreationTime.AddDays(7d);
      System.TimeSpan diffRemainTime = global::TimeUtil.GetDiffRemainTime(eventEndTime);
      // The remaining time until creation plus 7 days must be strictly positive. At exactly zero,
      // visibility depends on the reward check.
      if (diffRemainTime > System.TimeSpan.Zero)
      {
        return true;
      }

      return this.HasEvent7DayCashChargeReward();
    }

    return false;
  }
}
