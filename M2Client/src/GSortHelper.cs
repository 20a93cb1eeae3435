/*
 * Maps each sort context (CONTENT_SORT_TYPE) to the sort options it offers, and maps each option
 * to an ordered array of ContentDetailSortType keys. The first GetSortData call fills the static
 * mContentSort table through Initialize. For every registered content type, Initialize builds a
 * SortData whose constructor asks GetInitContentDetailSortTypeList for one array per option.
 * Callers read an array in one of three ways: from SortData.GetDetailSortTypeList, from
 * GetContentDetailSortTypeList using the starting option that GetInitSortType picks, or wrapped
 * with a custom sort value in SortCustomData. GetSortName turns an option into its UI label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Share;

/// <summary>
/// All state lives in the one static dictionary, so every caller shares the same SortData
/// instances. Nothing here removes or replaces entries once Initialize has run, so after the first
/// lookup the table is only read.
/// </summary>
public static class GSortHelper
{
    /// <summary>
    /// Keyed by content type, with CONTENT_SORT_TYPEComparer as the equality comparer. It stays
    /// empty until the first GetSortData call, and that emptiness is the only flag the lazy set-up
    /// checks.
    /// </summary>
    static Dictionary<CONTENT_SORT_TYPE, SortData> mContentSort = new Dictionary<CONTENT_SORT_TYPE, SortData>(new CONTENT_SORT_TYPEComparer());
    /// <summary>
    /// Bundles the key array for one content type and option with a separate CustomSortType and
    /// CustomSortValue, so a caller can carry both together. Instances come only from
    /// CreateSortCustomData, because the constructor is private.
    /// </summary>
    public class SortCustomData
    {
        /// <summary>
        /// Holds the array taken from the shared SortData table for the chosen option, or null when
        /// that option is not registered for the content type.
        /// </summary>
        public ContentDetailSortType[] detailSortTypeList;
        /// <summary>
        /// Copied as given from the factory arguments; no range or sign is enforced on it here.
        /// </summary>
        public long CustomSortValue;
        public CUSTOM_SORT_TYPE CustomSortType;

        /// <summary>
        /// The array arrives through params, but callers here pass an existing array, so a null
        /// array leaves detailSortTypeList null rather than being wrapped in a one-element array.
        /// </summary>
        private SortCustomData(CUSTOM_SORT_TYPE customSortType, long customeSortValue, params ContentDetailSortType[] list)
        {
            detailSortTypeList = list;
            CustomSortType = customSortType;
            CustomSortValue = customeSortValue;
        }
        /// <summary>
        /// Resolves the key array in two steps. GetSortData(contentType) runs the lazy set-up on
        /// first use, then GetDetailSortTypeList(sortType) reads that entry. For example,
        /// (ITEM_INVENTORY, ITEM_SET) yields EquipState, Check_ItemSlotType, SetEffect, Grade,
        /// TableId, Rarity, BreakLimit, Level, Dbid. A content type absent from Initialize makes
        /// the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static SortCustomData CreateSortCustomData(CONTENT_SORT_TYPE contentType, SORT_TYPE sortType, CUSTOM_SORT_TYPE customSortType, long customeSortValue)
        {
            SortData sortData = GSortHelper.GetSortData(contentType);
            // GetDetailSortTypeList returns null rather than throwing when sortType is not
            // registered for this content type, so the object can still be built, just with no
            // array.
            ContentDetailSortType[] list = sortData.GetDetailSortTypeList(sortType);
            return new SortCustomData(customSortType, customeSortValue, list);
        }
    }

    /// <summary>
    /// Holds one content type's registered options in the order they were passed to SetSortData,
    /// each paired with its prebuilt key array, so lookups read stored arrays instead of rebuilding
    /// them.
    /// </summary>
    public class SortData
    {
        public CONTENT_SORT_TYPE ContentSortType;
        /// <summary>
        /// Ordered pairs of option and key array, searched linearly by GetDetailSortTypeList.
        /// Initialize passes at most eight options per content type, so the scan stays short.
        /// </summary>
        public List<SORT_TYPE, ContentDetailSortType[]> SortTypeList = new List<SORT_TYPE, ContentDetailSortType[]>();

        /// <summary>
        /// Builds every array up front, one per option, by calling the outer
        /// GetInitContentDetailSortTypeList with the same content type. An option the builder has
        /// no case for still gets an entry, and that entry holds an empty array.
        /// </summary>
        public SortData(CONTENT_SORT_TYPE contentSortType, params SORT_TYPE[] sortTypeList)
        {
            ContentSortType = contentSortType;

            for (int i = 0; i < sortTypeList.Length; ++i)
            {
                // The option itself is the key of the pair, and its array is computed once here,
                // at table build time.
                SortTypeList.Add(sortTypeList[i], GetInitContentDetailSortTypeList(contentSortType, sortTypeList[i]));
            }
        }

        /// <summary>
        /// Returns the array of the first pair whose key equals sortType, so if an option were
        /// passed twice, only its first array would be found. Returns null when the option was
        /// never registered, for example CHAR_COMBAT_POWER_UP on NPC_STORAGE.
        /// </summary>
        public ContentDetailSortType[] GetDetailSortTypeList(SORT_TYPE sortType)
        {
            for (int i = 0; i < SortTypeList.Count; ++i)
            {
                KeyValuePair<SORT_TYPE, ContentDetailSortType[]> data = SortTypeList[i];
                if (data.Key == sortType)
                {
                    return SortTypeList[i].Value;
                }
            }

            return null;
        }


    }
    /// <summary>
    /// Single entry point to the table: it fills the table on first use and then indexes it
    /// directly. The result is never null for a registered key. An unregistered key, such as
    /// NPC_ILLUSTRATE, raises KeyNotFoundException instead of returning null.
    /// </summary>
    public static SortData GetSortData(CONTENT_SORT_TYPE type)
    {
        // Initialize adds entries with Dictionary.Add, which throws on a duplicate key, so it must
        // run only while the table is empty; this check enforces that.
        if (mContentSort.Count <= 0)
        {
            Initialize();
        }

        return mContentSort[type];
    }

    /// <summary>
    /// Registers thirteen content types, each with the options it offers. The order of options
    /// within a call sets their order in SortData.SortTypeList. DEFAULT and ITEM_EQUIP_ENABLE are
    /// passed for no content type, so asking any SortData for either returns null.
    /// </summary>
    static void Initialize()
    {
        // NPC_INVENTORY, NPC_PARTY_SETTING, NPC_DEFENSE_DECK and NPC_GUILD_SHARE pass the same
        // eight options and fall into one builder branch, so their arrays match entry for entry.
        SetSortData(CONTENT_SORT_TYPE.NPC_INVENTORY, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_COMBAT_POWER_UP , SORT_TYPE.CHAR_COMBAT_POWER_DOWN, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_PARTY_SETTING, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_COMBAT_POWER_UP, SORT_TYPE.CHAR_COMBAT_POWER_DOWN, SORT_TYPE.CHAR_GET_TIME);

        // NPC_STORAGE offers no level or combat power options, and its builder branch has no cases
        // for them either. It adds CHAR_GET_TIME, which NPC_SOULSTONE below leaves out.
        SetSortData(CONTENT_SORT_TYPE.NPC_STORAGE, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_SOULSTONE, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE);

        // NPC_SELL, like NPC_DEVELOP below, offers six options without combat power, which matches
        // its builder branch: that branch has no combat power cases.
        SetSortData(CONTENT_SORT_TYPE.NPC_SELL, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_SOUL_STONE_SUMMON, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE);

        SetSortData(CONTENT_SORT_TYPE.NPC_DEVELOP, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_DEVELOP_FEED, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_COMBAT_POWER_UP, SORT_TYPE.CHAR_COMBAT_POWER_DOWN, SORT_TYPE.CHAR_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.NPC_GUILD_SHARE, SORT_TYPE.CHAR_GRADE_UP, SORT_TYPE.CHAR_GRADE_DOWN, SORT_TYPE.CHAR_LEVEL_UP, SORT_TYPE.CHAR_LEVEL_DOWN,
                                                    SORT_TYPE.CHAR_ATTRIBUTE, SORT_TYPE.CHAR_COMBAT_POWER_UP, SORT_TYPE.CHAR_COMBAT_POWER_DOWN, SORT_TYPE.CHAR_GET_TIME);

        // The three item content types use only ITEM_* options, and each passes the same seven
        // options in the same order.
        SetSortData(CONTENT_SORT_TYPE.ITEM_INVENTORY, SORT_TYPE.ITEM_GRADE_UP, SORT_TYPE.ITEM_GRADE_DOWN, 
                                                     SORT_TYPE.ITEM_SET, 
                                                     SORT_TYPE.ITEM_TABLE_ID, SORT_TYPE.ITEM_RARITY_UP, SORT_TYPE.ITEM_RARITY_DOWN, SORT_TYPE.ITEM_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.ITEM_DEVELOP, SORT_TYPE.ITEM_GRADE_UP, SORT_TYPE.ITEM_GRADE_DOWN, 
                                                     SORT_TYPE.ITEM_SET, 
                                                     SORT_TYPE.ITEM_TABLE_ID, SORT_TYPE.ITEM_RARITY_UP, SORT_TYPE.ITEM_RARITY_DOWN, SORT_TYPE.ITEM_GET_TIME);

        SetSortData(CONTENT_SORT_TYPE.ITEM_DEVELOP_FEED, SORT_TYPE.ITEM_GRADE_UP, SORT_TYPE.ITEM_GRADE_DOWN, 
                                                     SORT_TYPE.ITEM_SET, 
                                                     SORT_TYPE.ITEM_TABLE_ID, SORT_TYPE.ITEM_RARITY_UP, SORT_TYPE.ITEM_RARITY_DOWN, SORT_TYPE.ITEM_GET_TIME);
    }


    /// <summary>
    /// Wraps construction and registration. Because it uses Add, each content type can be
    /// registered only once; a second call with the same type throws ArgumentException.
    /// </summary>
    static void SetSortData(CONTENT_SORT_TYPE contentSortType, params SORT_TYPE[] sortType)
    {
        SortData data = new SortData(contentSortType, sortType);
        mContentSort.Add(contentSortType, data);
    }

    /// <summary>
    /// Returns the array for a content type's starting option: GetInitSortType picks the option and
    /// GetSortData finds the entry. Example: NPC_SELL starts on CHAR_GRADE_DOWN, which NPC_SELL
    /// registers, giving Dimmed_R, State_R, Grade_R, Level, Attribute, BreakLimit, TableId, Dbid.
    /// </summary>
    public static ContentDetailSortType[] GetContentDetailSortTypeList(CONTENT_SORT_TYPE contentType)
    {
        // The method takes no option argument, so it always reports the array of the content
        // type's starting option.
        SORT_TYPE sortType = GetInitSortType(contentType);
        SortData sortData = GetSortData(contentType);
        if (sortData != null)
        {
            ContentDetailSortType[] list = sortData.GetDetailSortTypeList(sortType);
            // Length is never negative, so any non-null array, including an empty one, is returned
            // unchanged.
            if (list.Length >= 0)
                return list;
        }

        return null;
    }    


    /// <summary>
    /// Builds the key array for one content type and option by appending entries to a local List
    /// and copying it out with ToArray, so each call produces a fresh array. Content types that
    /// share a case label get arrays with identical contents. Any pair without a matching case
    /// returns an empty array, never null, whether it is the content type or the option that falls
    /// outside the switches.
    /// </summary>
    public static ContentDetailSortType[] GetInitContentDetailSortTypeList(CONTENT_SORT_TYPE contentType, SORT_TYPE sortType)
    {
        List<ContentDetailSortType> list = new List<ContentDetailSortType>();
        switch (contentType)
        {
            // Character lists with no leading state keys. The key named by the option comes first,
            // then the rest of Grade, Level and Attribute, with BreakLimit, TableId and Dbid
            // closing the list.
            case CONTENT_SORT_TYPE.NPC_INVENTORY:
            case CONTENT_SORT_TYPE.NPC_DEFENSE_DECK:
            case CONTENT_SORT_TYPE.NPC_PARTY_SETTING:
            case CONTENT_SORT_TYPE.NPC_GUILD_SHARE:
            {
                // Only DEFAULT and the eight character options have cases here; an item option
                // falls through and gives an empty array.
                switch (sortType)
                {
                    // In this branch DEFAULT shares GRADE_UP's keys, unlike the NPC_SELL and
                    // NPC_DEVELOP branches, where DEFAULT has its own list.
                    case SORT_TYPE.DEFAULT:
                    case SORT_TYPE.CHAR_GRADE_UP:
                    {
                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Attribute);

                        list.Add(ContentDetailSortType.BreakLimit);

                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Dbid);                        
                        
                    }
                    break;
                    // Differs from the case above only in Grade_R replacing Grade. The same
                    // single-key swap separates every UP and DOWN pair in this method, whether the
                    // key is grade, level, combat power or rarity.
                    case SORT_TYPE.CHAR_GRADE_DOWN:
                        {
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_UP:
                        {
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_DOWN:
                        {
                            list.Add(ContentDetailSortType.Level_R);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    case SORT_TYPE.CHAR_ATTRIBUTE:
                        {
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);
                            
                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;


                    // Combat power options exist only in this branch. CombatPower joins the usual
                    // six keys at the front, giving seven.
                    case SORT_TYPE.CHAR_COMBAT_POWER_UP:
                        {
                            list.Add(ContentDetailSortType.CombatPower);                            
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_COMBAT_POWER_DOWN:
                        {
                            list.Add(ContentDetailSortType.CombatPower_R);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);
                            
                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    // Dbid leads instead of closing the list, and TableId becomes last. The list
                    // has six keys because Dbid appears only once.
                    case SORT_TYPE.CHAR_GET_TIME:
                        {
                            list.Add(ContentDetailSortType.Dbid);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                        }
                        break;
                }
            }
            break;
            // Storage and soul stone lists put SummonEnable ahead of the option's key in every
            // case except CHAR_GET_TIME. They carry neither Level nor BreakLimit.
            case CONTENT_SORT_TYPE.NPC_STORAGE:
            case CONTENT_SORT_TYPE.NPC_SOULSTONE:
            {
                // Only DEFAULT, the two grade options, CHAR_ATTRIBUTE and CHAR_GET_TIME have
                // cases; a level or combat power option yields an empty array.
                switch (sortType)
                {
                    case SORT_TYPE.DEFAULT:
                    case SORT_TYPE.CHAR_GRADE_UP:
                    {
                        list.Add(ContentDetailSortType.SummonEnable);
                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.Attribute);

                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Dbid);                        
                        
                    }
                    break;
                    case SORT_TYPE.CHAR_GRADE_DOWN:
                        {
                            list.Add(ContentDetailSortType.SummonEnable);
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;


                    case SORT_TYPE.CHAR_ATTRIBUTE:
                        {
                            list.Add(ContentDetailSortType.SummonEnable);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Grade);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    // SummonEnable is left out here, so Dbid is the first key and the list has
                    // four entries.
                    case SORT_TYPE.CHAR_GET_TIME:
                        {
                            list.Add(ContentDetailSortType.Dbid);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.TableId);
                        }
                        break;
                }
            }
            break;
            // Every NPC_SELL and NPC_SOUL_STONE_SUMMON list begins with Dimmed_R and then State_R,
            // so those two keys always come before the key the option selects.
            case CONTENT_SORT_TYPE.NPC_SELL:
            case CONTENT_SORT_TYPE.NPC_SOUL_STONE_SUMMON:
            {
                switch (sortType)
                {
                    // DEFAULT here is its own list: Grade_R follows the two leading keys, and
                    // Attribute is not included.
                    case SORT_TYPE.DEFAULT:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Level);
                            
                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                        // The grade, level and attribute cases below all keep the full set of
                        // Grade, Level and Attribute, only reordering them.
                        case SORT_TYPE.CHAR_GRADE_UP:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Attribute);
                            
                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;
                    case SORT_TYPE.CHAR_GRADE_DOWN:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_UP:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_DOWN:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Level_R);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_ATTRIBUTE:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    // After the two leading keys Dbid comes first, and Attribute is not part of
                    // this list.
                    case SORT_TYPE.CHAR_GET_TIME:
                        {
                            list.Add(ContentDetailSortType.Dimmed_R);
                            list.Add(ContentDetailSortType.State_R);
                            list.Add(ContentDetailSortType.Dbid);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                        }
                        break;
                }
            }
            break;
            // Develop lists open with Dimmed, StorageOnly_First and State in that order, using the
            // plain forms rather than the _R forms of the NPC_SELL branch.
            case CONTENT_SORT_TYPE.NPC_DEVELOP:
            case CONTENT_SORT_TYPE.NPC_DEVELOP_FEED:
            {
                switch (sortType)
                {
                    // DEFAULT uses Grade_R and leaves out Attribute, so it matches neither grade
                    // option exactly.
                    case SORT_TYPE.DEFAULT:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_GRADE_UP:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;
                    case SORT_TYPE.CHAR_GRADE_DOWN:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Grade_R);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_UP:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_LEVEL_DOWN:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Level_R);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Attribute);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;
                    case SORT_TYPE.CHAR_ATTRIBUTE:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Attribute);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);

                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    case SORT_TYPE.CHAR_GET_TIME:
                        {
                            list.Add(ContentDetailSortType.Dimmed);
                            list.Add(ContentDetailSortType.StorageOnly_First);
                            list.Add(ContentDetailSortType.State);
                            list.Add(ContentDetailSortType.Dbid);
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.BreakLimit);

                            list.Add(ContentDetailSortType.TableId);
                        }
                        break;
                }
            }
            break;
            // Item inventory lists open with EquipState and Check_ItemSlotType in every case but
            // ITEM_GET_TIME. The option's key follows, then the rest of Grade, TableId, Rarity and
            // SetEffect, with BreakLimit, Level and Dbid closing the list.
            case CONTENT_SORT_TYPE.ITEM_INVENTORY:
            {
                switch (sortType)
                {
                    case SORT_TYPE.ITEM_GRADE_UP:
                    {
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.Grade);

                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Rarity);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);

                    }
                    break;
                    case SORT_TYPE.ITEM_GRADE_DOWN:
                    {
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.Grade_R);

                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Rarity);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;

                    case SORT_TYPE.ITEM_SET:
                        {
                            list.Add(ContentDetailSortType.EquipState);
                            list.Add(ContentDetailSortType.Check_ItemSlotType);
                            
                            list.Add(ContentDetailSortType.SetEffect);
                            list.Add(ContentDetailSortType.Grade);
                            
                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Rarity);
                            
                            list.Add(ContentDetailSortType.BreakLimit);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;

                        case SORT_TYPE.ITEM_TABLE_ID:
                        {
                            list.Add(ContentDetailSortType.EquipState);
                            list.Add(ContentDetailSortType.Check_ItemSlotType);
                            list.Add(ContentDetailSortType.TableId);
                            
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Rarity);
                            
                            list.Add(ContentDetailSortType.SetEffect);

                            list.Add(ContentDetailSortType.BreakLimit);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    case SORT_TYPE.ITEM_RARITY_UP:
                    {
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.Rarity);

                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;
                    case SORT_TYPE.ITEM_RARITY_DOWN:
                    {
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.Rarity_R);

                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;
                    // Dbid is placed even ahead of EquipState, unlike ITEM_GET_TIME in the develop
                    // branch, where Dbid follows the two leading keys.
                    case SORT_TYPE.ITEM_GET_TIME:
                    {
                        list.Add(ContentDetailSortType.Dbid);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                    }
                    break;
                    // ITEM_EQUIP_ENABLE and DEFAULT share the longest list in the method, ten
                    // keys, adding EquipEnable right after the two leading keys.
                    case SORT_TYPE.ITEM_EQUIP_ENABLE:
                    case SORT_TYPE.DEFAULT:
                    {
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Check_ItemSlotType);
                        list.Add(ContentDetailSortType.EquipEnable);
                        
                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);

                    }
                    break;

                        
                }
            }
            break;
            // Item develop lists open with DimmedEquipOwner then EquipState and never add
            // Check_ItemSlotType. There is no ITEM_EQUIP_ENABLE case, so that option gives an
            // empty array.
            case CONTENT_SORT_TYPE.ITEM_DEVELOP:
            case CONTENT_SORT_TYPE.ITEM_DEVELOP_FEED:
            {
                switch (sortType)
                {
                    // Here Rarity comes before TableId after Grade, the reverse of the
                    // ITEM_INVENTORY grade cases.
                    case SORT_TYPE.ITEM_GRADE_UP:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Grade);

                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);

                    }
                    break;
                    case SORT_TYPE.ITEM_GRADE_DOWN:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Grade_R);

                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;
                    case SORT_TYPE.ITEM_SET:
                        {
                            list.Add(ContentDetailSortType.DimmedEquipOwner);
                            list.Add(ContentDetailSortType.EquipState);

                            list.Add(ContentDetailSortType.SetEffect);
                            list.Add(ContentDetailSortType.Grade);
                            
                            list.Add(ContentDetailSortType.TableId);
                            list.Add(ContentDetailSortType.Rarity);
                            
                            list.Add(ContentDetailSortType.BreakLimit);
                            list.Add(ContentDetailSortType.Level);
                            list.Add(ContentDetailSortType.Dbid);

                        }
                        break;

                        // This list has six keys: after TableId, Grade and Rarity it ends with
                        // Dbid, without SetEffect, BreakLimit or Level.
                        case SORT_TYPE.ITEM_TABLE_ID:
                        {
                            list.Add(ContentDetailSortType.DimmedEquipOwner);
                            list.Add(ContentDetailSortType.EquipState);
                            list.Add(ContentDetailSortType.TableId);
                            
                            list.Add(ContentDetailSortType.Grade);
                            list.Add(ContentDetailSortType.Rarity);
                            
                            list.Add(ContentDetailSortType.Dbid);
                        }
                        break;

                    case SORT_TYPE.ITEM_RARITY_UP:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Rarity);

                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;
                    case SORT_TYPE.ITEM_RARITY_DOWN:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Rarity_R);

                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;
                    case SORT_TYPE.ITEM_GET_TIME:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);
                        list.Add(ContentDetailSortType.Dbid);
                        list.Add(ContentDetailSortType.Grade);
                        list.Add(ContentDetailSortType.TableId);

                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);

                    }
                    break;
                    // DEFAULT puts Grade_R after the two leading keys, so it matches
                    // ITEM_GRADE_DOWN except that TableId comes before Rarity.
                    case SORT_TYPE.DEFAULT:
                    {
                        list.Add(ContentDetailSortType.DimmedEquipOwner);
                        list.Add(ContentDetailSortType.EquipState);

                        list.Add(ContentDetailSortType.Grade_R);
                        list.Add(ContentDetailSortType.TableId);
                        list.Add(ContentDetailSortType.Rarity);
                        list.Add(ContentDetailSortType.SetEffect);

                        list.Add(ContentDetailSortType.BreakLimit);
                        list.Add(ContentDetailSortType.Level);
                        list.Add(ContentDetailSortType.Dbid);
                    }
                    break;

                        
                }
            }
            break;
            // NPC_ILLUSTRATE has only a DEFAULT case, giving AlbumIndex then TableId; any other
            // option yields an empty array. Initialize does not register this content type, so no
            // SortData is built for it.
            case CONTENT_SORT_TYPE.NPC_ILLUSTRATE:
            {
                switch (sortType)
                {
                    case SORT_TYPE.DEFAULT:
                    {
                        list.Add(ContentDetailSortType.AlbumIndex);
                        list.Add(ContentDetailSortType.TableId);
                    }
                    break;
                }
            }
            break;

        
        }
        // ToArray makes a new array on each call, so two SortData entries whose content types
        // share a branch hold separate arrays with equal contents.
        return list.ToArray();
    }

    /// <summary>
    /// Maps an option to its UI label by passing a string id to M2Util.OutputString with
    /// StringType.UI. The id names do not always mirror the enum names: the get-time options use
    /// SORT_TYPE_CHAR_GET and SORT_TYPE_ITEM_GET, and ITEM_EQUIP_ENABLE uses
    /// SORT_TYPE_EQUIP_ENABLE.
    /// </summary>
    public static string GetSortName(SORT_TYPE type)
    {
        // An option with no case below falls through and returns this empty string, not null.
        string name = string.Empty;

        switch (type)
        {
            case SORT_TYPE.DEFAULT:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_DEFAULT, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_GRADE_UP:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_GRADE_UP, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_GRADE_DOWN:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_GRADE_DOWN, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_LEVEL_UP:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_LEVEL_UP, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_LEVEL_DOWN:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_LEVEL_DOWN, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_ATTRIBUTE:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_ATTRIBUTE, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_COMBAT_POWER_UP:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_COMBAT_POWER_UP, StringType.UI, true);
                }
                break;
            case SORT_TYPE.CHAR_COMBAT_POWER_DOWN:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_COMBAT_POWER_DOWN, StringType.UI, true);
                }
                break;

            case SORT_TYPE.CHAR_GET_TIME:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_CHAR_GET, StringType.UI, true);
                }
                break;


            case SORT_TYPE.ITEM_GRADE_UP:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_GRADE_UP, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_GRADE_DOWN:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_GRADE_DOWN, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_SET:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_SET, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_TABLE_ID:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_TABLE_ID, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_RARITY_UP:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_RARITY_UP, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_RARITY_DOWN:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_RARITY_DOWN, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_GET_TIME:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_ITEM_GET, StringType.UI, true);
                }
                break;
            case SORT_TYPE.ITEM_EQUIP_ENABLE:
                {
                    name = M2Util.OutputString(M2StrID.SORT_TYPE_EQUIP_ENABLE, StringType.UI, true);
                }
                break;

        }

        return name;
    }

    /// <summary>
    /// Chooses the option a content type starts on. NPC_SELL, NPC_DEVELOP_FEED and
    /// ITEM_DEVELOP_FEED start on grade descending; every other listed type starts on grade
    /// ascending, in its character or item form. Each type that Initialize registers gets back an
    /// option it also registered, and GetContentDetailSortTypeList depends on that.
    /// </summary>
    public static SORT_TYPE GetInitSortType(CONTENT_SORT_TYPE contentSortType)
    {
        switch(contentSortType)
        {
            case CONTENT_SORT_TYPE.NPC_INVENTORY:
            case CONTENT_SORT_TYPE.NPC_PARTY_SETTING:
            case CONTENT_SORT_TYPE.NPC_STORAGE:
            case CONTENT_SORT_TYPE.NPC_SOULSTONE:
            case CONTENT_SORT_TYPE.NPC_DEVELOP:
            case CONTENT_SORT_TYPE.NPC_SOUL_STONE_SUMMON:
            case CONTENT_SORT_TYPE.NPC_DEFENSE_DECK:
            case CONTENT_SORT_TYPE.NPC_ILLUSTRATE:
            case CONTENT_SORT_TYPE.NPC_GUILD_SHARE:
                {
                    return SORT_TYPE.CHAR_GRADE_UP;
                }
            
            // NPC_DEVELOP_FEED starts descending while NPC_DEVELOP starts ascending, even though
            // both share one set of arrays in GetInitContentDetailSortTypeList.
            case CONTENT_SORT_TYPE.NPC_SELL:
            case CONTENT_SORT_TYPE.NPC_DEVELOP_FEED:
                {
                    return SORT_TYPE.CHAR_GRADE_DOWN;
                }


            case CONTENT_SORT_TYPE.ITEM_INVENTORY:
                {
                    return SORT_TYPE.ITEM_GRADE_UP;
                }
            case CONTENT_SORT_TYPE.ITEM_DEVELOP:
                {
                    return SORT_TYPE.ITEM_GRADE_UP;
                }
            case CONTENT_SORT_TYPE.ITEM_DEVELOP_FEED:
                {
                    return SORT_TYPE.ITEM_GRADE_DOWN;
                }
        }

        // A content type with no case here starts on CHAR_GRADE_UP, the same as the first group,
        // whatever its kind.
        return SORT_TYPE.CHAR_GRADE_UP;
    }
}
