using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static registry of table-driven content locks, keyed by lock type and by required stage ID.
/// Initialize must run before any lookup, or every query reports UNLOCK.
/// </summary>
public static class GContentLockHelper
{
    /// <summary>
    /// 컨텐츠 공개 대사 출력 상태
    /// </summary>
    public enum CONTENTS_LOCK_STATE
    {
        UNLOCK = 0, // 완전히 풀린 상태
        LOCK,     // 영구적인 잠금 상태
        HIDE,     // 행동 제한 여부 체크 값
        REQUIRE_STAGE_CLEAR,      // 행동 제한의 선행 조건에 따른 출력 상태
        OPEN = UNLOCK,
        OFF = UNLOCK,
        NORMAL = UNLOCK,
        USE = UNLOCK,
        NONE = UNLOCK,
        ACTIVE = UNLOCK,
    }

    /// <summary>
    /// Selects which dialog ShowContentsLockDialog raises. NONE only returns the state and shows
    /// nothing.
    /// </summary>
    public enum CONTENTS_LOCK_SHOW_MSG_TYPE
    {
        NONE = 0,
        ERR_MSG, // 행동 제한 대사만 노출
        STAGE_NAME,        // 선행 조건만 노출
    }

    // 컨텐츠 공개 정보
    public class ContentsLockData
    {
        private Contents_Lock_Data mTableData;
        private SytaVia.ContentsLock mContentLockType;
        // 잠재 상태 출력을 위해 컨텐츠 시작/심화 스테이지 ID 저장
        private int mRequireStageId;
        private int mHideStageId;
        private bool mLock;

        /// <summary>
        /// Resolves stage names to IDs once, so state checks later compare integer IDs. An empty or
        /// "0" REQUIRE_STAGE or HIDE column leaves that ID at 0, and 0 means "no condition"
        /// everywhere below.
        /// </summary>
        public ContentsLockData(Contents_Lock_Data data)
        {
            mTableData = data;
            mContentLockType = M2EnumHelper.ToEnumFast<SytaVia.ContentsLock>(data.TYPE);
            if (!StringExt.IsNullOrEmtpyOrZero(data.REQUIRE_STAGE))
            {
                mRequireStageId = (int)M2TableDB.Stage.GetDataByNAME(data.REQUIRE_STAGE).ID;
            }
            if (!StringExt.IsNullOrEmtpyOrZero(data.HIDE))
            {
                mHideStageId = (int)M2TableDB.Stage.GetDataByNAME(data.HIDE).ID;
            }
            if (!StringExt.IsNullOrEmtpyOrZero(data.LOCKED))
            {
                // mLock stays false unless LOCKED is filled in, so a blank column never locks the
                // content permanently.
                mLock = StringExt.ToBool(data.LOCKED);
            }

            // Indicator 갱신
            if (UseContentsGuide())
            {
                // Runs for every row marked for the contents guide, including rows whose TYPE maps
                // to 0 and is never registered in mContentsLockDic.
                IndicatorMgr.Instance.SetContentsGuideIndicatorValue(mContentLockType);
            }
        }

        /// <summary>
        /// Two-button dialog whose positive button jumps to the world map root. It shows nothing
        /// without a required stage or ERR_TEXT, so callers cannot rely on a dialog appearing.
        /// </summary>
        public void ShowContentsLock_StageShortCut()
        {
            if (mRequireStageId == 0 || StringExt.IsNullOrEmtpyOrZero(mTableData.ERR_TEXT))
                return;

            var yesListener = new UIEventListener.VoidDelegate((GameObject obj) =>
            {
                GQuestHelper.QuestShortcut(QuestShortcutType.WORLDMAP_SPOT_ROOT);
            });

            // ERR_TEXT is a format string: {0} gets the difficulty name and {1} the stage name of
            // the required stage.
            var dialog = new SystemDialogData(M2Util.OutputStringFormat(mTableData.ERR_TEXT, StringType.NORMAL, new object[] { GStageHelper.GetStageDifficultyName(mRequireStageId), GStageHelper.GetStageName(mRequireStageId) }), DialogButtonType.TWO_BUTTON
                               , DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, yesListener, null, NotifyType.SYSTEM_DIALOG, 0, false, true);

            dialog.PositiveLabel = M2Util.OutputString(M2StrID.PAGE_ITEM_SHORTCUT);
            NotifyMgr.Instance.AddNotifyData(dialog);
        }

