/*
 * Shows one character's class icon, level, VIP level, guild and name. It keeps the shown
 * UserRoleListInfo in CharacterInfo so the start button can log in with it.
 */
using UnityEngine;
using SytaVia;

public class UIServerCharacterBundleData : MonoBehaviour {
    public UITexture ClassIcon;
    public UILabel PcLevel;
    public UILabel VipLevel;
    public UILabel GuildName;
    public UILabel CharacterName;

    public UIEventListener StartListener;

    public UserRoleListInfo CharacterInfo
    {
        get;
        private set;
    }

    public void Refresh(UserRoleListInfo info)
    {
        CharacterInfo = info;

        PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(info.PcClassId);
        ClassIcon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(classData.ICON);

        // The VIP text is blank while the PC_VIP content is in the LOCK state.
        if (GContentLockHelper.GetContentsLockType(ContentsLock.PC_VIP) == GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
        {
            VipLevel.text = string.Empty;
        }
        else
        {
            // For example, VipLevel 3 gives "VIP3", and PcLevel 45 below gives "Lv.45".
            VipLevel.text = string.Format("VIP{0}", info.VipLevel.ToString());
        }
        PcLevel.text = string.Format("Lv.{0}", info.PcLevel.ToString());
        GuildName.text = info.GuildName;
        CharacterName.text = info.Name;
    }
}
