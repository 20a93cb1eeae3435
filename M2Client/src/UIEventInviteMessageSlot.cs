/*
 * Shows a timed invite popup driven by one EventInviteData. ShowEventInviteMessage activates the
 * object, stores the data and calls Initialze. Initialze clears the labels and pooled slots, reads
 * the wait time, lets the data fill the view through OnInit and starts a countdown. The countdown
 * reports the remaining seconds to the data each frame and, at zero, refuses and hides. Confirm
 * leaves hiding to the data through a callback, cancel refuses then hides, and an answer packet
 * hides the popup on a failed party-room accept for some invite types.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;

public class UIEventInviteMessageSlot : UseUIPool
{
    private UISlot[] mSlots;

    public UILabel EventInviteUserName;
    public UILabel EventInviteDesc;
    public GameObject[] SlotRoot;
    public UILabel EventInviteCancelLabel;
    public UILabel EventInviteConfirmLabel;
    public UIEventListener CancelListener;
    public UIEventListener ConfirmListener;

    private EventInviteData mEventInviteData;
    private float mWaitSec;

    /// <summary>
    /// Builds the pool on first access, so ResetUI can loop over the slots without an explicit
    /// SetPool call.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots == null)
            {
                SetPool();
            }
            return mSlots;
        }
    }

    public override void SetPool()
    {
        // postProcess is passed in as the callback for each pooled slot.
        UIMgr.Instance.SetPools<UISlot, UIEventInviteMessageSlot>(ref mSlots, this, SlotRoot, postProcess);
    }

    public void postProcess(UISlot slot, int index)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        UIMgr.FreePools(ref mSlots, null);
    }

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchAcceptPartyRoomAnsPacketId, RealtimeMatchAcceptPartyRoomAnsPacketHandler);

        CancelListener.onClick = OnClickCancel;
        ConfirmListener.onClick = OnClickConfirm;
    }
 
    public bool IsShowEventInviteSlot()
    {
        return gameObject.activeSelf;
    }

    public void ShowEventInviteMessage(EventInviteData data)
    {
        // Activation must come first: Initialze only starts the countdown when the object is
        // active, and Unity cannot start a coroutine on an inactive object.
        gameObject.SafeSetActive(true);

        mEventInviteData = data;
        Initialze();
    }

    public void HideEventInviteMessage()
    {        
        // Clearing the data turns later OnWait, refuse and confirm calls into no-ops, and
        // deactivating the object also stops the running countdown.
        mEventInviteData = null;

        gameObject.SafeSetActive(false);
    }

    public void ResetUI()
    {
        EventInviteUserName.text = string.Empty;
        EventInviteDesc.text = string.Empty;

        EventInviteConfirmLabel.text = M2Util.OutputString(M2StrID.EVENTINVITE_CONFIRM_ENTER, StringType.UI, true);
        EventInviteCancelLabel.text = M2Util.OutputString(M2StrID.DIALOG_BUTTON_CANCEL_STRING, StringType.UI, true);

        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i].SafeSetActive(false);
        }

        UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.NONE);
    }

    public void Initialze()
    {
        ResetUI();

        if (mEventInviteData == null)
        {
            HideEventInviteMessage();
            return;
        }

        // Seeds the countdown. A value of zero or less ends it at the first check, which refuses
        // and hides at once.
        mWaitSec = mEventInviteData.GetWaitSeconds();

        mEventInviteData.OnInit(this);

        if(gameObject.activeSelf)
            StartCoroutine(Co_WaitEventInviteMessage());
    }

    /// <summary>
    /// Uses unscaled time, so a changed time scale does not slow the countdown. For example, 3
    /// seconds at 0.5 s per frame reports 2.5, 2.0 … 0.0 and then refuses. The last reported value
    /// can be slightly negative.
    /// </summary>
    IEnumerator Co_WaitEventInviteMessage()
    {
        while(mWaitSec > 0.0f)
        {
            yield return null;
            mWaitSec -= Time.unscaledDeltaTime;

            if(mEventInviteData != null)
                mEventInviteData.OnWait(this, mWaitSec);
        }

        // Refuse must run before hiding, because hiding clears the data that InviteRefuse needs.
        InviteRefuse();
        HideEventInviteMessage();
    }

    public void OnClickConfirm(GameObject obj)
    {
        if (mEventInviteData == null)
            return;

        // Closes the party setting page before the data handles the confirm.
        M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);

        // The popup stays up until the data invokes the hide callback.
        mEventInviteData.OnClickConfirm(HideEventInviteMessage);

    }

    public void OnClickCancel(GameObject obj)
    {
        InviteRefuse();
        HideEventInviteMessage();
    }

    public void InviteRefuse()
    {
        if (mEventInviteData == null)
            return;

        mEventInviteData.OnClickCancel();
    }

    public EVENT_INVITE_TYPE GetEventInviteType()
    {
        if (mEventInviteData == null)
            return EVENT_INVITE_TYPE.None;

        return mEventInviteData.EventInviteType;
    }

    private void RealtimeMatchAcceptPartyRoomAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCRealtimeMatchAcceptPartyRoomAnsPacket;

        // TIMEOUT and NONE are not treated as failures; any other error code counts as one.
        if (!(packet.ErrorCode == ContentsErrorCode.USER_REALTIMEMATCH_ACCEPTPARTYROOM_TIMEOUT ||
            packet.ErrorCode == ContentsErrorCode.NONE)) // 실패일시에는 슬롯을 삭제
        {
            // Only Pve, Pvp3VS3 and BattleField invites are hidden on failure; other types stay
            // visible.
            if (mEventInviteData != null && 
                (mEventInviteData.EventInviteType == EVENT_INVITE_TYPE.Pve ||
                mEventInviteData.EventInviteType == EVENT_INVITE_TYPE.Pvp3VS3 || 
                mEventInviteData.EventInviteType == EVENT_INVITE_TYPE.BattleField))
            {
                HideEventInviteMessage();
            }
        }
    }
}
