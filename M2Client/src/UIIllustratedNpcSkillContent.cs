/*
 * Shows an illustrated NPC's skills in three tabs: signature, active and passive.
 * SetCharacterDataAndUpdateUI stores the player, class kind and id, then RefreshUI reloads the
 * class data and copies its skills into mSkillList. RefreshUI then picks a tab, and each tab
 * handler goes through OnChangeTab to UpdateSkillBundleData. That rebuilds TypeSkillList from
 * mSkillList for the current Type. The base class fields (PlayerData, Id, BaseClassData,
 * mSkillList, TypeSkillList) are state shared by every step, so PlayerData and Id must be set
 * before any refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using static M2TableDB;
using BaseClassData = M2Client.BaseClassData;

public class UIIllustratedNpcSkillContent : UIBaseSkillContent
{
    public M2.M2Int Id { get; private set; }

    private void Awake()
    {
        // Each tab button is wired once, and the handlers ignore the GameObject they receive, so
        // code can call them with null.
        SignatureTab.EventListener.onClick = OnClickSignatureTab;
        ActiveTab.EventListener.onClick = OnClickActiveTab;
        PassiveTab.EventListener.onClick = OnClickPassiveTab;
    }

    /// <summary>
    /// The fields are assigned first because SetBaseClass reads PlayerData and Id. RefreshUI(true)
    /// always opens the signature tab.
    /// </summary>
    public void SetCharacterDataAndUpdateUI(BasePlayer playerData, BaseClassEnum classEnum, int id)
    {
        PlayerData = playerData;
        ClassEnum = classEnum;
        Id = (M2.M2Int)id;

        SetBaseClass();
        RefreshUI(true);
    }

    public void SetBaseClass()
    {
        // BaseClassData is replaced with the illustrate data for Id, and RefreshUI reads its
        // SkillDatas afterwards.
        BaseClassData = PlayerData.GetNpcIllustrateData((int)Id);
    }

    /// <summary>
    /// Both parameters are ignored. The method clears the selection and switches off the selected
    /// background on every skill row and tree bundle.
    /// </summary>
    public override void SetSelectSkill(bool empty, SkillData skillData = null)
    {
        SelectSkillData = null;

        List<UIWidget> scrollViewChildrenList = SkillInfoRecycling.GetChildren();
        if (scrollViewChildrenList.Count != 0)
        {
            for (int i = 0; i < scrollViewChildrenList.Count; i++)
            {
                SkillInfoBundle bundle = scrollViewChildrenList[i].GetComponent<SkillInfoBundle>();
                if (bundle == null)
                {
                    // The scan stops at the first child that has no SkillInfoBundle, so rows after
                    // it keep their highlight.
                    break;
                }
                else
                {
                    bundle.SkillInfoData.SetSelectBG(false);
                }
            }
        }

        for (int i = 0; i < mTreeBundleDataList.Count; i++)
        {
            mTreeBundleDataList[i].SetSelectBG(false);
        }
    }

    public void RefreshUI(bool resetUI)
    {
        // Both lists are emptied before the reload, so skills from the previous class do not pile
        // up.
        mSkillList.Clear();
        mTreeBundleDataList.Clear();

        // SetSelectSkill nulls SelectSkillData, so the previous selection is read before it runs.
        SkillData previousSelect = SelectSkillData;
        SetSelectSkill(false);
        SetBaseClass();

        BaseClassData classData = BaseClassData;
        mSkillList.AddRange(classData.SkillDatas);

        // A reset, no previous selection, or a signature/bust skill opens the signature tab. A
        // DEFAULT skill reopens the active or passive tab that matches it. Any other SkillDataType
        // calls no handler, so Type and TypeSkillList keep their previous state.
        if (resetUI)
        {
            OnClickSignatureTab(null);
        }
        else if (previousSelect == null)
        {
            OnClickSignatureTab(null);
        }
        else if (previousSelect.IsSignatureOrBustSkill == true)
        {
            OnClickSignatureTab(null);
        }
        else if (previousSelect.SkillDataType == SkillDataType.DEFAULT)
            if (GSkillHelper.IsPassiveSkill(previousSelect.Type) == false)
            {
                OnClickActiveTab(null);
            }
            else if (previousSelect.SkillDataType == SkillDataType.DEFAULT && GSkillHelper.IsPassiveSkill(previousSelect.Type))
            {
                OnClickPassiveTab(null);
            }
    }

    public void OnChangeTab()
    {
        // Type is set by the click handlers just before this call, and it decides which tab toggle
        // is on and whether the skill info root is shown.
        bool isSignature = (Type == TabType.SIGNATURE_TAB);
        bool isActive = (Type == TabType.ACTIVE_TAB);
        bool isPassive = (Type == TabType.PASSIVE_TAB);
        bool isTree = (Type == TabType.TREE_TAB);

        SignatureTab.Value = isSignature;
        ActiveTab.Value = isActive;
        PassiveTab.Value = isPassive;

        SkillInfoRoot.SetActive(isSignature || isActive || isPassive);

        UpdateSkillBundleData(isSignature || isActive || isPassive);
    }

    public void OnClickSignatureTab(GameObject obj)
    {
        Type = TabType.SIGNATURE_TAB;
        OnChangeTab();
    }

    public void OnClickActiveTab(GameObject obj)
    {
        Type = TabType.ACTIVE_TAB;
        OnChangeTab();
    }

    public void OnClickPassiveTab(GameObject obj)
    {
        Type = TabType.PASSIVE_TAB;
        OnChangeTab();
    }

    /// <summary>
    /// Fills TypeSkillList from mSkillList for the current Type. The active and passive tabs keep
    /// only DEFAULT skills and split them by GSkillHelper.IsPassiveSkill.
    /// </summary>
    public void SetSkillDatas()
    {
        TypeSkillList.Clear();

        if (Type == TabType.SIGNATURE_TAB)
        {
            // Each signature skill expands into one entry per name in the class's switch table.
            // For example, with SKILL = [A, B] and current skill A, the list gets the original A,
            // then a new B with REQUIRE_LEVEL[1].
            for (int i = 0; i < mSkillList.Count; i++)
            {
                if (mSkillList[i].IsSignatureOrBustSkill)
                {
                    Skill_Switch_Data switchTableData = GetSignatureSwitchTableData();

                    for (int c = 0; c < switchTableData.SKILL.Length; c++)
                    {
                        SkillData data = mSkillList[i];

                        // Only names that differ from the owned skill get a new SkillData. It
                        // keeps the owned skill's level, PreSkill and ChainSkill and takes its
                        // required level from the same switch-table index.
                        if (!mSkillList[i].SkillTableData.NAME.Equals(switchTableData.SKILL[c]))
                        {
                            Skill_Data dataTable = M2TableDB.Skill.GetDataByNAME(switchTableData.SKILL[c]);
                            data = new SkillData((int)dataTable.ID, (int)mSkillList[i].SkillLevel, BaseClassData, true, SkillDataType.DEFAULT);
                            data.RequireLevel = (int)switchTableData.REQUIRE_LEVEL[c];
                            data.PreSkill = mSkillList[i].PreSkill;
                            data.ChainSkill = mSkillList[i].ChainSkill;
                        }
                        TypeSkillList.Add(data);
                    }
                }
            }
        }
        else if (Type == TabType.ACTIVE_TAB)
        {
            for (int i = 0; i < mSkillList.Count; i++)
            {
                if (!GSkillHelper.IsPassiveSkill(mSkillList[i].Type))
                {
                    if (mSkillList[i].SkillDataType == SkillDataType.DEFAULT)
                    {
                        TypeSkillList.Add(mSkillList[i]);
                    }
                }
            }
        }
        else if (Type == TabType.PASSIVE_TAB)
        {
            for (int i = 0; i < mSkillList.Count; i++)
            {
                if (GSkillHelper.IsPassiveSkill(mSkillList[i].Type) && mSkillList[i].SkillDataType == SkillDataType.DEFAULT)
                {
                    TypeSkillList.Add(mSkillList[i]);
                }
            }
        }
    }

    public void UpdateSkillBundleData(bool isSkillInfoRoot)
    {
        SetSkillDatas();
        // The recycling view is re-sorted only while SkillInfoRoot is visible. With the three
        // shown tabs, that is every time.
        if (isSkillInfoRoot == true)
        {
            SkillInfoRecycling.SortAlphabetically();
        }
    }

    /// <summary>
    /// Finds the switch table in two steps: the NPC_Class row for the class id gives SIG_SKILL, and
    /// that name selects the Skill_Switch row.
    /// </summary>
    private Skill_Switch_Data GetSignatureSwitchTableData()
    {
        NPC_Class_Data dataTable = NPC_Class.GetDataByID(BaseClassData.ClassId);
        string name = dataTable.SIG_SKILL;
        return Skill_Switch.GetDataByNAME(name);
    }
}
