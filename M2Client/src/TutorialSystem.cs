/*
 * Runs tutorials and focus guides for the local player. InitTutorial builds TutorialInfo objects
 * from the Tutorial and Focus_Guide tables and takes the completed and unfinished tutorial ids
 * from the player's server data. CheckTutorial stops when IsRestrict reports a blocking state;
 * otherwise it scans tutorials in table order and requests a start from the server for the first
 * one whose condition passes, or starts the first matching guide directly. Start and finish
 * answers arrive in HandlePacket; a start answer either shows a skip dialog or launches the start
 * trigger through the owner's TriggerSystem. When the end trigger fires, a finish request is sent,
 * and its answer records completion, shows rewards and may chain the next tutorial.
 */
using System;
using UnityEngine;

using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using SytaVia;

// 튜토리얼 시스템 
public class TutorialSystem : MonoBehaviour
{
    #region Variables
    //--------------------------------------------------------------------------------------------------
    //
    // Variables
    //
    //---------------------------------------------------------------------------------------------------
    
    private GameManager mOwner = null;
    /// <summary>
    /// Ids of completed tutorials, the only completion record CheckTutorial consults; InitTutorial
    /// may replace it with the player data's own list object.
    /// </summary>
    private List<int> mCompleteTutorialList = new List<int>();
    /// <summary>
    /// Tutorial ids the server reports as unfinished; CheckForceEndTutorial consumes them once.
    /// </summary>
    private List<int> mUncompleteTutorialList = new List<int>();
    private Dictionary<int, TutorialInfo> mTutorialInfoDic = new Dictionary<int, TutorialInfo>();
    /// <summary>
    /// Same objects as the dictionary, in table enumeration order, which CheckTutorial uses as
    /// start priority.
    /// </summary>
    private List<TutorialInfo> mTutorialInfoList = new List<TutorialInfo>();
    /// <summary>
    /// Guides start without a server request and are never added to the completed list.
    /// </summary>
    private List<TutorialInfo> mGuideInfoList = new List<TutorialInfo>();
    /// <summary>
    /// True from StartTutorial until the start answer arrives.
    /// </summary>
    private bool mReservedStartTutorial = false;
    /// <summary>
    /// Set by the skip button so the next finish answer does not chain another tutorial; each
    /// StartTutorial resets it.
    /// </summary>
    private bool mIgnoreContinuousTutorial = false;
    /// <summary>
    /// While non-null, IsRestrict blocks any new tutorial or guide from starting.
    /// </summary>
    private TutorialInfo mCurrentTutorial = null;
    /// <summary>
    /// Rewards from the latest start answer, held until the finish answer merges them or
    /// GetSavedStartTutorialRewradList hands them out.
    /// </summary>
    private List<IRewardData> mSavedStartTutorialRewradList = null;

    #endregion Variables

    #region Methods

    //--------------------------------------------------------------------------------------------------
    //
    // Interface methods of system
    //
    //---------------------------------------------------------------------------------------------------
    public void InitTutorial(GameManager owner)
    {
        this.mOwner = owner;
        
        this.mTutorialInfoDic.Clear();
        this.mTutorialInfoList.Clear();
        this.mCurrentTutorial = null;
        this.mReservedStartTutorial = false;
        this.mCompleteTutorialList.Clear();
        this.mUncompleteTutorialList.Clear();

        TutorialInfo row;
        foreach (Tutorial_Data rowData in M2TableDB.Tutorial.rowsByID.Values)
        {
            row = new TutorialInfo(this, rowData);
            // A later row with the same id replaces the earlier one in the lookup, while the list
            // keeps both.
            this.mTutorialInfoDic[(int)row.Id] = row;
            this.mTutorialInfoList.Add(row);
        }

        TutorialInfo info;
        foreach (Focus_Guide_Data _focusGuideData in M2TableDB.Focus_Guide.rowsByID.Values)
        {
            info = new TutorialInfo(this, _focusGuideData);
            this.mGuideInfoList.Add(info);
        }

        if (Player.Instance != null)
        {
            M2Client.PcData playerServerData = Player.Instance.GetPcData();
            if (playerServerData != null)
            {
                if (playerServerData.CompleteTutorialList != null)
                {
                    // Shares the player data's list object rather than copying it, so later Add
                    // and Clear calls change that list too.
                    this.mCompleteTutorialList = playerServerData.CompleteTutorialList;
                }

                if (playerServerData.UncompleteTutorialList != null)
                {
                    this.mUncompleteTutorialList = playerServerData.UncompleteTutorialList;
                }
            }
        }
    }

