/*
 * Lets the player pick a profile image and frame and apply them on the server. Awake splits the
 * profile table into image rows and frame rows by TYPE. Each showing starts from the player's
 * current ids, and clicks on list items change the two selected ids and redraw the preview, the
 * lists and the apply button through UpdateProfileUI. Apply sends the pair and closes the page on
 * success, or closes it at once when nothing has changed.
 */
using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class PageVipProfile : PageViewWithPageWindow
{
    public UIProfile CurrentProfile;

    public UIEventListener ProfileApplyListener;

    public UIRecyclingContent ProfileImageContent;
    public UIRecyclingContent ProfileFrameContent;

    /// <summary>
    /// Selected ids, not yet applied. OnClickProfileApply compares them with the player's stored
    /// ids.
    /// </summary>
    public M2Int CurrentProfileImageTableId;
    public M2Int CurrentProfileFrameTableId;

    /// <summary>
    /// Filled once in Awake. Rows of any TYPE other than PROFILE or FRAME go in neither list.
    /// </summary>
    public List<VIP_Profile_Data> ProfileImageList = new List<VIP_Profile_Data>();
    public List<VIP_Profile_Data> ProfileFrameList = new List<VIP_Profile_Data>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Vip_Profile;
    }

    public override void OnPostEnable()
    {
        CurrentProfileImageTableId = (M2Int)Player.Instance.ProfileImageTableId;
        CurrentProfileFrameTableId = (M2Int)Player.Instance.ProfileFrameTableId;

        UpdateProfileUI(true);
    }

    /// <summary>
    /// Leaving the page queues a clear of the PROFILE new-data indicators.
    /// </summary>
    public override void OnPostDisable()
    {
        IndicatorMgr.Instance.AddUpdateNewDataClearType(NEW_DATA_CLEAR_UPDATE_TYPE.PROFILE);
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return this.OnClickClose;
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.VIP_PROFILE_TITLE, StringType.UI);
        }
    }

    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);

        ProfileApplyListener.onClick = OnClickProfileApply;

        ProfileImageList.Clear();
        ProfileFrameList.Clear();

        // 프로필 리스트 초기화
        var enumerator = M2TableDB.VIP_Profile.rowsByID.GetEnumerator();
        while(enumerator.MoveNext())
        {
            VIP_Profile_Data tTableRow = enumerator.Current.Value;

            if (tTableRow.TYPE == "PROFILE")
                ProfileImageList.Add(tTableRow);
            else if (tTableRow.TYPE == "FRAME")
                ProfileFrameList.Add(tTableRow);
        }
    }
    
    /// <summary>
    /// With resetPosition true (on enable), both lists are sorted again. With false (after a click
    /// or a server reply), their children are reset instead.
    /// </summary>
    private void UpdateProfileUI(bool resetPosition)
    {
        UpdateCurrentProfile();
        UpdateProfileList(resetPosition);
        UpdateProfileButton();
    }

    // 현재 프로필 UI 업데이트
    private void UpdateCurrentProfile()
    {
        CurrentProfile.SetProfile(CurrentProfileImageTableId, CurrentProfileFrameTableId, 0);
    }

    // 프로필 리스트 UI 업데이트
    private void UpdateProfileList(bool resetPosition)
    {
        if(resetPosition)
        {
            ProfileImageContent.SortAlphabetically();
            ProfileFrameContent.SortAlphabetically();
        }
        else
        {
            ProfileImageContent.ResetChild();
            ProfileFrameContent.ResetChild();
        }
    }

    // 프로필 버튼 UI 업데이트
    private void UpdateProfileButton()
    {
        // Apply is enabled only when both ids are positive and the player can use both. For
        // example, an id of 0 disables it.
        bool profileApplyButtonEnable = false;

        if(CurrentProfileImageTableId > 0 && CurrentProfileFrameTableId > 0 &&
            Player.Instance.IsUseableProfile(CurrentProfileImageTableId) && Player.Instance.IsUseableProfile(CurrentProfileFrameTableId))
            profileApplyButtonEnable = true;

        GUIHelper.UpdateButtonEnable(ProfileApplyListener, profileApplyButtonEnable);
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Vip_Profile);
    }

    // 프로필이미지 인덱스 값을 가져온다
    public void OnClickProfileImage(int imageTableId)
    {
        CurrentProfileImageTableId = imageTableId;

        // 해당 프로필 아이템의 true( new! ) false 처리
        IndicatorMgr.Instance.RemoveNewProfileByProfileTableId(imageTableId);

        UpdateProfileUI(false);
    }

    // 프로필 테두리(프레임) 인덱스 값을 가져온다
    public void OnClickProfileFrame(int frameTableId)
    {
        CurrentProfileFrameTableId = frameTableId;

        // 해당 프로필 아이템의 true( new! ) false 처리
        IndicatorMgr.Instance.RemoveNewProfileByProfileTableId(frameTableId);

        UpdateProfileUI(false);
    }

    // 프로필꾸미기 저장
    private void OnClickProfileApply(GameObject obj)
    {
        // 선택된 프로필과 현재 적용된 프로필이 같으면 팝업 닫고 return
        if ((int)CurrentProfileImageTableId == Player.Instance.ProfileImageTableId &&
            (int)CurrentProfileFrameTableId == Player.Instance.ProfileFrameTableId)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Vip_Profile);
            return;
        }

        // Both ids are sent, even when only one of them differs from the stored profile.
        CGUpdateVIPProfileReqPacket packet = new CGUpdateVIPProfileReqPacket();
        packet.VIPProfileId = CurrentProfileImageTableId;
        packet.VIPFrameId = CurrentProfileFrameTableId;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            PacketBase packetBase = ansPacket.ResultList[i];

            switch (packetBase.PacketId)
            {
                case (int)CGPacketId.GC_UpdateVIPProfileAnsPacketId: this.UpdateVIPProfileAnsPacketHandler(packetBase); break;
            }
        }
    }

    /// <summary>
    /// If the answer is not SUCCESS, the page stays open with the selection unchanged.
    /// </summary>
    private void UpdateVIPProfileAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPProfileAnsPacket packet = recvedPacket as GCUpdateVIPProfileAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateProfileUI(false);
            M2.UI.PopAdditivePage(UIPageKind.Page_Vip_Profile);
        }
    }

    // VIP 레벨 업각 되면, UI 업데이트.
    private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        if (false == packet.IsLevelup)
        {
            return;
        }

        // Redraws the preview, the lists and the button without sorting the lists again.
        UpdateProfileUI(false);
    }
}
