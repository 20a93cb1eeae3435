/*
 * Fills one row of a class level-up result with the class's slot icon, grade, level, name, added
 * combat power and the skills gained. SetData is the single entry point: it rebuilds SkillGainList
 * from the class's skill table, then drives every label and sub-widget from the same
 * ClassLevelUpData. The slot is created lazily through the pool on first access, and FreePool
 * releases it.
 */
using System.Collections.Generic;
using UnityEngine;
using M2Client;

public class UIClassLevelUpBundleData : UseUIPool
{
    UISlot mSlot;
    public GameObject SlotRoot;
    public GameObject Grade;
    public UILabel Level;
    public UILabel Name;
    public UICombatPoint CombatPoint;
    public GameObject NoSkillGain;
    public UIRecyclingContent SkillGainContent;
    public List<SkillData> SkillGainList = new List<SkillData>();

    /// <summary>
    /// The first read calls SetPool when mSlot is still null, so callers can use Slot without
    /// setting up the pool themselves.
    /// </summary>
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
        UIMgr.Instance.SetPool<UISlot, UIClassLevelUpBundleData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    void Awake()
    {
        SkillGainContent.SetCalculateBoundByGrid();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Hides the skill list on disable so a reused row does not show stale skills before
        // SetData decides visibility again.
        SkillGainContent.gameObject.SetActive(false);
    }

    public void SetData(ClassLevelUpData data, bool updateGrade)
    {
        // Cleared first so a pooled row that is filled again does not keep the skills from its
        // previous class.
        SkillGainList.Clear();

        // For each added id, takes the first SkillDatas entry with a matching SkillId, so the list
        // follows AddedSkillIdList order. Ids with no match are skipped, and an id listed twice
        // adds the same skill twice.
        for (int i = 0; i < data.AddedSkillIdList.Count; ++i)
        {
            for (int j = 0; j < data.ClassData.SkillDatas.Length; ++j)
            {
                if ((int)data.ClassData.SkillDatas[j].SkillId == data.AddedSkillIdList[i])
                {
                    SkillGainList.Add(data.ClassData.SkillDatas[j]);
                    break;
                }
            }
        }

        // With updateGrade false the grade widget is set from 0 instead of from the level-up data.
        if (updateGrade)
            GUIHelper.UpdateGrade(Grade, data);
        else
            GUIHelper.UpdateGrade(Grade, 0);

        // The max level comes from AfterGrade, so the label reads against the post-level-up cap,
        // for example "AfterLevel / max for AfterGrade".
        int maxLevel = GM2DefineValue.GetMaxClassLevel(data.AfterGrade);
        Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR_MAX, data.AfterLevel, maxLevel);

        Name.text = data.Name;

        // Only PC and NPC classes refresh the slot; any other ClassEnum leaves the slot as it was.
        if (data.ClassEnum == BaseClassEnum.PCCLASS)
        {
            PC_Class_Data pcClass = M2TableDB.PC_Class.GetDataByID((int)data.Id);

            PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId((int)data.Id);

            Slot.SetClassByClassData(pcClassData);
        }
        else if (data.ClassEnum == BaseClassEnum.NPC)
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(data.Id);

            Slot.SetClassByClassData(npcClassData);
        }

        CombatPoint.SetAddedCombat(data);

        // Either the "no skill gained" marker or the skill list is shown, never both.
        if (SkillGainList.Count > 0)
        {
            NoSkillGain.SetActive(false);
            SkillGainContent.gameObject.SetActive(true);
            SkillGainContent.SortAlphabetically();
        }
        else
        {
            NoSkillGain.SetActive(true);
            SkillGainContent.gameObject.SetActive(false);
        }
    }
}
