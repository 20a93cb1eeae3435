/*
 * Read-only contract for one accumulate reward entry, giving its place, index, type, reward box
 * state, item and counts.
 */
using UnityEngine;

public interface IAccumulateData
{
    Vector3 Position { get; }
    int Index { get; }
    AccumulateType Type { get; }

    REWARD_BOX_STATE GetRewardState();
    Item_Data GetItemData();
    int GetStarCount();
    int GetAmount();
}