    public void ReleaseTutorial()
    {
        this.mTutorialInfoDic.Clear();
        this.mTutorialInfoList.Clear();
        this.mCurrentTutorial = null;
        this.mReservedStartTutorial = false;
        // If InitTutorial adopted the player's list object, this empties that same list.
        this.mCompleteTutorialList.Clear();
        this.mUncompleteTutorialList.Clear();

        if (PageSystem.Instance != null)
        {
            PageSystem.Instance.TutorialSkipObj.SetActive(false);
        }
    }

    public bool IsClearTutorial(string name)
    {
        Tutorial_Data rowByName = M2TableDB.Tutorial.GetDataByNAME(name);
        // A name with no table row counts as not cleared.
        return rowByName != null ? IsClearTutorial((int)rowByName.ID) : false;
    }

    public bool IsClearTutorial(int id)
    {
        return mCompleteTutorialList.Contains(id);
    }

    public bool IsPlayingTutorial()
    {
        return mCurrentTutorial != null && !mCurrentTutorial.IsGuideTutorial;
    }

    public bool IsPlayingGuideTutorial()
    {
        bool _value = true;
        return mCurrentTutorial != null && mCurrentTutorial.IsGuideTutorial == _value;
    }

    public void StopGuideTutorial()
    {
        if (IsPlayingGuideTutorial()) {
            StopCurrentTutorial();
        }
    }

    /// <summary>
    /// One-shot read: the stored list is returned and the field nulled, so a second call returns
    /// null.
    /// </summary>
    public List<IRewardData> GetSavedStartTutorialRewradList()
    {
        List<IRewardData> _list = mSavedStartTutorialRewradList;
        mSavedStartTutorialRewradList = null;
        return _list;
    }

    public TutorialInfo GetCurrentTutorialInfo()
    {
        return mCurrentTutorial;
    }

    /// <summary>
    /// Returns true when a tutorial must not start. Checks run in a fixed order: missing server
    /// data, a running tutorial, a matching queue, force-end cleanup, then UI input locks and focus
    /// effects (only when ignoreCutscene is false), the loading page, a start-point action, and a
    /// reserved cutscene (only when ignoreCutscene is false).
    /// </summary>
    private bool IsRestrict(bool ignoreCutscene = false, TutorialCondition forceActivateCondition = TutorialCondition.NONE)
    {
        if (User.Instance.HasServerData == false) {
            return true;
        }

        if (mCurrentTutorial != null)
        {
            // 현재 다른 튜토리얼 진행중이면 시작하지 않음.
            return true;
        }

        if (Player.Instance.HasMatchingQueue() == true)
        {
            // 매칭이 완료되지 않았으면 실행하지 않음.
            return true;
        }

        // CheckForceEndTutorial always returns false, so this step never blocks; it only runs the
        // one-time cleanup of unfinished tutorials.
        if (CheckForceEndTutorial())
        {
            // 강제 종료 처리
            return true;
        }

        if (ignoreCutscene == false) 
        {
            if (M2.UI.IsRestrictInput() == true)
            {
                // UI에서 입력을 막은 상태면 시작하지 않음.(보상 박스 선택, RewardList, 시네마틱 등)
                return true;
            }

            if (M2.UI.IsPlayingFocusFx() == true)
            {
                // 포커스 연출중이면 시작하지 않음
                return true;
            }
        }

        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
        {
            // 로딩중에는 시작하지 않음.
            return true;
        }

        if (NotifyMgr.Instance.IsShowStartPointAction())
        {
            // 다른 액션팝업 연출을 체크했으면 false
            return true;
        }

        if (ignoreCutscene == false && NotifyMgr.Instance.HasReserved(NotifyType.CUTSCENE))
        {
            // 컷씬 연출을 체크했으면 false
            return true;
        }

        return false;
    }
    //--------------------------------------------------------------------------------------------------
    //
    // Check trigger
    //
    //---------------------------------------------------------------------------------------------------

