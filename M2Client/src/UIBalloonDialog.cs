/*
 * Speech-balloon UI attached to a character. Init picks a Balloon_Dialog table row from the
 * character's type, personality or dialog name, and colors the text as friendly or enemy. Callers
 * raise events through the static helpers. Ordinary events must pass a pause, row, on-screen cap
 * and priority check, then a percent roll picks a random line from that event's array.
 * Custom-message events skip both steps and show the caller's text. Each shown balloon runs a
 * timer coroutine that keeps it visible, then hidden while it still holds its slot, and only then
 * frees it. The slots are the friendly and enemy counters on UIMgr, which all balloons share, and
 * mWait marks that this balloon holds one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBalloonDialog : UIObject
{
    /// <summary>
    /// CheckShowable compares these values numerically, so declaration order is priority. A later
    /// entry can replace a balloon that is still waiting, but an earlier or equal one can't. The
    /// explicit values from TOWN onward continue the same numbering, since Outpost_Chatting is 21.
    /// </summary>
    public enum EventType
    {
        None,
        Vivit_Town,                 // 마을 방문시
        Idle,                           // 대기
        Move,                           // 이동
        TownMove,                 // 마을 이동
        Interaction,                  // 상호작용 
        Gathering,                   // 채집 
        Enemy_Die,                 // 적 사망
        Me_Die,                      // 나의 사망
        Gift,                            // 선물
        Town_Friend,              // 마을 or 그림자모드에서 주사위굴림시 
        In_Sight,                      // 시야 안에 쳐다봤을때
        DefenceMessage,      // 방어보너스 응원
        SkillCasting,               // 스킬 시전중
        BuildingDestory,        // 건물파괴
        My_Land_In_Sight,        //텃세사용메세지
        Friend_Land_In_Sight,  //텃세사용메세지
        Enter_Stage_Defence,    //방어전 시작
        Enter_Stage_Thank,      //번영도 도움받음
        Enter_Stage_Help,        //번영도 구해줌
        Enter_Stage_Attack,      // 공성전 시작
        Outpost_Chatting,    // Outpost 전용
        TOWN = 22,
        Town_Normal = 23,
        Town_NormalRestore = 24,
        Town_Interactive_Restore = 25,
        Town_Interactive_Normal = 26,
    }

    public GameObject Balloon;
    public UILabel Text;

    /// <summary>
    /// Holds the last chosen message. For rolled events it is a table key and for custom events it
    /// is the caller's own text; mIsCustomMessage tells which.
    /// </summary>
    private string mMessage = string.Empty;
    private Balloon_Dialog_Data mDialogData = null;
    /// <summary>
    /// Holds the priority of the balloon in progress. It returns to None when the timer finishes or
    /// when the balloon is stopped, enabled or disabled.
    /// </summary>
    private EventType mCurrentEventType = EventType.None;
    /// <summary>
    /// Chooses both the text color and which UIMgr counter this balloon occupies.
    /// </summary>
    private bool mFriendly = false;
    /// <summary>
    /// Is true from the moment a balloon is shown until its delay runs out. While it is set, this
    /// balloon holds one counter slot and blocks events of equal or lower priority.
    /// </summary>
    private bool mWait = false;
    private bool mIsCustomMessage = false;

    private bool mShowBalloon;

    public override UI3DObjectType Type
    {
        get { return UI3DObjectType.BalloonDialog; }
    }

    protected override void Awake()
    {
        base.Awake();

        mDepthOffset = 2;
    }

    /// <summary>
    /// Pooled instances arrive here after OnDespawn has cleared the row and mFriendly, so SetData
    /// starts from a null row and an unfriendly default.
    /// </summary>
    public override void Init(M2Object obj)
    {
        base.Init(obj);

        SetData(obj as M2CharacterBase);
        ShowBalloon(false);
    }

    public override void OnDespawn()
    {
        base.OnDespawn();

        mDialogData = null;
        mCurrentEventType = EventType.None;
        mFriendly = false;
        // ResetState must run while mFriendly still holds the value that was counted, or it
        // decrements the wrong UIMgr counter. Here it finds nothing held: base.OnDespawn
        // deactivated the object, and OnDisable already released the slot.
        ResetState();
        mWait = false;
    }

    public Balloon_Dialog_Data DialogData
    {
        get
        {
            return mDialogData;
        }
    }

    /// <summary>
    /// Deactivating the GameObject stops its coroutines, so a running timer would never reach its
    /// own release. The slot is released here instead.
    /// </summary>
    void OnDisable()
    {
        ResetState();
        mCurrentEventType = EventType.None;
    }

    /// <summary>
    /// Most types take a row name from Personality (the NPC or PC column) or from a DialogDataName,
    /// and fall back to a gender default row when none is given. Monsters get no fallback and
    /// TownHostPlayer gets no row, so without a row they show only custom events. A type that is
    /// not listed keeps the current mFriendly.
    /// </summary>
    private void SetData(M2CharacterBase character)
    {
        switch (character.Type)
        {
            case M2ObjectType.TownNpc:
            case M2ObjectType.Npc:
            case M2ObjectType.BreakInNpc:
                {
                    if (character.Personality != null)
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(character.Personality.NPC_BALLOON_DIALOG);
                    }
                    else
                    {
                        SetDefaultData(false, character.Gender);
                    }
                    mFriendly = true;
                }
                break;
            case M2ObjectType.TownBuildingNpc:
                {
                    M2TownBuildingNpc townBuildingNpc = character as M2TownBuildingNpc;

                    string dialogDataName = townBuildingNpc.DialogDataName;
                    // A name that IsNullOrEmtpyOrZero rejects counts as unset, so the gender
                    // default is used instead.
                    if (StringExt.IsNullOrEmtpyOrZero(dialogDataName) == true)
                    {
                        SetDefaultData(false, character.Gender);
                    }
                    else
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(dialogDataName);
                    }

                    mFriendly = true;
                }
                break;
            case M2ObjectType.TownFactionNpc:
                {
                    M2TownFactionNpc m2TownFactionNpc = character as M2TownFactionNpc;

                    string dialogDataName = m2TownFactionNpc.DialogDataName;
                    if (StringExt.IsNullOrEmtpyOrZero(dialogDataName) == true)
                    {
                        SetDefaultData(false, character.Gender);
                    }
                    else
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(dialogDataName);
                    }

                    mFriendly = true;
                }
                break;
            case M2ObjectType.Player:
            case M2ObjectType.TownFriend:
            case M2ObjectType.BreakInFriend:
            case M2ObjectType.OutpostPlayer:
                {
                    if (character.Personality != null)
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(character.Personality.PC_BALLOON_DIALOG);
                    }
                    else
                    {
                        SetDefaultData(true, character.Gender);
                    }
                    mFriendly = true;
                }
                break;
            case M2ObjectType.TownHostPlayer:
                {
                    // Balloon을 달지 않는다
                    mFriendly = true;
                }
                break;
            case M2ObjectType.EnemyPlayer:
                {
                    if (character.Personality != null)
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(character.Personality.PC_BALLOON_DIALOG);
                    }
                    else
                    {
                        // Unlike the other player types, an enemy player without a personality
                        // falls back to the NPC default row.
                        SetDefaultData(false, character.Gender);
                    }
                    mFriendly = false;
                }
                break;
            case M2ObjectType.EnemyNpc:
                {
                    if (character.Personality != null)
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(character.Personality.NPC_BALLOON_DIALOG);
                    }
                    else
                    {
                        SetDefaultData(false, character.Gender);
                    }
                    mFriendly = false;
                }
                break;
            case M2ObjectType.Monster:
                {
                    M2Monster monster = character as M2Monster;

                    string dialogDataName = monster.DialogDataName;
                    if (StringExt.IsNullOrEmtpyOrZero(dialogDataName) == false)
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(dialogDataName);
                    }
                    mFriendly = false;
                }
                break;
            case M2ObjectType.OutpostNpc:
                {
                    M2OutpostNpc outpostNpc = character as M2OutpostNpc;

                    string dialogDataName = outpostNpc.DialogDataName;
                    if (StringExt.IsNullOrEmtpyOrZero(dialogDataName) == true)
                    {
                        SetDefaultData(false, character.Gender);
                    }
                    else
                    {
                        mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME(dialogDataName);
                    }

                    mFriendly = true;
                }
                break;
            default:
                break;
        }
        // The color is set even when no row was found, so custom messages still appear in the
        // friendly or enemy color.
        Text.color = mFriendly ? GUIColor.BalloonDialog_Friendly : GUIColor.BalloonDialog_Enemy;
    }

    /// <summary>
    /// Picks one of four fixed rows by PC or NPC and by gender. Every gender other than FEMALE gets
    /// the male row.
    /// </summary>
    public void SetDefaultData(bool isPc, SytaVia.Gender gender)
    {
        if (isPc)
        {
            if (gender == SytaVia.Gender.FEMALE)
            {
                mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("PC_F_NORMAL");
            }
            else
            {
                mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("PC_M_NORMAL");
            }
        }
        else
        {
            if (gender == SytaVia.Gender.FEMALE)
            {
                mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("NPC_F_NORMAL");
            }
            else
            {
                mDialogData = M2TableDB.Balloon_Dialog.GetDataByNAME("NPC_M_NORMAL");
            }
        }
    }

    /// <summary>
    /// Checks run in order: paused game (timeScale 0), then no row, then on-screen caps, then
    /// priority. Outside TownType.Town, at most 2 friendly and 3 enemy balloons may hold slots at
    /// once, and this balloon's own slot counts toward that. So when its side is full, even a
    /// higher-priority event can't replace a balloon that is showing.
    /// </summary>
    private bool CheckShowable(EventType eventType)
    {
        if (Time.timeScale == 0f)
            return false;

        if (mDialogData == null)
        {
            return false;
        }

        if(WorldMgr.Instance.CurrentTownType != TownType.Town)
        {
            if (mFriendly && UIMgr.Instance.CurrentShowFriendlyCount >= 2)
            {
                return false;
            }
            else if(mFriendly == false && UIMgr.Instance.CurrentShowEnemyCount >= 3)
            {
                return false;
            }
        }
        
        // For example, while a Move balloon (3) is waiting, Gathering (6) passes here, but Idle
        // (2) or another Move is rejected. Once mWait clears, any event passes.
        if (eventType > mCurrentEventType)
        {
            return true;
        }
        else if (mWait == true)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Custom types skip CheckShowable and the roll. A duration or delay left at -1 means the
    /// default of 2 and 3 is used.
    /// </summary>
    private void ShowBalloonDialog(EventType eventType, string customMsg = null)
    {
        int balloonRate = 0;
        string[] balloons = null;
        float duration = -1f;
        float delay = -1f;

        // On an inactive object the timer coroutine could not be started, so the event is dropped
        // at once.
        if(this.gameObject.activeInHierarchy == false)
            return;

        // customMsg 타입이면 따로 처리
        if (IsCustomMessage(eventType))
        {
            mMessage = customMsg;
            mIsCustomMessage = true;
            mCurrentEventType = eventType;

            switch (eventType)
            {
                case EventType.Outpost_Chatting:
                    {
                        // Outpost chat uses the configured visible time when it is positive, then
                        // stays hidden one more unit before the slot frees. For example, a setting
                        // of 4 gives duration 4 and delay 5. Otherwise the default applies.
                        if (M2SharedConfig.Instance.OUTPOST_BALLOON_DIALOG_REMAIN_TIME_NORMAL > 0)
                        {
                            duration = M2SharedConfig.Instance.OUTPOST_BALLOON_DIALOG_REMAIN_TIME_NORMAL;
                            delay = duration + 1;
                        }
                    }
                    break;
            }
        }
        else
        {
            // 말풍선 나타낼 수 있는 조건인지 검사.
            if (CheckShowable(eventType) == false)
            {
                return;
            }

            // Random으로 메세지를 추출
            switch (eventType)
            {
                case EventType.Me_Die:
                    {
                        balloonRate = mDialogData.ME_DIE_RATE;
                        balloons = mDialogData.ME_DIE;
                    }
                    break;
                case EventType.Enemy_Die:
                    {
                        balloonRate = mDialogData.ENEMY_DIE_RATE;
                        balloons = mDialogData.ENEMY_DIE;
                    }
                    break;
                case EventType.Gathering:
                    {
                        balloonRate = mDialogData.GATHERING_RATE;
                        balloons = mDialogData.GATHERING;
                    }
                    break;
                case EventType.Move:
                    {
                        balloonRate = mDialogData.MOVE_RATE;
                        balloons = mDialogData.MOVE;
                    }
                    break;
                case EventType.TownMove:
                    {
                        balloonRate = mDialogData.TOWN_MOVE_RATE;
                        balloons = mDialogData.TOWN_MOVE;
                    }
                    break;
                case EventType.Idle:
                    {
                        balloonRate = mDialogData.IDLE_RATE;
                        balloons = mDialogData.IDLE;
                    }
                    break;
                case EventType.Interaction:
                    {
                        balloonRate = mDialogData.INTERACTION_RATE;
                        balloons = mDialogData.INTERACTION;
                    }
                    break;
                case EventType.Gift:
                    {
                        balloonRate = mDialogData.GIFT_RATE;
                        balloons = mDialogData.GIFT;
                    }
                    break;
                case EventType.Town_Friend:
                    {
                        balloonRate = mDialogData.TOWN_FRIEND_RATE;
                        balloons = mDialogData.TOWN_FRIEND_;
                    }
                    break;
                case EventType.In_Sight:
                    {
                        balloonRate = mDialogData.IN_SIGHT_RATE;
                        balloons = mDialogData.IN_SIGHT;
                    }
                    break;
                case EventType.SkillCasting:
                    {
                        duration = 3f;
                        delay = 6f;
                    }
                    break;
                case EventType.BuildingDestory:
                    {
                        balloonRate = mDialogData.BUILDING_DESTROY_RATE;
                        balloons = mDialogData.BUILDING_DESTROY_;
                    }
                    break;
                case EventType.Enter_Stage_Defence:
                    {
                        balloonRate = mDialogData.ENTER_STAGE_DEFENCE_RATE;
                        balloons = mDialogData.ENTER_STAGE_DEFENCE_;
                    }
                    break;
                case EventType.Enter_Stage_Thank:
                    {
                        balloonRate = mDialogData.ENTER_STAGE_THANK_RATE;
                        balloons = mDialogData.ENTER_STAGE_THANK_;
                    }
                    break;
                case EventType.Enter_Stage_Help:
                    {
                        balloonRate = mDialogData.ENTER_STAGE_HELP_RATE;
                        balloons = mDialogData.ENTER_STAGE_HELP_;
                    }
                    break;
                case EventType.Enter_Stage_Attack:
                    {
                        balloonRate = mDialogData.ENTER_STAGE_ATTACK_RATE;
                        balloons = mDialogData.ENTER_STAGE_ATTACK_;
                    }
                    break;
                case EventType.Vivit_Town:
                    {

                    }
                    break;
            }

            // This is set before the roll, so even when no line is shown, later events are
            // compared against this event while a previous balloon is still waiting.
            mCurrentEventType = eventType;

            // The rate is a percent: Range(1, 101) yields 1 to 100, so a rate of 30 passes on 30
            // of those values, 100 or more always passes and 0 never does. The index uses an
            // exclusive upper bound, so any element can be picked.
            if (balloons != null && balloonRate > 0 && UnityEngine.Random.Range(1, 101) <= balloonRate)
            {
                int index = UnityEngine.Random.Range(0, balloons.Length);
                // An empty chosen entry ends the event without showing anything, so blank entries
                // lower the effective rate.
                if (StringExt.IsNullOrEmtpyOrZero(balloons[index]) == true)
                {
                    return;
                }

                mMessage = balloons[index];
                mIsCustomMessage = false;
            }
            else
            {
                return;
            }
        }
        // The previous timer is stopped and its slot released before the new one starts. Otherwise
        // this balloon would hold two counter slots and the old coroutine would later hide the new
        // text.
        StopAllCoroutines();
        ResetState();

        if (mIsCustomMessage == true)
        {
            Text.text = mMessage;
        }
        else
        {
            // Rolled messages are table keys resolved through M2Util.OutputString, while custom
            // text is shown as given.
            Text.text = M2Util.OutputString(mMessage, StringType.NORMAL);
        }

        AnchorsController.SetAnchors(this, UIRect.AnchorUpdate.OnEnable);
        if (duration != -1f && delay != -1f)
        {
            StartCoroutine(UpdateTimer(duration, delay));
        }
        else
        {
            StartCoroutine(UpdateTimer(2f, 3f));
        }
    }

    //실제 시간으로 Update
    private IEnumerator UpdateTimer(float duration, float delay)
    {
        ShowBalloon(true);
        mWait = true;
        IncreaseCount();

        float time =0;
        while (time < duration)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }
        // While deltaTime stays 0 the balloon stays visible. No time is added during this wait, so
        // the hidden phase still follows after play resumes.
        while (Time.deltaTime == 0)
        {
            yield return null;
        }

        ShowBalloon(false);

        while (time < delay)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }
        
        // mWait is cleared before the release, so a later ResetState can't release the same slot
        // again.
        mWait = false;
        DecreaseCount();
        mCurrentEventType = EventType.None;

        yield return null;
    }

    /// <summary>
    /// Hides the balloon at once and frees its slot. Resetting the priority lets any next event
    /// show.
    /// </summary>
    private void StopBalloonDialog()
    {
        StopAllCoroutines();
        ResetState();
        mCurrentEventType = EventType.None;
    }

    /// <summary>
    /// The mWait guard lets this run from show, stop, enable, disable and despawn without releasing
    /// a slot twice.
    /// </summary>
    private void ResetState()
    {
        if (mWait == true)
        {
            ShowBalloon(false);
            mWait = false;
            DecreaseCount();
        }
    }

    private void IncreaseCount()
    {
        if (mFriendly)
        {
            UIMgr.Instance.CurrentShowFriendlyCount++;
        }
        else
        {
            UIMgr.Instance.CurrentShowEnemyCount++;
        }
    }

    /// <summary>
    /// The count floors at zero, so an extra release can't drive the shared counter negative.
    /// </summary>
    private void DecreaseCount()
    {
        if (mFriendly)
        {
            if (UIMgr.Instance.CurrentShowFriendlyCount <= 0)
            {
                return;
            }
            UIMgr.Instance.CurrentShowFriendlyCount--;
        }
        else
        {
            if (UIMgr.Instance.CurrentShowEnemyCount <= 0)
            {
                return;
            }
            UIMgr.Instance.CurrentShowEnemyCount--;
        }
    }

    /// <summary>
    /// A reused object starts with no balloon held and with the lowest priority.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        ResetState();
        mCurrentEventType = EventType.None;
    }

    //여기에 추가시켜준다.
    public bool IsCustomMessage(EventType type)
    {
        if(type == EventType.DefenceMessage || type == EventType.SkillCasting || type == EventType.Vivit_Town || type == EventType.Outpost_Chatting)
            return true;

        return false;
    }

    /*
     * Static
     */
    public static void ShowBalloonDialog(UIBalloonDialog dialog, EventType type)
    {
        if (dialog != null)
        {
            dialog.ShowBalloonDialog(type);
        }
    }

    public static void StopBalloonDialog(UIBalloonDialog dialog)
    {
        if (dialog != null)
        {
            dialog.StopBalloonDialog();
        }
    }

    public static void ShowCustomBalloonDialog(UIBalloonDialog dialog, EventType type, string customMsg)
    {
        if (dialog != null)
        {
            dialog.ShowBalloonDialog(type, customMsg);
        }
    }

    /// <summary>
    /// mShowBalloon records the visibility last applied to Balloon.
    /// </summary>
    private void ShowBalloon(bool show)
    {
        mShowBalloon = show;
        Balloon.SetActive(show);
    }
}
