/*
 * Holds an equipment reward and an NPC reward as IRewardData, each storing only a database id and
 * an amount. Table ids and item table rows are resolved from the player's data on every call, so
 * results follow the player's current records. Equipment is looked up in the player's equipment;
 * an NPC is looked up in either storage or class data, depending on a flag fixed at construction.
 */
using UnityEngine;
using M2Client;
using M2;

public class RewardEquipItemData : IRewardData
{
    private M2Int64 mEquipItemDbId;
    private int mAmount;

    public RewardEquipItemData(long itemDbId, int amount = 1)
    {
        mEquipItemDbId = itemDbId;
        mAmount = amount;
    }

    public PageRewardListItemType GetRewardType()
    {
        return PageRewardListItemType.EQUIPMENT;
    }

	public long GetRewardDbId()
	{
        return (long)mEquipItemDbId;
    }

	public int GetRewardTableId()
    {
        EquipItem item = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemDbId);

		return (int) item.ItemTableId;
    }

    public int GetRewardAmount()
    {
        return mAmount;
    }

    public Item_Data GetItemTableData()
    {
        EquipItem item = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemDbId);
        return M2TableDB.Item.GetDataByID((int)item.ItemTableId);
    }
}

public class RewardNpcItemData : IRewardData
{
    /// <summary>
    /// Chooses which player collection GetNpcClassData reads; the constructor defaults it to true.
    /// </summary>
    private bool mIsStorageNpc;
    private M2Int64 mNpcDbId;
    private int mAmount;

    public RewardNpcItemData(long npcDbId, int amount, bool isStorageNpc = true)
    {
        mIsStorageNpc = isStorageNpc;
        mNpcDbId = npcDbId;
        mAmount = amount;
    }

    public PageRewardListItemType GetRewardType()
    {
        return PageRewardListItemType.NPC;
    }

	public long GetRewardDbId()
	{
        return (long) mNpcDbId;
    }

	public int GetRewardTableId()
    {
        NpcClassBaseData npc = GetNpcClassData();

		return npc.ClassId;
    }

    public int GetRewardAmount()
    {
        return mAmount;
    }

    public Item_Data GetItemTableData()
    {
        NpcClassBaseData npc = GetNpcClassData();

        // Maps the NPC's class table row to an item row by its CLASS name, so the item table needs
        // an entry with that name.
        NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByID(npc.ClassId);

        return M2TableDB.Item.GetDataByNAME(data.CLASS);
    }

    public NpcClassBaseData GetNpcClassData()
    {
        NpcClassBaseData npc = null;

        if (mIsStorageNpc)
        {
            npc = Player.Instance.GetNpcStorageData(mNpcDbId);
        }
        else
        {
            npc = Player.Instance.GetNpcClassData(mNpcDbId);
        }

        return npc;
    }

    public bool IsStorageNpc()
    {
        return mIsStorageNpc;
    }
}
