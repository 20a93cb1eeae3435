/*
 * Restricts guild shared NPC selection for dispatch. Initialization opens five slots and uses
 * guild share NPC picks. An id is accepted only if it is not already chosen in this slot, passes
 * the break group check, and the player reports that guild shared NPC as available for dispatch.
 */
using UnityEngine;
using M2;
using SytaVia;
using M2Client;

public class UIPartySettingGuildDispatchInfoSlot : UIPartySettingGuildNpcInfoSlot
{
    public override void Initalize(int stageId, StageType stageType, System.Action<UIPartySettingCharListSlot> selectSlotAction, System.Action<long, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
    {
        SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);

        OpenSlotCount = 5;
        mPickType = GClassHelper.NPC_PICK_TYPE.GUILD_SHARE_NPC;
        SetSlotEnable();
        SetPushEnableData();

        RefreshCharListSlot();
    }

    public override bool IsSettingEnableId(long Id)
    {
        if (InfoSelectList.Contains(Id)) // 이미 선택 된 캐릭
        {
            return false;
        }

        if (!IsSettingEnableIdByBreakGroup(Id))
        {
            return false;
        }

        if (!Player.Instance.IsAvailableGuildShareNpc(Id, GuildNpcContentsType.DISPATCH))
        {
            return false;
        }

        return true;
    }
}
