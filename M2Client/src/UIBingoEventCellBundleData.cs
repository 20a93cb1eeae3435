/*
 * Drives one bingo board cell. It picks a display mode from its data, shows the matching label
 * root, sends a pick-ticket request when clicked in pick mode, and plays the shuffle, mark and
 * blink animations. Init must run before any mode change or animation, because they read timings
 * from the stored parameter object. A caller yields on the Co_ methods so steps run in sequence.
 * BlankAction starts its own coroutine, which StopBlankAction cancels together with every child
 * tween.
 */
using UnityEngine;
using System.Collections;
using System;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using M2Share;

public class UIBingoEventCellBundleData : MonoBehaviour
{
    public enum Mode
    {
        NONE = -1,
        NORMAL,
        GET,
        LINE,
        PICK,
    };

	[Serializable]
	public class CellMode
	{
	    public GameObject Root;
	    public UILabel Label;
	}

    public UIBingoEventCellBundleData.CellMode[] Modes;

    public UIEventListener BingoPickListener;

    public UIWidget PickSpriteWidget;

    public UIWidget NoticeEffect;
    public UIWidget OutLineEffect;
    public UIWidget ConflictEffect;

    public UIWidget[] Lines;

    public UIBingoEventCellBundleData.Mode CurrentCellMode { get; private set; }
    public int Value { get; private set; }

    private UIBingoEventActionParameter mActionParameter;
    private int mPickSpriteDepth;

	private void Awake()
	{
	    // Starts in NONE so the pick handlers ignore input until a mode is set.
	    CurrentCellMode = UIBingoEventCellBundleData.Mode.NONE;

	    BingoPickListener.onPress = OnPickNumberPressed;
	    BingoPickListener.onClick = OnClickPickNumber;
	}

    public void Init(UIBingoEventActionParameter parameter)
    {
        mActionParameter = parameter;
        // The widget's starting depth, restored after a press.
        mPickSpriteDepth = PickSpriteWidget.depth;
    }

    public void UpdateUI(UIBingoEventTable.TableMode tableMode, BingoData data)
    {
        Value = data.Value;

        UIBingoEventCellBundleData.Mode targetMode = UIBingoEventCellBundleData.Mode.NONE;

        // A checked number is LINE when the player counts it in a completed line, otherwise GET.
        // Unchecked numbers follow the table mode, and any other table mode leaves NONE.
        if (data.Check)
        {
            if (Player.Instance.IsInBingoCompleteLine(data.Value))
            {
                targetMode = UIBingoEventCellBundleData.Mode.LINE;
            }
            else
            {
                targetMode = UIBingoEventCellBundleData.Mode.GET;
            }
        }
        else if (tableMode == UIBingoEventTable.TableMode.NORMAL)
        {
            targetMode = UIBingoEventCellBundleData.Mode.NORMAL;
        }
        else if (tableMode == UIBingoEventTable.TableMode.PICK)
        {
            targetMode = UIBingoEventCellBundleData.Mode.PICK;
        }

        UpdateUI(targetMode);
    }

    public void UpdateUI(UIBingoEventCellBundleData.Mode targetMode)
    {
        CurrentCellMode = targetMode;

        for (int i = 0; i < Modes.Length; ++i)
        {
            // Only the root whose index equals the mode is shown and given the number.
            if (i == (int)CurrentCellMode)
            {
                Modes[i].Root.SetActive(true);
                Modes[i].Label.text = Value.ToString();
            }
            else
            {
                Modes[i].Root.SetActive(false);
            }
        }

        if (targetMode == UIBingoEventCellBundleData.Mode.PICK)
        {
            // In PICK the outline pulses between alpha 0 and 1, each half lasting the fade
            // interval, until replaced.
            var pingPongTw = TweenAlpha.Begin(OutLineEffect.gameObject, mActionParameter.FADEINOUT_INTERVAL_DURATION, 1f);
            pingPongTw.style = UITweener.Style.PingPong;
            pingPongTw.from = 0f;
        }
        else
        {
            // A zero-length tween to 0 ends any running pulse.
            var pingPongTw = TweenAlpha.Begin(OutLineEffect.gameObject, 0f, 0f);
            pingPongTw.style = UITweener.Style.Once;
        }
    }

	private void OnPickNumberPressed(GameObject go, bool state)
	{
	    if (CurrentCellMode != UIBingoEventCellBundleData.Mode.PICK)
	    {
	        return;
	    }

	    if (state)
	    {
	        // Lifts the pick sprite 10 depth levels above its start while held.
	        PickSpriteWidget.depth = mPickSpriteDepth + 10;
	    }
	    else
	    {
	        PickSpriteWidget.depth = mPickSpriteDepth;
	    }
	}

