/*
 * Shows a phone-number event page and sends the entered number to the server for the event reward.
 * On enable, InitUI blanks the page and CheckSequence reloads the event table if it is out of date
 * before UpdateUI fills the title, text, reward bundles and send-button state. The region list
 * opens from SelectButton and closes on a region pick or a tap on the collider. Sending strips the
 * input to digits, reads the country code from the selected region label and sends one request.
 * The answer and refresh-notify handlers either redraw the page, re-run CheckSequence or close the
 * page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using System.Text;
using System.Text.RegularExpressions;
using M2Network;

/// <summary>
/// Collects a phone number with a region code and asks the server for the event reward.
/// </summary>
public class PagePhoneNumberEvent : PageViewWithPageWindow
{
    public enum RegionType
    {
        TW,
        HK,
        MO
    }

    public UILabel DescLabel;
    public PhoneNumberRegionButton SelectButton;
    public UIEventListener ColliderListener;
    public GameObject RegionButtonsRoot;
    /// <summary>
    /// Clicking one of these copies its label text into SelectButton's label, which
    /// OnClickSendPhoneNumber later splits on ':'.
    /// </summary>
    public PhoneNumberRegionButton[] RegionButtons;

    public UIInput InputLabel;

    public UIGrid RewardGrid;
    public UIPhoneNumberEventRewardBundleData[] RewardBundles;

    public UIEventListener SendListener;

    /// <summary>
    /// Each get builds a new delegate that pops this additive page by its kind; UpdateUI and the
    /// answer handler call it directly to close the page.
    /// </summary>
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PhoneNumberEvent;
    }

    private void Awake()
    {
        // Both handlers are registered once per page object, in Awake, not on every enable.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PhoneNumberRewardAnsPacketId, PhoneNumberRewardAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreshPhoneNumberEventNotifyPacketId, RefreshPhoneNumberEventNotifyPacketHandler);
        
        SendListener.onClick = OnClickSendPhoneNumber;
        SelectButton.Button.onClick = (GameObject obj) => { OnClickSelectButton(); };
        ColliderListener.onClick = (GameObject obj) => { RegionButtonsRoot.SafeSetActive(false); };

        // idx copies i so each button's handler keeps its own index and not the final loop value.
        for (int i = 0; i < RegionButtons.Length; i++)
        {
            int idx = i;
            RegionButtons[i].Button.onClick = (GameObject obj) => { OnClickRegionButton(idx); };
        }

        M2Util.SetInput(InputLabel, InputType.PHONE_NUMBER_EVENT);
    }
    /// <summary>
    /// InitUI runs before CheckSequence, so the page shows blank fields rather than older data
    /// until UpdateUI fills it, including when the table must first be reloaded.
    /// </summary>
    public override void OnPostEnable()
    {
        InitUI();
        CheckSequence();
    }

    /// <summary>
    /// The reward table is reloaded first if it is not the latest, then the UI is filled.
    /// </summary>
    private void CheckSequence()
    {
        if (TableDataMgr.Instance.IsLatestData(InfoTableType.PHONE_NUMBER_EVENT) == true)
            UpdateUI();
        else
            TableDataMgr.Instance.UpdateInfoTable(InfoTableType.PHONE_NUMBER_EVENT, () => { UpdateUI(); });
    }

    private void InitUI()
    {
        PageWindow.SetTitlaLabelInfo(string.Empty);
        DescLabel.text = string.Empty;

        InputLabel.value = string.Empty;

        for (int i = 0; i < RewardBundles.Length; i++)
        {
            RewardBundles[i].SafeSetActive(false);
        }

        // The region list starts hidden each time the page is enabled; only OnClickSelectButton
        // opens it.
        RegionButtonsRoot.SafeSetActive(false);
    }

    private void UpdateUI()
    {
        ICPhoneNumberEventInfo eventInfo = Player.Instance.PhoneNumberEventInfo;

        // With no active event the page closes itself.
        if (eventInfo == null)
        {
            CloseCallback(gameObject);
            return;
        }

        PageWindow.SetTitlaLabelInfo(eventInfo.Title);
        DescLabel.text = eventInfo.Contents;

        List<SytaVia.RewardItemData> rewardItemDatas = eventInfo.RewardInfoList;

        int i;
        // Bundles beyond the number of rewards are hidden; rewards beyond the number of bundles
        // are not shown.
        for (i = 0; i < RewardBundles.Length; i++)
        {
            if (i < rewardItemDatas.Count)
            {
                RewardBundles[i].SafeSetActive(true);
                RewardBundles[i].SetData(rewardItemDatas[i]);
            }
            else
            {
                RewardBundles[i].SafeSetActive(false);
            }
        }

        // Reposition runs after the active states change, so the grid lays out the new set of
        // bundles.
        RewardGrid.Reposition();

        // The send button is enabled or disabled to match the player's current eligibility, and
        // this is redrawn after every successful reward answer.
        bool canSendReward = Player.Instance.CanReceivePhoneNumberReward();
        GUIHelper.UpdateButtonEnable(SendListener, canSendReward);
    }

    void OnClickSendPhoneNumber(GameObject go)
    {
        // An event id of 0 means no event is active, so the page refreshes instead of sending.
        if (Player.Instance.GetActivePhoneNumberEventId() == 0)
        {
            CheckSequence();
            return;
        }

        // Only digits are kept, so "0912-345 678" becomes "0912345678".
        string phoneNumber = GetNumbersInString(InputLabel.value);

        if (string.IsNullOrEmpty(phoneNumber))
        {
            SystemDialogData dialogData = new SystemDialogData(M2Util.OutputString(M2ErrorStrID.MESSAGE_INVALID_PHONE_NUMBER_VALUE, StringType.ERROR), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
            NotifyMgr.Instance.AddNotifyData(dialogData);
            return;
        }

        // The region label must hold a colon with the code after it; without one, index 1 throws.
        string regionString = SelectButton.Label.text;
        string[] regionSplit = regionString.Split(':');
        PhoneNumberUserData userData = new PhoneNumberUserData
        {
            EventId = Player.Instance.GetActivePhoneNumberEventId(),
            CountryCode = regionSplit[1].ParseInt(),
            PhoneNumber = phoneNumber
        };

        CGPhoneNumberRewardReqPacket packet = new CGPhoneNumberRewardReqPacket
        {
            PhoneNumberUserData = userData
        };

        GGameServer.Instance.Send(packet);
    }

    /// <summary>
    /// In .NET, \d matches any Unicode decimal digit, not only 0 to 9; input with no digits yields
    /// an empty string.
    /// </summary>
    string GetNumbersInString(string input)
    {
        string pattern = @"\d";
        MatchCollection matchResult = Regex.Matches(input, pattern);
        StringBuilder outputBuilder = new StringBuilder();

        for (int i = 0; i < matchResult.Count; i++)
        {
            // Appending a Match adds its matched text, one digit at a time.
            outputBuilder.Append(matchResult[i]);
        }

        return outputBuilder.ToString();
    }

    void OnClickSelectButton()
    {
        RegionButtonsRoot.SafeSetActive(true);
    }

    void OnClickRegionButton(int idx)
    {
        // Only the label text is kept; the region index itself is not stored anywhere.
        SelectButton.Label.text = RegionButtons[idx].Label.text;
        RegionButtonsRoot.SafeSetActive(false);
    }

    public void PhoneNumberRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPhoneNumberRewardAnsPacket packet = recvedPacket as GCPhoneNumberRewardAnsPacket;

        // Error codes not listed here are ignored.
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            // On OK the page is redrawn, so the send button picks up the new eligibility.
            UpdateUI();
        }
        else if (packet.ErrorCode == ContentsErrorCode.REQUEST_EVENT_ID_NOT_FOUND)
        {
            // An unknown event id sends the page back through the table check before it is
            // redrawn.
            CheckSequence();
        }
        else if (packet.ErrorCode == ContentsErrorCode.PHONE_NUMBER_EVENT_NOT_IN_PROGRESS)
        {
            CloseCallback(gameObject);
        }
    }

    public void RefreshPhoneNumberEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        // A server refresh notice runs the same table check and redraw as opening the page.
        CheckSequence();
    }
}

/// <summary>
/// Serializable lets Unity store and assign this plain class's two fields inside the page's fields
/// and array.
/// </summary>
[Serializable]
public class PhoneNumberRegionButton
{
    public UIEventListener Button;
    public UILabel Label;
}
