/*
 * Runs named trigger groups from the Trigger table as a queue of ITrigger steps. StartTrigger
 * builds the queue, merging neighbouring steps that accept it, and starts Co_Trigger, which waits
 * for end of frame and then steps Co_TriggerUpdate once per frame; ForceTriggerUpdate can step it
 * again between frames. Each step runs Execute once, then holds the queue until IsComplete, a
 * one-shot skip or a failed IsValid check; a failure drops the rest of the group and may skip the
 * linked tutorial. StopAllTrigger aborts at any time and undoes input, disable and time scale
 * changes. InitTriggerSystem must run before any other call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerSystem : MonoBehaviour
{
    // 트리거 안에서 스킵이 되었는지 체크하는 변수
    // ForceTriggerUpdate 함수를 여러번 호출했는데 당연하게도 유니티 프리징이 걸리더라구요..
    // 트리거 안에서 IsValid를 체크하는데 Skip 상황이라서 false가 되어서 그런 건데
    // true를 리턴하도록 하는 예회 방안으로 스킵했는지 여부를 체크하는 변수를 만들었습니다.
    // 단, mNeedValidCheck 이 변수를 사용할 때는 꼭 값을 바꾸고 다시 되돌려줘야 합니다!!
    private bool mNeedValidCheck = true;

    /// <summary>
    /// Owner whose TutorialSystem is told when a group ends or is stopped.
    /// </summary>
    private GameManager mOwner = null;

    /// <summary>
    /// Name of the running group; empty when idle, and handed to TutorialSystem on end and stop and
    /// compared against the current tutorial on failure.
    /// </summary>
    private string mCurrentTriggerName = null;
    /// <summary>
    /// Steps still to run; the head is the running step and is dequeued only after its
    /// OnFinishTrigger.
    /// </summary>
    private Queue<ITrigger> mCurrentTriggerQueue = null;
    /// <summary>
    /// Consumed only by the first incomplete step whose IsSkipable returns true, so it stays set
    /// across steps that cannot be skipped; StartTrigger and StopAllTrigger clear it.
    /// </summary>
    private bool mSkipTriggerOnce = false;
    /// <summary>
    /// The Co_TriggerUpdate iterator, stepped by hand through UpdateTriggerTick rather than by
    /// Unity; null when no group is running.
    /// </summary>
    private IEnumerator mCurrentCoroutine = null;
    /// <summary>
    /// False while a tick is running, so a ForceTriggerUpdate made from inside a step's own code
    /// returns without stepping the same iterator again.
    /// </summary>
    private bool mCanUpdate = false;

    public TriggerSystem()
    {
        // Nothing to do
    }

    public void InitTriggerSystem(GameManager owner)
    {
        mOwner = owner;
        mCurrentTriggerName = string.Empty;
        // The queue is created only here, so this must run before StartTrigger or StopAllTrigger.
        mCurrentTriggerQueue = new Queue<ITrigger>();
        mCurrentCoroutine = null;
    }

    public void SetSkipTriggerOnce()
    {
        mSkipTriggerOnce = true;
    }

    public int GetRemainTriggerCount()
    {
        return mCurrentTriggerQueue.Count;
    }

    /// <summary>
    /// A trigger counts as playing while its group name is set; the name is cleared on normal end,
    /// on a failed step and on stop.
    /// </summary>
    public bool IsPlayingTrigger()
    {
        return mCurrentTriggerName.IsNullOrEmtpyOrZero() == false;
    }

    public void StopAllTrigger()
    {
        // Blocks ForceTriggerUpdate first, so nothing steps the iterator while the teardown below
        // runs.
        mCanUpdate = false;

        if (mCurrentTriggerQueue.Count > 0)
        {
            // Only the running step at the head gets OnFinishTrigger; queued steps that never ran
            // are dropped without it.
            mCurrentTriggerQueue.Peek().OnFinishTrigger();
        }

        // The tutorial system is told before the name is cleared, so it still receives the group
        // that was running, or empty when idle.
        mOwner.TutorialSystem.OnTriggerStopped(mCurrentTriggerName);

        base.StopAllCoroutines();

        mCurrentCoroutine = null;
        mSkipTriggerOnce = false;
        mCurrentTriggerName = string.Empty;
        mCurrentTriggerQueue.Clear();

        // Undoes UI state that steps such as UI_RESTRICT_INPUT and UI_DISABLE can set, whether or
        // not the aborted group reached the steps that clear it.
        UIDragScrollView.SetEnable(true);
        M2.UI.SetAlwaysShowToolTip(false);
        UIMgr.Instance.FocusSystem.ResetFocus();
        UIMgr.Instance.DisableSystem.ResetDisableUI();

        M2.UI.OffRestrictInput();
        M2.UI.OffRestrictESC();

        // Removes the zero time scale a pausing step adds under this same hash key in
        // Co_TriggerUpdate.
        TimeMgr.Instance.RemoveTimeScale(GetHashCode());
    }

    /// <summary>
    /// Returns false, leaving any running group untouched, when the name is empty or matches no
    /// Trigger rows; otherwise replaces the running group and returns true. With
    /// ignoreWaitCutSceneWithStartTrigger false a TriggerWaitCutScene step goes first.
    /// </summary>
    public bool StartTrigger(string name, bool ignoreWaitCutSceneWithStartTrigger = false)
    {
        if(name.IsNullOrEmtpyOrZero())
        {
            return false;
        }

        List<Trigger_Data> triggerDataList = M2TableDB.Trigger.SelectByTRIGGERGROUPNAME(name);
        if (triggerDataList.Count <= 0)
        {
            Debug.LogErrorFormat("존재하지 않는 트리거({0})입니다.", name);
            return false;
        }

        // A group still in progress is stopped fully, including its OnFinishTrigger and
        // TutorialSystem stop notice, before the new one is queued.
        if (mCurrentTriggerQueue != null && mCurrentTriggerQueue.Count > 0)
        {
            StopAllTrigger();
        }

        mSkipTriggerOnce = false;
        mCurrentTriggerName = name;

        if(ignoreWaitCutSceneWithStartTrigger == false)
        {
            mCurrentTriggerQueue.Enqueue(new TriggerWaitCutScene());
        }

        ITrigger prevTrigger = null;
        for (int i = 0; i < triggerDataList.Count; ++i)
        {
            ITrigger trigger = CreateTrigger(triggerDataList[i]);
            if (trigger != null)
            {
                if(prevTrigger != null)
                {
                    // A step that merges into the one before it is dropped and prevTrigger stays
                    // put, so a run of mergeable rows collapses into the first; for three
                    // TUTORIAL_DIALOG rows of the same style, the queue gets one step carrying all
                    // three lines.
                    if(prevTrigger.MergeTrigger(trigger))
                    {
                        continue;
                    }
                }

                // Rows whose kind CreateTrigger rejects come back null and are skipped, so a bad
                // row removes one step rather than failing the group.
                mCurrentTriggerQueue.Enqueue(trigger);
                prevTrigger = trigger;
            }
        }

        // 첫 시작시 프레임 끝날때까지 기다려준다.
        base.StartCoroutine(Co_Trigger());
        return true;
    }

    IEnumerator Co_Trigger()
    {
        // 시작 트리거시 한프레임 끊는 필요성이 있어서 둠.
        yield return new WaitForEndOfFrame();
        mNeedValidCheck = true;
        // The update iterator is assigned only here, after the wait, so a ForceTriggerUpdate
        // before this point steps nothing.
        mCurrentCoroutine = Co_TriggerUpdate();
        // Each frame steps the update iterator once; when it finishes, UpdateTriggerTick returns
        // false and this coroutine ends.
        while (UpdateTriggerTick() == true)
        {
            yield return null;
        }
    }

    public void ForceTriggerUpdate()
    {
        if (mCanUpdate == false)
        {
            return;
        }

        // Do not chage to variable false directly
        mNeedValidCheck = false;
        UpdateTriggerTick();
        mNeedValidCheck = true;
    }

    private bool UpdateTriggerTick()
    {
        if(mCurrentCoroutine == null)
        {
            return false;
        }

        mCanUpdate = false;
        bool MoveNext = mCurrentCoroutine.MoveNext();
        mCanUpdate = true;

        return MoveNext;
    }

    IEnumerator Co_TriggerUpdate()
    {
        // One hash key for every step, so RemoveTimeScale here and in StopAllTrigger clears the
        // pause whichever step added it.
        int hashCode = GetHashCode();
        // Frame of the last Execute, compared on failure to tell an immediate failure from a later
        // one.
        int triggerExecuteFrame = 0;

        while (mCurrentTriggerQueue.Count > 0)
        {
            ITrigger trigger = mCurrentTriggerQueue.Peek();
            triggerExecuteFrame = Time.frameCount;
            // Execute runs once per step; if IsComplete is already true the inner loop is skipped
            // and the next step runs in the same tick, so a chain of instant steps finishes
            // without waiting a frame.
            trigger.Execute();
            if(trigger.IsTimePause())
            {
                TimeMgr.Instance.AddTimeScale(hashCode, 0.0f);
            }

            bool isValid = true;
            while (trigger.IsComplete() == false)
            {
                if (mSkipTriggerOnce)
                {
                    if (trigger.IsSkipable())
                    {
                        mSkipTriggerOnce = false;
                        break;
                    }
                }

                // IsValid is consulted only while the step is still incomplete; a step that
                // finishes on the tick of its Execute is never checked.
                if(mNeedValidCheck)
                {
                    isValid = trigger.IsValid();
                    if (isValid == false)
                    {
                        break;
                    }
                }

                yield return null;
            }

            // OnFinishTrigger runs before the step leaves the queue, whether it completed, was
            // skipped or failed, and the time scale is removed even for steps that never paused.
            trigger.OnFinishTrigger();
            mCurrentTriggerQueue.Dequeue();
            TimeMgr.Instance.RemoveTimeScale(hashCode);

            if (isValid == false)
            {
                bool isDebugLogError = true;

                // While a guide tutorial plays, only a failure on the same frame as Execute is
                // logged: Execute at frame 100 and failure at frame 100 logs, failure at frame 103
                // does not.
                if (mOwner.TutorialSystem.IsPlayingGuideTutorial() == true)
                {
                    if (triggerExecuteFrame != Time.frameCount)
                    {
                        isDebugLogError = false;
                    }
                }

                if (isDebugLogError == true)
                {
                    ITriggerCustomErrorMessage triggerCustomError = trigger as ITriggerCustomErrorMessage;
                    if(triggerCustomError != null)
                    {
                        Debug.LogErrorFormat("{0} is error Skip Reason : {1}", triggerCustomError.ToString(), triggerCustomError.GetErrorString());
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} is error Skip", trigger.ToString());
                    }
                }
                
                // The remaining steps and the group name are cleared before this returns;
                // only the tutorial tied to the group is skipped.
                string errorTriggerName = mCurrentTriggerName;
                mCurrentTriggerQueue.Clear();
                mCurrentTriggerName = string.Empty;
                mCurrentCoroutine = null;
                OnErrorSkipTutorial(errorTriggerName);
                yield break;
            }
        }

        // The end notice is sent before the name is cleared, so TutorialSystem receives the
        // finished group's name; only groups whose every step completed or was skipped get here.
        mOwner.TutorialSystem.OnTriggerEnd(mCurrentTriggerName, false);
        mCurrentTriggerName = string.Empty;
        SceneSwitchManager.Instance.UpdateUI3DPanelVisibleForAdditivePage();
        mCurrentCoroutine = null;
        mCanUpdate = false;
    }

    /// <summary>
    /// With no current tutorial, or a failed group that is neither its start nor its end trigger,
    /// tutorials are left alone.
    /// </summary>
    private void OnErrorSkipTutorial(string triggerName)
    {
        TutorialSystem tutorialSystem = GameManager.Instance.TutorialSystem;
        TutorialInfo info = tutorialSystem.GetCurrentTutorialInfo();
        if(info != null)
        {
            // 해당 트리거에서 진행중인 튜토리얼이 에러난게 맞으면 직접 스킵해준다.
            if(info.StartTriggerName == triggerName || info.EndTriggerName == triggerName)
            {
                tutorialSystem.SkipTutorial();
            }
        }
    }

    /// <summary>
    /// Parses the trimmed TRIGGERKIND with NONE as fallback; NONE and any kind without a case reach
    /// default, which logs and returns null for StartTrigger to skip. Several kinds share a class
    /// with different arguments, such as the six GO_ town kinds mapping to TriggerGoTown with a
    /// flying flag and a TownType.
    /// </summary>
    private ITrigger CreateTrigger(Trigger_Data data)
    {
        switch(M2EnumHelper.ToEnumFast<TriggerKind>(data.TRIGGERKIND.Trim(), TriggerKind.NONE))
        {
            case TriggerKind.STAGE_DIALOG:                              return new TriggerStageDialog(data);
            case TriggerKind.DIALOG:                                    return new TriggerDialog(data);
            case TriggerKind.TUTORIAL_DIALOG:                           return new TriggerTutorialDialog(data);
            case TriggerKind.TUTORIAL_TOOLTIP:                          return new TriggerTutorialTooltip(data);
            case TriggerKind.VISIBLE_JOYSTIC:                           return new TriggerVisibleJoystick(data);
            case TriggerKind.UI_FOCUS:                                  return new TriggerUIFocus(data);
            case TriggerKind.UI_FOCUS_FX:                               return new TriggerUIFocusFx(data);
            case TriggerKind.UI_DISABLE:                                return new TriggerUIDisable(data);
            case TriggerKind.UI_RESTRICT_INPUT:                         return new TriggerRestrictInput(data);
            case TriggerKind.START_TUTORIAL:                            return new TriggerStartTutorial(data);
            case TriggerKind.START_TUTORIAL_STAGE:                      return new TriggerStartTutorialStage(data);
            case TriggerKind.GO_CREATE_PC:                              return new TriggerGoCreatePc(data);
            case TriggerKind.GO_TOWN:                                   return new TriggerGoTown(data, false, TownType.Town);
            case TriggerKind.GO_TOWN_FLYING:                            return new TriggerGoTown(data, true, TownType.Town);
            case TriggerKind.GO_OUTPOST:                                return new TriggerGoTown(data, false, TownType.Outpost);
            case TriggerKind.GO_OUTPOST_FLYING:                         return new TriggerGoTown(data, true, TownType.Outpost);
            case TriggerKind.GO_LAST_TOWN:                              return new TriggerGoTown(data, false, TownType.None);
            case TriggerKind.GO_LAST_TOWN_FLYING:                       return new TriggerGoTown(data, true, TownType.None);
            case TriggerKind.GO_WORLDMAP:                               return new TriggerGoWorldMap(data, WorldMapTargetType.Main);
            case TriggerKind.GO_WORLDMAP_SPOTROOT:                      return new TriggerGoWorldMap(data, WorldMapTargetType.SpotRoot);
            case TriggerKind.PC_INVINCIBLE:                             return new TriggerPcInvincible(data);
            case TriggerKind.NPC_INVINCIBLE:                            return new TriggerNpcInvincible(data);
            case TriggerKind.PC_FILL_BURST_POINT:                       return new TriggerPcFillBurstPoint(data);
            case TriggerKind.DELAY_TIME:                                return new TriggerDelayTime(data);
            case TriggerKind.DELAY_GAME_TIME:                           return new TriggerDelayGameTime(data);
            case TriggerKind.WAIT_PLAYER_TASK_CLEAR:                    return new TriggerWaitPlayerTaskClear(data);
            case TriggerKind.WAIT_PLAYER_DEAD:                          return new TriggerWaitPlayerDead(data);
            case TriggerKind.WAIT_MONSTER_HP:                           return new TriggerWaitMonsterHp(data);
            case TriggerKind.WAIT_MONSTER_SKILL_CAST:                   return new TriggerWaitMonsterSkillCast(data);
            case TriggerKind.WAIT_MONSTER_NEARBY:                       return new TriggerWaitMonsterNearby(data);
            case TriggerKind.WAIT_DESTROY_BUILDING:                     return new TriggerWaitDestroyBuilding(data);
            case TriggerKind.FOCUS_MONSTER_SKILL_CAST_ICON:             return new TriggerFocusMonsterSkillCastIcon(data);
            case TriggerKind.CHANGE_BGM:                                return new TriggerChangeBGM(data);
            case TriggerKind.WAIT_CUTSCENE:                             return new TriggerWaitCutScene(data);
            case TriggerKind.KILL_FRIEND:                               return new TriggerKillFriend(data);
            case TriggerKind.ALWAYS_SHOW_TOOLTIP:                       return new TriggerAlwaysShowToolTip(data);
            case TriggerKind.OPEN_REVIEW_POPUP:                         return new TriggerOpenReviewPopup(data);
            case TriggerKind.RESET_NPC_SIGNATURE_SKILL_COOLTIME:        return new TriggerResetNpcSignatureSkillCooltime(data);
            case TriggerKind.OPEN_ITEM_LEVELUP_PAGE:                    return new TriggerOpenItemLevelUpPage(data);
            case TriggerKind.OPEN_ITEM_INFO:                            return new TriggerOpenItemInfo(data);
            case TriggerKind.OPEN_TUTORIAL_REWARD_POPUP:                return new TriggerOpenTutorialRewardPopup(data);
            case TriggerKind.PLAY_TUTORIAL_REWARD_GACHA:                return new TriggerPlayTutorialRewardGacha(data);
            case TriggerKind.PLAY_MOVIE:                                return new TriggerPlayMovie(data);
            case TriggerKind.SAVE_TUTORIAL_STEP:                        return new TriggerSaveTutorialStep(data);
            case TriggerKind.OPEN_BUY_TOWN_DECORATION_WINDOW:           return new TriggerOpenBuyTownDecorationWindow(data);
            case TriggerKind.OPEN_TOWN_MAP:                             return new TriggerOpenTownMap(data);
            case TriggerKind.SORT_INVENTOY_BY_RECENT:                   return new TriggerSortInventoryByRecent(data);
            case TriggerKind.SORT_INVENTORY_BY_NPC_CLASS_NAME:          return new TriggerSortInventoryByNpcClassName(data);
            case TriggerKind.SORT_CHARACTER_SELECT_BY_NPC_CLASS_NAME:   return new TriggerSortCharacterSelectByNpcClassName(data);
            case TriggerKind.PLAY_MONSTER_SKILL_FX:                     return new TriggerPlayMonsterSkillFx(data);
            case TriggerKind.OUTPOST_NAVIGATION_VISIBLE:                return new TriggerOutpostNavigationVisible(data);
            case TriggerKind.SET_EQUIP_VISIBLE:                         return new TriggerSortInventoryEquipVisible(data);
            case TriggerKind.SORT_INVENTORY:                            return new TriggerSortInventory(data);
            case TriggerKind.OPEN_7DAYEVENT_PAGE:                       return new TriggerOpen7DayEventPage(data);
            default:
            {
                Debug.LogErrorFormat("잘못된 TriggerKind({0}) 입니다.", data.TRIGGERKIND);                
                return null;
            }
        }
    }
}