	private void OnClickPickNumber(GameObject go)
    {
        if (CurrentCellMode != UIBingoEventCellBundleData.Mode.PICK)
        {
            return;
        }

	    // Asks the server to use a pick ticket on this cell's number.
	    var packet = new CGUseBingoPickTicketReqPacket();
        packet.EventId = Player.Instance.BingoEventId;
        packet.Value = Value;

        GGameServer.Instance.Send(packet);
    }

    /// <summary>
    /// True while the cell is not yet marked, i.e. in NORMAL or PICK.
    /// </summary>
    public bool IsFirstAquiredCell()
    {
        if (CurrentCellMode == UIBingoEventCellBundleData.Mode.NORMAL ||
            CurrentCellMode == UIBingoEventCellBundleData.Mode.PICK)
        {
            return true;
        }

        return false;
    }

    public void ShuffleAction()
    {
        NoticeEffect.transform.localScale = Vector3.one;

        var tw = TweenAlpha.Begin(NoticeEffect.gameObject, mActionParameter.SHUFFLE_CELL_ACTION_DURATION, 0);
        tw.from = 1;
    }

    public IEnumerator Co_PickWaitAction()
    {
        NoticeEffect.transform.localScale = Vector3.one;
        // Zero duration shows the notice at full alpha at once.
        TweenAlpha.Begin(NoticeEffect.gameObject, 0, 1f);

        yield return new WaitForSeconds(mActionParameter.MARK_BINGO_PICK_WAIT_DURATION);
    }

    public IEnumerator Co_MarkAction(bool isFirstAquired)
    {
        ScaleAction();

        // Only cells not already marked switch to GET; the burst plays either way.
        if (isFirstAquired)
        {
            UpdateUI(UIBingoEventCellBundleData.Mode.GET);
        }

        yield return new WaitForSeconds(mActionParameter.SCALE_ACTION_DURATION);
    }

    public void ScaleAction()
    {
        NoticeEffect.transform.localScale = Vector3.one;

        // The notice fades from 1 to 0 while growing from 1x to SCALE_ACTION_SCALE over the same
        // time.
        var tw = TweenAlpha.Begin(NoticeEffect.gameObject, mActionParameter.SCALE_ACTION_DURATION, 0);
        tw.from = 1;

        var tw2 = TweenScale.Begin(NoticeEffect.gameObject, mActionParameter.SCALE_ACTION_DURATION, Vector3.one * mActionParameter.SCALE_ACTION_SCALE);
        tw2.from = Vector3.one;
    }

    public void BlankAction(bool isFirstAquired)
    {
        StartCoroutine(Co_BlankAction(isFirstAquired));
    }

    public IEnumerator Co_BlankAction(bool isFirstAquired)
    {
        yield return new WaitForSeconds(mActionParameter.MARK_ACTION_PRE_WAIT_DURATION);

        // Unmarked cells blink their outline, marked ones the conflict effect.
        UIWidget widget = isFirstAquired ? OutLineEffect : ConflictEffect;
        GameObject go = widget.gameObject;

        // Each round fades in then out and lasts two intervals. With the defaults (count 2,
        // interval 0.45), blinking takes 1.8 s after a 0.1 s wait.
        for (int i = 0; i < (int)mActionParameter.FADEINOUT_COUNT; ++i)
        {
            TweenAlpha comp = TweenAlpha.Begin(go, mActionParameter.FADEINOUT_INTERVAL_DURATION, 1f);
            comp.from = 0f;

            yield return new WaitForSeconds(mActionParameter.FADEINOUT_INTERVAL_DURATION);

            comp = TweenAlpha.Begin(go, mActionParameter.FADEINOUT_INTERVAL_DURATION, 0f);
            comp.from = 1f;

            yield return new WaitForSeconds(mActionParameter.FADEINOUT_INTERVAL_DURATION);
        }
    }

    public void StopBlankAction()
    {
        StopAllCoroutines();

        // Includes inactive children, so the PICK pulse is halted as well.
        UITweener[] tweens = GetComponentsInChildren<UITweener>(true);
        {
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].enabled = false;
            }
        }

        NoticeEffect.alpha = 0;
        OutLineEffect.alpha = 0;
        ConflictEffect.alpha = 0;
    }
}
