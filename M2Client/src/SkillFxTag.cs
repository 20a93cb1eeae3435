/*
 * One entry of the skill effect list: its list index, file location, combat type and gender, plus
 * a SkillFxInfo loaded on first access. Commonness counts how many of the two fields are Common (0
 * to 2), which SkillFxManager uses to let specific entries override shared ones.
 */
using UnityEngine;
using SytaVia;

public class SkillFxTag
{
    private SkillFxInfo mInfo;

    public SkillFxTag(int index, string filename, string folderName, CombatType combatType, Gender gender)
    {
        Index = index;
        Filename = filename;
        FolderName = folderName;
        CombatType = combatType;
        Gender = gender;
    }

    public int Index {
        get;
        private set;
    }

    public string Filename {
        get;
        private set;
    }

    public string FolderName {
        get;
        private set;
    }

    public CombatType CombatType {
        get;
        private set;
    }

    public Gender Gender {
        get;
        private set;
    }

    public bool IsCommonCombatType {
        get { return CombatType == CombatType.Common; }
    }

    public bool IsCommonGender {
        get { return Gender == Gender.Common; }
    }

    public int Commonness {
        // A Common combat type with MALE gives 1; both Common give 2.
        get { return (IsCommonCombatType ? 1 : 0) + (IsCommonGender ? 1 : 0); }
    }

    /// <summary>
    /// Reading Info loads the data on first use; when loading fails it returns null and the load is
    /// tried again on the next read.
    /// </summary>
    public SkillFxInfo Info {
        get {
            LoadIfNull();
            return mInfo;
        }
    }

    public bool LoadIfNull()
    {
        if (mInfo != null)
        {
            return true;
        }
        SkillFxData data = ResourceMgr.LoadSkillData(Filename, FolderName, false);
        if (data == null)
        {
            return false;
        }
        mInfo = new SkillFxInfo();
        // The list index is passed on so collider ids built from it map back to this tag.
        mInfo.Init(data, Index);
        return true;
    }
}
