/*
 * Drives the bingo board UI. Cells in Table are paired by position with
 * Player.Instance.BingoDataList, and line reward widgets are bound to BingoLineType values by
 * category. Completed lines are drawn as rotated, stretched line widgets that start from anchor
 * cells in the first row and the last column. Init must run before UpdateUI so that cells and
 * rewards have their action parameters and line types. Marking a number runs as a cutscene
 * coroutine: the player's completed lines are diffed against a cached snapshot, the cell animates,
 * newly completed lines play scale, line and reward effects, and a system message reports a new or
 * duplicate number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using M2;
using SytaVia;
using M2Network;

using UnityEngine;


/// <summary>
/// Classifies a line type by substring of its enum name, tested in ROW, COLUMN, DIAGONAL order, so
/// DIAGONAL_RIGHT maps to DIAGONAL; a name containing none of the three gives NONE.
/// </summary>
public static class BingoLineCategoryExt
{
    public static BingoLineCategory GetCategory(this BingoLineType type)
    {
        string cvtstr = type.ToString();

        if(cvtstr.Contains("ROW"))
            return BingoLineCategory.ROW;

        if (cvtstr.Contains("COLUMN"))
            return BingoLineCategory.COLUMN;
        
        if (cvtstr.Contains("DIAGONAL"))
            return BingoLineCategory.DIAGONAL;

        return BingoLineCategory.NONE;
    }
}

public class UIBingoEventTable : MonoBehaviour
{
    /// <summary>
    /// NORMAL is an alias equal to DISPLAY, so the enum has only two distinct values.
    /// </summary>
    public enum TableMode : int
    {
        DISPLAY,
        PICK,
        NORMAL = DISPLAY,
    }

    /// <summary>
    /// Row, then column, then diagonal reward widgets, appended by InitRewards; UpdateReward and
    /// the line-complete effect search this list.
    /// </summary>
    List<UIBingoLineRewardBundleData>           mTotalRewardList = new List<UIBingoLineRewardBundleData>();
    /// <summary>
    /// Completed lines as of the last RefreshCacheData; comparing against it reveals which lines a
    /// mark has just completed.
    /// </summary>
    HashSet<BingoLineType>                      mCachedCompleteBingoLineSet = new HashSet<BingoLineType>();
    /// <summary>
    /// Lines completed since the previous snapshot, each mapped to its cells in drawing order; an
    /// empty dictionary means the last mark completed no line.
    /// </summary>
    Dictionary<BingoLineType, List<UIBingoEventCellBundleData>> mCachedDiffLineDic = new Dictionary<BingoLineType, List<UIBingoEventCellBundleData>>();

    public TableMode                    CurrentTableMode { get; set; }
	public List<UIBingoEventCellBundleData> Table;
    public UIBingoLineRewardBundleData[] RowRewards;
    public UIBingoLineRewardBundleData[] ColumlRewards;
    public UIBingoLineRewardBundleData[] DiagonalRewards;
    public UIBingoEventActionParameter  ActionParameter;

    /// <summary>
    /// Most recently marked cell; its blank action is stopped before the next mark and when the
    /// table is disabled.
    /// </summary>
    private UIBingoEventCellBundleData  mLastMarkCell;

    #region Graphic Method

    public void Init()
    {
        // Taking the snapshot first means lines already complete at Init are not replayed as new
        // on the first mark.
        RefreshCacheData();
        InitBingoCells();
        InitRewards();
	}

    public void OnPostDisable()
    {
        if(mLastMarkCell != null)
            mLastMarkCell.StopBlankAction();

        mLastMarkCell = null;
    }


    /// <summary>
    /// Rebuilds the diff from scratch on each call. For example, if the snapshot holds line A and
    /// the player now has lines A and B, only B is put in the dictionary, and the snapshot becomes
    /// {A, B}.
    /// </summary>
    void RefreshCacheData()
    {
        mCachedDiffLineDic.Clear();

        foreach (var bingoLine in Player.Instance.CompleteBingoLineSet)
        {
            if (mCachedCompleteBingoLineSet.Contains(bingoLine))
                continue;

            mCachedDiffLineDic[bingoLine] = GetBundlesByBingoLineType(bingoLine);
        }

        // A new HashSet is built, so later changes to the player's set do not alter the snapshot.
        mCachedCompleteBingoLineSet = new HashSet<BingoLineType>(Player.Instance.CompleteBingoLineSet);
    }
    /// <summary>
    /// Collects, in Table order, the cells whose value the player reports as belonging to the given
    /// line type; cost grows with the table size for each line queried.
    /// </summary>
    List<UIBingoEventCellBundleData> GetBundlesByBingoLineType(BingoLineType type)
    {
        var bundleList = new List<UIBingoEventCellBundleData>();

        for(int i = 0 ; i < Table.Count ; ++i)
        {
            var completeLineList = Player.Instance.GetValueContainBingoLineType(Table[i].Value);

            if(completeLineList.Contains(type))
                bundleList.Add(Table[i]);
        }

        // 정순으로 정렬되어있고, 마지막 데이터(가장 오른쪽 Cell)에서 그리는 Line
        // 가장 마지막 데이터(가장 오른쪽 Cell)에서 그리는 Line이기 때문에 순서를 거꾸로 뒤집어주어야 함.
        if(type == BingoLineType.DIAGONAL_RIGHT)
        {
            bundleList.Reverse();
        }
        else if (type.GetCategory() == BingoLineCategory.ROW)
        {
            bundleList.Reverse();
        }

        // Callers rely on the order: DrawCompleteLines takes the last entry as the line's end, and
        // Co_LineCompleteAction takes the first as its start.
        return bundleList;
    }

	void InitBingoCells()
	{
        for (int i = 0; i < Table.Count; ++i)
            Table[i].Init(ActionParameter);
	}
    /// <summary>
    /// Walks the enum values in declaration order and gives each one to the next unused widget of
    /// its category. For example, five ROW values with five RowRewards fill indices 0 to 4 in
    /// order; extra values beyond an array's length are skipped, and leftover widgets keep the
    /// default LineRewardType.
    /// </summary>
    void InitRewards()
    {
        int rIndex = 0;
        int cIndex = 0;
        int dIndex = 0;

        var lineTypeValues = (BingoLineType[])Enum.GetValues(typeof(BingoLineType));

        for(int i = 0 ; i < lineTypeValues.Length ; ++i)
        {
            switch (lineTypeValues[i].GetCategory())
            {
                case BingoLineCategory.ROW:
                    if(RowRewards.Length > rIndex)
                        RowRewards[rIndex++].Init(lineTypeValues[i], ActionParameter);
                    break;

                case BingoLineCategory.COLUMN:
                    if(ColumlRewards.Length > cIndex)
                        ColumlRewards[cIndex++].Init(lineTypeValues[i], ActionParameter);
                    break;

                case BingoLineCategory.DIAGONAL:
                    if(DiagonalRewards.Length > dIndex)
                        DiagonalRewards[dIndex++].Init(lineTypeValues[i], ActionParameter);
                    break;
            }
        }

        // Whole arrays are added, including any widget that InitRewards gave no line type.
        mTotalRewardList.AddRange(RowRewards);
        mTotalRewardList.AddRange(ColumlRewards);
        mTotalRewardList.AddRange(DiagonalRewards);
    }
	#endregion

	#region Update UI
    /// <summary>
    /// Player 데이터에서 매칭시키는 Method 
    /// 최초 진입 또는 다른 테이블 갔다가 들어왔을때 호출.
    /// </summary>
	public void UpdateUI(TableMode mode)
	{
        // With no board data yet, nothing is updated, not even CurrentTableMode.
        if (Player.Instance.BingoDataList.Count == 0)
            return;

        CurrentTableMode = mode;

		UpdateTable();
		UpdateReward();
        UpdateCompleteLines();
	}

    void UpdateTable()
    {
        // Pairs Table[i] with BingoDataList[i] by index, so BingoDataList needs at least
        // Table.Count entries or the indexer throws.
        for (int i = 0; i < Table.Count; ++i)
        {
            BingoData info = Player.Instance.BingoDataList[i];
            Table[i].UpdateUI(CurrentTableMode, info);
        }
    }

    /// <summary>
    /// 기본 모드 : 0 ~ 24번의 타일이 표시되어 있음.
    /// Pick 모드 : 숫자가 표시되어 있지 않음. 특별 Pick 아이템의 대상이 되는 모드. 아이템 사용시에만 Mode 변환.
    /// 터치를 통해 상호작용(번호 표시, 숨기기) 가능
    /// </summary>
    public void SwitchTableMode(TableMode targetMode)
    {
        // Only cells currently in the source mode are switched. Cells in any other mode, such as
        // LINE, keep their look; for example, switching to PICK turns only NORMAL cells into PICK.
        if (CurrentTableMode == targetMode)
            return;

		CurrentTableMode = targetMode;

        UIBingoEventCellBundleData.Mode srcCellMode = UIBingoEventCellBundleData.Mode.NONE;
        UIBingoEventCellBundleData.Mode targetCellMode = UIBingoEventCellBundleData.Mode.NONE;

        // NORMAL equals DISPLAY, so a NORMAL target also takes this branch.
        if (targetMode == TableMode.DISPLAY)
        {
            srcCellMode = UIBingoEventCellBundleData.Mode.PICK;
            targetCellMode = UIBingoEventCellBundleData.Mode.NORMAL;
        }
        else if (targetMode == TableMode.PICK)
        {
            srcCellMode = UIBingoEventCellBundleData.Mode.NORMAL;
            targetCellMode = UIBingoEventCellBundleData.Mode.PICK;
        }

        for(int i = 0 ; i < Table.Count ; ++i)
        {
            if(Table[i].CurrentCellMode == srcCellMode)
                Table[i].UpdateUI(targetCellMode);
        }
    }
    
    /// <summary>
    /// Matches each widget to the LineRewardItem entry whose Key equals the line type's enum name.
    /// A widget with no matching entry keeps whatever it showed before, and a null event info skips
    /// the update entirely.
    /// </summary>
    public void UpdateReward()
	{
        var info = Player.Instance.BingoEventInfo;

        if(info == null)
            return;

        for(int i = 0 ; i < mTotalRewardList.Count ; ++i)
        {
            var lineType = mTotalRewardList[i].LineRewardType;
            var typeStr = lineType.ToString();

            var rewardIndex = info.LineRewardItem.FindIndex(obj => (obj.Key == typeStr));

            if(rewardIndex != -1)
            {
                var rewardInfo = info.LineRewardItem[rewardIndex];
                mTotalRewardList[i].UpdateUI(rewardInfo.Value);
            }
        }
	}
    
    void UpdateCompleteLines()
    {
        for(int i = 0 ; i < Table.Count ; ++i)
            DrawCompleteLines(Table[i]);
    }

    /// <summary>
    /// Only anchor cells draw. All of the anchor's lines are hidden first, so a line that is no
    /// longer complete disappears. For each category, the first completed line of that category
    /// through the anchor is stretched to the last cell in that line's bundle list.
    /// </summary>
    void DrawCompleteLines(UIBingoEventCellBundleData start)
    {
        var checkCategories = GetLineDrawCategories(start.Value);

        if (checkCategories == null)
            return;

        // 기존 라인은 Visible False로 먼저 설정.
        for (int i = 0; i < start.Lines.Length; ++i)
            start.Lines[i].gameObject.SetActive(false);

        var lines = Player.Instance.GetValueContainCompleteBingoLineType(start.Value);

        for (int i = 0; i < checkCategories.Length; ++i)
        {
            // 그어져 있지 않은 방향기준 라인 찾기
            var foundLineIndex = lines.FindIndex(obj => obj.GetCategory() == checkCategories[i]);

            if (foundLineIndex == -1)
                continue;

            var matrixList = GetBundlesByBingoLineType(lines[foundLineIndex]);

            var endBundle = matrixList[matrixList.Count - 1];

            DrawBingoLine(start, endBundle, checkCategories[i]);
        }
    }

    /// <summary>
    /// Picks which line categories a cell anchors from its row (quotient) and column (remainder).
    /// With a matrix length of 5: index 4 gives ROW, COLUMN and DIAGONAL; index 24 gives ROW and
    /// DIAGONAL; index 2 gives COLUMN; index 9 gives ROW; index 7 gives null, meaning the cell
    /// draws nothing.
    /// </summary>
    BingoLineCategory[] GetLineDrawCategories(int value)
    {
        var bingoMatrixLength = Player.Instance.BingoMatrixLength;
        var index = Table.FindIndex( obj => (obj.Value == value));
        var quotient = index / bingoMatrixLength;
        var remainder = index % bingoMatrixLength;


        // 가장 첫 번째 테이블의 LowerRightCorner 값만 가진 UIBingoEventCellBundleData에서만 선 처리
        // 오. 모든 선 영역
        if(quotient == 0 && remainder == (bingoMatrixLength - 1))
        {
            return new BingoLineCategory[]{
                BingoLineCategory.ROW,
                BingoLineCategory.COLUMN,
                BingoLineCategory.DIAGONAL,
            };
        }
        // 가장 마지막 테이블 셀이 LowerRightCorner 값만 가진 UIBingoEventCellBundleData에서만 선 처리
        // 1. Row, Diagonal 선 처리
        else if(quotient == ( bingoMatrixLength - 1) && remainder == ( bingoMatrixLength - 1))
        {
            return new BingoLineCategory[]{
                BingoLineCategory.ROW,
                BingoLineCategory.DIAGONAL,
            };
        }
        // 가장 첫 번째 테이블 행의 셀 그룹에서만 선 처리
        // 2. Column 선 처리
        else if(quotient == 0)
        {
            return new BingoLineCategory[]{
                BingoLineCategory.COLUMN,
            };
        }
        // LowerRightCorner 값을 제외한 셀에서 선 처리
        else if(remainder == ( bingoMatrixLength - 1))
        {
            // ------------------ Lines.
            return new BingoLineCategory[]{
                BingoLineCategory.ROW,
            };
        }
        else
            return null;
    }

    /// <summary>
    /// The category's numeric value indexes from.Lines, so each cell's Lines array must follow
    /// BingoLineCategory's numeric order. The width is the distance between the two cells, and the
    /// angle comes from atan2; for example, a target 100 right and 100 below gives width 141 and
    /// -45 degrees. transform.rotation sets the world rotation.
    /// </summary>
    void DrawBingoLine(UIBingoEventCellBundleData from, UIBingoEventCellBundleData to, BingoLineCategory lineType)
    {
        var destVector = to.transform.localPosition - from.transform.localPosition;
        var index = (int)lineType;

        // 라인의 길이 설정
        from.Lines[index].width = (int)destVector.magnitude;

        // 라인 회전 설정
        var angle = Mathf.Atan2(destVector.y, destVector.x) * Mathf.Rad2Deg;
        from.Lines[index].transform.rotation = Quaternion.Euler(0, 0, angle);

        from.Lines[index].gameObject.SetActive(true);
    }
    #endregion

    #region Game Control

    #region Mark & Action
    /// <summary>
    /// Wraps the mark coroutine in a top-priority cutscene that blocks input, escape and events,
    /// then queues it and processes it immediately. callBack runs after the animations but before
    /// the result message.
    /// </summary>
    public void MarkWithAction(ItemCategory useItem, int value, System.Action callBack)
    {
        var cutsceneData = new CutSceneBaseData(Co_MarkWithAction(useItem, value, callBack) , PriorityType.CUTSCENE_FIRST_PRIORITY);

		cutsceneData.SetFlag(
            new CutSceneBitFlag[]
            {
                CutSceneBitFlag.RESTRIC_INPUT,
                CutSceneBitFlag.RESTRIC_ESC,
                CutSceneBitFlag.RESTRIC_EVENT,
            });

        cutsceneData.SetContinuousCutSceneImmedeately(true);

        NotifyMgr.Instance.AddNotifyData(cutsceneData);
        NotifyMgr.Instance.UpdateImmedeately();
    }

    /// <summary>
    /// value에 해당하는 셀 마킹하기
    /// 연속 호출 방지
    /// </summary>
    IEnumerator Co_MarkWithAction(ItemCategory useItem, int value, System.Action callBack)
    {
        // The diff taken here decides whether the line effects play, so the player's completed
        // lines must already include this mark.
        RefreshCacheData();
        
        if(mLastMarkCell != null)
            mLastMarkCell.StopBlankAction();

        // value must match a cell in Table, because Find returns null otherwise and the next line
        // dereferences the result.
        mLastMarkCell = Table.Find(obj => obj.Value == value);

        // Read before the mark action runs, so it reflects the cell's state before this mark.
        var isFirstAquired = mLastMarkCell.IsFirstAquiredCell();

        // Brings back the numbers if a pick item had put the table into PICK mode.
        SwitchTableMode(TableMode.DISPLAY);

        if(useItem == ItemCategory.BINGO_SHUFFLE_CARD)
            yield return Co_ShuffleAction();
        else if(useItem == ItemCategory.BINGO_PICK_CARD)
            yield return mLastMarkCell.Co_PickWaitAction();

        yield return mLastMarkCell.Co_MarkAction(isFirstAquired);

        // When there are new lines, the line effect plays instead of the cell's blank action.
        if(mCachedDiffLineDic.Count > 0)
            yield return Co_LineCompleteAction();
        else
            mLastMarkCell.BlankAction(isFirstAquired);

        if(callBack != null)
            callBack();

        ShowMarkResultMessage(value, isFirstAquired);
    }
	
	// 셔플형 타일 빙고 카드를 사용하였을 경우 타일 전체 마킹하는 연출
    IEnumerator Co_ShuffleAction()
	{
        var bundleList = new List<UIBingoEventCellBundleData>(Table);

        bundleList.Shuffle();

        for(int i = 0; i < bundleList.Count; ++i)
        {
            bundleList[i].ShuffleAction();
			yield return new WaitForSeconds(ActionParameter.SHUFFLE_NEXT_CELL_INTERVAL_DURATION);
        }

        var dt = Mathf.Abs(ActionParameter.SHUFFLE_CELL_ACTION_DURATION - ActionParameter.SHUFFLE_NEXT_CELL_INTERVAL_DURATION);
		yield return new WaitForSeconds(dt + ActionParameter.SHUFFLE_POST_WAIT_DURATION);
	}

	// 라인 완성 시 연출
	IEnumerator Co_LineCompleteAction()
	{
        var lineCount = 0;
        foreach (var item in mCachedDiffLineDic)
        {
            ++lineCount;

            // Fetch Line Tiles
            var lineBundles = item.Value;

            // Scaling UI Action
            for (int i = 0; i < lineBundles.Count; ++i)
            {
                lineBundles[i].ScaleAction();
                yield return new WaitForSeconds(ActionParameter.LINE_NEXT_CELL_INTERVAL_DURATION);
            }
            var dt1 = Mathf.Abs(ActionParameter.SCALE_ACTION_DURATION - ActionParameter.LINE_NEXT_CELL_INTERVAL_DURATION);
            yield return new WaitForSeconds(dt1);

            // Draw Line
            var start = lineBundles[0];
            // The line is drawn only when the line's first cell is an anchor by
            // GetLineDrawCategories; otherwise the cells change mode without a line.
            var canDrawLine = GetLineDrawCategories(start.Value) != null;
            var category = item.Key.GetCategory();
            for (int i = 0; i < lineBundles.Count; ++i)
            {
                lineBundles[i].UpdateUI(UIBingoEventCellBundleData.Mode.LINE);

                if(canDrawLine)
                    DrawBingoLine(start, lineBundles[i], category);

                yield return new WaitForSeconds(ActionParameter.LINE_NEXT_CELL_INTERVAL_DURATION);
            }
            var dt2 = Mathf.Abs(ActionParameter.SCALE_ACTION_DURATION - ActionParameter.LINE_NEXT_CELL_INTERVAL_DURATION);
            yield return new WaitForSeconds(dt2);

            // Reward
            var rewardBundle = mTotalRewardList.Find(obj => obj.LineRewardType == item.Key);

            // 마지막까지 Call 하고 싶지만, 일부 버그가 존재하여 하나의 Call만 Yield 처리한다.
            if(lineCount < mCachedDiffLineDic.Count)
                StartCoroutine(rewardBundle.Co_MarkAction());
            else
                yield return rewardBundle.Co_MarkAction();
        }
		yield return new WaitForSeconds(ActionParameter.LINE_POST_WAIT_DURATION);
	}
	
    /// <summary>
    /// Chooses the new-number or the duplicate-number string, both formatted with the marked value.
    /// </summary>
    void ShowMarkResultMessage(int value, bool isFirstAquiredNumber)
    {
        if (isFirstAquiredNumber)
        {
            var messageData = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.BINGO_GET_NEW_NUMBER, value), SystemMessageType.NORMAL);
            NotifyMgr.Instance.AddNotifyData(messageData);
        }
        else
        {
            var messageData = SystemMessageData.Create(M2Util.OutputStringFormat(M2StrID.BINGO_GET_DUPLICATE_NUMBER, value), SystemMessageType.NORMAL);
            NotifyMgr.Instance.AddNotifyData(messageData);
        }
    }
	#endregion
	#endregion
}
