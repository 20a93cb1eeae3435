/*
 * Draws a progress bar with reward boxes placed along it, either for a quest accumulation track or
 * for a stage spot's star total. The quest path hides every reward widget and looks up the
 * player's accumulate data. UpdateQuestAccumulateInfoUI then fills the bar and label, and places
 * one widget per table reward at an x offset proportional to its objective count.
 * UpdateStageAccumulateInfoUI does the same from the spot's cleared stars and the shared-config
 * star thresholds. The id of the last quest track shown is kept so the update-answer packet
 * handler can rebuild that same track. The three IAccumulateData classes below let
 * UIAccumulateReward read threshold, item, amount and box state the same way for quest, stage and
 * gacha sources.
 */
using UnityEngine;
using M2Client;
using SytaVia;
using M2Share.Packet.CGPacket;

public class UIAccumulateInfo : MonoBehaviour
{
    public UILabel AccumulateCount;
    public UISlider AccumulateSlider;
    public UIWidget SliderWidget;
    public UIAccumulateReward[] QuestAccumulateRewards;

    /// <summary>
    /// Set each time non-null quest data is shown and read back by the update packet handler to
    /// redraw that track; stays 0 until the first quest display.
    /// </summary>
    private int mCurrentAccumulateId = 0;
    
	private void Awake () 
    {
        // Registers the handler against this component for the quest accumulate update answer, so
        // any such answer redraws the current quest track.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateQuestAccumulateAnsPacketId, UpdateQuestAccumulateAnsPacketHandler);
	}

    public void ResetUI()
    {
        gameObject.SetActive(false);
    }
    
    public void InitQuestAccumulateInfoUI(QuestType type, QuestSubType subType)
    {
        // All widgets are hidden first because the update loop only activates widgets that receive
        // data, so entries left over from earlier data would otherwise stay on screen.
        for (int i = 0; i < QuestAccumulateRewards.Length; ++i)
            QuestAccumulateRewards[i].SafeSetActive(false);

        M2Client.QuestAccumulateData data = Player.Instance.GetQuestAccumulateData(type, subType);
        UpdateQuestAccumulateInfoUI(data);
    }
    /// <summary>
    /// Looks data up by id through GetClientQuestAccumulateData; the packet handler calls this with
    /// the stored accumulate id.
    /// </summary>
    public void InitQuestAccumulateInfoUI(int questId)
    {
        for (int i = 0; i < QuestAccumulateRewards.Length; ++i)
            QuestAccumulateRewards[i].SafeSetActive(false);

        M2Client.QuestAccumulateData data = Player.Instance.GetClientQuestAccumulateData(questId);
        UpdateQuestAccumulateInfoUI(data);
    }
    public void UpdateQuestAccumulateInfoUI(M2Client.QuestAccumulateData data)
    {
        // Without data the whole bar is hidden and the stored id keeps its previous value.
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }

        mCurrentAccumulateId = (int)data.Id;

        gameObject.SetActive(true);

