/*
 * Shows one world-boss result NPC in a pooled 100x100 slot, dimmed and marked with a dead icon
 * when it fell. The Slot property takes the slot from the pool on first use, and the slot is
 * returned whenever the bundle is disabled.
 */
using UnityEngine;

public class UIBattleZoneWorldBossResultNpcBundle : UseUIPool
{
    private UISlot mSlot;
    public Transform SlotPos;
    public GameObject DeadIcon;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }

            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIBattleZoneWorldBossResultNpcBundle>(ref mSlot, this, SlotPos, null);
        Slot.SetSize(100, 100);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    protected override void OnDisable()
    {
        FreePool();
    }

    public void SetData(long npcDbid, bool dead)
    {
        M2Client.NpcClassData npcClassData = Player.Instance.GetNpcClassData(npcDbid);
        Slot.SetClassByClassData(npcClassData);
        Slot.SetDimmed(dead);
        DeadIcon.SafeSetActive(dead);
    }
}
