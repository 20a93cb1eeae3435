/*
 * Shows one line reward on the bingo board and derives its state, READY, COMPLETE or RECIVED, from
 * the player's completed lines and claimed rewards. UpdateUI redraws the background, icon alpha,
 * amount and indicator for that state, clicking requests the reward only when COMPLETE, and
 * Co_MarkAction plays the completion effect. Init must set the line type and action parameters
 * first. The public UpdateUI must run before the private UpdateUI, Co_MarkAction or the press
 * handler, since all of them read mRewardItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using M2;
using M2Share.Packet.CGPacket;

using UnityEngine;


public class UIBingoLineRewardBundleData : MonoBehaviour
{
    /// <summary>
    /// READY, COMPLETE and RECIVED are 0, 1 and 2, and they index ModeBG; NONE (-1) matches no
    /// background.
    /// </summary>
    public enum Mode :int
    {
        NONE = -1,
        READY,
        COMPLETE,
        RECIVED
    }

    public GameObject[]     ModeBG;
    public GameObject       RecivedLabel;
	public UITexture		ItemIcon;
	public UILabel			ItemAmount;
	public UIEventListener  EventListener;
    public UIWidget         NoticeEffect;   // 완성되었을 때 번쩍이는 이펙트
    public UIWidget         OutlineEffect;  // 완성되었을 때 외곽선에서 깜박이는 이펙트

    public UIIndicator		Indicator;		// indicator는 버튼 영역이 아닌 배경으로 이동 시킴.


    UIBingoEventActionParameter mActionParameter;
    Mode                        mCurrentRewardMode;
    SytaVia.RewardItemData       mRewardItem;
    
    public SytaVia.BingoLineType LineRewardType { get; private set; }

    #region Unity Method
    void Awake()
    {
        // Stays NONE until data arrives, so clicks are ignored until then.
        mCurrentRewardMode = Mode.NONE;

        EventListener.onClick = OnClickLineReward;
        EventListener.onPress = OnLineRewardPressed;

        Indicator.UpdateIndicatorPos(EventListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }
    #endregion


    public void Init(SytaVia.BingoLineType type, UIBingoEventActionParameter parameter)
    {
        LineRewardType = type;
        mActionParameter = parameter;
    }
    
    public void UpdateUI(SytaVia.RewardItemData value)
    {
        mRewardItem = value;
        Mode mode = Mode.NONE;

        // Claimed takes precedence: a line that is both completed and claimed shows RECIVED.
        if(Player.Instance.BingoLineRewardCompleteSet.Contains(LineRewardType))
            mode = Mode.RECIVED;
        else if(Player.Instance.CompleteBingoLineSet.Contains(LineRewardType))
            mode = Mode.COMPLETE ;
        else
            mode = Mode.READY;

        UpdateUI(mode);
    }

    void UpdateUI(Mode targetMode)
    {
        mCurrentRewardMode = targetMode;

        for(int i = 0 ; i < ModeBG.Length ; ++i)
        {
            // Exactly one background is active for READY, COMPLETE or RECIVED; NONE leaves them
            // all off.
            var isActiveModeBG = i == (int)mCurrentRewardMode;
            ModeBG[i].SetActive(isActiveModeBG);
        }

        if(mCurrentRewardMode == Mode.READY)
        {
            // A line that is not yet complete shows its reward at half opacity.
            ItemIcon.alpha = 0.5f;
            ItemAmount.alpha = 0.5f;
        }
        else
        {
            ItemIcon.alpha = 1f;
            ItemAmount.alpha = 1f;
        }

        var isRecived = mCurrentRewardMode == Mode.RECIVED;
        RecivedLabel.SetActive(isRecived);
        
        var itemTable = M2TableDB.Item.GetDataByNAME(mRewardItem.RewardItemId);

        ItemIcon.mainTexture = ResourceMgr.LoadTexture(itemTable.ICON);
        ItemAmount.gameObject.SetActive(!isRecived);
        // "n0" formats with group separators and no decimals according to the current culture, for
        // example 12000 as "12,000".
        ItemAmount.text = mRewardItem.RewardAmount.ToString("n0");

        Indicator.SetVisible(mCurrentRewardMode == Mode.COMPLETE);
    }

	#region UI Handler
	void OnClickLineReward(GameObject go)
	{
        // The request leaves the widget's state unchanged; the state changes only when UpdateUI
        // runs again.
        if (mCurrentRewardMode != Mode.COMPLETE)
            return;

        var packet = new CGBingoRewardReqPacket()
        {
             EventId = Player.Instance.BingoEventId,
             LineType = LineRewardType,
             RewardType = SytaVia.BingoRewardType.LINE,
        };

        M2Network.GGameServer.Instance.Send(packet);
	}

	void OnLineRewardPressed(GameObject go, bool state)
	{
        var itemTable = M2TableDB.Item.GetDataByNAME(mRewardItem.RewardItemId);
        // Forwards both press and release, through state, to the tooltip, identified by the item's
        // table ID.
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(go, Player.Instance, (int)itemTable.ID, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID));
	}
	#endregion

    #region Act
    /// <summary>
    /// The notice effect fades from 1 to 0 while scaling from 1 to SCALE_ACTION_SCALE, and the
    /// widget switches to COMPLETE. The outline then blinks FADEINOUT_COUNT times: it fades in over
    /// one interval, fades out when that finishes, and each cycle waits two intervals.
    /// </summary>
    public IEnumerator Co_MarkAction()
    {
        var alphaTween = TweenAlpha.Begin(NoticeEffect.gameObject, mActionParameter.SCALE_ACTION_DURATION, 0);
        alphaTween.from = 1;

        var scaleVector = new Vector2(mActionParameter.SCALE_ACTION_SCALE, mActionParameter.SCALE_ACTION_SCALE);
        var scaleTween = TweenScale.Begin(NoticeEffect.gameObject, mActionParameter.SCALE_ACTION_DURATION, scaleVector);
        scaleTween.from = Vector3.one;

        UpdateUI(Mode.COMPLETE);
        yield return new WaitForSeconds(mActionParameter.SCALE_ACTION_DURATION);

        // The cast truncates a fractional count, so 2.7 would give two blinks.
        for(int i = 0 ; i < (int)mActionParameter.FADEINOUT_COUNT ; ++i)
        {
            var tween = TweenAlpha.Begin(OutlineEffect.gameObject, mActionParameter.FADEINOUT_INTERVAL_DURATION, 1f);
            tween.SetOnFinishedAction( () =>
                {
                    TweenAlpha.Begin(OutlineEffect.gameObject, mActionParameter.FADEINOUT_INTERVAL_DURATION, 0);
                }
            );
            tween.from = 0;

            yield return new WaitForSeconds(mActionParameter.FADEINOUT_INTERVAL_DURATION * 2);
        }
    }
    #endregion
}
