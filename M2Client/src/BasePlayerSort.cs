//------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;

using M2;
using EquipItem = M2Client.EquipItem;

/// <summary>
/// 캐릭터의 데이터 값들에 관련된 모든 값에 대한 일들을 처리합니다.
/// </summary>
public partial class BasePlayer
{
    /// <summary>
    /// Builds a multi-key comparison for spot rows. The keys in sortOrder are tried left to right.
    /// TableId and Index sort ascending, and Difficult sorts by the ID of the difficulty row that
    /// each name resolves to. For example, with {Index, TableId}, two spots with SPOT_INDEX 2 and
    /// IDs 10 and 7 tie on Index. Then 10 &gt; 7 gives 1, so the spot with ID 7 comes first.
    /// </summary>
    public Comparison<Spot_Data> GetSpotComparison(params SpotSortType[] sortOrder)
    {
        // The returned delegate holds the sortOrder array itself, so changing that array after
        // this call changes how later comparisons behave.
        return (x, y) =>
        {
            // The same reference is a tie, so the lookups below are skipped.
            if (x == y)
            {
                return 0;
            }

            // Each pass either returns on a difference or falls through to the next key. A key
            // value outside the three handled cases is skipped without effect.
            for (int i = 0; i < sortOrder.Length; i++)
            {
                switch (sortOrder[i])
                {
                    // Ascending by row ID, so a smaller ID sorts earlier.
                    case SpotSortType.TableId:
                        {
                            if (x.ID > y.ID)
                            {
                                return 1;
                            }
                            else if (x.ID < y.ID)
                            {
                                return -1;
                            }
                        }
                        break;
                    // Ascending by SPOT_INDEX. With this as the only key, spots at indices 1, 3
                    // and 2 come out as 1, 2, 3.
                    case SpotSortType.Index:
                        {
                            if (x.SPOT_INDEX > y.SPOT_INDEX)
                            {
                                return 1;
                            }
                            else if (x.SPOT_INDEX < y.SPOT_INDEX)
                            {
                                return -1;
                            }
                        }
                        break;
                    case SpotSortType.Difficult:
                        {
                            // Difficulty is compared only when both spots have a value. If either
                            // is empty, this key ties and the next key decides.
                            if (x.DIFFICULTY.IsNullOrEmtpyOrZero() == false && y.DIFFICULTY.IsNullOrEmtpyOrZero() == false)
                            {
                                // 값이 없으면 그냥 패스한다.
                                Stage_Difficulty_Data tempX = M2TableDB.Stage_Difficulty.GetDataByNAME(x.DIFFICULTY);
                                // Both names are looked up in the difficulty table on every
                                // comparison, so sorting n spots does this about n log n times.
                                Stage_Difficulty_Data tempY = M2TableDB.Stage_Difficulty.GetDataByNAME(y.DIFFICULTY);

                                // If either difficulty name resolves to a row with ID 0 or less, 0
                                // is returned at once. This ends the whole comparison and does not
                                // fall through to later keys.
                                if (tempX.ID <= 0 || tempY.ID <= 0)
                                {
                                    // 데이터가 이상해요.
                                    return 0;
                                }
                                else
                                {
                                    // Order follows the IDs of the difficulty rows, not the names.
                                    // Names resolving to IDs 3 and 1 give 1 here, which places the
                                    // spot whose difficulty has ID 1 first.
                                    if (tempX.ID > tempY.ID)
                                    {
                                        return 1;
                                    }
                                    else if (tempX.ID < tempY.ID)
                                    {
                                        return -1;
                                    }
                                }
                            }
                        }
                        break;
                }
            }


            // Reached when every key tied or sortOrder is empty.
            return 0;
        };
    }
    //-------------------------------------------------------------------------------------------
    private static Comparison<KeyValuePair<int, RewardObject>> buildingSearchComparison;
    /// <summary>
    /// Sorts the list in place by descending key, so keys 3, 7, 5 become 7, 5, 3. The values play
    /// no part in the order.
    /// </summary>
    public void SortBuildingSearch(List<KeyValuePair<int, RewardObject>> list)
    {
        // The comparison is made once and kept in buildingSearchComparison, so it is reused on later calls. It sorts by
        // key, largest first.
        if (buildingSearchComparison == null)
        {
            // The lambda reads only its arguments, so one static delegate serves every BasePlayer
            // instance.
            buildingSearchComparison = (x, y) =>
            {
                if (x.Key > y.Key)
                {
                    return -1;
                }
                else if (x.Key < y.Key)
                {
                    return 1;
                }

                return 0;
            };
        }

        // List.Sort is not stable, so entries with equal keys may change places relative to their
        // input order.
        list.Sort(buildingSearchComparison);
    }


