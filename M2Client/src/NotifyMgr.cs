/*
 * Runs a per-frame notification pump. Callers enqueue PriorityNotifyData into a priority queue,
 * and a coroutine started in OnEnable calls UpdateImmedeately every frame. Each pass hands the
 * queue head to the INotifyHandler registered for its NotifyType once that handler is not
 * restricted. Handlers that opt in have shown entries kept in a playing list, which is pruned each
 * frame once the handler stops showing. Each pass also turns a pending class combat-power diff
 * from ObjDiffMgr into a queued combat message. The manager owns the ordered chain of start-point
 * actions, and InitNotifyManager must run before anything is queued, because it builds the handler
 * map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using SytaVia;
using M2Client;
using SimpleJSON;

/// <summary>
/// 통지를 관리하는 클래스
/// PriorityType별로 NotifyType이 정해진다.
/// </summary>
public class NotifyMgr : MonoBehaviour
{
    /// <summary>
    /// These four handler instances live as long as the manager. InitNotifyManager maps them by
    /// NotifyType, so data of any other type has no handler and the dictionary lookup throws.
    /// </summary>
    private NotifySystemMessageHandler mNotifySystemMessageHandler = new NotifySystemMessageHandler();
    private NotifySystemDialogHandler mNotifySystemDialogHandler = new NotifySystemDialogHandler();
    private NotifyCutSceneHandler mNotifyCutSceneDataHandler = new NotifyCutSceneHandler();
    private NotifyRealTimePVPMatchingHandler mNotifyRealTimePVPMatchingDataHandler = new NotifyRealTimePVPMatchingHandler();

    /// <summary>
    /// Multi-show flag of the notification most recently handed to a handler. IsMultiShow uses it
    /// to let consecutive multi-show entries through while a dialog or cutscene is up.
    /// </summary>
    protected bool mCurrentMultiShow = false;

    /// <summary>
    /// Set from outside. NotifyPatch does nothing unless it is true. It is cleared when the server
    /// reports no newer version, or when the patch dialog's button is pressed.
    /// </summary>
    public bool ExistPatch = false;

    /// <summary>
    /// While true, AddSystemMessageByLookItemEquip drops its messages.
    /// </summary>
    public bool IsLookEquipTab;

    /// <summary>
    /// Kept as a field so AddRewardAction feeds reward pages to the same instance that
    /// InitStartPointAction registers last in the action chain.
    /// </summary>
    private RewardAction mRewardAction;

    public static NotifyMgr Instance
    {
        // Resolved through GameManager on every access; it is null when no GameManager exists.
        get { return GameManager.Instance != null ? GameManager.Instance.NotifyManager : null; }
    }

    /// <summary>
    /// 최우선순위 큐
    /// </summary>
    protected PriorityNotifyQueue mPriorityNotifyQueue = new PriorityNotifyQueue();

    /// <summary>
    /// 핸들러
    /// </summary>
    private Dictionary<NotifyType, INotifyHandler> mHandler = null;

    /// <summary>
    /// 재생중인 큐
    /// </summary>
    private List<PriorityNotifyData> mPlayingPriorityData = new List<PriorityNotifyData>();

    /// <summary>
    /// While an action here is playing, CheckDiffCombatData holds back combat messages and the PVP
    /// matching handler stays restricted.
    /// </summary>
    StartPointActionMgr mStartPointActionMgr = new StartPointActionMgr();

    /// <summary>
    /// Clears the playing list and queued cutscene entries, builds a fresh handler map and rebuilds
    /// the start-point actions. Because the map is replaced rather than added to, calling this
    /// again does not hit duplicate keys.
    /// </summary>
    public void InitNotifyManager()
    {
        mPlayingPriorityData.Clear();

        mHandler = new Dictionary<NotifyType, INotifyHandler>(new NotifyTypeComparer());

        mHandler.Add(NotifyType.SYSTEM_MESSAGE, mNotifySystemMessageHandler);
        mHandler.Add(NotifyType.SYSTEM_DIALOG, mNotifySystemDialogHandler);
        mHandler.Add(NotifyType.CUTSCENE, mNotifyCutSceneDataHandler);
        mHandler.Add(NotifyType.REALTIME_PVP_MATCHING, mNotifyRealTimePVPMatchingDataHandler);

        InitCutScene();

        mCurrentMultiShow = false;

        InitStartPointAction();
    }

    void OnEnable()
    {
        // Starts the per-frame pump; a new coroutine is started on each enable.
        StartCoroutine(Co_UpdateImmedeately());
    }

    private IEnumerator Co_UpdateImmedeately()
    {
        while (true)
        {
            // Yielding null resumes on the next frame, so the pump runs once per frame and the
            // loop has no exit condition.
            UpdateImmedeately();
            yield return null;
        }
    }

    /// <summary>
    /// Notify를 즉시 실행 (내부에 제한 수행횟수 10회)
    /// </summary>
    public void UpdateImmedeately()
    {
        // Nothing is pruned, diffed or shown until the page system exists.
        if (null == PageSystem.Instance)
        {
            return;
        }

        // 재생중인 큐를 실패조건으로 삭제.
        for (int idx = mPlayingPriorityData.Count - 1; idx >= 0; idx--)
        {
            // Walking backwards keeps indices valid while removing. Whether an entry stays depends
            // only on its handler's IsShow, so when a handler stops showing, every playing entry
            // of that type is dropped together.
            NotifyType notifyType = mPlayingPriorityData[idx].NotifyType;

            INotifyHandler handler = mHandler[notifyType];

            if (!handler.IsShow())
            {
                mPlayingPriorityData.RemoveAt(idx);
            }
        }

        // Runs every frame, so a pending combat diff becomes a queued message as soon as its
        // blocking conditions clear, and it may be shown in this same pass.
        CheckDiffCombatData();

        // Caps the work at 10 iterations per frame. A restricted head is not dequeued, so the
        // remaining iterations find the same head, and the rest of the queue waits for a later
        // frame.
        int count = 10;
        while (count-- > 0)
        {
            // Queue가 비어있을경우
            if (IsEmptyNotify() || UsedWebViewPage())
            {
                break;
            }

            // 실시간이 아니면서 재생중인 Notify가 있을 경우
            if (!IsRealTimePriority() && !IsMultiShow() && IsShowNotify())
            {
                // Stops while a dialog or cutscene is up, unless the head has realtime priority or
                // both the last shown entry and the head are multi-show. For example, after a
                // SystemMessageData built with the default multi-show flag is shown, a second such
                // message at the head still passes while a dialog is open.
                break;
            }

            // Notify 시스템 업데이트
            UpdateNotifySystem();
        }
    }

    /// <summary>
    /// CustomNotifyId에 해당하는 재생중 데이터를 지움
    /// </summary>
    public void RemoveNotifyDataByCustomNotifyId(CustomNotifyId id)
    {
        // Ids at or below NONE are ignored, so a default id never removes entries or closes a
        // dialog.
        if (CustomNotifyId.NONE >= id)
        {
            return;
        }

        // Only the playing list and an open dialog are affected; matching entries still waiting in
        // the queue stay there.
        for (int idx = mPlayingPriorityData.Count - 1; idx >= 0; idx--)
        {
            if (mPlayingPriorityData[idx].CustomId == id)
            {
                mPlayingPriorityData.RemoveAt(idx);
            }
        }

        PageSystem pageSystem = PageSystem.Instance;

        // Closes the current system dialog only when it carries the same custom id.
        if (null != pageSystem && pageSystem.IsShowSystemDialog() && pageSystem.SystemDialog.CustomId == id)
        {
            pageSystem.CloseSystemDialog();
        }
    }

    /// <summary>
    /// Returns null when nothing is playing. A later entry replaces the current pick whenever its
    /// MajorPriorityType is less than or equal to the pick's, so the result is the entry with the
    /// smallest value, the last one among ties. For example, values 3, 1, 1 give the third entry.
    /// </summary>
    public PriorityNotifyData GetTopPlayingPriortyQueue()
    {
        PriorityNotifyData topPriorityData = null;

        for (int i = 0; i < mPlayingPriorityData.Count; ++i)
        {
            if (topPriorityData != null && topPriorityData.MajorPriorityType >= mPlayingPriorityData[i].MajorPriorityType)
            {
                topPriorityData = mPlayingPriorityData[i];
            }
            else if (topPriorityData == null)
            {
                topPriorityData = mPlayingPriorityData[i];
            }
        }

        return topPriorityData;
    }

    public bool CheckPriorityQueue(PriorityType type)
    {
        return mPriorityNotifyQueue.CheckPriorityQueue(type);
    }

    /// <summary>
    /// NotifySystem 업데이트
    /// </summary>
    private void UpdateNotifySystem()
    {
        // 맨 앞의 큐 데이터 가져오기
        PriorityNotifyData notifyData = mPriorityNotifyQueue.Peek();

        // Precondition: the queue is non-empty, which UpdateImmedeately checks through
        // IsEmptyNotify before calling this.
        INotifyHandler handler = mHandler[notifyData.NotifyType];

        // IGNORE_RESTRICT_PRIORITY entries bypass the handler's restriction. Otherwise a
        // restricted head is left in place for a later frame.
        if (notifyData.MajorPriorityType == PriorityType.IGNORE_RESTRICT_PRIORITY || !handler.IsRestrict())
        {
            mPriorityNotifyQueue.Dequeue();

            if (handler.UseCurrentNotifyType)
            {
                // Only handlers that opt in are tracked, and AddPlayingPriorityType also skips
                // major priority 0, so those entries never count as playing.
                AddPlayingPriorityType(notifyData);
            }

            if (handler.IsReset)
            {
                // This runs after the head is dequeued, so the entry being shown is not affected
                // by clearing its type from the queue.
                ResetNotiryQueue(notifyData.NotifyType);
            }

            // 핸들러에 위임하여 처리
            handler.Show(notifyData);
            // Recorded after Show, so the next iteration's IsMultiShow compares the new head
            // against this entry.
            mCurrentMultiShow = notifyData.IsMultiShow;
        }
    }

    /// <summary>
    /// 게임 진행이 가능한지 체크. NotifyType이 SYSTEM_MESSAGE 이외는 전부 true
    /// </summary>
    public bool IsShowNotify()
    {
        // Operator precedence makes this IsShow(SYSTEM_DIALOG) || (IsShow(CUTSCENE) == true),
        // which is true while a system dialog or cutscene is up. PVP matching pages are not
        // checked here.
        bool check = true;
        return IsShow(NotifyType.SYSTEM_DIALOG) || IsShow(NotifyType.CUTSCENE) == check;
    }

    /// <summary>
    /// Notify Flow Priority가 RealTime인지 체크
    /// </summary>
    private bool IsRealTimePriority()
    {
        // Assumes a non-empty queue; it is reached only after IsEmptyNotify returned false. It
        // compares the enum's underlying value with 0.
        PriorityNotifyData topNode = mPriorityNotifyQueue.Peek();

        if (topNode.MajorPriorityType <= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 큐의 맨 앞의 데이터가 MultiShow 데이터일 경우(SYSTEM_MESSAGE).

    /// </summary>
    private bool IsMultiShow()
    {
        bool isMultiShow = true;

        // With an empty queue, only the last shown entry's flag counts. Otherwise both that flag
        // and the head's flag must be true.
        if (mPriorityNotifyQueue.Count <= 0)
        {
            return mCurrentMultiShow;
        }

        PriorityNotifyData topNode = mPriorityNotifyQueue.Peek();

        return mCurrentMultiShow && topNode.IsMultiShow == isMultiShow;
    }

    /// <summary>
    /// 큐가 큐가 비어있는지 체크
    /// </summary>
    public bool IsEmptyNotify()
    {
        return mPriorityNotifyQueue.Count <= 0;
    }

    public bool UsedWebViewPage()
    {
        // While a web view is the current additive page, the pump stops showing anything.
        return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Main_WebView;
    }

    /// <summary>
    /// 재생중인 큐에 PriorityType 추가
    /// </summary>
    public void AddPlayingPriorityType(PriorityNotifyData data)
    {
        // Entries with major priority 0 are never recorded as playing, so
        // GetTopPlayingPriortyQueue never returns them.
        if (data.MajorPriorityType != 0)
        {
            mPlayingPriorityData.Add(data);
        }
    }

    private void Enqueue(PriorityNotifyData data)
    {
        // Null data is dropped without notice.
        if (null != data)
        {
            mPriorityNotifyQueue.Enqueue(data);
        }
    }

    /// <summary>
    /// Type에 해당하는 Notify 존재여부 체크
    /// </summary>
    public bool HasReserved(NotifyType type)
    {
        return mPriorityNotifyQueue.GetCount(type) > 0;
    }

    /// <summary>
    /// Data 큐 초기화
    /// </summary>
    public void ResetNotiryQueue(NotifyType type)
    {
        mPriorityNotifyQueue.Clear(type);
    }

    /// <summary>
    /// Type에 해당하는 Notify가 작동중인지 체크
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsShow(NotifyType type)
    {
        if (NotifyType.NONE == type)
        {
            return false;
        }

        // NONE returns false before the lookup; any other type without a registered handler
        // throws.
        return mHandler[type].IsShow();
    }

    /// <summary>
    /// 데이터 큐에 추가
    /// </summary>
    public void AddNotifyData(PriorityNotifyData data)
    {
        Enqueue(data);
    }

    /// <summary>
    /// Returns queued entries whose runtime type is T or derives from it, in the order GetList
    /// gives. With removeData, every other entry is re-enqueued into a fresh queue that then
    /// replaces the field, so the T entries leave the queue. Without removeData, the queue is left
    /// as it was.
    /// </summary>
    public List<T> GetNotifyDataList<T>(bool removeData) where T : PriorityNotifyData
    {
        List<T> outDatas = new List<T>();
        PriorityNotifyQueue replaceQueue = new PriorityNotifyQueue();

        List<PriorityNotifyData> queue = mPriorityNotifyQueue.GetList();

        for (int idx = 0; idx < queue.Count; idx++)
        {
            T tData = queue[idx] as T;

            if (null != tData)
            {
                outDatas.Add(tData);
            }
            else
            {
                if (removeData)
                {
                    replaceQueue.Enqueue(queue[idx]);
                }
            }
        }

        if (removeData)
        {
            mPriorityNotifyQueue = replaceQueue;
        }

        return outDatas;
    }

    public void AddSystemMessageByLookItemEquip(string text, SystemMessageType type = SystemMessageType.NORMAL, PriorityType priorityType = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY)
    {
        // Suppressed while the equip-tab flag is set. Otherwise it queues a system message at the
        // given priority, MSG_AFTER_CUTSCENE_PRIORITY by default.
        if (IsLookEquipTab)
        {
            return;
        }

        SystemMessageData.Create(text, type).SetPriority(priorityType).Show(false);
    }

    /// <summary>
    /// SystemMessage 등록.
    /// </summary>
    public void AddSystemMessageByClassData(M2Client.BaseClassData classData, PriorityType priorityType = PriorityType.REALTIME_PRIORITY)
    {
        // Keeps at most one pending combat snapshot, in ObjDiffMgr's CLASS_COMBAT slot. Null data
        // and zero combat power are ignored. When nothing is pending, the class is snapshotted;
        // otherwise the pending snapshot is replaced only under the rules below.
        if (classData == null)
        {
            return;
        }

        if (classData.CombatPower == 0)
        {
            return;
        }

        if (ObjDiffMgr.Instance.IsDiffDataByDiffType(ObjDiffType.CLASS_COMBAT) == false)
        {
            ObjDiffMgr.CreateClassCombat(classData, priorityType);
        }
        else
        {
            // Reading the value recomputes it from the pending snapshot; only BaseClass and Id are
            // used here.
            ClassCombatDiffData.CombatDiffValue diffValue = ObjDiffMgr.Instance.GetDiffData<ClassCombatDiffData.CombatDiffValue>(ObjDiffType.CLASS_COMBAT);

            if (diffValue.BaseClass < classData.ClassEnum)
            {
                // 이전 클레스 보다 낮으면 무시. NPC -> PC.
                return;
            }

            // A pending snapshot with Id 0 is always kept.
            if (diffValue.Id == 0)
            {
                return;
            }

            // Same class kind: the pending class's level is looked up through Player by its Id,
            // and the snapshot is replaced only when the new class has a higher level. For
            // example, pending level 5 and new level 7 replace the snapshot, while equal levels
            // keep the old one.
            if (diffValue.BaseClass == classData.ClassEnum)
            {
                int diffLevel = 0;

                if (diffValue.BaseClass == BaseClassEnum.PCCLASS)
                {
                    diffLevel = (short)Player.Instance.GetPcClassDataByClassId((int)diffValue.Id).Level;
                }
                else
                {
                    diffLevel = (short)Player.Instance.GetNpcClassData(diffValue.Id).Level;
                }

                if ((short)classData.Level > diffLevel)
                {
                    ObjDiffMgr.Instance.RemoveDiffData(ObjDiffType.CLASS_COMBAT);
                    ObjDiffMgr.CreateClassCombat(classData, priorityType);
                }
            }
            else
            {
                // 이전 클레스 보다 높으면 갱신. PC -> NPC.
                ObjDiffMgr.Instance.RemoveDiffData(ObjDiffType.CLASS_COMBAT);
                ObjDiffMgr.CreateClassCombat(classData, priorityType);
            }
        }
    }

    /// <summary>
    /// Called every frame by the pump. When not blocked, it takes out the pending snapshot and
    /// queues a combat message with the before value, after value and change. For example, a
    /// snapshot of 1200 and a current value of 1350 give a change of 150.
    /// </summary>
    public void CheckDiffCombatData()
    {
        // [F2P] 전투 중일때는 무시
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            return;
        }

        // 후처리 Action이 작동중일때는 무시
        if (mStartPointActionMgr.IsPlayAction())
        {
            return;
        }

        // 커넥팅 중일때는 무시
        if (M2.UI.IsShowConnectingUI())
        {
            return;
        }

        // Reading through GetDiffDataNRemove means each snapshot produces at most one message.
        if (ObjDiffMgr.Instance.IsDiffDataByDiffType(ObjDiffType.CLASS_COMBAT))
        {
            var diffValue = ObjDiffMgr.Instance.GetDiffDataNRemove<ClassCombatDiffData.CombatDiffValue>(ObjDiffType.CLASS_COMBAT);

            if (null != diffValue)
            {
                CombatSystemMessageData.Create(diffValue.Id, diffValue.ChangedCombatPower, diffValue.CombatPower, diffValue.PreCombatPower, diffValue.BaseClass).SetPriority(diffValue.PriorityType).Show(false);
            }
        }
    }

    /// <summary>
    /// Queues a one-button error dialog at DIALOG_ERROR_PRIORITY with click-to-pop on. The
    /// constructor's multi-show argument is fixed to false, so SetMultiShow applies the caller's
    /// isMultiShow.
    /// </summary>
    public void AddSystemErrorDialog(ContentsErrorCode errorCode, bool isMultiShow = false)
    {
        SystemDialogData data = new SystemDialogData(M2Util.OuputShareErrorString(errorCode), DialogButtonType.ONE_BUTTON, DialogType.ERROR, PriorityType.DIALOG_ERROR_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
        data.SetMultiShow(isMultiShow);
        AddNotifyData(data);
    }

    /// <summary>
    /// Same as the overload above, but the caller chooses the priority.
    /// </summary>
    public void AddSystemErrorDialog(ContentsErrorCode errorCode, PriorityType priorityType, bool isMultiShow = false)
    {
        SystemDialogData data = new SystemDialogData(M2Util.OuputShareErrorString(errorCode), DialogButtonType.ONE_BUTTON, DialogType.ERROR, priorityType, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
        data.SetMultiShow(isMultiShow);
        AddNotifyData(data);
    }

    /// <summary>
    /// Drops queued cutscene entries so none survive a re-initialisation.
    /// </summary>
    private void InitCutScene()
    {
        mPriorityNotifyQueue.Clear(NotifyType.CUTSCENE);
    }

    /// <summary>
    ///  Patch 알림
    /// </summary>
    public void NotifyPatch()
    {
        // Both the build flag and ExistPatch must be set before the server is asked.
        if (false == PatchConfig.IsPatchVersion)
        {
            return;
        }

        if (false == ExistPatch)
        {
            return;
        }

        StartCoroutine(Co_NotifyPatch());
    }

    private IEnumerator Co_NotifyPatch()
    {
        // The using block disposes the request when the coroutine finishes, including after each
        // early yield break.
        using (var webRequest = InfoServerConnector.Instance.GetRequest(InfoServerReqType.PatchInfo))
        {
            // UnityWebRequest.timeout is in seconds.
            webRequest.timeout = 5;
            // Waits for the response. A network error, an empty body or unparsable JSON ends the
            // check quietly, with ExistPatch unchanged.
            yield return webRequest.Send();

            if (webRequest.isError)
            {
                yield break;
            }

            string jsonText = webRequest.downloadHandler.text;
            if (string.IsNullOrEmpty(jsonText))
            {
                yield break;
            }

            var jsonNode = InfoServerConnector.ParseJson(jsonText);
            if (jsonNode == null)
            {
                yield break;
            }

            var rootNode = jsonNode.AsObject;

            // 패치 버전 체크
            int patchVersion = rootNode["PatchVersion"].AsInt;

            // 최신버전 체크
            if (PatchConfig.CurrentPatchVersion >= patchVersion)
            {
                // The server's version is not newer than the current one, so there is nothing to
                // apply and the flag is cleared.
                ExistPatch = false;
                yield break;
            }

            // 패치 다이얼로그 표출
            SystemDialogData dialogData = new SystemDialogData(M2Util.OutputString(M2StrID.DIALOG_NOTIFY_PATCH, StringType.UI), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                (go) =>
                {
                    // The dialog's button clears the flag before returning to the title.
                    ExistPatch = false;
                    GameManager.Instance.SafeReturnToTitle();
                }, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
            // Queued rather than opened directly, so the pump shows it under the same restrictions
            // as any other system dialog.
            AddNotifyData(dialogData);
        }
    }

    /// <summary>
    /// Rebuilds the action chain from empty in a fixed order. A fresh RewardAction replaces the old
    /// one, so reward pages added before re-initialisation are lost with it.
    /// </summary>
    private void InitStartPointAction()
    {
        mStartPointActionMgr.ClearAction();

        // 보상 Action은 상시 재생이 가능하도록
        mRewardAction = new RewardAction();

        mStartPointActionMgr.AddAction(new StartLobbyPathFlyingAction());
        mStartPointActionMgr.AddAction(new LoginBonusAction());
        mStartPointActionMgr.AddAction(new LoginWeekBonusAction());
        mStartPointActionMgr.AddAction(new AdditionalLoginWeekBonusAction());
        mStartPointActionMgr.AddAction(new ExpireItemAction());
        mStartPointActionMgr.AddAction(new ExpireTownAction());
        mStartPointActionMgr.AddAction(new OfflineBattleRewardAction());
        mStartPointActionMgr.AddAction(new TownBattleRevengeAction());
        mStartPointActionMgr.AddAction(new UntreatOrderNumberAction());

        mStartPointActionMgr.AddAction(new InfoServerTableDataUpdateAction());
        mStartPointActionMgr.AddAction(new PackagePopupAction());
        mStartPointActionMgr.AddAction(new BingoEventRefreshAction());

        // 컨텐츠 락이 풀리면 뜨도록
        if (GContentLockHelper.GetContentsLockType(ContentsLock.Payment) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            // Lock states are read only here, so content unlocked later gets its popup only after
            // the next InitNotifyManager.
            mStartPointActionMgr.AddAction(new FirstPaymentPopupAction());
        }

        // 컨텐츠 락이 풀리면 뜨도록
        if (GContentLockHelper.GetContentsLockType(ContentsLock.Quest7Day) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            mStartPointActionMgr.AddAction(new Quest7DayEventPopupAction());
        }

        // [Actiond 끝 체크를 Reward에서 진행하기 때문에 Reward는 꼭 마지막에 호출하도록 한다.]
        mStartPointActionMgr.AddAction(mRewardAction);
    }

    public void ShowStartPointAction()
    {
        // Does nothing while a chain is already playing, while the user is not in play, or when
        // the manager reports that no action can play.
        if (IsShowStartPointAction())
        {
            return;
        }

        if (User.Instance.IsPlay == false)
        {
            return;
        }

        if (mStartPointActionMgr.CanPlayAction() == false)
        {
            return;
        }

        mStartPointActionMgr.PlayAction();
    }

    public bool IsShowStartPointAction()
    {
        return mStartPointActionMgr.IsPlayAction();
    }

    public void ForceStartPointActionUpdate()
    {
        mStartPointActionMgr.ForceStartPointActionUpdate();
    }

    /// <summary>
    /// Requires InitNotifyManager to have run first, since mRewardAction is created there.
    /// </summary>
    public void AddRewardAction(PageRewardList.PageData pageData)
    {
        mRewardAction.AddRewardPageData(pageData);
    }
}
