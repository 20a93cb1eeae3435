/*
 * Fills a skill-detail popup for either a class skill or a guild skill, then stacks its visible
 * sections vertically. UpdateTargetSkillInfo, UpdateLevelUpInfo, UpdateActiveCondition and
 * UpdateChainSkillInfo each branch on Type and read the shared SkillData and ClassData fields.
 * They show or hide entries of ContentsRoot and create row prefabs on first use. UpdateWidget
 * reads which sections are active and how tall they are, so it has to run after those methods.
 * Level-up rows are cached in one list per skill kind, and the kind not in use is hidden;
 * Co_ShowLevelExpUp is a coroutine that animates the Exp bar across a gain of one or more levels.
 */
using UnityEngine;
using System.Collections;
using SytaVia;
using System.Collections.Generic;
using M2Client;
using System;
using PcClassData = M2Client.PcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UISkillDetailInfo : MonoBehaviour
{
    /// <summary>
    /// Indexes into ContentsRoot, so each value has to match the position of its section widget in
    /// that array. UpdateWidget relies on index 2 (LEVEL_DESC) when it decides where the chain rows
    /// go.
    /// </summary>
    public enum Contents : int
    {
        TARGET_DESC = 0,
        NO_GROWTH_SKILL,
        LEVEL_DESC,
        ACTIVE_CONDITION,
    }

    /// <summary>
    /// Picks class-skill or guild-skill behaviour in every update method and is copied onto each
    /// level-up row before that row updates.
    /// </summary>
    public PageSkillDetailInfo.InfoType Type;
    public UIEventListener CloseListener;

    /// <summary>
    /// Section widgets stacked by UpdateWidget; entry 0 is the fixed top section, and its y
    /// position is the starting point for the whole layout.
    /// </summary>
    public UIWidget[] ContentsRoot;
    public UIWidget RootWidget;
    public UILabel Title;
    public UIScrollView ScrollView;

    public UILabel Name;
    public UILabel Level;
    public UILabel CoolTime;
    public UILabel Desc;
    public UIProgressBar Exp;
    public UIProgressBar ExpectExp;
    public UISkillIcon SkillIcon;

    public UIGrid LevelUpInfoGrid;
    public UIWidget LevelUpInfoBGWidget;

    public UISprite ConditionIcon;
    public UILabel ConditionLabel;
    public UIGrid ButtonGrid;
    public UIEventListener OKListener;
    public UIEventListener GrowthListener;
    public UILabel GrowthLabel;

    public GameObject SkillIndicator;

    /// <summary>
    /// Must be set by the caller before the update methods run, because most of them dereference it
    /// without a null check.
    /// </summary>
    [System.NonSerialized]
    public SkillData SkillData;
    /// <summary>
    /// Read for class skills: the level text for an unowned skill depends on its ClassEnum, and
    /// clicks on chain rows do nothing while it is null.
    /// </summary>
    [System.NonSerialized]
    public BaseClassData ClassData;
    [System.NonSerialized]
    public int UnitLevel;
    [System.NonSerialized]
    public int BeforeSkillLevel;

    /// <summary>
    /// The level description section is sized as mBaseHeight plus mDescHeight for each non-empty
    /// level entry; three entries give 70 + 34 * 3 = 172.
    /// </summary>
    int mBaseHeight = 70;
    int mDescHeight = 34;

    string mSkillLevelUpInfoPrefabName = "SKILL_LEVEL_UP_INFO_BUNDLE_DATA";
    /// <summary>
    /// Level-up rows are instantiated once per skill kind and then reused. Both lists parent their
    /// rows to LevelUpInfoGrid, so the list not matching Type is hidden.
    /// </summary>
    List<UISkillLevelUpInfo> GuildSkillLevelUpInfos = new List<UISkillLevelUpInfo>();
    List<UISkillLevelUpInfo> ClassSkillLevelUpInfos = new List<UISkillLevelUpInfo>();
    /// <summary>
    /// Chain rows only grow to the largest chain count seen so far; rows not needed are hidden
    /// rather than destroyed.
    /// </summary>
    List<UISkillChainInfo> mSkillChainInfos = new List<UISkillChainInfo>();
    string mChainInfoPrefab = "SKILL_CHAIN_INFO_BUNDLE_DATA";

    /// <summary>
    /// 위젯 갱신
    /// </summary>
    public void UpdateWidget()
    {
        // Layout starts at section 0's y and moves down by each widget's height plus padding. If
        // section 0 sits at y = 0 with height 200, the first active widget goes to y = -210; if
        // that widget is 172 high, the next goes to y = -392.
        int padding = 10;
        int index = (int)ContentsRoot[0].transform.localPosition.y;
        List<UIWidget> activeWidget = new List<UIWidget>();
        for (int i = 1; i < ContentsRoot.Length; i++)
        {
            // Active chain rows are added to the order just before section 2, so they land between
            // the no-growth section and the level description.
            if (i == 2) // SkillChainInfo
            {
                for (int idx = 0; idx < mSkillChainInfos.Count; idx++)
                {
                    if (!mSkillChainInfos[idx].gameObject.activeSelf)
                        continue;

                    activeWidget.Add(mSkillChainInfos[idx].Widget);
                }
            }

            if (!ContentsRoot[i].gameObject.activeSelf)
                continue;

            activeWidget.Add(ContentsRoot[i]);
        }

        // Moves past section 0, which is never repositioned itself.
        index -= ContentsRoot[0].height + padding;

        for (int i = 0; i < activeWidget.Count; i++)
        {
            if (!activeWidget[i].gameObject.activeSelf)
                continue;

            Vector3 localPos = activeWidget[i].transform.localPosition;
            localPos.y = index;
            activeWidget[i].transform.localPosition = localPos;

            index -= activeWidget[i].height + padding;
        }

        // Once the sections have moved, the scroll view is reset so it scrolls over the new
        // extent, and the button grid is laid out again.
        ScrollView.ResetPosition();
        ButtonGrid.RepositionImmediately();
    }

    /// <summary>
    /// 대상 스킬 정보 갱신
    /// </summary>
    public void UpdateTargetSkillInfo()
    {
        // Guild skills use a separate icon setup. In both cases the icon's own level label is
        // hidden, because the Level label shows the level instead.
        if (Type == PageSkillDetailInfo.InfoType.GUILD_SKILL)
        {
            SkillIcon.SetGuildSkillData(SkillData);
        }
        else
        {
            SkillIcon.SetData(SkillData);
        }

        SkillIcon.SkillLevel.gameObject.SetActive(false);
        Skill_Data skillData = M2TableDB.Skill.GetDataByID(SkillData.SkillId);
        Name.text = SkillData.GetSkillName();
        Desc.text = GSkillHelper.GetSkillDesc(SkillData);

        if (Type == PageSkillDetailInfo.InfoType.GUILD_SKILL)
        {
            GuildSkillUpdateTargetSkillInfo();
        }
        else
        {
            ClassSkillUpdateTargetSkillInfo();
        }
    }

    public void ClassSkillUpdateTargetSkillInfo()
    {
        // Class skills show no experience bars.
        Exp.gameObject.SetActive(false);
        ExpectExp.gameObject.SetActive(false);

        // The growth indicator appears only when both data objects are present and
        // GSkillHelper.CanSkillUp allows a level-up.
        if (SkillData != null && ClassData != null && GSkillHelper.CanSkillUp(SkillData, ClassData))
        {
            SkillIndicator.SetActive(true);
        }
        else
        {
            SkillIndicator.SetActive(false);
        }

        // Level 0 means the skill is not owned. For a PC class, the text depends on whether the
        // skill is in the level-1 list of either skill tree and which tree the class has chosen. A
        // tree-2 skill on a class using tree 1 reads as not learned, while a skill in neither
        // tree, or any skill of a non-PC class, reads as level 1.
        if (SkillData.SkillLevel == 0)
        {
            string text = string.Empty;

            if (ClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                PcClassData pcClassData = ClassData as PcClassData;
                SkillData[] skilltree1List = GSkillHelper.GetPcSkillTreeList(pcClassData, SkillTreeType.SKILL_TREE_TYPE1, 1);
                SkillData[] skilltree2List = GSkillHelper.GetPcSkillTreeList(pcClassData, SkillTreeType.SKILL_TREE_TYPE2, 1);

                bool isTree1Skill = false;
                bool isTree2Skill = false;
                for (int i = 0; i < skilltree1List.Length; i++)
                {
                    if (SkillData.SkillId == skilltree1List[i].SkillId)
                    {
                        isTree1Skill = true;
                        break;
                    }
                }
                // Tree 2 is searched only when tree 1 has no match, so a skill found in both lists
                // counts as a tree-1 skill.
                if (!isTree1Skill)
                {
                    for (int i = 0; i < skilltree2List.Length; i++)
                    {
                        if (SkillData.SkillId == skilltree2List[i].SkillId)
                        {
                            isTree2Skill = true;
                            break;
                        }
                    }
                }

                if (isTree1Skill || isTree2Skill)
                {
                    if (pcClassData.SkillTreeType == SkillTreeType.SKILL_TREE_TYPE1)
                    {
                        if (isTree1Skill)
                        {
                            text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                        }
                        else
                        {
                            text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                        }
                    }
                    else if (pcClassData.SkillTreeType == SkillTreeType.SKILL_TREE_TYPE2)
                    {
                        if (isTree2Skill)
                        {
                            text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                        }
                        else
                        {
                            text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                        }
                    }
                    else
                    {
                        // The skill is in one of the trees, but the class has neither tree type
                        // selected, so it is shown as not learned.
                        text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                    }
                }
                else
                {
                    text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                }
            }
            else
            {
                text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
            }

            Level.text = text;
        }
        else
        {
            Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, SkillData.SkillLevel);
        }
        // Class skills always use the fixed title and growth button text, and their cooldown text
        // comes from GSkillHelper.
        Title.text = M2Util.OutputString(M2StrID.POPUP_POPUP_SKILLINFOTITLE);
        GrowthLabel.text = M2Util.OutputString(M2StrID.POPUP_GROWTHBUTTON_LABEL);
        CoolTime.text = GSkillHelper.GetCoolTime(SkillData);
    }

    public void GuildSkillUpdateTargetSkillInfo()
    {
        // Guild skills show their experience bar. ExpectExp stays hidden until Co_ShowLevelExpUp
        // turns it on.
        Exp.gameObject.SetActive(true);
        ExpectExp.gameObject.SetActive(false);

        if (SkillData != null && GGuildHelper.CanGuildSkillUp(SkillData))
        {
            SkillIndicator.SetActive(true);
        }
        else
        {
            SkillIndicator.SetActive(false);
        }

        // Level 0 means the guild skill has not been acquired, so the level text, button label and
        // title switch to their acquire wording.
        if (SkillData != null && SkillData.SkillLevel == 0)
        {
            Level.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NOT_ACQUIRE);
            GrowthLabel.text = M2Util.OutputString(M2StrID.POPUP_GETBUTTON_LABEL);
            Title.text = M2Util.OutputString(M2StrID.POPUP_POPUP_GUILD_NOT_ACQUIRE_SKILLINFOTITLE);
        }
        else
        {
            Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, SkillData.SkillLevel);
            GrowthLabel.text = M2Util.OutputString(M2StrID.POPUP_GROWTHBUTTON_LABEL);
            Title.text = M2Util.OutputString(M2StrID.POPUP_POPUP_GUILD_ACQUIRE_SKILLINFOTITLE);
        }

        // Guild skills show no cooldown, and the bar is filled from the skill's current level and
        // experience.
        CoolTime.text = string.Empty;
        GGuildHelper.SetExpProgress(Exp, SkillData.SkillId, SkillData.SkillLevel, SkillData.SkillExp);
    }

    public void UpdateLevelUpInfo()
    {
        if (Type == PageSkillDetailInfo.InfoType.GUILD_SKILL)
        {
            GuildSkillUpdateLevelUpInfo();
        }
        else
        {
            ClassSkillUpdateLevelUpInfo();
        }
    }

    public void ClassSkillUpdateLevelUpInfo()
    {
        // A skill with no level-up type name, or one whose name resolves to a row with ID 0, gets
        // the no-growth section instead of the level list.
        if (SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE.IsNullOrEmtpyOrZero())
        {
            ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(false);
            ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(true);
            return;
        }
        Skill_Level_Up_Type_Data typeData = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE);
        if (typeData.ID == 0)
        {
            ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(true);
            ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(false);
            return;
        }

        // Guild rows share LevelUpInfoGrid with the class rows, so they are hidden before the
        // class rows are shown.
        for (int i = 0; i < GuildSkillLevelUpInfos.Count; i++)
            GuildSkillLevelUpInfos[i].SafeSetActive(false);

        // Rows are created only while the list is empty, one per LV_EFFECT entry of the type seen
        // at that point; later calls reuse them.
        if (ClassSkillLevelUpInfos.Count == 0)
        {
            var prefab = ResourceMgr.LoadUIPrefab2D(mSkillLevelUpInfoPrefabName);
            for (int i = 0; i < typeData.LV_EFFECT.Length; i++)
            {
                UISkillLevelUpInfo info = GameObject.Instantiate(prefab).GetComponent<UISkillLevelUpInfo>();
                // A prefab instance without a UISkillLevelUpInfo component is not added to the
                // list.
                if (info == null) continue;

                // Parenting to the grid and resetting the transform lets RepositionImmediately
                // place each row by itself.
                info.transform.parent = LevelUpInfoGrid.transform;
                info.transform.localPosition = Vector3.zero;
                info.transform.localScale = Vector3.one;
                info.transform.localRotation = Quaternion.identity;
                info.Type = Type;
                info.SkillDetailInfo = this;
                ClassSkillLevelUpInfos.Add(info);
            }
        }

        ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(true);
        ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(false);
        // Only non-empty entries count toward the section height, but every entry still gets a row
        // update below. Five LV_EFFECT entries with two empty give 70 + 34 * 3 = 172.
        int infoCount = 0;
        for (int i = 0; i < typeData.LV_EFFECT.Length; i++)
        {
            if (typeData.LV_EFFECT[i].IsNullOrEmtpyOrZero()) continue;
            infoCount++;
        }
        ContentsRoot[(int)Contents.LEVEL_DESC].height = mBaseHeight + mDescHeight * infoCount;
        // The background anchors are refreshed so the background follows the new section height.
        AnchorsController.SetAnchors(LevelUpInfoBGWidget, UIRect.AnchorUpdate.OnEnable);

        for (int i = 0; i < typeData.LV_EFFECT.Length; i++)
        {
            // Each row gets its entry index and fills itself from it; the grid is repositioned
            // afterwards so the rows stack.
            ClassSkillLevelUpInfos[i].Type = Type;
            ClassSkillLevelUpInfos[i].UpdateLevelUpInfo(i);
        }
        LevelUpInfoGrid.RepositionImmediately();
    }

    public void GuildSkillUpdateLevelUpInfo()
    {
        // Same flow as the class version, except that the row count comes from LV_VALUE and an
        // entry counts toward the height only if its string form is not empty or zero.
        Skill_Level_Up_Type_Data typeData = M2TableDB.Skill_Level_Up_Type.GetDataByNAME(SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE);
        if (SkillData.SkillTableData.SKILL_LEVEL_UP_TYPE.IsNullOrEmtpyOrZero())
        {
            ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(false);
            ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(true);
            return;
        }

        if (typeData.ID == 0)
        {
            ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(true);
            ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(false);
            return;
        }

        // Class rows share the same grid, so they are hidden first.
        for (int i = 0; i < ClassSkillLevelUpInfos.Count; i++)
            ClassSkillLevelUpInfos[i].SafeSetActive(false);

        if (GuildSkillLevelUpInfos.Count == 0)
        {
            var prefab = ResourceMgr.LoadUIPrefab2D(mSkillLevelUpInfoPrefabName);
            for (int i = 0; i < typeData.LV_VALUE.Length; i++)
            {
                UISkillLevelUpInfo info = GameObject.Instantiate(prefab).GetComponent<UISkillLevelUpInfo>();
                if (info == null) continue;

                info.transform.parent = LevelUpInfoGrid.transform;
                info.transform.localPosition = Vector3.zero;
                info.transform.localScale = Vector3.one;
                info.transform.localRotation = Quaternion.identity;
                info.Type = Type;
                info.SkillDetailInfo = this;
                GuildSkillLevelUpInfos.Add(info);
            }
        }

        ContentsRoot[(int)Contents.LEVEL_DESC].SafeSetActive(true);
        ContentsRoot[(int)Contents.NO_GROWTH_SKILL].SafeSetActive(false);

        // Guild skills have no activation condition; UpdateActiveCondition returns early for them,
        // so the section is hidden here instead.
        ContentsRoot[(int)Contents.ACTIVE_CONDITION].SafeSetActive(false);
        int infoCount = 0;
        for (int i = 0; i < typeData.LV_VALUE.Length; i++)
        {
            if (typeData.LV_VALUE[i].ToString().IsNullOrEmtpyOrZero()) continue;
            infoCount++;
        }
        ContentsRoot[(int)Contents.LEVEL_DESC].height = mBaseHeight + mDescHeight * infoCount;
        AnchorsController.SetAnchors(LevelUpInfoBGWidget, UIRect.AnchorUpdate.OnEnable);

        for (int i = 0; i < typeData.LV_VALUE.Length; i++)
        {
            GuildSkillLevelUpInfos[i].Type = Type;
            GuildSkillLevelUpInfos[i].UpdateLevelUpInfo(i);
        }
        LevelUpInfoGrid.RepositionImmediately();
    }

    public void UpdateActiveCondition()
    {
        // Only class skills have an activation condition, and any skill type other than
        // ON_HIT_ACTIVE hides the section.
        if (Type != PageSkillDetailInfo.InfoType.CLASS_SKILL)
            return;

        if (SkillData.Type != SkillType.ON_HIT_ACTIVE)
        {
            ContentsRoot[(int)Contents.ACTIVE_CONDITION].SafeSetActive(false);
            return;
        }

        ContentsRoot[(int)Contents.ACTIVE_CONDITION].SafeSetActive(true);
        // SKILL_COND is parsed as an AttackResult name, ignoring case; Enum.Parse throws if the
        // text matches no member. Block, evade and parry each set an icon and a description. Any
        // other member only logs an error and leaves the previous icon and label in place.
        switch ((AttackResult)Enum.Parse(typeof(AttackResult), SkillData.SkillTableData.SKILL_COND, true))
        {
            case AttackResult.EVENT_BLOCK:
                ConditionIcon.spriteName = "ICON_SKILL@EVENT_BLOCK";
                ConditionLabel.text = M2Util.OutputString(M2StrID.POPUP_SKILL_DETAIL_CONDITOIN_BLOCK_DESC);
                break;
            case AttackResult.EVENT_EVADE:
                ConditionIcon.spriteName = "ICON_SKILL@EVENT_EVADE";
                ConditionLabel.text = M2Util.OutputString(M2StrID.POPUP_SKILL_DETAIL_CONDITOIN_EVADE_DESC);
                break;
            case AttackResult.EVENT_PARRY:
                ConditionIcon.spriteName = "ICON_SKILL@EVENT_PARRY";
                ConditionLabel.text = M2Util.OutputString(M2StrID.POPUP_SKILL_DETAIL_CONDITOIN_PARRY_DESC);
                break;
            default:
                Debug.LogErrorFormat("{0} - 스킬 조건이 잘못 들어가 있습니다.", SkillData.SkillTableData.NAME);
                break;
        }
    }

    #region Chain Skill
    public void UpdateChainSkillInfo(SkillData skillData)
    {
        // Guild skills show no chain rows, so every existing row is hidden.
        if (Type == PageSkillDetailInfo.InfoType.GUILD_SKILL)
        {
            for (int i = 0; i < mSkillChainInfos.Count; i++)
            {
                mSkillChainInfos[i].SafeSetActive(false);
            }
            return;
        }

        // Rows are created until there are as many as chain skills. If there are already more
        // rows, the loop stops and the extra rows are hidden below.
        while (skillData.ChainSkill.Count != mSkillChainInfos.Count)
        {
            if (skillData.ChainSkill.Count > mSkillChainInfos.Count)
            {
                CreateChainSkillInfo();
            }
            else
            {
                break;
            }
        }

        // Rows past the chain count are hidden. Every other row shows the icon, level, cooldown
        // and name of chain skill i.
        for (int i = 0; i < mSkillChainInfos.Count; i++)
        {
            if (skillData.ChainSkill.Count <= i)
            {
                mSkillChainInfos[i].SafeSetActive(false);
                continue;
            }

            mSkillChainInfos[i].SafeSetActive(true);
            mSkillChainInfos[i].SkillIcon.SetData(skillData.ChainSkill[i]);
            mSkillChainInfos[i].SkillIcon.SkillLevel.gameObject.SetActive(false);

            // An unowned chain skill gets its level text from the same tree rules used for the
            // main skill in ClassSkillUpdateTargetSkillInfo.
            if (skillData.ChainSkill[i].SkillLevel == 0)
            {
                string text = string.Empty;

                if (ClassData.ClassEnum == BaseClassEnum.PCCLASS)
                {
                    PcClassData pcClassData = ClassData as PcClassData;
                    SkillData[] skilltree1List = GSkillHelper.GetPcSkillTreeList(pcClassData, SkillTreeType.SKILL_TREE_TYPE1, 1);
                    SkillData[] skilltree2List = GSkillHelper.GetPcSkillTreeList(pcClassData, SkillTreeType.SKILL_TREE_TYPE2, 1);

                    bool isTree1Skill = false;
                    bool isTree2Skill = false;
                    for (int idx = 0; idx < skilltree1List.Length; idx++)
                    {
                        // Tree membership is tested with the chain skill at index i.
                        if (skillData.ChainSkill[i].SkillId == skilltree1List[idx].SkillId)
                        {
                            isTree1Skill = true;
                            break;
                        }
                    }
                    if (!isTree1Skill)
                    {
                        for (int idx = 0; idx < skilltree2List.Length; idx++)
                        {
                            if (skillData.ChainSkill[i].SkillId == skilltree2List[idx].SkillId)
                            {
                                isTree2Skill = true;
                                break;
                            }
                        }
                    }

                    if (isTree1Skill || isTree2Skill)
                    {
                        if (pcClassData.SkillTreeType == SkillTreeType.SKILL_TREE_TYPE1)
                        {
                            if (isTree1Skill)
                            {
                                text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                            }
                            else
                            {
                                text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                            }
                        }
                        else if (pcClassData.SkillTreeType == SkillTreeType.SKILL_TREE_TYPE2)
                        {
                            if (isTree2Skill)
                            {
                                text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                            }
                            else
                            {
                                text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                            }
                        }
                        else
                        {
                            text = M2Util.OutputString(M2StrID.NOT_LEARN_SKILL);
                        }
                    }
                    else
                    {
                        text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                    }
                }
                else
                {
                    text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, 1);
                }

                mSkillChainInfos[i].SkillLevel.text = text;
            }
            else
            {
                mSkillChainInfos[i].SkillLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, skillData.ChainSkill[i].SkillLevel);
            }

            mSkillChainInfos[i].SkillCoolTime.text = GSkillHelper.GetCoolTime(skillData.ChainSkill[i]);

            Skill_Data data = M2TableDB.Skill.GetDataByID(skillData.ChainSkill[i].SkillId);

            mSkillChainInfos[i].SkillName.text = skillData.ChainSkill[i].GetSkillName();
        }
    }

    void CreateChainSkillInfo()
    {
        if (Type != PageSkillDetailInfo.InfoType.CLASS_SKILL)
            return;

        // Each call loads the prefab and parents one row under the scroll view, where UpdateWidget
        // later places it by height.
        var prefab = ResourceMgr.LoadUIPrefab2D(mChainInfoPrefab);
        UISkillChainInfo item = GameObject.Instantiate(prefab).GetComponent<UISkillChainInfo>();
        if (item == null) return;

        item.transform.parent = ScrollView.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.transform.localRotation = Quaternion.identity;

        // Clicking a row opens that chain skill's own detail page.
        item.EventListener.onClick = OnClickChainInfo;
        mSkillChainInfos.Add(item);
    }

    void OnClickChainInfo(GameObject obj)
    {
        if (ClassData == null)
            return;

        // The row component is looked up on the clicked object's parent, not on the object itself.
        UISkillChainInfo info = obj.transform.parent.GetComponent<UISkillChainInfo>();
        if (info == null)
            return;

        // The current detail page is popped before the chain skill's page is pushed, so only one
        // detail page stays on the additive stack. The new page is always a class-skill page.
        M2.UI.PopAdditivePage(UIPageKind.Page_Skill_DetailInfo);

        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_DetailInfo, new PageSkillDetailInfo.PageData(ClassData,
          info.SkillIcon.GetSkillData(), PageSkillDetailInfo.InfoType.CLASS_SKILL));
    }
    #endregion

    public IEnumerator Co_ShowLevelExpUp(int beforeLevel, int beforeExp, int afterLevel, int afterExp, int maxLevel)
    {
        // One second is split evenly across count + 1 steps, one per level passed through. Going
        // from level 3 to level 5 gives count 2 and three steps of 1/3 s at levels 3, 4 and 5. The
        // first step starts from beforeExp, the last ends at the skill's current SkillExp, and any
        // step in between fills from 0 to 1.
        float ExpEffectDuration = 1f;
        int count = afterLevel - beforeLevel;
        string levelFormat = count <= 0 ? "{0}" : M2Util.OutputString(M2StrID.COMMON_LEVEL_UP);
        float duration = ExpEffectDuration / (count + 1);

        ExpectExp.SafeSetActive(true);

        // If afterLevel is not above beforeLevel, count is 0 or less and at most one step runs.
        for (int i = 0; i <= count; i++)
        {
            int level = beforeLevel + i;
            int levelMaxExp = 0;
            // The experience needed per level is looked up only for guild skills.
            if (Type == PageSkillDetailInfo.InfoType.GUILD_SKILL)
            {
                levelMaxExp = GGuildHelper.GetNextSkillUpPoint(SkillData.SkillId, level);
            }

            float from = 0;
            float to = 1;
            if (i == 0) from = ((float)beforeExp / levelMaxExp);
            if (i == count) to = ((float)SkillData.SkillExp / levelMaxExp);

            Exp.value = from;
            // ExpectExp marks where each step ends while Exp tweens toward it.
            ExpectExp.value = to;
            Level.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, level);

            TweenProgressBar.Begin(Exp, duration, from, to);
            // WaitForSecondsRealtime uses unscaled time, so the steps run at the same speed
            // whatever Time.timeScale is.
            yield return new WaitForSecondsRealtime(duration);
        }

        ExpectExp.SafeSetActive(false);

        yield return null;
    }
}
