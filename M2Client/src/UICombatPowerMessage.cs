/*
 * Pops up a message when a character's combat power changes: a class name line, the new power
 * counting up from the previous value, and an up or down change line. UpdateCombatPowerMessage
 * resets the panel to hidden, stores the message, fills the labels and starts the sequence. The
 * panel fades in over 0.2 s, the change line fades in over 0.8 s while the stay wait runs, then
 * the panel fades out over 0.2 s and the object is deactivated. All waits use unscaled time, so
 * Time.timeScale does not stretch them. mCurrentCombatData and combatPowerformat are shared
 * between the setup and the coroutines.
 */
using UnityEngine;
using System.Collections;
using SytaVia;
using M2Client;

public class UICombatPowerMessage : MonoBehaviour
{
    public UIPanel PanelRoot;

    public UIWidget WidgetRoot;
    public UILabel ClassNameInfo;
    public UILabel CombatPowerInfo;

    public UIWidget CombatPowerChangeRoot;
    public UILabel CombatPowerChangeInfo;
    
    /// <summary>
    /// Message now on screen; it must be set before SetCombatPowerData and the count-up effect read
    /// it.
    /// </summary>
    private CombatSystemMessageData mCurrentCombatData;
	 
	/// <summary>
	/// Localized format for the power line, kept so the count-up effect formats its in-between
	/// numbers the same way as the final value.
	/// </summary>
	private string combatPowerformat;
	
	void OnDisable()
	{
	}
	
	/// <summary>
	/// Stops any running sequence so a new message restarts its fades from a hidden panel with the
	/// change line off, and queues a character indicator update.
	/// </summary>
	public void InitCombatPowerUI()
	{
		StopAllCoroutines();
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);

        PanelRoot.finalAlpha = 0; 
        this.gameObject.SetActive(true);
        CombatPowerChangeRoot.SafeSetActive(false);
    }
	
	/// <summary>
	/// PC messages use the PC info text with the class name from the table; NPC messages switch to
	/// the NPC info text. Any other class type keeps the PC text with an empty name.
	/// </summary>
	public void SetCombatPowerData()
	{
        M2StrID classNameInfoID = M2StrID.UICOMBATPOWER_PC_INFO;
        string useClassString = string.Empty;

        if (mCurrentCombatData.BaseClassType == BaseClassEnum.PCCLASS)
        {
            //클래스 이름을 구한다.
            PC_Class_Data data = M2TableDB.PC_Class.GetDataByID((int)mCurrentCombatData.Id);
            M2Client.PcClassData classData = Player.Instance.GetPcClassDataByClassId((int)mCurrentCombatData.Id);
            useClassString = M2Util.OutputString(data.STRING, StringType.NORMAL);
        }
        else if (mCurrentCombatData.BaseClassType == BaseClassEnum.NPC)
        {
            M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(mCurrentCombatData.Id);
            useClassString = GClassHelper.GetNpcClassName(npcData);
            classNameInfoID = M2StrID.UICOMBATPOWER_NPC_INFO;
        }

        // The up or down text follows the message type, and the number is shown as a magnitude
        // through Mathf.Abs, so a change of -120 shows 120 with the down text.
        M2StrID changeValue = M2StrID.UICOMBATPOWER_INFO_UP;
        if (mCurrentCombatData.SysMsgType == SystemMessageType.COMBAT_POWER_DOWN)
            changeValue = M2StrID.UICOMBATPOWER_INFO_DOWN;

    	combatPowerformat = M2Util.OutputString(M2StrID.UICOMBATPOWER_INFO, StringType.UI);
        ClassNameInfo.text = M2Util.OutputStringFormat(classNameInfoID, useClassString);
        CombatPowerInfo.text = string.Format(combatPowerformat, mCurrentCombatData.CombatPower);
        CombatPowerChangeInfo.text = M2Util.OutputStringFormat(changeValue, Mathf.Abs(mCurrentCombatData.ChangeCombatPower));
        CombatPowerChangeInfo.color = mCurrentCombatData.MsgColor;
    }

    public void UpdateCombatPowerMessage(CombatSystemMessageData data)
    {
        InitCombatPowerUI();

        mCurrentCombatData = data;
        SetCombatPowerData();

        StartCoroutine(Co_UpdateCombatPowerMessageEffect(data.StayDuration));
    }

    IEnumerator Co_UpdateCombatPowerMessageEffect(float duration)
    {
        // The count-up runs as its own coroutine beside the fades and is not awaited.
        StartCoroutine(GUIHelper.Co_UpdateValueByEffect(CombatPowerInfo, mCurrentCombatData.preCombatPower, mCurrentCombatData.CombatPower, true, 1f, 0f, combatPowerformat));

        yield return StartCoroutine(Co_CombatPowerMessageAlpha(PanelRoot, true, 0.2f));
        // Not awaited, so the change line fades in during the stay wait.
        StartCoroutine(Co_CombatPowerChangeMessageAlpha(CombatPowerChangeRoot, 0.8f));
        yield return new WaitForSecondsRealtime(duration);

        yield return StartCoroutine(Co_CombatPowerMessageAlpha(PanelRoot, false, 0.2f));

        EndCombatPowerMessage();
    }

    /// <summary>
    /// Fades a widget from 0 to 1 over duration. Alpha is zeroed before the widget is activated, so
    /// it first appears transparent.
    /// </summary>
    IEnumerator Co_CombatPowerChangeMessageAlpha(UIWidget widgetRoot,float duration)
    {
        widgetRoot.alpha = 0;
        widgetRoot.SafeSetActive(true);
        
        float time = 0f;
        float multiplier = 1f / duration;

        float alpha = 0f;
        
        float startValue = 0f; 
        float endValue = 1f;

        // With duration 0.8 the multiplier is 1.25, so at 0.4 s alpha is 0.5. Lerp clamps its
        // factor, and the assignment after the loop sets the exact end value.
        while(time < duration)
        {
            time += Time.unscaledDeltaTime;
            alpha = Mathf.Lerp(startValue,endValue, time * multiplier);

            widgetRoot.alpha = alpha;
            yield return null;
        }

        widgetRoot.alpha = endValue;

        yield return null;
    }

    /// <summary>
    /// Fades a panel in (0 to 1) or out (1 to 0) over duration in unscaled time; the caller waits
    /// on it to order the show, stay and hide steps.
    /// </summary>
    IEnumerator Co_CombatPowerMessageAlpha(UIPanel panel, bool show, float duration)
    {
        float time = 0f;
        float multiplier = 1f / duration;

        float alpha = 0f;

        float startValue = show ? 0 : 1;
        float endValue = show ? 1 : 0;

        while (time < duration)
        {
            time += Time.unscaledDeltaTime;
            alpha = Mathf.Lerp(startValue, endValue, time * multiplier);

            panel.alpha = alpha;
            yield return null;
        }

        panel.alpha = endValue;

        yield return null;
    }

    public void EndCombatPowerMessage()
    {
        this.gameObject.SetActive(false);
    }
}
