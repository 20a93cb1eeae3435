/*
 * Shows the local player's profile image on a UI object. It loads the texture on enable, clears it
 * on disable, and reloads it when a VIP profile update answer arrives with error code 0.
 */
using SytaVia;
using UnityEngine;

public class UIPlayerIcon : UIObject {
    public UITexture PlayerIcon;

    public override UI3DObjectType Type {
        get { return UI3DObjectType.PlayerIcon; }
    }

    protected override void OnEnable() {        
        base.OnEnable();

        PlayerIcon.mainTexture = UIProfile.GetProfileImageTexture(Player.Instance.ProfileImageTableId);
    }

    protected override void Awake() {
        base.Awake();

        // Registered once in Awake, so later update answers refresh the icon after the load done
        // on enable.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateVIPProfileAnsPacketId, this.UpdateVIPProfileAnsPacketHandler);
    }

    void OnDisable() {
        PlayerIcon.mainTexture = null;
    }

    private void UpdateVIPProfileAnsPacketHandler(PacketBase recvedPacket) {
        var resultCodePacket = recvedPacket as M2Share.Packet.CGPacket.GCUpdateVIPProfileAnsPacket;

        if(0 == resultCodePacket.ErrorCode) {
            PlayerIcon.mainTexture = UIProfile.GetProfileImageTexture(Player.Instance.ProfileImageTableId);
        }

        return;
    }

    /// <summary>
    /// True only when the current page is the town map and it is in building-select mode; any other
    /// page gives false.
    /// </summary>
    public override bool CheckVisible() {
        bool result = false;

        PageTownMap townPage = M2.UI.GetCurrentPage<PageTownMap>();
        if (townPage == null) {
            //타운 게이트 페이지에선 나갈수 있어야하기 때문에.. 타운에만 한정으로 메시지를 띄우도록.
            result = false;
        }
        else if (townPage.IsBuildingSelectMode()) {
            //타운 맵에서 건물 선택 모드는 예외적으로 나갈 수 있음
            result = true;
        }
        else {
            result = false;
        }

        return result;
    }
}