    /*
    CheckTutorial(true) 과 CheckTutorial(false)의 차이 :
    CheckTutorial(true) - 보상팝업이 지속될 때 튜토리얼 시작해도 되는 경우(보상 창이 필수로 가려질 때 되는 튜토리얼에 해당)
    CheckTutorial(false)- 보상팝업이 지속될 때 튜토리얼 시작하면 안 되는 경우((컷씬동안)화면 정지 상태에서만 시작해야 하는 튜토리얼에 해당)
    
    자세한 내용 TutorialInfo 참고
     */
    public bool CheckTutorial(bool ignoreCutscene = false, TutorialCondition forceActivateCondition = TutorialCondition.NONE)
    {
        if (IsRestrict(ignoreCutscene, forceActivateCondition))
        {
            return false;
        }

        // 순서대로 튜토리얼을 체크한다.
        for (int i = 0; i < mTutorialInfoList.Count; i++)
        {
            TutorialInfo info = mTutorialInfoList[i];
            if (mCompleteTutorialList.Contains((int)info.Id))
            {
                continue;
            }            
            // With ignoreCutscene true, only tutorials whose IgnoreWaitCutScene is true are
            // considered.
            if (ignoreCutscene == true && info.IgnoreWaitCutScene() == false)
            {
                continue;
            }
            if (info.CheckCondition(forceActivateCondition))
            {
                // Only sends a start request, so true means a start was requested, not that the
                // tutorial is already running.
                StartTutorial((int)info.Id);
                return true;
            }
        }

        // Guides are tried only when no tutorial matched; this overload skips IsRestrict because
        // the caller already passed it.
        if (CheckGuideInfo(forceActivateCondition))
        {
            return true;
        }        

        return false;
    }


	/// <summary>
	/// Entry point for callers that want only guides, gated by the same IsRestrict checks.
	/// </summary>
	public bool CheckGuideInfo(bool ignoreCutscene = false, TutorialCondition forceActivateCondition = TutorialCondition.NONE)
    {
        if (IsRestrict(ignoreCutscene, forceActivateCondition)) {
            return false;
        }

        if (CheckGuideInfo(forceActivateCondition))
        {
            return true;
        }

        return false;
    }
        
    private bool CheckGuideInfo(TutorialCondition forceActivateCondition = TutorialCondition.NONE)
    {
        // Completion is not checked, so a guide can start again whenever its condition holds and
        // nothing else is running.
        for (int i = 0; i < mGuideInfoList.Count; i++) {
            if (mGuideInfoList[i].CheckCondition(forceActivateCondition)) {                
                StartTutorialTrigger( mGuideInfoList[i] );                
                return true;
            }        
        }

        return false;
    }

    private bool CheckForceEndTutorial()
    {
        // For each unfinished id whose info has ForceTutorialEnd, sends a finish marked not
        // complete; other ids are just dropped. The list is then cleared, so this runs at most
        // once per set of ids.
        if (mUncompleteTutorialList.Count > 0)
        {
            int tutorialId;
            TutorialInfo tutorialInfo;
            for (int i = 0; i < mUncompleteTutorialList.Count; i++)
            {
                tutorialId = mUncompleteTutorialList[i];
                if (mTutorialInfoDic.TryGetValue(tutorialId, out tutorialInfo))
                {
                    if (tutorialInfo.ForceTutorialEnd)
                    {
                        SendFinishTutorial(tutorialId, false);
                    }
                }
            }
            mUncompleteTutorialList.Clear();
        }

        return false;
    }

    //--------------------------------------------------------------------------------------------------
    //
    // Tutorial event
    //
    //---------------------------------------------------------------------------------------------------

