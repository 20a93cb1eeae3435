/*
 * Plays a queue of story dialog lines one at a time on a left, right or wide-left bundle, and can
 * also drive a 3D DialogStudio scene. PageData builds the queue from a localized file, a character
 * interaction or tutorial input, and SetPageData takes over that queue. OnPostEnable hides the
 * battle UI, sets a zero time scale and shows the head line. The head of the queue is always the
 * line on screen: a click, a timeout or Skip removes lines, and Update ends the page once the
 * queue is empty, calling the end callback once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StoryDialogData
{
    public enum Speaker
    {
        BOSS,
        PC,
        NPC,
        FELLOW,
        BREAK_IN_FRIEND,
        BREAK_IN_ENEMY,
        ABYSSAL_ENEMY,
        ETC
    }

    public enum SpeakerPosition
    {
        LEFT,
        RIGHT,
        LEFT_BIG // left은 3d 캐릭터 표시 영역이고, 여기는 넓은 영역에 2d 이미지를 표시함.
    }

    public Speaker Type = Speaker.BOSS;
    public SpeakerPosition Position = SpeakerPosition.LEFT;
    public int CharacterId = 0;
    public string Portrait = "";
    public int ProfileImageTableId = 0;
    public int ProfileFrameTableId = 0;
    public string Name = "";
    public string Text = "";
    public string Character = "";
    public string Emotion = "";
    public bool ChangeEffect = false;
    public M2Client.StagePcData StagePcData;
}

public class PageStoryDialog : PageView
{
    public class PageData : PageBaseData
    {
        public Action OnEndDialog;
        public Queue<StoryDialogData> StoryDialogDataQueue = new Queue<StoryDialogData>();
        public bool Show3dDialog;
        public bool ShowSkip = true;

        public PageData(Stage_Data stageData, string fileName, Action onEndDialog, M2Client.StagePcData stagePcData, bool showSkip = true) : base(UIPageKind.Page_StoryDialog)
        {
            OnEndDialog = onEndDialog;          

            // With an empty file name the queue stays empty and Show3dDialog stays false, so the
            // page closes on its first Update and calls onEndDialog.
            if(fileName.IsNullOrEmtpyOrZero())
                return;

            StoryDialogDataQueue = LocalizeMgr.Instance.GetStoryDialogDataQueue(fileName, stageData, stagePcData, OptionData.Instance.SelectLanguage);
            ShowSkip = showSkip;
            Show3dDialog = true;
        }

        public PageData(M2CharacterBase character, Action onEndDialog, string[] dialogText) : base(UIPageKind.Page_StoryDialog)
        {
            OnEndDialog = onEndDialog;
            StoryDialogDataQueue = LocalizeMgr.Instance.GetInteractionStoryDialogDataQueue(character, dialogText);
            ShowSkip = true;
            Show3dDialog = true;
        }

        private PageData() : base(UIPageKind.Page_StoryDialog)
        {
        }

        public static PageData CreateTutorialDialog(StoryDialogData dialogData, Action onEndDialog)
        {
            PageData data = new PageData();
            data.OnEndDialog = onEndDialog;
            // A wide-left narrator line runs as a 2D dialog; any other position enables the 3D
            // scene.
            data.Show3dDialog = dialogData.Position != StoryDialogData.SpeakerPosition.LEFT_BIG;
            data.StoryDialogDataQueue.Enqueue(dialogData);
            data.ShowSkip = false;
            return data;
        }

        public static PageData CreateTutorialDialog(List<StoryDialogData> dialogData, Action onEndDialog)
        {
            PageData data = new PageData();
            data.OnEndDialog = onEndDialog;
            // An empty list leaves the queue empty and Show3dDialog false, so the page ends at
            // once.
            if (dialogData.Count > 0)
            {
                data.Show3dDialog = dialogData[0].Position != StoryDialogData.SpeakerPosition.LEFT_BIG;
                for (int i = 0; i < dialogData.Count; i++)
                {
                    data.StoryDialogDataQueue.Enqueue(dialogData[i]);
                }
            }
            data.ShowSkip = false;
            return data;
        }

        /// <summary>
        /// Builds a single wide-left narrator line from shared config, always without the 3D scene
        /// or Skip.
        /// </summary>
        public static PageData CreateTutorialDialog(string message, Action onEndDialog)
        {
            PageData data = new PageData();
            data.OnEndDialog = onEndDialog;
            data.Show3dDialog = false;
            data.ShowSkip = false;
            StoryDialogData dialogData = new StoryDialogData();
            dialogData.Position = StoryDialogData.SpeakerPosition.LEFT_BIG;
            dialogData.Portrait = M2SharedConfig.Instance.TutorialNarratorImage;
            dialogData.Name = M2Util.OutputString(M2SharedConfig.Instance.TutorialNarratorNameStringId, StringType.NORMAL, true);
            dialogData.Text = message;
            data.StoryDialogDataQueue.Enqueue(dialogData);
            return data;
        }

        protected override bool VerifyData()
        {
            return true;
        }
    }

    static public bool IgnoreCleared = false;

    public UIEventListener InputAreaListener;
    public UIEventListener SkipListener;
    public UIStoryDialogBundle Left;
    public UIStoryDialogBundle Right;
    public UIStoryDialogBundle LeftBig;
    private Queue<StoryDialogData> mDialogDataQueue = new Queue<StoryDialogData>();
    private Action mOnEndDialog;
    private bool mShow3dDialog = false;
    private bool mShowSkip = false;
    /// <summary>
    /// Seconds left before the head line auto-advances; UpdateStoryDialog resets it and Update
    /// counts it down.
    /// </summary>
    private float mNextPassTime = 0.0f;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_StoryDialog;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        PageData storyDialogData = pageData as PageData;
        if (storyDialogData != null)
        {
            mOnEndDialog = storyDialogData.OnEndDialog;
            // The queue object is shared with the page data, not copied, so dequeuing here also
            // empties PageData.StoryDialogDataQueue.
            mDialogDataQueue = storyDialogData.StoryDialogDataQueue;
            mShow3dDialog = storyDialogData.Show3dDialog;
            mShowSkip = storyDialogData.ShowSkip;
            if (mShow3dDialog && DialogStudio.Instance != null)
            {
                DialogStudio.Instance.InitDialog(mDialogDataQueue);
            }
        }
        else
        {
            // Any other data resets the page to an empty queue, so the next Update closes it at
            // once.
            mOnEndDialog = null;
            mDialogDataQueue.Clear();
            mShow3dDialog = false;
            mShowSkip = false;
        }
    }

    public override void OnPostEnable()
    {
        if (mShow3dDialog)
        {
            PageBattleZoneBattle pageBattleZoneBattle = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
            if (pageBattleZoneBattle != null)
            {
                pageBattleZoneBattle.HideUI();
            }
        }

        SkipListener.gameObject.SetActive(mShowSkip);
        M2.UI.PopAdditivePage(UIPageKind.Page_NewChatting);
        MapColorMgr.Instance.ResetGlobalBlend();
        // Keyed by this page's hash code so OnDisable can remove the same entry; OnEnable adds it
        // under the same key.
        TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);
        UpdateStoryDialog();
        PageSystem.Instance.SetScreenShotMakerForceInvisible(true);
    }

    public override void OnPostDisable()
    {
        Left.gameObject.SetActive(false);
        LeftBig.gameObject.SetActive(false);
        Right.gameObject.SetActive(false);

        // Mirrors OnPostEnable: the battle UI hidden for a 3D dialog is shown again, and the
        // DialogStudio scene is released.
        if (mShow3dDialog)
        {
            PageBattleZoneBattle pageBattleZoneBattle = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
            if (pageBattleZoneBattle != null)
            {
                pageBattleZoneBattle.ShowUI();
            }

            if (DialogStudio.Instance != null)
            {
                DialogStudio.Instance.UninitDialog();
            }
        }
        PageSystem.Instance.SetScreenShotMakerForceInvisible(false);
    }

    void Awake()
    {
        // ESC handling is disabled for this page, so only a click, Skip or the timer can advance
        // it.
        ESCHandler.SetDisableESCHandler(gameObject);

        InputAreaListener.onClick = OnClickInputArea;
        SkipListener.onClick = OnClickSkip;
        
        UIAutoTestButton.SetAutoTestButton(InputAreaListener, AutoTestSystem.ButtonKind.STORYDIALOG_INPUT_AREA);
    }

    void OnEnable()
    {
        if (TimeMgr.Instance != null)
        {
            TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);
        }
    }

    void OnDisable()
    {
        if (TimeMgr.Instance != null)
        {
            TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());
        }
    }

    void Update()
    {
        // An empty queue ends the page; mOnEndDialog is cleared after the call so it runs only
        // once, even if Update runs again before the page is removed.
        if(mDialogDataQueue.Count <= 0)
        {
            if (mOnEndDialog != null)
            {
                mOnEndDialog();
            }
            mOnEndDialog = null;

            M2.UI.PopAdditivePage(UIPageKind.Page_StoryDialog);
        }
        else
		{
            
            if(GameManager.Instance.TutorialSystem.IsPlayingTutorial()) //튜토리얼 진행중 자동 패스 방지
			{
                return;
			}

            // Open notifications and the battle option page also pause the countdown, so no line
            // advances while they are up.
            if (NotifyMgr.Instance.IsShowNotify())
                return;

            if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleZone_Option))
                return;

            // Unscaled time keeps the countdown running while the game time scale is zero. For
            // example, with DialogPassTime 5 the line advances after about 5 seconds without a
            // click.
            mNextPassTime -= (float)Time.unscaledDeltaTime;
            if (mNextPassTime <= 0.0f)
            {
                OnClickInputArea(null);
            }
        }
    }

    void OnClickInputArea(GameObject obj)
    {
        if(mDialogDataQueue.Count > 0)
        {
            // Removes the line on screen, then UpdateStoryDialog shows the new head; if this
            // empties the queue, Update ends the page.
            mDialogDataQueue.Dequeue();
            UpdateStoryDialog();
        }
    }

    void OnClickSkip(GameObject obj)
    {
        if (mDialogDataQueue.Count > 0)
        {
            // Clearing the queue hands the ending to Update, which runs the callback and pops the
            // page.
            mDialogDataQueue.Clear();
        }
    }

    void UpdateStoryDialog()
    {
        if (mDialogDataQueue.Count > 0)
        {
            // Each newly shown line restarts the auto-advance countdown.
            mNextPassTime = M2SharedConfig.Instance.DialogPassTime;            
            StoryDialogData dialogData = mDialogDataQueue.Peek();
            UIStoryDialogBundle dialogBundle = null;

            // LEFT and RIGHT pick their own bundles; LEFT_BIG and any other value use LeftBig, and
            // only the chosen bundle stays active.
            if (dialogData.Position == StoryDialogData.SpeakerPosition.LEFT)
            {
                dialogBundle = Left;
            }
            else if (dialogData.Position == StoryDialogData.SpeakerPosition.RIGHT)
            {
                dialogBundle = Right;
            }
            else
            {
                dialogBundle = LeftBig;
            }

            Left.gameObject.SetActive(Left == dialogBundle);
            LeftBig.gameObject.SetActive(LeftBig == dialogBundle);
            Right.gameObject.SetActive(Right == dialogBundle);
            // Position is checked before speaker type, so a wide-left line always uses the
            // portrait face layout. Otherwise FELLOW uses the character id, PC, break-in and
            // abyssal speakers use profile image and frame ids, and the rest use the portrait.
            if(dialogData.Position == StoryDialogData.SpeakerPosition.LEFT_BIG)
            {
                dialogBundle.ShowFaceDialog(dialogData.Portrait, dialogData.Name, dialogData.Text);
            }
            else if (dialogData.Type == StoryDialogData.Speaker.FELLOW)
            {
                dialogBundle.ShowNpcDialog(dialogData.CharacterId, dialogData.Name, dialogData.Text);
            }
            else if (dialogData.Type == StoryDialogData.Speaker.PC || dialogData.Type == StoryDialogData.Speaker.BREAK_IN_ENEMY || dialogData.Type == StoryDialogData.Speaker.BREAK_IN_FRIEND || dialogData.Type == StoryDialogData.Speaker.ABYSSAL_ENEMY)
            {
                dialogBundle.ShowPcDialog(dialogData.ProfileImageTableId, dialogData.ProfileFrameTableId, dialogData.Name, dialogData.Text);
            }
            else
            {
                dialogBundle.ShowDialog(dialogData.Portrait, dialogData.Name, dialogData.Text);
            }

            // The 3D scene receives the slot and character type derived from this same line's
            // position and speaker.
            if(mShow3dDialog && DialogStudio.Instance != null)
            {
                DialogStudio.CharacterSlotType characterType = DialogStudio.CharacterSlotTypeFromPosition(dialogData.Position);
                DialogStudio.CharacterType speakerType = DialogStudio.CharacterTypeFromSpeaker(dialogData.Type);
                DialogStudio.Instance.SetCharacter(characterType, speakerType, dialogData.Character, dialogData.Emotion, dialogData.ChangeEffect);
            }
        }
    }

    public bool IsShow3dDialog()
    {
        return mShow3dDialog;
    }
}
