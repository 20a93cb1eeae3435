/*
 * Abstract base for a skill panel that holds the player, class and skill lists its tabs share, and
 * leaves the choice of skill to subclasses through SetSelectSkill. SetSkillLevelUp reuses that
 * hook with empty set to false, so the levelled skill is shown as the current selection.
 */
using System.Collections.Generic;

public abstract class UIBaseSkillContent : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// NonSerialized keeps Unity from saving these public fields with the component, so they hold
    /// only runtime values.
    /// </summary>
    [System.NonSerialized]
    public TabType Type;
    [System.NonSerialized]
    public bool Preview;

    public BasePlayer PlayerData { get; protected set; }
    public BaseClassEnum ClassEnum { get; protected set; }
    public M2Client.BaseClassData BaseClassData { get; protected set; }
    public UITab SignatureTab;
    public UITab ActiveTab;
    public UITab PassiveTab;

    public UnityEngine.GameObject SkillInfoRoot;
    public UIRecyclingContent SkillInfoRecycling;

    public M2Client.SkillData SelectSkillData;
    protected int mSkill1Count;
    protected int mSkill2Count;

    public List<M2Client.SkillData> TypeSkillList = new List<M2Client.SkillData>();
    protected List<M2Client.SkillData> mSkillList = new List<M2Client.SkillData>();
    protected List<SkillInfoBundleData> mTreeBundleDataList = new List<SkillInfoBundleData>();

    public void SetSkillLevelUp(M2Client.SkillData skillData)
    {
        SetSelectSkill(false, skillData);
    }

    public enum TabType
    {
        NONE,
        SIGNATURE_TAB,
        ACTIVE_TAB,
        PASSIVE_TAB,
        TREE_TAB,
    }

    public abstract void SetSelectSkill(bool empty, M2Client.SkillData skillData = null);
}
