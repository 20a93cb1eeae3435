/*
 * Fills one cell of a contents-guide path. It sets the reward text and icon, the clear-stage text
 * and the background texture, picks which path pieces and arrow to show, and then handles that
 * cell's shortcut button. SetData is the entry point and has to run before any click. It loads the
 * lock table row, decides `openContents` from the lock state, and then calls SetContentsLockData
 * and SetArrow, which both read the fields it set. A click does one of three things: it shows the
 * lock error, sends a reward request, or jumps to the content. A successful reward answer opens a
 * reward-list page that carries ContentsGuideShortCut as its follow-up.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;

public class ContentsGuideBundleData : MonoBehaviour
{
    /// <summary>
    /// Shapes a path cell can take. START and END are the first and last cells, the spin types are
    /// cells where the path turns at a row edge, and BASIC is a straight piece.
    /// </summary>
    public enum ContentsGuideBGType
    {
        START = 0, 
        END,      
        BASIC,    
        RIGHT_DOWN_SPIN, 
        RIGHT_UP_SPIN,   
        LEFT_DOWN_SPIN,  
        LEFT_UP_SPIN,    
    }

    //보상 외 텍스트
    public UILabel label;
    public UILabel stageClearLabel;
    //보상 아이콘
    public GameObject rewardRoot;
    public UITexture rewardIcon;
    public UILabel rewardAmount;
    //컨텐츠 배경
    public UITexture contentsGuideBG;
    //바로가기 버튼
    public UIEventListener shortcutListener;
    //닫힘표시 및 화살표
    public GameObject closeBG;
    public GameObject closeSpinBG;
    public GameObject closeStartEndBG;
    public GameObject closeArrow;
    //열림표시 및 화살표
    public GameObject openBG;
    public GameObject openSpinBG;
    public GameObject openStartEndBG;
    public GameObject openArrow;
    //인디케이터
    public UIIndicator contentsIndicator;

    /// <summary>
    /// Chosen in SetArrow from `contentsIndex`, `contentsLineCount` and `enableRight`. Only the
    /// switch in that method reads it.
    /// </summary>
    private ContentsGuideBundleData.ContentsGuideBGType guideBGType;

    /// <summary>
    /// Treated as 1-based: index 1 is START and an index equal to GetContentsGuideCount() is END.
    /// </summary>
    private int contentsIndex; //인덱스
    /// <summary>
    /// Used as the modulus in SetArrow, so it must be nonzero for any cell that is neither first
    /// nor last, or the `%` throws DivideByZeroException.
    /// </summary>
    private int contentsLineCount;//라인에 놓일 컨텐츠 수
    /// <summary>
    /// Direction the cell's row runs. It picks left or right arrow positions and rotations, and
    /// which spin piece is used at the row ends.
    /// </summary>
    private bool enableRight;
    /// <summary>
    /// Set only in SetData from the lock state. It chooses open versus closed visuals, colours the
    /// stage label red when false, and decides what a click does.
    /// </summary>
    private bool openContents;
    private Contents_Lock_Data contentsLockData;

    /// <summary>
    /// Offsets for the spin background, below or above the cell centre, for down turns and up
    /// turns.
    /// </summary>
    private readonly Vector3 DOWN_SPIN_BG_POSITION = new Vector3(0, -11, 0); //스핀 아래 도는 배경 위치
    private readonly Vector3 UP_SPIN_BG_POSITION = new Vector3(0, 11, 0); //스핀 위에 도는 배경 위치
    /// <summary>
    /// Arrow offsets along the row for straight and start cells, 120 units to either side of the
    /// centre.
    /// </summary>
    private readonly Vector3 ARROW_RIGHT_POSITION = new Vector3(120, 0, 0); //화살표 우측 위치
    private readonly Vector3 ARROW_LEFT_POSITION = new Vector3(-120, 0, 0); //화살표 좌측 위치
    /// <summary>
    /// Arrow offsets for down-spin cells, almost straight below the cell, nudged 11 units towards
    /// the turning side.
    /// </summary>
    private readonly Vector3 ARROW_RIGHT_DOWN_POSITION = new Vector3(11, -130, 0); //우측 스핀시 화살표 위치
    private readonly Vector3 ARROW_LEFT_DOWN_POSITION = new Vector3(-11, -130, 0);//좌측 스핀시 화살표 위치
    /// <summary>
    /// Start/end background offsets used when the last cell begins a new row.
    /// </summary>
    private readonly Vector3 END_LEFT_UP_POSITION = new Vector3(-11, 11, 0);
    private readonly Vector3 END_RIGHT_UP_POSITION = new Vector3(11, 11, 0);

    /// <summary>
    /// Euler angles about Z in degrees. The spin rotations step by 90 through right-down 0,
    /// left-down 90, left-up 180 and right-up 270.
    /// </summary>
    private readonly Vector3 RIGHT_DOWN_ROTATION = Vector3.zero;
    private readonly Vector3 LEFT_DOWN_ROTATION = new Vector3(0, 0, 90);
    private readonly Vector3 LEFT_UP_ROTATION = new Vector3(0, 0, 180);
    private readonly Vector3 RIGHT_UP_ROTATION = new Vector3(0, 0, 270);
    /// <summary>
    /// Arrow directions: right 0, up 90, left 180, down 270. RIGHT and RIGHT_DOWN are both zero.
    /// </summary>
    private readonly Vector3 RIGHT_ROTATION = Vector3.zero;
    private readonly Vector3 LEFT_ROTATION = new Vector3(0, 0, 180);
    private readonly Vector3 DOWN_ROTATION = new Vector3(0, 0, 270);
    private readonly Vector3 UP_ROTATION = new Vector3(0, 0, 90);

    void Awake()
    {
        // Places the indicator inside the shortcut button once when the object wakes, before any
        // SetData call.
        contentsIndicator.UpdateIndicatorPos(shortcutListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);               
    }


    #region 콘텐츠 가이드 값 세팅
    /// <summary>
    /// Must run before the button is clicked, because the click and packet handlers read
    /// `contentsLockData`. Order matters: the fields and `openContents` are set first,
    /// SetContentsLockData then reads `openContents`, and SetArrow reads the index, line count,
    /// direction and `openContents`.
    /// </summary>
    public void SetData(ContentsLock contentsLock, int index, bool rightArrow, int contentsItemLine)
    {
        contentsLockData = GContentLockHelper.GetContentsLockTableData(contentsLock);

        contentsIndex = index;
        contentsLineCount = contentsItemLine;
        enableRight = rightArrow;

        GContentLockHelper.CONTENTS_LOCK_STATE contentsLockState = GContentLockHelper.GetContentsLockType(contentsLock);          

        switch(contentsLockState)
        {
            // When open, a true IsContentsGuideReward for this ID hides the reward.
            // OnClickRewardShorCut reads that same true as "already received" and jumps straight
            // to the content.
            case GContentLockHelper.CONTENTS_LOCK_STATE.OPEN://컨텐츠가 열려있는 경우
                {
                    if (GContentLockHelper.IsContentsGuideReward((int)contentsLockData.ID))                                     
                        rewardRoot.SetActive(false); //보상 숨김

                    else                    
                        rewardRoot.SetActive(true); //보상 보임

                    openContents = true;
                }
                break;
            // Any state other than OPEN counts as locked here: the reward stays visible and clicks
            // show the lock error.
            default://컨텐츠가 꺼져있는 상태
                {
                    rewardRoot.SetActive(true);
                    openContents = false;
                }
                break;
        }

        // Has to come after the switch, since it colours the stage label from `openContents`.
        SetContentsLockData(contentsLock);
        SetArrow();
        IndicatorMgr.Instance.SetContentsGuideIndicatorValue(contentsLock, ref contentsIndicator);

        // Assignment replaces any earlier handler, so calling SetData again still leaves a single
        // click handler.
        shortcutListener.onClick = OnClickRewardShorCut;
    }
    /// <summary>
    /// 콘텐츠 가이드 보상 데이터를 세팅
    /// </summary>
    private void SetContentsLockData(ContentsLock contentsLock)
    {
        // Builds the amount text from a format string and the table's UNLOCK_REWARD_VALUE. That
        // same value becomes the item count in the reward popup.
        rewardAmount.text = M2Util.OutputStringFormat(M2StrID.CONTENTS_GUIDE_REWARD, contentsLockData.UNLOCK_REWARD_VALUE);                                

        stageClearLabel.text = GContentLockHelper.GetClearStageNum(contentsLock);

        label.text = M2Util.OutputString(contentsLockData.STRING, StringType.NORMAL);
        
        // A null, empty or "zero" icon path clears the texture, so the cell never keeps an earlier
        // texture.
        if(!StringExt.IsNullOrEmtpyOrZero(contentsLockData.ICON_CONTENTS_MAP))        
            contentsGuideBG.mainTexture = ResourceMgr.LoadTexture(contentsLockData.ICON_CONTENTS_MAP);
        else
            contentsGuideBG.mainTexture = null;
        
        GUIHelper.SetItemPointTexture(rewardIcon, SytaVia.ItemCategory.NONE, contentsLockData.UNLOCK_REWARD_NAME);
        // The button is enabled even for locked contents, so a click can show the lock error
        // message.
        GUIHelper.UpdateButtonEnable(shortcutListener, true);

        // Locked contents show their clear-stage requirement in red.
        if (openContents == false)                    
            GUIHelper.UpdateLabelColor(stageClearLabel, Color.red);
    }
    /// <summary>
    /// 콘텐츠 가이드 배경 화살표를 세팅 
    /// </summary>
    private void SetArrow()
    {
        // Order matters: START and END are checked before the modulo tests. Example with
        // `contentsLineCount` 4 and `enableRight` true: index 1 is START even though 1 % 4 == 1;
        // index 4 gives RIGHT_DOWN_SPIN; index 5 gives LEFT_UP_SPIN; index 6 gives BASIC.
        if (contentsIndex == 1) guideBGType = ContentsGuideBGType.START;

        else if (contentsIndex == GContentLockHelper.GetContentsGuideCount()) guideBGType = ContentsGuideBGType.END;

        else if (contentsIndex % contentsLineCount == 0 && enableRight) guideBGType = ContentsGuideBGType.RIGHT_DOWN_SPIN;

        else if (contentsIndex % contentsLineCount == 0 && !enableRight) guideBGType = ContentsGuideBGType.LEFT_DOWN_SPIN;

        else if (contentsIndex % contentsLineCount == 1 && enableRight) guideBGType = ContentsGuideBGType.LEFT_UP_SPIN;

        else if (contentsIndex % contentsLineCount == 1 && !enableRight) guideBGType = ContentsGuideBGType.RIGHT_UP_SPIN;

        else guideBGType = ContentsGuideBGType.BASIC;

        // All eight pieces are hidden first so that only the ones the chosen case turns on are
        // visible, whatever a previous SetData left active.
        closeBG.SetActive(false);
        closeSpinBG.SetActive(false);
        closeStartEndBG.SetActive(false);
        closeArrow.SetActive(false);

        openBG.SetActive(false);
        openSpinBG.SetActive(false);
        openStartEndBG.SetActive(false);
        openArrow.SetActive(false);

        switch(guideBGType)
        {
            // First cell: start/end background plus an arrow pointing along the row, with no spin
            // piece.
            case ContentsGuideBGType.START:
                {
                    closeStartEndBG.SetActive(!openContents);
                    openStartEndBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);

                    openArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    closeArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                   
                    openArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);                    
                }
                break;
            // Last cell: only the start/end background is shown, with no arrow.
            case ContentsGuideBGType.END:
                {
                    closeStartEndBG.SetActive(!openContents);
                    openStartEndBG.SetActive(openContents);

                    // The last cell is the first of its row. The background moves to the up-left
                    // offset when the row runs right, or the up-right offset when it runs left,
                    // and is turned to point up.
                    if(contentsIndex % contentsLineCount == 1 && enableRight)
                    {

                        closeStartEndBG.transform.localPosition = END_LEFT_UP_POSITION;
                        openStartEndBG.transform.localPosition = END_LEFT_UP_POSITION;

                        closeStartEndBG.transform.localRotation = Quaternion.Euler(UP_ROTATION);
                        openStartEndBG.transform.localRotation = Quaternion.Euler(UP_ROTATION);                        
                    }
                     
                    else if(contentsIndex % contentsLineCount == 1 && !enableRight)
                    {

                        closeStartEndBG.transform.localPosition = END_RIGHT_UP_POSITION;
                        openStartEndBG.transform.localPosition = END_RIGHT_UP_POSITION;

                        closeStartEndBG.transform.localRotation = Quaternion.Euler(UP_ROTATION);
                        openStartEndBG.transform.localRotation = Quaternion.Euler(UP_ROTATION);
                    }
                    else                                           
                    {                       
                        // Otherwise the background sits at the centre, facing back against the row
                        // direction, for example LEFT_ROTATION when the row runs right.
                        closeStartEndBG.transform.localPosition = Vector3.zero;
                        openStartEndBG.transform.localPosition = Vector3.zero;                        

                        closeStartEndBG.transform.localRotation = Quaternion.Euler(enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                        openStartEndBG.transform.localRotation = Quaternion.Euler(enableRight ? LEFT_ROTATION : RIGHT_ROTATION); 
                    }
                        
                }
                break;
            // Straight cell: plain background and an arrow along the row direction.
            case ContentsGuideBGType.BASIC:
                {
                    closeBG.SetActive(!openContents);
                    openBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);

                    openArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    closeArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;

                    openArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);                
                }
                break;
            // Right end of a right-running row: the spin sits below and the arrow points down from
            // the right-down offset towards the next row.
            case ContentsGuideBGType.RIGHT_DOWN_SPIN:
                {
                    closeSpinBG.SetActive(!openContents);
                    openSpinBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);

                    closeSpinBG.transform.localPosition = DOWN_SPIN_BG_POSITION;
                    openSpinBG.transform.localPosition = DOWN_SPIN_BG_POSITION;
                   
                    closeSpinBG.transform.localRotation = Quaternion.Euler(RIGHT_DOWN_ROTATION);
                    openSpinBG.transform.localRotation = Quaternion.Euler(RIGHT_DOWN_ROTATION);

                    openArrow.transform.localPosition = ARROW_RIGHT_DOWN_POSITION;
                    closeArrow.transform.localPosition = ARROW_RIGHT_DOWN_POSITION;

                    openArrow.transform.localRotation = Quaternion.Euler(DOWN_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(DOWN_ROTATION);                    
                }
                break;
            // Reached when index % lineCount == 1 and the row runs left. The spin sits above at
            // 270 degrees, and the arrow follows the row to the left.
            case ContentsGuideBGType.RIGHT_UP_SPIN:
                {
                    closeSpinBG.SetActive(!openContents);
                    openSpinBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);
                    closeSpinBG.transform.localPosition = UP_SPIN_BG_POSITION;
                    openSpinBG.transform.localPosition = UP_SPIN_BG_POSITION;
                    closeSpinBG.transform.localRotation = Quaternion.Euler(RIGHT_UP_ROTATION);
                    openSpinBG.transform.localRotation = Quaternion.Euler(RIGHT_UP_ROTATION);
                    openArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    closeArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    openArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                }
                break;
            // Left end of a left-running row: a mirror of RIGHT_DOWN_SPIN, using the 90-degree
            // spin and the left-down arrow offset.
            case ContentsGuideBGType.LEFT_DOWN_SPIN:
                {
                    closeSpinBG.SetActive(!openContents);
                    openSpinBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);

                    closeSpinBG.transform.localPosition = DOWN_SPIN_BG_POSITION;
                    openSpinBG.transform.localPosition = DOWN_SPIN_BG_POSITION;                   

                    closeSpinBG.transform.localRotation = Quaternion.Euler(LEFT_DOWN_ROTATION);
                    openSpinBG.transform.localRotation = Quaternion.Euler(LEFT_DOWN_ROTATION);

                    openArrow.transform.localPosition = ARROW_LEFT_DOWN_POSITION;
                    closeArrow.transform.localPosition = ARROW_LEFT_DOWN_POSITION;

                    openArrow.transform.localRotation = Quaternion.Euler(DOWN_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(DOWN_ROTATION);                    
                }
                break;
            // Reached when index % lineCount == 1 and the row runs right. The spin sits above at
            // 180 degrees, and the arrow follows the row to the right.
            case ContentsGuideBGType.LEFT_UP_SPIN:
                {
                    closeSpinBG.SetActive(!openContents);
                    openSpinBG.SetActive(openContents);
                    closeArrow.SetActive(!openContents);
                    openArrow.SetActive(openContents);
                    closeSpinBG.transform.localPosition = UP_SPIN_BG_POSITION;
                    openSpinBG.transform.localPosition = UP_SPIN_BG_POSITION;
                    closeSpinBG.transform.localRotation = Quaternion.Euler(LEFT_UP_ROTATION);
                    openSpinBG.transform.localRotation = Quaternion.Euler(LEFT_UP_ROTATION);
                    openArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    closeArrow.transform.localPosition = !enableRight ? ARROW_LEFT_POSITION : ARROW_RIGHT_POSITION;
                    openArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                    closeArrow.transform.localRotation = Quaternion.Euler(!enableRight ? LEFT_ROTATION : RIGHT_ROTATION);
                }
                break;
        }
    }
    #endregion //콘텐츠 가이드 값 세팅

    #region 콘텐츠가이드 보상 버튼 클릭
    /// <summary>
    /// 보상클릭
    /// </summary>
    public void OnClickRewardShorCut(GameObject obj)
    {
        // Open contents either jump to the content or request the reward, depending on whether it
        // was already received. Locked contents only show the error dialog.
        if(openContents)
        {
            //보상을 이미 받은 상태, 바로가기
            if(GContentLockHelper.IsContentsGuideReward((int)contentsLockData.ID))
            {
                ContentsGuideShortCut();
            }
            //보상받기
            else
            {
                // The request carries the lock table ID. Its answer arrives in HandlePacket.
                CGContentsGuideRewardReqPacket packet = new CGContentsGuideRewardReqPacket();
                packet.Id = (int)contentsLockData.ID;
                M2Network.GGameServer.Instance.Send(packet, HandlePacket);
            }

        }
        else
        {
            //ErrorMsg 띄우기
            GContentLockHelper.ShowContentsLockDialog_ErrorMsg(M2EnumHelper.ToEnumFast<ContentsLock>(contentsLockData.TYPE), true);
        }
    }


    /// <summary>
    /// The answer is a wrapper holding a list of result packets. Only the contents-guide reward
    /// answer is acted on, and every other packet ID is ignored.
    /// </summary>
    public void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket package = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int indexPacket = 0; indexPacket < package.ResultList.Count; ++indexPacket)
        {
            SytaVia.PacketBase msgPacket = package.ResultList[indexPacket];
            int packetID = msgPacket.PacketId;
            switch (packetID)
            {
                case (int)CGPacketId.GC_ContentsGuideRewardAnsPacketId: //컨텐츠 가이드 보상 응답
                    {
                        ContentsGuideRewardAnsPacketHandler(msgPacket);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void ContentsGuideRewardAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // Only a SUCCESS error code opens the reward popup. Any other code does nothing here.
        GCContentsGuideRewardAnsPacket packet = recvedPacket as GCContentsGuideRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {            
            List<IRewardData> rewardDataList = new List<IRewardData>();

            // Finds the reward item by the table's reward name to get its item ID. The amount
            // comes from UNLOCK_REWARD_VALUE, the same value shown on the cell.
            Item_Data rewardData = M2TableDB.Item.GetDataByNAME(contentsLockData.UNLOCK_REWARD_NAME);

            IRewardData reward = new RewardItemData((int)rewardData.ID, (int)contentsLockData.UNLOCK_REWARD_VALUE);
            rewardDataList.Add(reward);

            // Title, info and button texts for the reward-list page come from UI string IDs.
            string title = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI);
            string info = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
            string button = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI);

            // The page gets the single-item list, the three texts and ContentsGuideShortCut as its
            // callback, so the player can still reach the content after the popup.
            PageRewardList.PageData pageData =
                new PageRewardList.PageData(rewardDataList, info, button, title, true, ContentsGuideShortCut);
                        
            //후처리(얻은아이템 팝업 띄우고 바로가기 처리)
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
        }
    }
    /// <summary>
    /// 콘텐츠 가이드 바로가기 
    /// </summary>
    public void ContentsGuideShortCut()
    {
        // Maps the table's SHORTCUT value to a quest shortcut type and runs it. Both a click on a
        // received reward and the reward page's callback end up here.
        QuestShortcutType id = GQuestHelper.GetQuestShortcutType(contentsLockData.SHORTCUT);
        GQuestHelper.QuestShortcut(id);
    }
    #endregion //콘텐츠가이드 보상 버튼 클릭
}
