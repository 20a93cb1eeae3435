/*
 * Fills the before/after panel for a class state-up with the class slot, name, level against its
 * grade cap, role and develop stats. SetDataByPc and SetDataByNpc are the two entry points: each
 * re-fetches the player's current class data for the slot, cap and role, but passes the given data
 * and level on to the stat panel. The slot is created lazily from the pool.
 */
using UnityEngine;
using M2Client;

public class UIClassStateUpBundleData : UseUIPool
{
    UISlot mSlot;
    public GameObject SlotRoot;
    public UILabel Name;
    public UINpcRank NpcRank;
    public UILabel ClassRole;
    public UILabel ClassLevel;
    public UIClassDevelopStat classDevelopStat;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();
            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIClassStateUpBundleData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    /// <summary>
    /// The slot, grade cap and role come from the player's stored PcClassData for this class id,
    /// while classDevelopStat gets the passed classData. The name shown is the player's name.
    /// </summary>
    public void SetDataByPc(PcClassData classData, int level, int afterRebirth)
    {
        int classId = classData.ClassId;

        PcClassData pc = Player.Instance.GetPcClassDataByClassId(classId);
        PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(classId);

        Slot.SetClassByClassData(pc);
        
        Name.text = Player.Instance.Name;

        int maxLevel = GM2DefineValue.GetMaxClassLevel((int)pc.Grade);
        ClassLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, level, maxLevel);

        // PCs have no NPC rank, so the rank is hidden and the role label widened to 320 to use the
        // space.
        NpcRank.gameObject.SetActive(false);
        ClassRole.width = 320;
        GClassHelper.UpdateRole(ClassRole, pc.Role);

        classDevelopStat.SetPcDevelopStat(classData, level, afterRebirth);
    }

    /// <summary>
    /// The NPC is looked up again by DbId, so the slot and cap reflect the player's stored copy,
    /// while the stat panel receives the passed npcData, level and limitCount.
    /// </summary>
    public void SetDataByNpc(NpcClassBaseData npcData, int level, int limitCount)
    {
        NpcClassBaseData npc = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, npcData.DbId);
        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npc.ClassId);

        Slot.SetClassByClassData(npc);

        Name.text = GClassHelper.GetNpcClassName(npc.ClassId);

        int maxLevel = GM2DefineValue.GetMaxClassLevel((int)npc.Grade);
        ClassLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, level, maxLevel);

        NpcRank.gameObject.SetActive(true);
        NpcRank.SetRankWithoutCircle(npc);

        // The width is narrower than the PC case because the rank widget is shown beside the role.
        ClassRole.width = 280;
        
        GClassHelper.UpdateRole(ClassRole, npc.Role);

        classDevelopStat.SetNpcDevelopStat(npcData, level, limitCount);
    }
}