        // Progress is capped at the maximum, e.g. ObjectiveCount 12 with MaxObjectiveCount 10
        // gives 10, a full slider (1.0) and a count label built from 10 and 10.
        int slideObjectCount = data.ObjectiveCount <= data.MaxObjectiveCount ? data.ObjectiveCount : data.MaxObjectiveCount;
        AccumulateSlider.value = (float)slideObjectCount / (float)data.MaxObjectiveCount;
        AccumulateCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_QUEST_ACCUMULATE_COUNT, slideObjectCount, data.MaxObjectiveCount);

        Quest_Accumulate_Data tableData = M2TableDB.Quest_Accumulate.GetDataByID((int)data.Id);
        // Pixels per objective unit, e.g. a 400-wide slider with a maximum of 10 gives 40.
        float objectSliderScale = (float)SliderWidget.width / (float)data.MaxObjectiveCount;
        int objectCount = 0;
        // The first widget's arrow offset is subtracted so the arrow, not the widget origin, sits
        // on the threshold: objective 5, scale 40 and arrow x 12 give x = 188.
        float rootPosX = QuestAccumulateRewards[0].Arrow.localPosition.x;
        float positionX = 0f;
        // Every widget reuses the first widget's y so all boxes stay on one row.
        float positionY = QuestAccumulateRewards[0].transform.localPosition.y;

        // The table reward index i also indexes QuestAccumulateRewards, so the widget array needs
        // at least as many entries as the table's reward array.
        for (int i = 0; i < tableData.REWARD_.Length; ++i)
        {
            // Empty or zero reward slots are skipped, so their widgets stay hidden from the init
            // step.
            if (tableData.REWARD_[i].IsNullOrEmtpyOrZero())
                continue;

            objectCount = tableData.OBJECTIVE_COUNT_[i];
            positionX = objectSliderScale * objectCount - rootPosX;

            Vector3 position = new Vector3(positionX, positionY);
            QuestAccumulateData questAccumulateData = new QuestAccumulateData(data, tableData, i, position);
            QuestAccumulateRewards[i].SetData(questAccumulateData);
        }
    }

    /// <summary>
    /// Stage variant: the bar fill is cleared stars over spotAllStar, and a zero total shows a full
    /// bar instead of dividing.
    /// </summary>
    public void UpdateStageAccumulateInfoUI(Spot_Data spotData, int selectSpotId, int spotAllStar)
    {
        for (int i = 0; i < QuestAccumulateRewards.Length; ++i)
            QuestAccumulateRewards[i].SafeSetActive(false);
        
        gameObject.SetActive(true);

        int nowStarCount = GStageHelper.GetSpotClearStarCount(spotData);

        // Unlike the quest path, the star count is not capped, e.g. 18 of 30 stars gives 0.6.
        float ratio = (spotAllStar != 0) ? (float)nowStarCount / (float)(spotAllStar) : 1f;

        AccumulateSlider.value = ratio;
        AccumulateCount.text = M2Util.OutputStringFormat(M2StrID.SPOT_CLEAR_STAR_REWARD_ALL_STAR, nowStarCount, spotAllStar);

        float positionY = QuestAccumulateRewards[0].transform.localPosition.y;

        // Thresholds come from shared config, and the loop stops at the widget count, so
        // thresholds beyond the available widgets are not drawn.
        for (int i = 0; i < M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count; ++i)
        {
            if (i >= QuestAccumulateRewards.Length)
                break;
            
            // The x offset has no arrow correction here: threshold 10 of 30 stars on a 300-wide
            // slider gives x = 100.
            float rewardRatio = (spotAllStar != 0) ? (float)M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT[i] / (float)spotAllStar : 1f;
            Vector3 position = new Vector3(SliderWidget.width * rewardRatio, positionY);
            StageAccumulateData questAccumulateData = new StageAccumulateData(spotData, selectSpotId, i, position);
            QuestAccumulateRewards[i].SetData(questAccumulateData);
        }
    }
    #region 패킷 핸들러
    /// <summary>
    /// Redraws the stored quest track from fresh player data, then queues an update of the quest
    /// story page's indicator.
    /// </summary>
    private void UpdateQuestAccumulateAnsPacketHandler(PacketBase recvedPacket)
    {
        InitQuestAccumulateInfoUI(mCurrentAccumulateId);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAGE_QUEST_STORY);
    }
    #endregion
}

/// <summary>
/// Binds one step of a player's quest accumulate progress to its table row, the step index and its
/// position on the bar.
/// </summary>
public class QuestAccumulateData : IAccumulateData
{
    public QuestAccumulateData(M2Client.QuestAccumulateData data, Quest_Accumulate_Data tableData, int index, Vector3 position)
    {
        Type = AccumulateType.QUEST;

        AccumulateData = data;
        mTableData = tableData;
        Index = index;
        Position = position;
    }

    public M2Client.QuestAccumulateData AccumulateData { get; private set; }
    public int Index { get; private set; }
    public Vector3 Position { get; private set; }
    public AccumulateType Type { get; private set; }

    /// <summary>
    /// Steps below LastReceivedIndex count as claimed, then reaching the objective makes a step
    /// claimable. With LastReceivedIndex 2, steps 0 and 1 are OPEN, and step 2 is OPEN_READY once
    /// ObjectiveCount reaches its threshold.
    /// </summary>
    public REWARD_BOX_STATE GetRewardState()
    {
        if (AccumulateData.LastReceivedIndex > Index)
            return REWARD_BOX_STATE.OPEN;
        else if (AccumulateData.ObjectiveCount >= mTableData.OBJECTIVE_COUNT_[Index])
            return REWARD_BOX_STATE.OPEN_READY;
        else
            return REWARD_BOX_STATE.CLOSE;
    }
    /// <summary>
    /// Here the "star count" is the step's objective threshold, which the reward widget prints
    /// above the box.
    /// </summary>
    public int GetStarCount()
    {
        return mTableData.OBJECTIVE_COUNT_[Index];
    }
    public Item_Data GetItemData()
    {
        return M2TableDB.Item.GetDataByNAME(mTableData.REWARD_[Index]);
    }
    public int GetAmount()
    {
        return mTableData.REWARD_VALUE_[Index];
    }