        /// <summary>
        /// One-button notice naming the required stage with its difficulty. Unlike the shortcut
        /// variant, it needs no table text.
        /// </summary>
        public void ShowContentsLock_StageName()
        {
            if (mRequireStageId == 0)
                return;

            //아지트 업무소 같은 경우는 2단계 일반으로 클리어하면 열리지만 메시지는 "5단계 하드 클리어 필요" 이런 형식으로 나가고있음
            var dialog = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, new object[] { GStageHelper.GetStageNameWithDifficulty(mRequireStageId) }), DialogButtonType.ONE_BUTTON
                              , DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);

            NotifyMgr.Instance.AddNotifyData(dialog);
        }

        /// <summary>
        /// Returns true only when the unlock page was actually pushed. That needs a required stage,
        /// an UNLOCK_NOTICE, a cleared stage, and no earlier announcement for that stage ID.
        /// </summary>
        public bool ShowContentsUnlock()
        {
            if (mRequireStageId == 0 || StringExt.IsNullOrEmtpyOrZero(mTableData.UNLOCK_NOTICE))
                return false;
            if (!GStageHelper.IsClearStage(mRequireStageId))
                return false;
            // Duplicate check is per stage ID, not per content. Once any content on a stage is
            // announced, the others sharing it are skipped.
            if (GContentLockHelper.IsAleadyContenUnlockStageId(mRequireStageId))
                return false;

            var pageData = new PageContentUnlock.PageData(
                M2Util.OutputString(mTableData.UNLOCK_NOTICE),
                mTableData.SHORTCUT,
                mRequireStageId
            );
            // Pushed additively, so the current page stays underneath the unlock page.
            M2.UI.PushAdditivePage(UIPageKind.Page_ContentUnlock, pageData);

            // 출석에 대한 컨텐츠 공개는 구조상 기존 flow대로 진행하면 문제가 발생할수 있음.
            if (mContentLockType == SytaVia.ContentsLock.LOGIN_BONUS)
            {
                // 일반 스테이지 클리어에 의한 출석보상락 해제 처리시엔 공개된 보상으로 보여줌.
                Player.Instance.SetForceLoginBonusData(Player.Instance.LastLoginBonusData, Player.Instance.LastLoginBonusWeekData, Player.Instance.LastAdditionalLoginBonusWeekData);
            }
            return true;
        }

        /// <summary>
        /// Priority order matters: a permanent lock beats HIDE, and HIDE beats REQUIRE_STAGE_CLEAR.
        /// A content with both stages set reports HIDE until the hide stage is cleared, even if the
        /// require stage is already cleared.
        /// </summary>
        public CONTENTS_LOCK_STATE GetLockState()
        {
            if (mLock)
                return CONTENTS_LOCK_STATE.LOCK;

            if (mHideStageId != 0 && !GStageHelper.IsClearStage(mHideStageId))
                return CONTENTS_LOCK_STATE.HIDE;

            if (mRequireStageId != 0 && !GStageHelper.IsClearStage(mRequireStageId))
                return CONTENTS_LOCK_STATE.REQUIRE_STAGE_CLEAR;

            return CONTENTS_LOCK_STATE.UNLOCK;
        }

        public Contents_Lock_Data GetContentsLockTableData()
        {
            return mTableData;
        }

        public int GetTabldId()
        {
            return (int)mTableData.ID;
        }

        public SytaVia.ContentsLock GetContentLockType()
        {
            return mContentLockType;
        }

        /// <summary>
        /// 컨텐츠 가이드리스트에 사용되는 컨텐츠 여부 체크
        /// </summary>
        /// <returns></returns>
        public bool UseContentsGuide()
        {
            return StringExt.ToBool(mTableData.SHOW_CONTENTS_MAP);
        }

        /// <summary>
        /// 컨텐츠 가이드 리스트 노출 순서
        /// </summary>
        /// <returns></returns>
        public int GetContentsGuideIndex()
        {
            return (int)mTableData.CONTENTS_MAP_INDEX;
        }

        /// <summary>
        /// 컨텐츠 가이드 리스트 출력용 텍스트
        /// </summary>
        /// <returns></returns>
        public string GetClearStageNum()
        {
            return GStageHelper.GetClearStageNum(mRequireStageId);
        }
    }

    /// <summary>
    /// 컨텐츠 공개 정보
    /// </summary>
    private static Dictionary<SytaVia.ContentsLock, ContentsLockData> mContentsLockDic 
        = new Dictionary<SytaVia.ContentsLock, ContentsLockData>(new ContentsLockComparer());

    /// <summary>
    /// Stage 테이블의ID로 해당 컨텐츠의 ContentsLockData 들을 참조하기 위함.
    /// </summary>
    private static Dictionary<int, List<ContentsLockData>> mContentsLockStageIdDic = new Dictionary<int, List<ContentsLockData>>();
    private static HashSet<int> mAlreadyContentUnlockStageIdList = new HashSet<int>();
    // 미션 보상 클리어 상태 체크
    private static Dictionary<int, bool> mContentsGuideClear = new Dictionary<int, bool>();

    /// <summary>
    /// Rebuilds both lookup maps from the Contents_Lock table. The announced-stage set and the
    /// guide reward map are not cleared here.
    /// </summary>
    public static void Initialize()
    {
        mContentsLockDic.Clear();
        mContentsLockStageIdDic.Clear();
        foreach (var data in M2TableDB.Contents_Lock.Rows)
        {
            ContentsLockData lockData = new ContentsLockData(data);
            SytaVia.ContentsLock contentsLockType = M2EnumHelper.ToEnumFast<SytaVia.ContentsLock>(data.TYPE);
            // Rows whose TYPE converts to 0 are kept only in the stage map, not in the type map. A
            // repeated TYPE makes Dictionary.Add throw and stops the rest of the load.
            if (contentsLockType != 0)
            {
                mContentsLockDic.Add(contentsLockType, lockData);
            }
            if (!StringExt.IsNullOrEmtpyOrZero(data.REQUIRE_STAGE))
            {
                int requireStageId = (int)M2TableDB.Stage.GetDataByNAME(data.REQUIRE_STAGE).ID;
                if (!mContentsLockStageIdDic.ContainsKey(requireStageId))
                {
                    mContentsLockStageIdDic[requireStageId] = new List<ContentsLockData>();
                }
                // Several contents can share one required stage, so each stage maps to a list kept
                // in table row order.
                mContentsLockStageIdDic[requireStageId].Add(lockData);
            }
        }

        // Contents_Lock 테이블에 타입 입력을 누락한 경우 체크
        for (int i = 1; i < 52; ++i)
        {
            if (!mContentsLockDic.ContainsKey((SytaVia.ContentsLock)i))
            {
                Debug.LogErrorFormat("Contents_Unlock 테이블에 없는 enum값이 있습니다. {0}", ((SytaVia.ContentsLock)i).ToString());
            }
        }
    }

    #region 공개상태의 컨텐츠의 경우 SytaVia.ContentsLock 의 값으로 조회되는 컨텐츠 공개 정보가 없다. 컨텐츠 락 정보가 없으면 없으면 liteWindow로 호출 시도
    /// <summary>
    /// 컨텐츠 정보로드
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private static ContentsLockData GetContentsLockData(SytaVia.ContentsLock type)
    {
        if (!mContentsLockDic.ContainsKey(type))
        {
            return null;
        }
        return mContentsLockDic[type];
    }

    /// <summary>
    /// 컨텐츠 상태 체크 후 다이얼로그 출력
    /// </summary>
    /// <param name="type"></param>
    /// <param name="checkDialogIgnore"></param>
    /// <returns></returns>
    public static CONTENTS_LOCK_STATE ShowContentsLockDialog_StageName(SytaVia.ContentsLock type, bool checkDialogIgnore = false)
    {
        return ShowContentsLockDialog(type, CONTENTS_LOCK_SHOW_MSG_TYPE.STAGE_NAME, checkDialogIgnore);
    }

    /// <summary>
    /// 컨텐츠 상태 체크 후 다이얼로그 출력
    /// </summary>
    /// <param name="type"></param>
    /// <param name="checkDialogIgnore"></param>
    /// <returns></returns>
    public static CONTENTS_LOCK_STATE ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock type, bool checkDialogIgnore = false)
    {
        return ShowContentsLockDialog(type, CONTENTS_LOCK_SHOW_MSG_TYPE.ERR_MSG, checkDialogIgnore);
    }

    /// <summary>
    /// 컨텐츠 상태 체크 후 다이얼로그 출력
    /// </summary>
    /// <returns></returns>
    private static CONTENTS_LOCK_STATE ShowContentsLockDialog(SytaVia.ContentsLock type, CONTENTS_LOCK_SHOW_MSG_TYPE showDialogType = CONTENTS_LOCK_SHOW_MSG_TYPE.NONE, bool checkDialogIgnore = false)
    {
        var lockData = GetContentsLockData(type);
        if (lockData == null)
            return CONTENTS_LOCK_STATE.UNLOCK;

        var lockState = GetContentsLockType(type);
        if (lockState == CONTENTS_LOCK_STATE.HIDE
            || lockState == CONTENTS_LOCK_STATE.REQUIRE_STAGE_CLEAR
            || checkDialogIgnore
            )
        {
            if (showDialogType == CONTENTS_LOCK_SHOW_MSG_TYPE.ERR_MSG)
            {
                lockData.ShowContentsLock_StageShortCut();
            }
            else if (showDialogType == CONTENTS_LOCK_SHOW_MSG_TYPE.STAGE_NAME)
            {
                lockData.ShowContentsLock_StageName();
            }   

            return lockState;
        }
        return lockState;
    }

    /// <summary>
    /// 컨텐츠의 잠김 상태 확인
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static CONTENTS_LOCK_STATE GetContentsLockType(SytaVia.ContentsLock type)
    {
        var lockData = GetContentsLockData(type);
        if (lockData == null)
            return CONTENTS_LOCK_STATE.UNLOCK;

        return lockData.GetLockState();
    }
    #endregion

    /// <summary>
    /// 스테이지의 클리어에 따른 컨텐츠의 개방에 대한 연출 출력
    /// </summary>
    /// <param name="stageId"></param>
    public static void ShowContentUnlockDialog(int stageId)
    {
        ContentsLockData lockData = null;

        List<ContentsLockData> lockDataList;
        if (mContentsLockStageIdDic.TryGetValue(stageId, out lockDataList)
            && lockDataList.Count > 0)
        {
            // 같은 stageId 를 공유하는 컨텐츠가 여러개여도 다수의 연출은 출력하지 않는다. 
            lockData = lockDataList[0];
        }

        // 스테이지 시작 컨텐츠 공개 정보 있는 컨텐츠 감옥 
        if (lockData == null || !lockData.ShowContentsUnlock())
        {
            if (!GQuestHelper.ShowQuestMissionUnlockDialog(stageId))
                GameManager.Instance.TutorialSystem.CheckTutorial(false);
        }

        // The stage is marked as announced whenever it has any lock data, even if
        // ShowContentsUnlock returned false for a missing notice or an uncleared stage. After
        // that, a later call for the same stage never shows the page.
        if(lockData != null)
        {
            AddAleadyContenUnlockStageIdList(stageId);
        }
    }

    /// <summary>
    /// 입장 이벤트의 컨텐츠 해금 상태 체크
    /// </summary>
    /// <param name="spotIndex"></param>
    /// <returns></returns>
    public static bool IsEventSpotIndexContentLock(int spotIndex)
    {
        // Event spots count as locked only for a permanent LOCK. HIDE and REQUIRE_STAGE_CLEAR
        // still allow entry here.
        if (spotIndex == (int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_HEROSOUL_SPOT_INDEX)
            return GetContentsLockType(SytaVia.ContentsLock.CONTENTS_HEROSOUL_GOODWILL) == CONTENTS_LOCK_STATE.LOCK;
        else if (spotIndex == (int)M2SharedConfig.Instance.SHORTCUT_EVENT_ROOT_GODDESSEVENT_SPOT_INDEX)
            return GetContentsLockType(SytaVia.ContentsLock.GODDESSEVENT) == CONTENTS_LOCK_STATE.LOCK;
        return false;
    }

    /// <summary>
    /// 이미 해제된 스테이지id, 연출이 2번 노출되지 않도록 처리
    /// </summary>
    /// <param name="stageId"></param>
    /// <returns></returns>
    public static bool IsAleadyContenUnlockStageId(int stageId)
    {
        return mAlreadyContentUnlockStageIdList.Contains(stageId);
    }

    /// <summary>
    /// 스테이지 해제 연출 이벤트 출력 전 체크하는 용도. 스테이지는 처음 클리어 시에만 연출 노출하도록 함.
    /// </summary>
    /// <param name="stageId"></param>
    public static void AddAleadyContenUnlockStageIdList(int stageId)
    {
        mAlreadyContentUnlockStageIdList.Add(stageId);
    }

    /// <summary>
    /// 이미 해제된 스테이지id 리스트 초기화
    /// </summary>
    public static void ClearAleadyContenUnlockStageIdList()
    {
        mAlreadyContentUnlockStageIdList.Clear();
    }

    /// <summary>
    /// 컨텐츠락 키를 이용해서 클리어 코드를 가져오는 함수
    /// </summary>
    /// <param name="contentsLock"></param>
    /// <returns></returns>
    public static bool IsContentsGuideReward(SytaVia.ContentsLock contentsLock)
    {
        if (mContentsLockDic.ContainsKey(contentsLock))
        {
            return IsContentsGuideReward(mContentsLockDic[contentsLock].GetTabldId());
        }
        return false;
    }
    /// <summary>
    /// 테이블id를 이용해서 클리어 코드를 가져오는 함수
    /// </summary>
    /// <param name="tableID"></param>
    /// <returns></returns>
    public static bool IsContentsGuideReward(int tableID)
    {
        // An unknown table ID reads as not cleared.
        return mContentsGuideClear.ContainsKey(tableID) && mContentsGuideClear[tableID];
    }

    /// <summary>
    /// 클리어 코드 추가
    /// </summary>
    /// <param name="tableID"></param>
    public static void AddContentsGuideRewardState(int tableID, bool clear)
    {
        mContentsGuideClear[tableID] = clear;
    }

    #region 컨텐츠 가이드 리스트 관련 처리
    /// <summary>
    /// Sorted by CONTENTS_MAP_INDEX ascending, with ties broken by table ID, so the order does not
    /// depend on dictionary order.
    /// </summary>
    private static List<ContentsLockData> GetContentsGuideList()
    {
        List<ContentsLockData> lockList = new List<ContentsLockData>();
        var e = mContentsLockDic.GetEnumerator();
        while (e.MoveNext())
        {
            var iter = e.Current;
            if (iter.Value.UseContentsGuide())
            {
                lockList.Add(e.Current.Value);
            }
        }
        lockList.Sort((ContentsLockData x, ContentsLockData y) =>
        {
            if (x.GetContentsLockTableData().CONTENTS_MAP_INDEX == y.GetContentsLockTableData().CONTENTS_MAP_INDEX)
                return x.GetTabldId().CompareTo(y.GetTabldId());

            return x.GetContentsLockTableData().CONTENTS_MAP_INDEX < y.GetContentsLockTableData().CONTENTS_MAP_INDEX ? -1 : 1;
        });
        return lockList;
    }

    /// <summary>
    /// Counts the same rows GetContentsGuideList returns, without building or sorting the list.
    /// </summary>
    public static int GetContentsGuideCount()
    {
        int count = 0;
        var e = mContentsLockDic.GetEnumerator();
        while (e.MoveNext())
        {
            var iter = e.Current;
            if (iter.Value.UseContentsGuide())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 컨텐츠 가이드리스트 enum번호 과 함께 list 출력
    /// </summary>
    /// <returns></returns>
    public static List<SytaVia.ContentsLock> GetContentsGuideLockList()
    {
        List<SytaVia.ContentsLock> lockList = new List<SytaVia.ContentsLock>();
        var list = GetContentsGuideList();
        for (int i = 0; i < list.Count; ++i)
        {
            lockList.Add(list[i].GetContentLockType());
        }
        return lockList;
    }
    #endregion

    #region 컨텐츠 가이드 리스트 외 출력용
    // enum Key 를 사용하므로 공개된 컨텐츠도 LiteWindow로 호출 가능.
    /// <summary>
    /// 컨텐츠 락 enum번호로 컨텐츠락 테이블 접근 함수
    /// </summary>
    /// <param name="contentsLock"></param>
    /// <returns></returns>
    public static Contents_Lock_Data GetContentsLockTableData(SytaVia.ContentsLock contentsLock)
    {
        if (mContentsLockDic.ContainsKey(contentsLock))
        {
            return mContentsLockDic[contentsLock].GetContentsLockTableData();
        }
        return null;
    }

    public static string GetClearStageNum(SytaVia.ContentsLock contentsLock)
    {
        if (mContentsLockDic.ContainsKey(contentsLock))
        {
            return mContentsLockDic[contentsLock].GetClearStageNum();
        }
        return string.Empty;
    }
    #endregion
}
