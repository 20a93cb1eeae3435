/*
 * Parameter objects describing what an operation event applies to. Each subclass passes a fixed
 * ParamType to the base, so Type tells which subclass an instance is: shop sale, character class,
 * event key item, building category, stage content or item category. ContentInfo and its
 * subclasses describe a content by stage type and player faction. They look up spot, stage or land
 * event table rows on request. The base returns null for any lookup a subclass does not override.
 */
using SytaVia;

public class OperationEventParam
{
    public enum ParamType
    {
        COMMON,
        SHOP,
        CHARACTER,
        EVENTKEY,
        BUILDING,
        /// <summary>
        /// (형태가 어떤건지는 몰. 콘텐츠의 포인터여야 함.)
        /// </summary>
        CONTENT,
        INCREASE,
    }

    /// <summary>
    /// Type is fixed at construction and has no setter outside the class.
    /// </summary>
    public OperationEventParam (ParamType type)
    {
        Type = type;
    }

    public ParamType Type { get; private set; }
}
public class ShopOperationEventParam  : OperationEventParam
{
    public ShopOperationEventParam (SaleDataBase saleData)
        : base (ParamType.SHOP)
    {
        SaleData = saleData;
    }

    public SaleDataBase SaleData { get; private set; }
}
public class CharacterOperationEventParam  : OperationEventParam
{
    public CharacterOperationEventParam (BaseClassEnum classEnum)
        : base (ParamType.CHARACTER)
    {
        ClassEnum = classEnum;
    }

    public BaseClassEnum ClassEnum { get; private set; }
}
public class EventKeyOperationEventParam  : OperationEventParam
{
    public EventKeyOperationEventParam (int itemTableId)
        : base (ParamType.EVENTKEY)
    {
        ItemTableId   = itemTableId;
    }

    /// <summary>
    /// ItemTable.ID
    /// </summary>
    public int ItemTableId { get; private set; }
}
public class BuildingOperationEventParam  : OperationEventParam
{
    public BuildingOperationEventParam (BuildingCategory category)
        : base (ParamType.BUILDING)
    {
        Category = category;
    }

    public BuildingCategory Category { get; private set; }
}
/// <summary>
/// 클라측은 서버의 SpawnEventPolicy와 같지 않아도 편리한대로 해주면 된다.
/// 현재는 서버와 대략 비슷하지만.
/// </summary>
public class ContentOperationEventParam  : OperationEventParam
{
    public ContentOperationEventParam (ContentInfo info)
        : base (ParamType.CONTENT)
    {
        Info       = info;
    }
    public ContentInfo Info { get; private set; }
}
public class IncreaseOperationEventParam : OperationEventParam
{
    public IncreaseOperationEventParam (ItemCategory category)
        : base (ParamType.INCREASE)
    {
        Category = category;
    }
    /// <summary>
    /// Looks up the item row by name and keeps only its category; the name itself is not stored.
    /// </summary>
    public IncreaseOperationEventParam (string itemName)
        : base (ParamType.INCREASE)
    {
        Item_Data data = M2TableDB.Item.GetDataByNAME (itemName);
        Category       = M2Util.GetItemCategory (data.CATEGORY);
    }

    public ItemCategory Category { get; private set; }
}
/// <summary>
/// None of the members are abstract; every lookup defaults to null, so callers must handle null for
/// lookups the concrete type does not override.
/// </summary>
public abstract class ContentInfo
{
    public ContentInfo (StageType stageType, Faction faction)
    {
        StageType       = stageType;
        Faction         = faction;
    }

    public StageType StageType { get; private set; }
    /// <summary>
    /// player 기준
    /// </summary>
    public Faction Faction { get; private set; }

    public virtual Spot_Data GetSpotTableData ()
    {
        return null;
    }
    /// <summary>
    /// 스팟, 스테이지, 랜드이벤트
    /// </summary>
    public virtual Stage_Data GetStageTableData ()
    {
        return null;
    }
    public virtual Land_Event_Data GetLandEventTableData ()
    {
        return null;
    }
}
public class SpotContentInfo  : ContentInfo
{
    int mSpotTableId;

    public SpotContentInfo (StageType stageType, Faction faction, int spotTableId)
        : base (stageType, faction)
    {
        mSpotTableId = spotTableId;
    }

    public override Spot_Data GetSpotTableData ()
    {
        Spot_Data data;
        // Only a spot that TryGetOpenSpotData accepts is returned; otherwise the result is null.
        if (GStageHelper.TryGetOpenSpotData (mSpotTableId, out data))
        {
            return data;
        }
        return null;
    }
}
public class StageContentInfo  : ContentInfo
{
    protected int mStageTableId;

    public StageContentInfo (StageType stageType, Faction faction, int stageTableId)
        : base (stageType, faction)
    {
        mStageTableId = stageTableId;
    }

    /// <summary>
    /// Derives the spot from the stage ID, so a stage content answers both the spot and the stage
    /// lookups.
    /// </summary>
    public override Spot_Data GetSpotTableData ()
    {
        return GStageHelper.GetSpotTableData (mStageTableId);
    }

    public override Stage_Data GetStageTableData ()
    {
        return M2TableDB.Stage.GetDataByID (mStageTableId);
    }
}
public class LandEventContentInfo : StageContentInfo
{
    int mLandLevel;
    SpawnEventType mEventType;

    public LandEventContentInfo (
        Faction faction,
        int stageTableId,
        int landLevel,
        SpawnEventType eventType)
        : base (StageType.LANDEVENT, faction, stageTableId)
    {
        mLandLevel  = landLevel;
        mEventType = eventType;
    }

    public override Land_Event_Data GetLandEventTableData ()
    {
        // Looked up by land level and the event type's enum member name as a string.
        return M2TableDB.Land_Event.GetDataByLEVELTYPEPair (mLandLevel, mEventType.ToString ());
    }
}
/// <summary>
/// Carries only the stage type and faction, so all three table lookups return null.
/// </summary>
public class TownBattleContentInfo  : ContentInfo
{
    public TownBattleContentInfo (Faction faction)
        : base (StageType.TOWN_BATTLE, faction)
    {
    }
}