    public void StartTutorial(int id)
    {
        // 시작 UI가 나오지 않았던 이유로 튜토리얼이 이미 진행중이면 실행하지 않음.
        if (mCurrentTutorial != null) {
            // The start dialog may already have set mCurrentTutorial, so a second request is not
            // sent.
            return;
        }

        mReservedStartTutorial = true;
        mIgnoreContinuousTutorial = false;

        CGStartTutorialReqPacket reqPacket = new CGStartTutorialReqPacket();
        reqPacket.TutorialId = id;

        // The answer comes back through HandlePacket and StartTutorialAnsPacketHandler.
        GGameServer.Instance.Send(reqPacket, HandlePacket);
    }
    
    private void ShowTutorialSkipPopup(TutorialInfo info)
    {
        // Set before the dialog shows, so IsRestrict keeps other tutorials from starting while the
        // player decides.
        mCurrentTutorial = info;
        Tutorial_Data data = M2TableDB.Tutorial.GetDataByID((int)info.Id);
        string replaceString = M2Util.OutputString(data.STRING, StringType.NORMAL, true);
        SystemDialogData dialogData = SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.ASK_SKIP_TUTORIAL, replaceString),
                                                              DialogButtonType.TWO_BUTTON);
        dialogData.SetPositiveListener((GameObject obj) => {
            StartTutorialTrigger(info);
        });
        dialogData.SetNegativeListener((GameObject obj) =>
        {
            // 튜토리얼 스킵 처리
            SendFinishTutorial((int)info.Id, false);
        });
        // Clicking outside cannot dismiss the dialog, so the player must pick a button.
        dialogData.SetEnableClickToPop(false);
        dialogData.Show(true);

    }

    public void StartTutorialTrigger(TutorialInfo info)
    {
        // mCurrentTutorial is set only when the TriggerSystem accepts the start trigger.
        if (mOwner.TriggerSystem.StartTrigger(info.StartTriggerName, info.IgnoreWaitCutScene()))
        {
            PageSystem.Instance.HideCombatPowerMessage();
            mCurrentTutorial = info;
            // The skip button is shown only for skippable tutorials once at least one tutorial is
            // complete, so it stays hidden while the completed list is empty.
            if (info.EnableSkip && mCompleteTutorialList.Count > 0) {
                PageSystem.Instance.TutorialSkipObj.SetActive(true);
            }
        }
    }

    
    //--------------------------------------------------------------------------------------------------
    //
    // Trigger 중단
    //
    //---------------------------------------------------------------------------------------------------

    public void OnTriggerEnd(string name, bool isSkip)
    {
        // 현재 실행중인 트리거 id와 같은지 확인한다.
        if (mCurrentTutorial != null && mCurrentTutorial.EndTriggerName == name)
        {          
            // Guides finish locally with no server call.
            if (mCurrentTutorial.IsGuideTutorial)
            {
                StopCurrentTutorial();
            }
            else if (mCurrentTutorial.Repeat)
            {
                // Read before StopCurrentTutorial nulls mCurrentTutorial.
                bool continuousMode = mCurrentTutorial.AvailableContinuousNextTutorial;
                StopCurrentTutorial();
                if (continuousMode)
                {
                    // Repeat tutorials are not recorded as complete; in continuous mode the scan
                    // runs again at once.
                    CheckTutorial();
                }
            }
            else
            {
                // A normal end reports IsComplete = !isSkip; mCurrentTutorial stays set until the
                // finish answer clears it.
                SendFinishTutorial((int)mCurrentTutorial.Id, !isSkip);
            }

        }        
    }

    private void SendFinishTutorial(int tutorialId, bool isComplete)
    {
        CGFinishTutorialReqPacket reqPacket = new CGFinishTutorialReqPacket();
        reqPacket.TutorialId = tutorialId;
        reqPacket.IsComplete = isComplete;

        GGameServer.Instance.Send(reqPacket, HandlePacket);

        // Skips, including force-ends from CheckForceEndTutorial, are tracked only when the id has
        // a TutorialInfo.
        if (!isComplete)
        {
            TutorialInfo tutorialInfo = GetTutorialInfo(reqPacket.TutorialId);
            if( tutorialInfo != null) {
                GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.TUTORIAL_SKIP,tutorialInfo.Name);
            }
        }
    }

    private void StopCurrentTutorial()
    {
        if (mCurrentTutorial != null)
        {
            // 나머지 트리거 전부 중지한다.
            mOwner.TriggerSystem.StopAllTrigger();

            OnFinishTutorial();
        }
    }

    //--------------------------------------------------------------------------------------------------
    //
    // Trigger 종료
    //
    //---------------------------------------------------------------------------------------------------
    public void OnTriggerStopped(string name)
    {
        if (mCurrentTutorial != null)
        {
            // An empty start trigger name cannot match, so nothing is cleared.
            if (name.IsNullOrEmtpyOrZero()) {
                return;
            }

            // The start trigger stopping ends the tutorial locally, with no finish request sent to
            // the server.
            if (mCurrentTutorial.StartTriggerName == name) {
                OnFinishTutorial();
            }
        }
    }

    private void OnFinishTutorial()
    {
        if (mCurrentTutorial != null)
        {
            mCurrentTutorial = null;
            // The skip button is hidden whenever the current tutorial is cleared.
            PageSystem.Instance.TutorialSkipObj.SetActive(false);
        }
    }

    #region Packet handler
    //--------------------------------------------------------------------------------------------------
    //
    // 패킷 핸들러
    //
    //---------------------------------------------------------------------------------------------------
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket recvPacketMessage = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        // The answer carries a list of result packets; each is routed by PacketId to the start or
        // finish handler, and other ids are ignored.
        foreach (PacketBase recvPacket in recvPacketMessage.ResultList)
        {
            switch (recvPacket.PacketId)
            {
                case 4227:
                    StartTutorialAnsPacketHandler(recvPacket);
                    break;
                case 4229:
                    FinishTutorialAnsPacketHandler(recvPacket);
                    break;
            }
        }
    }

    //--------------------------------------------------------------------------------------------------
    //
    // 튜토리얼 시작 응답 패킷
    //
    //---------------------------------------------------------------------------------------------------
    private void StartTutorialAnsPacketHandler(PacketBase recvPacket)
    {
        // Cleared first, whatever the result, so the reserved flag never outlives the answer.
        mReservedStartTutorial = false;

        GCStartTutorialAnsPacket ansPacket = recvPacket as GCStartTutorialAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS || ansPacket.ErrorCode == ContentsErrorCode.ALREADY_RUNNING_TUTORIAL)
        {
            TutorialInfo info = null;
            // An id with no TutorialInfo is silently ignored.
            if (mTutorialInfoDic.TryGetValue(ansPacket.TutorialId, out info))
            {
                if (ansPacket.ErrorCode == ContentsErrorCode.ALREADY_RUNNING_TUTORIAL)
                {
                    if (mCurrentTutorial != null && (int)mCurrentTutorial.Id == ansPacket.TutorialId)
                    {
                        // 이미 시작한 튜토리얼이면 무시
                        return;
                    }

                    // 배움 게시판 등의 UI를 열어놓은 상태로 추천 퀘스트를 시작하는 경우 이 이벤트가 전달될 수 있다.
                    // 이 경우는 완료처리 한다.
                    if (info.ForceTutorialEnd)
                    {
                        // Marks it finished as skipped rather than starting it again.
                        SendFinishTutorial(ansPacket.TutorialId, false);
                        return;
                    }
                }

                EventInviteMgr.Instance.Hide();

                GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.TUTORIAL_START,info.Name);

                // Replaces any list saved by an earlier start answer.
                mSavedStartTutorialRewradList = ConvertRewardList(ansPacket.RewardList);

                // The skip dialog starts the trigger itself if the player accepts.
                if (info.EnableSkipPopup)
                {
                    ShowTutorialSkipPopup(info);
                }
                else
                {
                    StartTutorialTrigger(info);
                }

            }
        }
        else if(ansPacket.ErrorCode == ContentsErrorCode.ALREADY_COMPLETE_TUTORIAL)
        {
            // The server already counts it complete, so it is recorded locally and the scan moves
            // on to the next candidate.
            mCompleteTutorialList.Add(ansPacket.TutorialId);
            CheckTutorial();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode, false);
        }
    }

    private TutorialInfo GetTutorialInfo(int tutorialId)
    {
        TutorialInfo info = null;
        mTutorialInfoDic.TryGetValue(tutorialId, out info);
        return info;
    }

    private void FinishTutorialAnsPacketHandler(PacketBase recvPacket)
    {
        GCFinishTutorialAnsPacket ansPacket = recvPacket as GCFinishTutorialAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.RemoveNotifyDataByCustomNotifyId(CustomNotifyId.SKIP_TUTORIAL_DIALOG);

            // Captured before OnFinishTutorial nulls mCurrentTutorial; it is false when no
            // tutorial is current, as after a force-end.
            bool continuousMode = mCurrentTutorial != null && mCurrentTutorial.AvailableContinuousNextTutorial?true:false;
            SDKBinderManager.Instance.CurrentBinder.ShowReviewPopup(ansPacket.TutorialId);
            mOwner.TriggerSystem.StopAllTrigger();
            // Completion is recorded before any rescan, so CheckTutorial will not pick this
            // tutorial again.
            mCompleteTutorialList.Add(ansPacket.TutorialId);
            OnFinishTutorial();

            TutorialInfo tutorialInfo = GetTutorialInfo(ansPacket.TutorialId);
            if (tutorialInfo != null){
                GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.TUTORIAL_END,tutorialInfo.Name);
            }

            Tutorial_Data data = M2TableDB.Tutorial.GetDataByID(ansPacket.TutorialId);
            // Rewards are shown only for tutorials with a non-empty STRING; otherwise the saved
            // start rewards stay unread until the next start answer replaces them.
            if (data != null && !data.STRING.IsNullOrEmtpyOrZero())
            {
                string szContent = M2Util.OutputString(data.STRING, StringType.NORMAL, false);
                List<IRewardData> rewardList = ConvertRewardList(ansPacket.RewardList);

                // Start rewards are merged into the finish rewards, and reading them clears the
                // saved list.
                List<IRewardData> startTutorialRewardList = this.GetSavedStartTutorialRewradList();
                if (startTutorialRewardList != null) {
                    if (rewardList == null) {
                        rewardList = startTutorialRewardList;
                    }
                    else {
                        rewardList.AddRange(startTutorialRewardList);
                    }
                }

                if (rewardList != null) {

                    PageRewardList.PageData pageData = new PageRewardList.PageData(
                        rewardList,
                        M2Util.OutputString(M2StrID.MSG_INSTANT_REWARD, StringType.UI, true),
                        M2Util.OutputString(M2StrID.TEXT_TUTORIAL_REWARD_TITLE, StringType.UI, true),
                        szContent,
                        continuousMode,
                        null,
                        -1,
                        -1,
                        true,
                        false);

                    // While a start-point action is showing, the reward page is queued in
                    // NotifyMgr; otherwise it is pushed at once.
                    if (NotifyMgr.Instance.IsShowStartPointAction()) {
                        NotifyMgr.Instance.AddRewardAction(pageData);
                    }
                    else {
                        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
                    }

                    // pageData.ContinuousMode을 다시 체크 할 필요 없음.
                    continuousMode = false;                    
                }
            }
            
            // The next tutorial is chained only if the skip button was not used and no reward page
            // took over the continuous flag.
            if (mIgnoreContinuousTutorial == false)
            {
                if (continuousMode)
                {
                    CheckTutorial();
                }
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode, false);
        }

    }
    #endregion Packet handler

    private List<IRewardData> ConvertRewardList(List<TutorialRewardResultInfo> rewardList)
    {
        // A null input gives null, which the finish handler treats as no rewards; an empty input
        // gives an empty list.
        if (rewardList == null) {
            return null;
        }

        List<IRewardData> _list = new List<IRewardData>();
        if (rewardList != null)
        {
            int _count = rewardList.Count;
            TutorialRewardResultInfo _info;
            for (int i = 0; i < _count; i++)
            {
                _info = rewardList[i];
                // Inventory-slot rewards use DbId with an amount of 1.
                if (_info.Type == RewardType.INVENSLOT)
                {
                    _list.Add(new RewardEquipItemData(_info.DbId, 1));
                }
                else if (_info.Type == RewardType.ITEM)
                {
                    Item_Data _data = M2TableDB.Item.GetDataByID(_info.ItemTableId);
                    // Equipment items are identified by DbId, other items by ItemTableId, both
                    // with the given Amount.
                    if (_data.CATEGORY == "EQUIPMENT")
                    {
                        _list.Add(new RewardEquipItemData(_info.DbId, _info.Amount));
                    }
                    else
                    {
                        _list.Add(new RewardItemData(_info.ItemTableId, _info.Amount));
                    }
                }
                else if (_info.Type == RewardType.NPC_CARD)
                {
                    // NPC cards and NPC items both use DbId and an amount of 1, differing only in
                    // the last flag.
                    _list.Add(new RewardNpcItemData(_info.DbId, 1, true));
                }
                else if (_info.Type == RewardType.NPC_ITEM)
                {
                    _list.Add(new RewardNpcItemData(_info.DbId, 1, false));
                }
            }
        }

        return _list;
    }

    //--------------------------------------------------------------------------------------------------
    //
    // 방어전 처럼 기본적으로 실행 이력이 이력이 체크되고 이력이 없으면 순서대로 튜토리얼이 진행되는 튜토리얼 콘텐츠는 별도의 처리를 한다.
    //
    //---------------------------------------------------------------------------------------------------

    /// <summary>
    /// 강제 튜토리얼 스탭을 완료 한다.
    /// </summary>
    public void CompleteTutorial() {
        if (mCurrentTutorial != null) {
            // Runs the same path as the end trigger firing, reported as completed.
            OnTriggerEnd(mCurrentTutorial.EndTriggerName, false);
        }
    }

    /// <summary>
    /// 강제 튜토리얼 스탭을 스킵 한다.
    /// </summary>
    public void SkipTutorial() {
        if (mCurrentTutorial != null) {
            // Same path as CompleteTutorial, but the finish is reported as not complete.
            OnTriggerEnd(mCurrentTutorial.EndTriggerName, true);
        }
    }

    public void OnClickTutorialSkip()
    {
        if (mCurrentTutorial != null)
        {
            // Set before the skip so the finish answer does not chain another tutorial.
            this.mIgnoreContinuousTutorial = true;
            GameManager.Instance.TutorialSystem.SkipTutorial();
        }
    }

    public bool IsClearTownBattleTutorial() {
        // An empty config entry means no tutorial is required, so it counts as cleared.
        if (M2SharedConfig.Instance.CHECK_CLEAR_TUTORIAL_01.IsNullOrEmtpyOrZero()) {
            return true;
        }

        return IsClearTutorial(M2SharedConfig.Instance.CHECK_CLEAR_TUTORIAL_01);
    }

    public void ClearTownBattleTutorial() {
        // Marks it complete locally only; no request is sent to the server.
        Tutorial_Data _data = M2TableDB.Tutorial.GetDataByNAME(M2SharedConfig.Instance.CHECK_CLEAR_TUTORIAL_01);
        if (_data != null && _data.ID > 0) {
            if (mCompleteTutorialList.Contains((int)_data.ID) == false) {
                mCompleteTutorialList.Add((int)_data.ID);
            }
        }
    }

    #endregion Methods

    public bool IsReservedStartTutorial() {
        // True while a start request is waiting for its answer.
        return mReservedStartTutorial;
    }

    public int GetCompleteTutorialCount() {
        return mCompleteTutorialList.Count;
    }

    //--------------------------------------------------------------------------------------------------
    //
    // Cheat
    //
    //---------------------------------------------------------------------------------------------------
    public void Cheat_ForceEndTutorial() {
        // Stops triggers and clears the current tutorial locally, with no server call.
        StopCurrentTutorial();
    }

    public void Cheat_ForceClearTutorial(int tutorialId) {
        // Local list only, so the server's record is unchanged.
        if (mCompleteTutorialList.Contains(tutorialId) == false) {
            mCompleteTutorialList.Add(tutorialId);
        }
    }

    public void Cheat_ForceRemoveTutorial(int tutorialId) {
        // Local list only, so CheckTutorial may pick this tutorial again.
        if (mCompleteTutorialList.Contains(tutorialId)) {
            mCompleteTutorialList.Remove(tutorialId);
        }
    }
}