    //---------------------------------------------------------------------------------------
    private static Comparison<RandomGoods> randomShopGoodsComparison;
    /// <summary>
    /// Sorts the goods in place by ascending Category. The comparison is built once into the static
    /// field, in the same way as the building sort.
    /// </summary>
    public void SortRandomShopGoods (List<RandomGoods> list)
    {
        if (randomShopGoodsComparison == null)
        {
            // The lambda reads only its arguments and uses no tie-break beyond Category, so one
            // shared delegate is enough for every instance.
            randomShopGoodsComparison = (x, y) =>
            {
                // Subtraction gives ascending Category. This is fine only while the
                // difference fits in an int.
                return x.Category - y.Category;
            };
        }

        // List.Sort is not stable, so goods in the same category may come out in any order.
        list.Sort(randomShopGoodsComparison);
    }


    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    #region ResultStage Comparison
    private int GetDamageSortResult(ResultStageDamageInfo left, ResultStageDamageInfo right, DamegeSortType sortOrder)
    {
        // Compares two damage entries on one key only. A negative result puts left first and a
        // positive one puts right first. A result of 0 means this key does not decide, either
        // because the values match or because the key is not handled here.
        switch (sortOrder)
        {
            // Example: TotalDamage of 500 against 300 gives -1, so the 500 entry is listed first.
            case DamegeSortType.AttackDamage:
                {
                    // All damage and heal totals sort descending, so the largest value comes
                    // first.
                    if (left.TotalDamage > right.TotalDamage)
                    {
                        return -1;
                    }
                    else if (left.TotalDamage < right.TotalDamage)
                    {
                        return 1;
                    }
                }
                break;
            // Damage received follows the same descending pattern.
            case DamegeSortType.RecvDamage:
                {
                    if (left.TotalRecvDamage > right.TotalRecvDamage)
                    {
                        return -1;
                    }
                    else if (left.TotalRecvDamage < right.TotalRecvDamage)
                    {
                        return 1;
                    }
                }
                break;
            // Heal totals, and received heal below, also put the larger total first.
            case DamegeSortType.Heal:
                {
                    if (left.TotalHeal > right.TotalHeal)
                    {
                        return -1;
                    }
                    else if (left.TotalHeal < right.TotalHeal)
                    {
                        return 1;
                    }
                }
                break;
            case DamegeSortType.RecvHeal:
                {
                    if (left.TotalRecvHeal > right.TotalRecvHeal)
                    {
                        return -1;
                    }
                    else if (left.TotalRecvHeal < right.TotalRecvHeal)
                    {
                        return 1;

                    }
                }
                break;
            // Evade count, parry damage and block damage follow the same rule, with larger totals
            // first.
            case DamegeSortType.EvadeCount:
                {
                    if (left.TotalEvadeCount > right.TotalEvadeCount)
                    {
                        return -1;
                    }
                    else if (left.TotalEvadeCount < right.TotalEvadeCount)
                    {
                        return 1;
                    }
                }
                break;
            case DamegeSortType.ParryDamage:
                {
                    if (left.TotalParryDamage > right.TotalParryDamage)
                    {
                        return -1;
                    }
                    else if (left.TotalParryDamage < right.TotalParryDamage)
                    {
                        return 1;
                    }
                }
                break;
            case DamegeSortType.BlockDamage:
                {
                    if (left.TotalBlockDamage > right.TotalBlockDamage)
                    {
                        return -1;
                    }
                    else if (left.TotalBlockDamage < right.TotalBlockDamage)
                    {
                        return 1;
                    }
                }
                break;
            // Example with a class list of [10, 20, 30]: a PC of class 30 has index 2 and a PC of
            // class 10 has index 0. Since 2 > 0 this returns 1, and the class 10 PC goes first.
            case DamegeSortType.PC:
                {
                    // Two PCs follow their place in the battle-enter class list. A class that is
                    // not in the list gets index -1 and so sorts before listed ones. One PC
                    // against a non-PC puts the PC first.
                    if (left.ObjectKey.Kind == StageObjectKind.PC && right.ObjectKey.Kind == StageObjectKind.PC)
                    {
                        // PCs are matched on ObjectKey.TableId against the class id list, while
                        // the NPC key below matches ObjectKey.Id. The list search runs on every
                        // comparison.
                        int leftSlotIndex = GBattleZoneHelper.BattleEnterPcClassIdList.FindIndex((id) => id == left.ObjectKey.TableId);
                        int rightSlotIndex = GBattleZoneHelper.BattleEnterPcClassIdList.FindIndex((id) => id == right.ObjectKey.TableId);
                        if (leftSlotIndex < rightSlotIndex)
                        {
                            return -1;
                        }
                        else if (leftSlotIndex > rightSlotIndex)
                        {
                            return 1;
                        }
                    }
                    else if (left.ObjectKey.Kind == StageObjectKind.PC)
                    {
                        // Reached only when right is not a PC, so the PC on the left goes first.
                        return -1;
                    }
                    else if(right.ObjectKey.Kind == StageObjectKind.PC)
                    {
                        return 1;
                    }
                }
                break;
            // With two NPCs, an id that is not in the list gets index -1 from FindIndex and so
            // sorts before listed NPCs.
            case DamegeSortType.NPC:
                {
                    // Only NPC pairs are ordered, by place in the battle-enter NPC list. Mixed
                    // pairs tie here, unlike the PC and EnemyPC keys.
                    if (left.ObjectKey.Kind == StageObjectKind.NPC && right.ObjectKey.Kind == StageObjectKind.NPC)
                    {
                        int leftSlotIndex = GBattleZoneHelper.BattleEnterNpcIdList.FindIndex((id) => id == left.ObjectKey.Id);
                        int rightSlotIndex = GBattleZoneHelper.BattleEnterNpcIdList.FindIndex((id) => id == right.ObjectKey.Id);
                        if (leftSlotIndex < rightSlotIndex)
                        {
                            return -1;
                        }
                        else if (leftSlotIndex > rightSlotIndex)
                        {
                            return 1;
                        }
                    }
                }
                break;
            // A PVP PC is ordered against anything else: a PVP PC on one side puts that side
            // first.
            case DamegeSortType.EnemyPC:
                {
                    if(left.ObjectKey.Kind == StageObjectKind.PVPPC && right.ObjectKey.Kind == StageObjectKind.PVPPC)
                    {
                        // Both indices come from the same call with no argument, so two PVP PCs
                        // always tie. Only PVP against non-PVP is ordered here.
                        int leftSlotIndex = GPvpBattleHelper.GetMyBattleRoomSlotIndex();
                        int rightSlotIndex = GPvpBattleHelper.GetMyBattleRoomSlotIndex();
                        if (leftSlotIndex < rightSlotIndex)
                        {
                            return -1;
                        }
                        else if (leftSlotIndex > rightSlotIndex)
                        {
                            return 1;
                        }
                    }
                    else if(left.ObjectKey.Kind == StageObjectKind.PVPPC)
                    {
                        return -1;
                    }
                    else if(right.ObjectKey.Kind == StageObjectKind.PVPPC)
                    {

                        return 1;
                    }
                }
                break;
        }

        // Every case that finds no difference breaks to here, as does any key value that the
        // switch does not name.
        return 0;
    }
    /// <summary>
    /// Returns a comparison that applies the damage keys in order through GetDamageSortResult. For
    /// example, {PC, AttackDamage} first groups PCs ahead of others by class slot, then breaks ties
    /// by the larger TotalDamage.
    /// </summary>
    public Comparison<ResultStageDamageInfo> GetDamageComparison(params DamegeSortType[] sortOrder)
    {
        return (x, y) =>
        {
            // The keys are tried in the order given, and the first nonzero result decides. With no
            // keys, every pair is equal.
            for (int i = 0; i < sortOrder.Length; i++)
            {
                //차이점이 있다면 여기서 쉽니다.
                int result = GetDamageSortResult(x, y, sortOrder[i]);

                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        };
    }

    #endregion
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    #region EquipItem
    private int GetEquipItemComparison(int pcClassId, NpcClassBaseData npcData, EquipItem xEquipData, EquipItem yEquipData, bool xDimmed, bool yDimmed, ContentDetailSortType sortOrder, ClassEquipSlot equalCheckSlot = ClassEquipSlot.Invalid)
    {
     
        // Compares two equipment items on one key. pcClassId and npcData feed only EquipEnable,
        // the dimmed flags feed only the two Dimmed keys, and equalCheckSlot feeds only
        // Check_ItemSlotType. Every other key reads fields of the two items. A result of 0 lets
        // the caller move on to its next key.
        EquipItem leftEquip = xEquipData;
        EquipItem rightEquip = yEquipData;
        switch (sortOrder)
        {
            // Example: left is worn and right is an unworn preset item, so the first branch
            // returns 1 and the preset item goes first. If both items are worn, no branch matches
            // and the key ties.
            case ContentDetailSortType.EquipState:
                {
                    // 장착 중인 아이템인가?
                    bool isLeftEquiped = leftEquip.OwnerType != EquipOwnerType.NONE;
                    bool isRightEquiped = rightEquip.OwnerType != EquipOwnerType.NONE;
                    // Both preset lookups run for every pair on this key, even when the equipped
                    // state alone would decide.
                    bool isLeftPreset = IsPresetEquipmentPcClassData(leftEquip.EquipItemDbId);
                    bool isRightPreset = IsPresetEquipmentPcClassData(rightEquip.EquipItemDbId);
                    
                    // An equipped item normally sorts first. When the other, unequipped item is a
                    // preset item, that preset item wins instead. This puts preset gear above gear
                    // worn elsewhere.
                    if (isLeftEquiped == true && isRightEquiped == false)
                    {
                        if(isRightPreset == true)
                        {
                            // 프리셋 캐릭터 장착에서는 
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if(isLeftEquiped == false && isRightEquiped == true)
                    {
                        if (isLeftPreset == true)
                        {
                            // 프리셋 캐릭터 장착에서는 
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    // 둘다 장착되지 않았으면 프리셋 장비를 위로 뺀다.
                    else if(isLeftEquiped == false && isRightEquiped == false)
                    {
                        // Among unworn items, preset gear rises. If both items or neither item is
                        // preset, the key ties.
                        if(isLeftPreset == true && isRightPreset == false)
                        {
                            return -1;
                        }
                        else if(isLeftPreset == false && isRightPreset ==true )
                        {
                            return 1;
                        }
                    }
                }
                break;
            case ContentDetailSortType.Check_ItemSlotType:
                {
                    // This key works only when a target slot is given. Items whose equipable slot
                    // matches it come first. Sub-slot lookups ask GetEquipableSlot for the sub
                    // variant.
                    if (equalCheckSlot != ClassEquipSlot.Invalid)
                    {
                        // 있는 장비의 슬롯
                        var leftSlot = GItemHelper.GetEquipableSlot(leftEquip.ItemTableId, (equalCheckSlot == ClassEquipSlot.Equip_Sub) ? true : false);
                        // The flag is true only for Equip_Sub, so the same item can resolve to a
                        // different slot depending on which target slot is being checked.
                        var rightSlot = GItemHelper.GetEquipableSlot(rightEquip.ItemTableId, (equalCheckSlot == ClassEquipSlot.Equip_Sub) ? true : false);

                        // Example: with target Equip_Sub, left resolves to Equip_Sub and right to
                        // another slot, so -1 puts left first.
                        if (leftSlot == equalCheckSlot &&
                            rightSlot != equalCheckSlot)
                        {
                            return -1;
                        }
                        else if (leftSlot != equalCheckSlot &&
                                rightSlot == equalCheckSlot)
                        {
                            return 1;
                        }
                    }
                }
                break;
            // Higher grade comes first, and Grade_R below reverses this to ascending.
            case ContentDetailSortType.Grade:
                {
                    if (leftEquip.Grade > rightEquip.Grade)
                    {
                        return -1;
                    }
                    else if (leftEquip.Grade < rightEquip.Grade)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Grade_R:
                {
                    if (leftEquip.Grade < rightEquip.Grade)
                    {
                        return -1;
                    }
                    else if (leftEquip.Grade > rightEquip.Grade)
                    {
                        return 1;
                    }
                }
                break;
            // Ascending by item table id. Unlike Grade, Rarity and Level, the plain form of this
            // key is the ascending one.
            case ContentDetailSortType.TableId:
                {
                    if (leftEquip.ItemTableId > rightEquip.ItemTableId)
                    {
                        return 1;
                    }
                    else if (leftEquip.ItemTableId < rightEquip.ItemTableId)
                    {
                        return -1;
                    }
                }
                break;
            // Ascending by set table id, which puts items of the same set next to each other when
            // earlier keys tie.
            case ContentDetailSortType.SetEffect:
                {
                    if (leftEquip.ItemSetTableId > rightEquip.ItemSetTableId)
                    {
                        return 1;
                    }
                    else if (leftEquip.ItemSetTableId < rightEquip.ItemSetTableId)
                    {
                        return -1;
                    }
                }
                break;
            // Higher rarity comes first, and Rarity_R reverses it.
            case ContentDetailSortType.Rarity:
                {
                    if (leftEquip.Rarity > rightEquip.Rarity)
                    {
                        return -1;
                    }
                    else if (leftEquip.Rarity < rightEquip.Rarity)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Rarity_R:
                {
                    if (leftEquip.Rarity > rightEquip.Rarity)
                    {
                        return 1;
                    }
                    else if (leftEquip.Rarity < rightEquip.Rarity)
                    {
                        return -1;
                    }
                }
                break;
            // Higher level comes first, and Level_R puts lower levels first.
            case ContentDetailSortType.Level:
                {
                    if (leftEquip.Level > rightEquip.Level)
                    {
                        return -1;
                    }
                    else if (leftEquip.Level < rightEquip.Level)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Level_R:
                {
                    if (leftEquip.Level < rightEquip.Level)
                    {
                        return -1;
                    }
                    else if (leftEquip.Level > rightEquip.Level)
                    {
                        return 1;
                    }
                }
                break;
            // More break-limit steps come first. Equipment has no reversed form of this key.
            case ContentDetailSortType.BreakLimit:
                {
                    if (leftEquip.BreakLimitCount > rightEquip.BreakLimitCount)
                    {
                        return -1;
                    }
                    else if (leftEquip.BreakLimitCount < rightEquip.BreakLimitCount)
                    {
                        return 1;
                    }
                }
                break;
            // Example: with pcClassId set, an item the class can equip beats one it cannot and
            // returns -1. If both items or neither item can be equipped, the key ties.
            case ContentDetailSortType.EquipEnable:
                {
                    // A PC class id takes priority over NPC data. With neither, this key always
                    // ties.
                    if (pcClassId > 0)
                    {
                        // IsPcEquipable is asked about both items on every comparison under this
                        // key.
                        bool isLeftEnable = IsPcEquipable(pcClassId, leftEquip.ItemTableId);
                        bool isRightEnable = IsPcEquipable(pcClassId, rightEquip.ItemTableId);
                        if (isLeftEnable == true && isRightEnable == false)
                        {
                            return -1;
                        }
                        else if (isLeftEnable == false && isRightEnable == true)
                        {
                            return 1;
                        }
                    }
                    else if (npcData != null)
                    {                            
                        // Used only when no PC class is given. An item that the NPC's class or
                        // slot rules reject is pushed down.
                        bool isLeftEnable = IsNpcEquipableByComparison(npcData, leftEquip);
                        bool isRightEnable = IsNpcEquipableByComparison(npcData, rightEquip);
                        if (isLeftEnable == true && isRightEnable == false)
                        {
                            return -1;
                        }
                        else if (isLeftEnable == false && isRightEnable == true)
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                break;
            // Items that are not dimmed come before dimmed ones, and equal flags tie.
            case ContentDetailSortType.Dimmed:
                {
                    if (xDimmed == false && yDimmed == true)
                    {
                        return -1;
                    }
                    else if (xDimmed == true && yDimmed == false)
                    {
                        return 1;
                    }
                }
                break;
            // Starts the same way as Dimmed, but among dimmed items the order inverts EquipState.
            // Unworn items come before worn ones, and among unworn ones preset gear sinks.
            // Example: both dimmed, both unworn, left preset and right not, gives 1, so right
            // comes first.
            case ContentDetailSortType.DimmedEquipOwner:
                {
                    if (xDimmed == false && yDimmed == true)
                    {
                        return -1;
                    }
                    else if (xDimmed == true && yDimmed == false)
                    {
                        return 1;
                    }
                    // 둘다 어둡다면
                    else if (xDimmed == true && yDimmed == true)
                    {
                        // Unworn dimmed items come before worn dimmed ones.
                        bool isLeftEquiped = leftEquip.OwnerType != EquipOwnerType.NONE;
                        bool isRightEquiped = rightEquip.OwnerType != EquipOwnerType.NONE;
                        if (isLeftEquiped == false && isRightEquiped == true)
                        {
                            return -1;
                        }
                        else if (isLeftEquiped == true && isRightEquiped == false)
                        {
                            return 1;
                        }
                        // 둘다 장착되지 않았으면 프리셋 장비를 아래로 뺀다.
                        else if (isLeftEquiped == false && isRightEquiped == false)
                        {
                            bool isLeftPreset = IsPresetEquipmentPcClassData(leftEquip.EquipItemDbId);
                            bool isRightPreset = IsPresetEquipmentPcClassData(rightEquip.EquipItemDbId);

                            if (isLeftPreset == true && isRightPreset == false)
                            {
                                return 1;
                            }
                            else if (isLeftPreset == false && isRightPreset == true)
                            {
                                return -1;
                            }
                        }
                    }
                }
                break;
            // A larger database id comes first, and Dbid_R below sorts smaller ids first.
            case ContentDetailSortType.Dbid:
                {
                    if (leftEquip.EquipItemDbId > rightEquip.EquipItemDbId)
                    {
                        return -1;
                    }
                    else if (leftEquip.EquipItemDbId < rightEquip.EquipItemDbId)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Dbid_R:
                {
                    if (leftEquip.EquipItemDbId < rightEquip.EquipItemDbId)
                    {
                        return -1;
                    }
                    else if (leftEquip.EquipItemDbId > rightEquip.EquipItemDbId)
                    {
                        return 1;
                    }
                }
                break;
            // Higher base grade comes first, and this key has no reversed form.
            case ContentDetailSortType.BaseGrade:
                {
                    if (leftEquip.BaseGrade > rightEquip.BaseGrade)
                    {
                        return -1;
                    }
                    else if (leftEquip.BaseGrade < rightEquip.BaseGrade)
                    {
                        return 1;
                    }
                }
                break;
        }

        // Keys with no difference, and any key that this switch does not handle, end here as a
        // tie.
        return 0;
    }
    /// <summary>
    /// NPC 장착 가능 아이템인가 체크 - SortNameSpace에서만 사용해야함
    /// </summary>
    /// <param name="npcData"></param>
    /// <param name="equipItem"></param>
    /// <returns></returns>
    bool IsNpcEquipableByComparison(NpcClassBaseData npcData, EquipItem equipItem)
    {
        // Null NPC data or a null item counts as not equipable, so such items sort after equipable
        // ones.
        if (npcData == null)
            return false;

        if (equipItem == null)
            return false;

        // Both table rows are looked up on each call. The NPC row comes from the NPC's class id
        // and the item row from the item's table id, narrowed to int.
        var npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
        var itemData = M2TableDB.Item.GetDataByID((int)equipItem.ItemTableId);

        // The type check takes the item row and the NPC class row. A false result skips the slot
        // check and is returned unchanged.
        var result = EquipableItemTypeByNpc(itemData, npcClassData);

        if (result == true)
        {
            // The slot check runs only when the item type fits the NPC class. Both must pass for a
            // true result.
            result &= GItemHelper.IsNpcAvailableEquipSlot((ClassEquipSlot)(byte)equipItem.EquipSlot, npcData.BaseGrade, (Int16)npcData.Level);
        }

        // True only when the item type fits the class and the slot is open at the NPC's base grade
        // and level.
        return result;
    }

    /// <summary>
    /// Builds a comparison over equipment db ids. The ids are resolved to items on each call, and
    /// the keys run in order through the single-key comparer. pcClassId, the NPC data and
    /// equalCheckSlot stay fixed for the life of the delegate.
    /// </summary>
    public Comparison<M2Int64> GetEquipItemComparison(int pcClassId, long npcDbId, ClassEquipSlot equalCheckSlot, params ContentDetailSortType[] sortOrder)
    {
        NpcClassBaseData npcData = null;
        // NPC data is fetched once, when the comparison is built, and not for each pair. Later
        // changes to that NPC are not seen by this comparison.
        if (npcDbId > 0)
        {
            npcData = GetNpcClassData(npcDbId);
        }

        return (x, y) =>
        {
            // Both items are fetched by db id on every comparison, so the item state read here is
            // whatever it is at sort time.
            EquipItem leftEquip = GetEquipDataByEquipItemDbId((long)x);
            EquipItem rightEquip = GetEquipDataByEquipItemDbId((long)y);

            for (int i = 0; i < sortOrder.Length; i++)
            {
                // The dimmed flags are always false here, so Dimmed and DimmedEquipOwner tie, and
                // only their equipped and preset checks inside can decide.
                int result = GetEquipItemComparison(pcClassId, npcData, leftEquip, rightEquip, false, false, sortOrder[i], equalCheckSlot);
                if (result != 0)
                {
                    return result;
                }
            }
            // A tie on every key, or an empty key list, gives 0.
            return 0;
        };
    }
    public Comparison<M2Int64> GetEquipItemComparison(params ContentDetailSortType[] sortOrder)
    {
        // No PC, no NPC and no slot, so EquipEnable and Check_ItemSlotType always tie with this
        // overload.
        return GetEquipItemComparison(0, 0, ClassEquipSlot.Invalid, sortOrder);
    }
    /// <summary>
    /// Keeps the PC and NPC context but passes no target slot, so Check_ItemSlotType ties in
    /// comparisons from this overload.
    /// </summary>
    public Comparison<M2Int64> GetEquipItemComparison(int pcClassId, long npcDbId, params ContentDetailSortType[] sortOrder)
    {
        return GetEquipItemComparison(pcClassId, npcDbId, ClassEquipSlot.Invalid, sortOrder);
    }
    /// <summary>
    /// Orders equipment db ids by one rule: ids whose equipable slot equals equipSlot come first.
    /// Equip_Sub switches the slot lookup to the sub variant, and every other slot uses the plain
    /// one.
    /// </summary>
    public Comparison<M2Int64> GetEquipItemEqualTypeComparison(ClassEquipSlot equipSlot)
    {
        return (x, y) =>
        {
            EquipItem leftEquip = GetEquipDataByEquipItemDbId((long)x);
            EquipItem rightEquip = GetEquipDataByEquipItemDbId((long)y);
            
            // 있는 장비의 슬롯
            var leftSlot = GItemHelper.GetEquipableSlot(leftEquip.ItemTableId, (equipSlot == ClassEquipSlot.Equip_Sub)?true:false);
            var rightSlot = GItemHelper.GetEquipableSlot(rightEquip.ItemTableId, (equipSlot == ClassEquipSlot.Equip_Sub) ? true : false);
            
            // A single-key order: items fitting the given slot come first. Everything else ties,
            // so Sort gives those items no defined order.
            if(leftSlot == equipSlot && 
                rightSlot != equipSlot)
            {
                return -1;
            }
            else if (leftSlot != equipSlot &&
                    rightSlot == equipSlot)
            {
                return 1;
            }
            return 0;
        };
    }
    /// <summary>
    /// Resolves both db ids on each comparison and applies the keys in order. The first nonzero
    /// result decides, and a full tie gives 0. Both dimmed flags are false here, so
    /// DimmedEquipOwner matches none of its branches and ties, just as Dimmed does.
    /// </summary>
    public Comparison<M2Int64> GetEquipItemDevelopComparison(params ContentDetailSortType[] sortOrder)
    {
        return (x, y) =>
        {
            EquipItem leftEquip = GetEquipDataByEquipItemDbId((long)x);
            EquipItem rightEquip = GetEquipDataByEquipItemDbId((long)y);

            for (int i = 0; i < sortOrder.Length; i++)
            {
                // The develop screen passes no PC, no NPC and no slot, so the EquipEnable and
                // slot-type keys have no effect.
                int result = GetEquipItemComparison(0, null, leftEquip, rightEquip, false, false, sortOrder[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        };
    }

    #endregion
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------
    // API로 스킬 카운트가 내려오니 Npc id로 정렬할 시 npc 저장 정보를 가져오는 방법을 NpcClassBaseData로 통일합니다.
    #region NPC
    private int GetNpcComparison(NpcClassBaseData xData, NpcClassBaseData yData, ContentDetailSortType sortOrder, bool xDimmed = false, bool yDimmed = false )
    {
        // Compares two NPC records on one key. Grade, Level, BreakLimit, Attribute, CombatPower,
        // NPCSkillCount and Dbid put larger values first, and their _R forms reverse that. TableId
        // and AlbumIndex are ascending. The dimmed flags default to false, which makes Dimmed and
        // Dimmed_R ties for callers that don't pass them.
        switch (sortOrder)
        {
            // Grade alone decides here. Rank is considered only by Grade_R.
            case ContentDetailSortType.Grade:
                {
                    if (xData.Grade > yData.Grade)
                    {
                        return -1;
                    }
                    else if (xData.Grade < yData.Grade)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Grade_R:
                {
                    // On equal grade, the rank parsed from text decides, ascending. A rank that
                    // can't be read counts as A, so a bad rank sorts with A.
                    if(xData.Grade == yData.Grade)
                    {
                        // Ascending order is kept across both levels: grade first, then rank.
                        // Grades 3 and 5 put 3 first. With grade 4 on both, rank A comes before a
                        // higher rank.
                        GClassHelper.NPC_RANK leftRank = xData.Rank.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);
                        GClassHelper.NPC_RANK rightRank = yData.Rank.ToEnumFast<GClassHelper.NPC_RANK>(GClassHelper.NPC_RANK.A);

                        if (leftRank > rightRank)
                        {
                            return 1;
                        }
                        else if (leftRank < rightRank)
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (xData.Grade > yData.Grade)
                        {
                            return 1;
                        }
                        else if (xData.Grade < yData.Grade)
                        {
                            return -1;
                        }
                    }
                    
                }
                break;
            // Higher level comes first, and Level_R below puts lower levels first.
            case ContentDetailSortType.Level:
                {
                    if (xData.Level > yData.Level)
                    {
                        return -1;
                    }
                    else if (xData.Level < yData.Level)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Level_R:
                {
                    if (xData.Level > yData.Level)
                    {
                        return 1;
                    }
                    else if (xData.Level < yData.Level)
                    {
                        return -1;
                    }
                }
                break;
            // Ascending by class id, so two copies of the same class tie here.
            case ContentDetailSortType.TableId:
                {
                    if (xData.ClassId > yData.ClassId)
                    {
                        return 1;
                    }
                    else if (xData.ClassId < yData.ClassId)
                    {
                        return -1;
                    }
                }
                break;
            // GetBreakLimitLevel may be called up to four times per comparison, both on this key
            // and on its reversed form.
            case ContentDetailSortType.BreakLimit:
                {
                    if (xData.GetBreakLimitLevel() > yData.GetBreakLimitLevel())
                    {
                        return -1;
                    }
                    else if (xData.GetBreakLimitLevel() < yData.GetBreakLimitLevel())
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.BreakLimit_R:
                {
                    if (xData.GetBreakLimitLevel() > yData.GetBreakLimitLevel())
                    {
                        return 1;
                    }
                    else if (xData.GetBreakLimitLevel() < yData.GetBreakLimitLevel())
                    {
                        return -1;
                    }
                }
                break;
            // NPCs in hand come before storage NPCs, and any other pairing of class kinds ties.
            // State_R flips only these two results.
            case ContentDetailSortType.State:
                {
                    if(xData.ClassEnum == BaseClassEnum.NPC && yData.ClassEnum == BaseClassEnum.NPCSTORAGE)
                    {
                        return -1;
                    }
                    else if (xData.ClassEnum == BaseClassEnum.NPCSTORAGE && yData.ClassEnum == BaseClassEnum.NPC)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.State_R:
                {
                    if (xData.ClassEnum == BaseClassEnum.NPC && yData.ClassEnum == BaseClassEnum.NPCSTORAGE)
                    {
                        return 1;
                    }
                    else if (xData.ClassEnum == BaseClassEnum.NPCSTORAGE && yData.ClassEnum == BaseClassEnum.NPC)
                    {
                        return -1;
                    }
                } 
                break;
            // Both attributes are converted first, and the converted values sort in descending
            // order.
            case ContentDetailSortType.Attribute:
                {
                    var leftAttr = M2Util.ConvertClassAttribute(xData.Attribute);
                    var rightAttr = M2Util.ConvertClassAttribute(yData.Attribute);

                    if (leftAttr > rightAttr)
                    {
                        return -1;
                    }
                    else if (leftAttr < rightAttr)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.SummonEnable:
                {
                    // Both sides must be soul stones. Otherwise the pair counts as equal and the
                    // next key decides, which also keeps the "as" casts below from giving null.
                    if (xData.ClassEnum != BaseClassEnum.NPCSOULSTONE || yData.ClassEnum != BaseClassEnum.NPCSOULSTONE)
                    {
                        return 0;
                    }

                    NpcSoulStoneData xSoulStone = xData as NpcSoulStoneData;
                    NpcSoulStoneData ySoulStone = yData as NpcSoulStoneData;
                    // Example: if only the left stone is summoned, this returns -1 and that stone
                    // comes first.
                    bool isLeftRecentAdd = Player.Instance.IsNpcSoulStoneSummon((int)xSoulStone.ItemTableData.ID);
                    bool isRightRecentAdd = Player.Instance.IsNpcSoulStoneSummon((int)ySoulStone.ItemTableData.ID);
                    if (isLeftRecentAdd == true && isRightRecentAdd == false)
                    {
                        return -1;
                    }
                    else if (isLeftRecentAdd == false && isRightRecentAdd == true)
                    {
                        return 1;
                    }
                }
                break;
            // Higher combat power comes first, and CombatPower_R puts it last.
            case ContentDetailSortType.CombatPower:
                {
                    if(xData.CombatPower > yData.CombatPower)
                    {
                        return -1;
                    }
                    else if (xData.CombatPower < yData.CombatPower)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.CombatPower_R:
                {
                    if (xData.CombatPower > yData.CombatPower)
                    {
                        return 1;
                    }
                    else if (xData.CombatPower < yData.CombatPower)
                    {
                        return -1;
                    }
                }
                break;
            // More skill levels come first, and the _R form below reverses this. Each call may
            // compute the counts twice.
            case ContentDetailSortType.NPCSkillCount:
                {
                    if (xData.GetAllSkillLevelCount() < yData.GetAllSkillLevelCount())
                    {
                        return 1;
                    }
                    else if (xData.GetAllSkillLevelCount() > yData.GetAllSkillLevelCount())
                    {
                        return -1;
                    }
                }
                break;
            case ContentDetailSortType.NPCSkillCount_R:
                {
                    if (xData.GetAllSkillLevelCount() < yData.GetAllSkillLevelCount())
                    {
                        return -1;
                    }
                    else if (xData.GetAllSkillLevelCount() > yData.GetAllSkillLevelCount())
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Dimmed:
                {
                    if(xDimmed == false && yDimmed == true)
                    {
                        return -1;
                    }
                    else if (xDimmed == true && yDimmed == false)
                    {
                        return 1;
                    }

                }
                break;
            // The inverse of Dimmed: dimmed entries come first.
            case ContentDetailSortType.Dimmed_R:
                {
                    if (xDimmed == true && yDimmed == false)
                    {
                        return -1;
                    }
                    else if (xDimmed == false && yDimmed == true)
                    {
                        return 1;
                    }

                }
                break;
            // A larger db id comes first, and Dbid_R sorts smaller ids first.
            case ContentDetailSortType.Dbid:
                {
                    if (xData.DbId > yData.DbId)
                    {
                        return -1;
                    }
                    else if (xData.DbId < yData.DbId)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.Dbid_R:
                {
                    if (xData.DbId < yData.DbId)
                    {
                        return -1;
                    }
                    else if (xData.DbId > yData.DbId)
                    {
                        return 1;
                    }
                }
                break;
            // Storage-only NPCs come first. This key has no reversed form.
            case ContentDetailSortType.StorageOnly_First:
                {
                    if(xData.StorageOnly == true && yData.StorageOnly == false)
                    {
                        return -1;
                    }
                    else if (xData.StorageOnly == false && yData.StorageOnly == true)
                    {
                        return 1;
                    }
                }
                break;
            case ContentDetailSortType.AlbumIndex:
                {
                    // Both sides must be illustrated NPCs. A mixed or other pair counts as equal
                    // here, so album order applies only within illustrated entries.
                    if (xData.ClassEnum != BaseClassEnum.NPCILLUSTRATE ||
                        yData.ClassEnum != BaseClassEnum.NPCILLUSTRATE)
                    {
                        return 0;
                    }

                    // Each comparison reads both class rows and sorts by ascending album index.
                    NPC_Class_Data leftData = M2TableDB.NPC_Class.GetDataByID(xData.ClassId);
                    NPC_Class_Data rightData = M2TableDB.NPC_Class.GetDataByID(yData.ClassId);

                    if (leftData.ALBUM_INDEX > rightData.ALBUM_INDEX)
                    {
                        return 1;
                    }
                    else if (leftData.ALBUM_INDEX < rightData.ALBUM_INDEX)
                    {
                        return -1;
                    }
                }
                break;
        }

        return 0;
    }

    /// <summary>
    /// Handles the pinned-value sort. For NPC_CLASS_ID, an NPC whose class id equals
    /// customSortValue sorts ahead of the others. Example: with value 500, classes 500 and 300 give
    /// -1. Any other custom type, or neither side matching, gives 0.
    /// </summary>
    private int GetNpcComparison(NpcClassBaseData xData, NpcClassBaseData yData, CUSTOM_SORT_TYPE customSortOrder, long customSortValue)
    {
        switch (customSortOrder)
        {
            case CUSTOM_SORT_TYPE.NPC_CLASS_ID:
                {
                    // The same class on both sides is a tie, even if one matches the pinned value.
                    // Otherwise the item whose ClassId equals customSortValue goes first.
                    if (xData.ClassId == yData.ClassId)
                    {
                        return 0;
                    }
                    else if(xData.ClassId == customSortValue)
                    {
                        return -1;
                    }
                    else if (yData.ClassId == customSortValue)
                    {
                        return 1;
                    }
                    
                }
                break;
        }

        return 0;
    }

    /// <summary>
    /// Builds the party-setting comparison over NPC db ids. selectIndex and the slot are captured,
    /// so IsPushEnableId is asked again on every comparison. A null slot goes straight to the
    /// content-type order.
    /// </summary>
    public Comparison<long> GetNpcComparisonByPartySetting(int selectIndex, UIPartySettingCharListSlot partySettingSlot, CONTENT_SORT_TYPE sortType, params ContentDetailSortType[] sortOrder)
    {
        return (x, y) =>
        {
            // 파티 구성에서는 부대 배정되지 않은 거 먼저
            if (partySettingSlot != null)
            {
                // In party setting, ids that can still be pushed into the selected group sort
                // before the rest. The regular NPC order decides within each group.
                bool isLeftCheck = partySettingSlot.IsPushEnableId(x, selectIndex);
                bool isRightCheck = partySettingSlot.IsPushEnableId(y, selectIndex);
                // Example: if x can still be pushed and y cannot, x sorts first whatever the
                // detail keys say.
                if (isLeftCheck == true && isRightCheck == false)
                {
                    return -1;
                }
                else if (isLeftCheck == false && isRightCheck == true)
                {
                    return 1;
                }
               
            }

            // Follows the same content-type path as the other long-id comparisons, including zero
            // ids sinking to the end.
            return GetNpcComparison(x, y, sortType, sortOrder);
        };
    }
    /// <summary>
    /// The int ids widen to long on the call, and the NPC_SOULSTONE branch narrows them back to
    /// int, so no value is lost on this path.
    /// </summary>
    public Comparison<int> GetNpcComparisonByNpcSoulStone(CONTENT_SORT_TYPE sortType, params ContentDetailSortType[] sortOrder)
    {
        return (x, y) =>
        {
            return GetNpcComparison(x, y, sortType, sortOrder);
        };
    }
    /// <summary>
    /// The custom pin applies first, then the detail keys. The class enum chooses where both ids
    /// are looked up.
    /// </summary>
    public Comparison<long> GetNpcComparisonByLongCharacterNpcSlot(BaseClassEnum classEnum, GSortHelper.SortCustomData data)
    {
        // Both records are looked up through classEnum on each comparison, and the same source is
        // used for x and y.
        return (x ,y) =>
        {
            var xData = GetNpcClassData(classEnum, x);
            var yData = GetNpcClassData(classEnum, y);

            return GetNpcCustomComparison(xData, yData, data);
        };
    }
    /// <summary>
    /// The final return gives the pin's result when the pin decided. Otherwise it is 0 from the
    /// loop, which includes the case of an empty detail list.
    /// </summary>
    private int GetNpcCustomComparison(NpcClassBaseData xData, NpcClassBaseData yData, GSortHelper.SortCustomData data, bool xDimmed = false, bool yDimmed = false)
    {
        // The custom pin comes before every detail key. Detail keys are tried only when the pin
        // does not decide, and the first nonzero result wins.
        int result = GetNpcComparison(xData, yData, data.CustomSortType, data.CustomSortValue);
        if (result == 0)
        {
            for (int i = 0; i < data.detailSortTypeList.Length; ++i)
            {
                // GetNpcComparisonByLongCharacterNpcSlot and GetNpcComparisonByKeyDevelopSlotPair
                // pass no dimmed flags, so the Dimmed keys tie on those paths.
                result = GetNpcComparison(xData, yData, data.detailSortTypeList[i], xDimmed, yDimmed);
                if (result != 0)
                {
                    return result;
                }
            }
        }

        return result;
    }
    /// <summary>
    /// Orders NPC db ids by the content type and the keys, through the shared long comparer.
    /// </summary>
    public Comparison<long> GetNpcComparisonByLong(CONTENT_SORT_TYPE sortType, params ContentDetailSortType[] sortOrder)
    {
        return (x, y) =>
        {
            return GetNpcComparison(x, y, sortType, sortOrder);
        };
    }
    /// <summary>
    /// Example: ids 0 and 42 give 1, so 42 comes first. With ids 7 and 9, the keys decide.
    /// </summary>
    private int GetNpcComparison(long x, long y, CONTENT_SORT_TYPE sortType, ContentDetailSortType[] sortOrder)
    {

        // A zero id always sorts after any nonzero id, and two zeros are equal. This keeps empty
        // slots at the end whatever the sort order.
        if (x != 0 && y == 0)
        {
            return -1;
        }
        else if (x == 0 && y != 0)
        {
            return 1;
        }
        else if (x == 0 && y == 0)
        {
            return 0;
        }

        for (int i = 0; i < sortOrder.Length; i++)
        {
            // The result is reset for each key, so an unhandled content type adds nothing.
            int result = 0;
            // Only these content types, NPC_STORAGE and NPC_SOULSTONE pick a data source. For any
            // other type the result stays 0 for every key, so the list is left in no defined
            // order.
            if (sortType == CONTENT_SORT_TYPE.NPC ||
                sortType == CONTENT_SORT_TYPE.NPC_PARTY_SETTING ||
                sortType == CONTENT_SORT_TYPE.NPC_DEFENSE_DECK ||
                sortType == CONTENT_SORT_TYPE.NPC_GUILD_SHARE)
            {
                // Both records are fetched again for each key tried. No dimmed flags are passed,
                // so Dimmed and Dimmed_R tie on this path.
                result = GetNpcComparison(GetNpcClassData(x), GetNpcClassData(y), sortOrder[i]);
            }
            else if (sortType == CONTENT_SORT_TYPE.NPC_STORAGE)
            {
                // Storage NPCs come from their own lookup, keyed by the same db id.
                result = GetNpcComparison(GetNpcStorageData(x), GetNpcStorageData(y), sortOrder[i]);
            }
            else if (sortType == CONTENT_SORT_TYPE.NPC_SOULSTONE)
            {
                // Soul stone keys are cast to int here, so only the low 32 bits of the id reach
                // the lookup.
                result = GetNpcComparison(GetNpcSoulStoneData((int)x), GetNpcSoulStoneData((int)y), sortOrder[i]);
            }

            if (result != 0)
            {
                return result;
            }
        }

        // Every key tied, or no keys were given.
        return 0;
    }


    /// <summary>
    /// Each pair's Key selects the data source, and its Value is the id within it.
    /// </summary>
    public Comparison<KeyValuePair<BaseClassEnum, long>> GetNpcComparisonByKeyPair(params ContentDetailSortType[] sortOrder)
    {
        // Builds a comparison over pairs of data source and id. Each call checks the MyTown lock,
        // resolves both records from their own sources, computes the dimmed flags and applies the
        // keys in order.
        return (x, y) =>
        {
            // The lock check runs for every pair. If MyTown is locked, every comparison returns 0,
            // so the sort gives no order and the lock dialog call may run many times in one sort.
            var tempResultTown = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(ContentsLock.MyTown, false);
            // Any state other than UNLOCK, not only a locked one, makes the pair tie.
            if (tempResultTown != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            {
                return 0;
            }

            NpcClassBaseData xData = GetNpcClassData(x.Key, x.Value);
            NpcClassBaseData yData = GetNpcClassData(y.Key, y.Value);

            // The dimmed flags take IsUsableNpc as it returns, so the Dimmed orders push usable
            // NPCs down, not up.
            bool xDimmed = Player.Instance.IsUsableNpc(xData);
            bool yDimmed = Player.Instance.IsUsableNpc(yData);
            

            //정렬 순서 부터 체크 합니다.
            for (int i = 0; i < sortOrder.Length; i++)
            {
                //차이점이 있다면 여기서 쉽니다.
                int result = GetNpcComparison(xData, yData, sortOrder[i], xDimmed, yDimmed);

                // The first nonzero key decides.
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        };
    }

    /// <summary>
    /// Works like the key-pair comparison, but the slot type in each Value selects the lookup and
    /// there is no lock check. The dimmed flags stay false, so the Dimmed keys tie.
    /// </summary>
    public Comparison<KeyValuePair<M2Int64, UISlot.UISlotType>> GetNpcComparisonByKeySlotPair(params ContentDetailSortType[] sortOrder)
    {
        return (x, y) =>
        {
            NpcClassBaseData xData = GetNpcClassData(x.Key, x.Value);
            NpcClassBaseData yData = GetNpcClassData(y.Key, y.Value);

            //정렬 순서 부터 체크 합니다.
            for (int i = 0; i < sortOrder.Length; i++)
            {
                //차이점이 있다면 여기서 쉽니다.
                int result = GetNpcComparison(xData, yData, sortOrder[i]);

                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        };
    }
    /// <summary>
    /// Resolves both records by slot type, then applies the pinned custom order and its detail keys
    /// with the dimmed flags left false.
    /// </summary>
    public Comparison<KeyValuePair<M2Int64, UISlot.UISlotType>> GetNpcComparisonByKeyDevelopSlotPair(GSortHelper.SortCustomData data)
    {
        return (x, y) =>
        {
            NpcClassBaseData xData = GetNpcClassData(x.Key, x.Value);
            NpcClassBaseData yData = GetNpcClassData(y.Key, y.Value);

            //정렬 순서 부터 체크 합니다.
            return GetNpcCustomComparison(xData, yData, data);
        };
    }
    #endregion
}