    private Quest_Accumulate_Data mTableData;
}

/// <summary>
/// Binds one star-reward step of a stage spot to its index and bar position, with the reward mask
/// type used when claiming it.
/// </summary>
public class StageAccumulateData : IAccumulateData
{
    public StageAccumulateData(Spot_Data spotData, int spotId, int index, Vector3 position)
    {
        Type = AccumulateType.STAGE;

        SpotData = spotData;
        Index = index;
        Position = position;
        // The mask type is derived from the index once and sent as a byte in the claim request.
        RewardMaskType = GStageHelper.IndexToSpotRewardMaskType(Index);
    }

    /// <summary>
    /// Used where no bar position is needed; Position stays the zero vector.
    /// </summary>
    public StageAccumulateData(Spot_Data spotData, int index)
    {
        Type = AccumulateType.STAGE;

        SpotData = spotData;
        Index = index;
        RewardMaskType = GStageHelper.IndexToSpotRewardMaskType(Index);
    }

    public SpotRewardMaskType RewardMaskType { get; private set; }
    public Spot_Data SpotData { get; private set; }
    public int Index { get; private set; }
    public Vector3 Position { get; private set; }
    public AccumulateType Type { get; private set; }

    /// <summary>
    /// Claimability is tested first, so a receivable reward shows as ready. Otherwise too few stars
    /// means closed, and enough stars without a receivable reward is shown as already opened.
    /// </summary>
    public REWARD_BOX_STATE GetRewardState()
    {
        int nowStarCount = GStageHelper.GetSpotClearStarCount(SpotData);

        bool availableReceiveSpotReward = GStageHelper.HasAvailableReceiveSpotReward(SpotData.NAME, Index);
        if (availableReceiveSpotReward)
            return REWARD_BOX_STATE.OPEN_READY;

        bool isLackStarCount = (M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT[Index] > nowStarCount);
        if (isLackStarCount)
            return REWARD_BOX_STATE.CLOSE;

        return REWARD_BOX_STATE.OPEN;
    }
    public int GetStarCount()
    {
        return M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT[Index];
    }
    public Item_Data GetItemData()
    {
        return M2TableDB.Item.GetDataByNAME(SpotData.STAR_REWARD_[Index]);
    }
    public int GetAmount()
    {
        return SpotData.STAR_REWARD_COUNT_[Index];
    }
}

/// <summary>
/// Binds one shop bonus step to the asset the player spends on it, with the step index and bar
/// position.
/// </summary>
public class GachaAccumulateData : IAccumulateData
{
    public GachaAccumulateData(Shop_Bonus_Data data, int itemTableId, int index, Vector3 position)
    {
        Type = AccumulateType.GACHA;

        mTableData = data;
        mItemTableId = itemTableId;
        Index = index;
        Position = position;
    }

    public int Index { get; private set; }
    public Vector3 Position { get; private set; }
    public AccumulateType Type { get; private set; }

    /// <summary>
    /// Only two states are produced: ready when the player's asset amount reaches the step's point
    /// value, otherwise closed; OPEN is never returned.
    /// </summary>
    public REWARD_BOX_STATE GetRewardState()
    {
        if (Player.Instance.GetAsset(mItemTableId) >= mTableData.OBJECT_BONUS_POINT_VALUE_[Index])
            return REWARD_BOX_STATE.OPEN_READY;
        else
            return REWARD_BOX_STATE.CLOSE;
    }
    public int GetStarCount()
    {
        return mTableData.OBJECT_BONUS_POINT_VALUE_[Index];
    }
    public Item_Data GetItemData()
    {
        return M2TableDB.Item.GetDataByNAME(mTableData.OBJECT_BONUS_REWARD_[Index]);
    }
    public int GetAmount()
    {
        return mTableData.OBJECT_BONUS_REWARD_VALUE_[Index];
    }
    /// <summary>
    /// Returns the bonus table row's ID, not the reward item's, and the exchange request sends it
    /// as the packet Id.
    /// </summary>
    public int GetItemId()
    {
        return mTableData.ID;
    }

    private Shop_Bonus_Data mTableData;
    private int mItemTableId;
}
