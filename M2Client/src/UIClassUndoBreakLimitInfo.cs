/*
 * Shows the result preview for undoing an NPC's break limit: the NPC class slot, how many of that
 * NPC are returned, and a matching description. SetUndoBreakLimit fills all three from one
 * NpcClassData, and the slot is created from the pool on first use.
 */
using UnityEngine;

using M2Client;
public class UIClassUndoBreakLimitInfo : UseUIPool
{
    UISlot mRandomSlot;
    public GameObject SlotPos;
    public UILabel UndoBreakLimitCount;
    public UILabel UndoBreakLimitDesc;
    
    public UISlot RandomSlot
    {
        get
        {
            // Lazily fills mRandomSlot through SetPool when it is still null.
            if (mRandomSlot == null)
                SetPool();
            return mRandomSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIClassUndoBreakLimitInfo>(ref mRandomSlot, this, SlotPos, SetFeedSlotPostProcess);
    }

    private void SetFeedSlotPostProcess(UISlot slot)
    {

    }
    private void SetTargetSlotPostProcess(UISlot slot, int num)
    {

    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mRandomSlot);
    }

    /// <summary>
    /// The returned count comes from GClassHelper. A non-zero count names the NPC class in the
    /// description, while 0 shows the "none returned" text. The slot shows the NPC's class either
    /// way, with the count beside it.
    /// </summary>
    public void SetUndoBreakLimit(NpcClassData npcData)
    {
        int resultCount = GClassHelper.GetNpcUndoBreakLimitAcquireNpcNum(npcData);

        //결과 NPC 수령
        if (resultCount != 0)
        {
            UndoBreakLimitDesc.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_RESULT_DESC, GClassHelper.GetNpcClassName(npcData));
        }
        //결과 NPC 미수령
        else
        {
            UndoBreakLimitDesc.text = M2Util.OutputStringFormat(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_RESULT_ZERO);
        }
        
        //결과 NPC
        NpcStorageData resultData = new NpcStorageData(npcData.ClassId);
        RandomSlot.SetClassByClassData(resultData);
        UndoBreakLimitCount.text = resultCount.ToString();
    }
}
