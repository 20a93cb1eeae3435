/*
 * Fills the result panel for the player's own team and one reward line. Awake caches the prefab's
 * background height and line y. Initialize makes the widget visible and lays out the member rows
 * through SetData. It then picks the reward: for ContentsExplore, the first CONTENTS_WIN reward
 * object; for other stage types, the REALTIME_MATCHING_POINT asset amount. SetData rebuilds the
 * layout from the values cached in Awake, so Awake must have run before Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using BattlePlayerInfo = M2Client.BattlePlayerInfo;

public class UIBattleZoneResultEtcAsyncBattle : MonoBehaviour
{
    public UISprite MyTeamBackground;
    public UISprite MyTeamLine;
    public UIBattleZoneResultEtcRealTimeUserBundle[] MyTeamMember;
    public UILabel RewardName;
    public UILabel RewardCount;
    public UITexture RewardIcon;
    /// <summary>
    /// Background height as laid out in the prefab, with every member row included. SetData starts
    /// from it on each call, so calling Initialize again does not stack the size changes.
    /// </summary>
    private int mBackgroundHeight;
    private float mLineDefalutYPos;
    /// <summary>
    /// Fetched on the first SetWidgetShow call and reused after that.
    /// </summary>
    UIWidget RealTimeBattleWidget;

    void Awake()
    {
        mBackgroundHeight = MyTeamBackground.height;
        mLineDefalutYPos = MyTeamLine.transform.localPosition.y;
    }

    public void Initialize()
    {
        // 구조는 리얼 타임 배틀 에서 내팀만 따옴
        SetWidgetShow(true);
        // Players and results come from separate lists. SetData pairs them by PcDbId and
        // GroupName, not by list position.
        SetData(GPvpBattleHelper.GetMyTeamPlayerInfoList(), GBattleZoneHelper.BattleResultData.RealTimeBattleMyTeamResultDataList,
            ref MyTeamBackground, ref MyTeamLine, ref MyTeamMember);

        int outputCount = 0;
        Item_Data tableData = null;
        if (Player.Instance.CurrentStageType == StageType.ContentsExplore)
        {
            // Both the key and a non-empty list are checked before [0] is read. Only that first
            // reward entry is shown.
            if (GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.CONTENTS_WIN) &&
                GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.CONTENTS_WIN].Count > 0)
            {
                outputCount = GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.CONTENTS_WIN][0].RewardAmount;
                tableData = GItemHelper.GetFirstItemTableDataByCategory(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.CONTENTS_WIN][0].ItemCategory);
            }
        }
        else
        {
            // Outside ContentsExplore, the name and icon always come from the matching point item.
            // The count stays 0 when the asset dictionary has no entry, so the label reads "+0".
            tableData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.REALTIME_MATCHING_POINT);
            if (GBattleZoneHelper.BattleResultData.RewardAssetDic.ContainsKey(ItemCategory.REALTIME_MATCHING_POINT))
            {
                outputCount = GBattleZoneHelper.BattleResultData.RewardAssetDic[ItemCategory.REALTIME_MATCHING_POINT];
            }
        }

        // tableData stays null for ContentsExplore when there is no CONTENTS_WIN entry, so the name
        // is left empty and the icon is not set in that case.
        RewardName.text = tableData != null ? M2Util.OutputString(tableData.STRING, StringType.ITEM) : string.Empty;
        // For example, an outputCount of 25 shows as "+25".
        RewardCount.text = string.Format("+{0}", outputCount);
        if (tableData != null)
            GUIHelper.SetItemPointTexture(RewardIcon, M2EnumHelper.ToEnumFast<ItemCategory>(tableData.CATEGORY, ItemCategory.NONE), string.Empty);
    }

    /// <summary>
    /// Hides the panel through widget alpha, so the GameObject stays active.
    /// </summary>
    public void SetWidgetShow(bool show)
    {
        if (RealTimeBattleWidget == null)
        {
            RealTimeBattleWidget = gameObject.GetComponent<UIWidget>();
        }
        RealTimeBattleWidget.alpha = show ? 1.0f : 0.0f;
    }

    private void SetData(List<BattlePlayerInfo> list, List<PvPResultData> resultDataList, ref UISprite background, ref UISprite line, ref UIBattleZoneResultEtcRealTimeUserBundle[] members)
    {
        // Example: a background of 400 with three rows of 80 drops to 160 once every row is
        // hidden. It grows back to 320 when two rows are shown. The line y moves by the same
        // amounts.
        int height = mBackgroundHeight;
        int linePos = (int)mLineDefalutYPos;
        for(int i = 0; i < members.Length; i++)
        {
            height -= members[i].GetComponent<UIWidget>().height;
            linePos -= members[i].GetComponent<UIWidget>().height;
            members[i].gameObject.SafeSetActive(false);
        }

        Faction faction = Faction.CELESTIAL;
        int prevPvpPoint = 0, gainPoint = 0;
        // Rows are filled for as many entries as the smaller of the result count and the row count
        // allows. A player without stage PC data keeps its row hidden and adds no height.
        for (int i = 0; i < resultDataList.Count && i < members.Length; i++)
        {
            if (list[i].GetStagePcData() == null)
                continue;

            // The points are reset for each player, so a player with no matching result shows zero.
            prevPvpPoint = 0;
            gainPoint = 0;
            // Every result is scanned, so if several results match, the last one wins. Points are
            // reset first, so a player with no match shows zero.
            for(int j = 0; j < resultDataList.Count; j++)
            {
                PvPResultData resultData = resultDataList[j];
                if (list[i].IsEqualPcDbId(resultData.PcDbId, resultData.GroupName))
                {
                    prevPvpPoint = resultData.PvpPoint;
                    gainPoint = resultData.GainPvpPoint;
                }
            }

            height += members[i].GetComponent<UIWidget>().height;
            linePos += members[i].GetComponent<UIWidget>().height;
            faction = list[i].SimplePcData.Faction;
            members[i].gameObject.SafeSetActive(true);

            // Debug gain pvp point
            if (GM2Enum.CHEAT_VIEW_BONUS_LOG && gainPoint > 0)
            {
                StageContentInfo stageContentInfo = new StageContentInfo(Player.Instance.CurrentStageType, faction, Player.Instance.CurrentPartyStageId);
                ContentOperationEventParam eventPararm = new ContentOperationEventParam(stageContentInfo);
                int addPvpPoint = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.ARENA_PVP_POINT, gainPoint, eventPararm);
            }

            members[i].SetPvpMemberData(list[i], prevPvpPoint, gainPoint);
        }

        // The final height and line y count only the rows that were shown.
        background.height = height;
        line.transform.localPosition = new Vector3(line.transform.localPosition.x, linePos, line.transform.localPosition.z);
    }    
}
