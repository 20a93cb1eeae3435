/*
 * Fills the profile block of the top bar, showing the class icon, experience bar and percentage,
 * level, name, and profile image and frame. UITopBar calls UpdateUserInfoUI with either the local
 * player or the visited host. A VIP profile answer redraws the image from Player.Instance on
 * success. Tapping the image opens the profile page only when the user is not visiting.
 */
using System;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;


public class UITopUserInfo : MonoBehaviour {
    public UIProfile Profile;
    public UIIndicator Indicator;
    public UITexture ClassIcon;
    public UISlider ExpSlider;
    public UILabel ExpLabel;
    public UILabel UserLevel;
    public UILabel UserName;
    public UIEventListener ProfileImageListener;

    private void Awake() {
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_UpdateVIPProfileAnsPacketId, UpdateVIPProfileAnsPacketHandler);
        ProfileImageListener.onClick = OnClickProfileImage;
        Indicator.UpdateIndicatorPos(Profile.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    private void UpdateVIPProfileAnsPacketHandler(PacketBase recvedPacket) {
        var packet = recvedPacket as GCUpdateVIPProfileAnsPacket;
        if(packet.ErrorCode == ContentsErrorCode.SUCCESS) {
            Profile.SetProfile(Player.Instance.ProfileImageTableId, Player.Instance.ProfileFrameTableId, Player.Instance.VipLevel);
        }
    }

    public void UpdateUserInfoUI(BasePlayer player) {
        // Registers this block's indicator with the manager each time the block is redrawn.
        IndicatorMgr.Instance.TopUserInfoProfileIndicator = Indicator;

        int classId = player.GetDeckMainPcClassId();
        var classTableData = M2TableDB.PC_Class.GetDataByID(classId);
        ClassIcon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(classTableData.ICON);

        var classData = player.GetPcClassDataByClassId(classId);
        // With no class data, the method stops after the icon; experience, level, name and profile
        // keep their earlier values.
        if(classData == null) {
            Debug.LogErrorFormat("ClassData가 없습니다. ClassID : {0}", classId);
            return;
        }

        var classLevelUpTableData = M2TableDB.PC_Class_Level_Up.GetDataByLEVEL((Int16)classData.Level);

        int maxExp = classLevelUpTableData.REQUIRE_EXP;
        int currentExp = (int)classData.Exp;
        // Integer percentage. For example, 450 of 1000 gives 45000 / 1000 = 45, so the label reads
        // "45 %" and the slider reads 0.45. With 5 of 1000 the percent is 0, and the slider is
        // forced to 0 so the bar matches the label.
        int progressValue = (currentExp * 100) / maxExp;
        ExpLabel.text = string.Format("[b]{0} %[/b]", progressValue);
        if(progressValue > 0) {
            ExpSlider.value = (float)currentExp / maxExp;
        } else {
            ExpSlider.value = 0;
        }

        // The level comes from GetDeckMainPcClassData rather than from classData above.
        UserLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, player.GetDeckMainPcClassData().Level);

        UserName.text = player.Name;

        Profile.SetProfile(player.ProfileImageTableId, player.ProfileFrameTableId, player.VipLevel);
    }

    private void OnClickProfileImage(GameObject obj) {
        if(!User.Instance.IsVisit) {
            //프로필 이미지 선택 팝업 창으로 이동
            M2.UI.PushAdditivePage(UIPageKind.Page_Vip_Profile, null);
        }
    }

    private void OnClickBuyAp(GameObject obj) {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
        PageCashShop.PageData pageData = new PageCashShop.PageData(ShopCategoryType.COIN);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
    }
}
