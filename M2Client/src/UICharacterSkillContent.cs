/*
 * Drives a character skill panel for a player class, an NPC, an NPC in storage or an NPC soul
 * stone, with signature, active, passive and skill tree tabs. Init stores the class kind and id,
 * and SetBaseClass uses them to resolve BaseClassData and the Preview flag from the player data.
 * RefreshUI refills mSkillList from that class data and re-opens a tab. Each tab click goes
 * through OnChangeTab to UpdateSkillBundleData, which filters skills into TypeSkillList and either
 * refreshes the recycled list or rebuilds the two tree grids. Indicator state lives in
 * IndicatorMgr check lists keyed by (DbId, SkillId) pairs, and tree reset is sent to the game
 * server, with its answer refreshing the panel.
 */
using System.Collections.Generic;

using UnityEngine;
using M2Client;

using System;
using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using System.Linq;
using M2;
using PcClassData = M2Client.PcClassData;
using BaseClassData = M2Client.BaseClassData;

public class UICharacterSkillContent : UIBaseSkillContent
{
    /// <summary>
    /// Extra height in UI units for each tree widget beyond its rows. It is added to each tree's
    /// height and used again to offset tree 2 below tree 1.
    /// </summary>
    private const int SKILL_TREE_TOPBAR_HEIGHT = 52;
	
	// LeftSide : SkillList Info 
	public UISkillLevelUp SkillLevelUp;
	public UITab TreeTab;
    public UIIndicator SignatureIndicator;
    public UIIndicator ActiveIndicator;
    public UIIndicator PassiveIndicator;
    public UIIndicator TreeIndicator;

    // RightSide : SkillTree Info
    public GameObject TreeInfoRoot;

    /// <summary>
    /// Both tree widgets are moved here when the tree tab is clicked. Its y value of 314 also
    /// serves as their initial height and as the top from which tree 2's position is computed.
    /// </summary>
    private readonly Vector3 SKILL_TREE_START_POSITION = new Vector3(0.0f, 314.0f, 0.0f);
	public UIScrollView SkillTreeScrollView;
	public UILabel SkillTree1Label;
	public UIWidget SkillTree1;
	public UIGrid SkillTree1Grid;
	public UILabel SkillTree2Label;
	public UIWidget SkillTree2;
	public UIGrid SkillTree2Grid;
    public UIEventListener InitListener;
    public UIEventListener SelectTreeListener;
    /// <summary>
    /// Prefab name that CreateBundle loads for every tree row.
    /// </summary>
    private string mBundleName = "SKILL_INFO_BUNDLE_DATA";
    /// <summary>
    /// Set to true once SetSelectSkill shows the level-up panel outside preview. Only Init sets it
    /// back to false.
    /// </summary>
    private bool mSkillLevelUpView = false;

    /// <summary>
    /// Holds a long whose meaning depends on ClassEnum: the class id for PC classes, the DbId for
    /// NPC and NPC storage, and the item table ID for a soul stone.
    /// </summary>
    public M2Int64 Id { get; private set; }

    /// <summary>
    /// The class kind must be set before SetCharacterPlayerData, because SetBaseClass branches on
    /// ClassEnum and reads Id. Any other class kind keeps id 0.
    /// </summary>
    public void Init(BasePlayer playerData, BaseClassData baseClassData)
    {
        SetCharacterClassEnum(baseClassData.ClassEnum);
        long id = 0;
        if (baseClassData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            id = baseClassData.ClassId;
        }
        else if (baseClassData.ClassEnum == BaseClassEnum.NPC || baseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            id = (long)baseClassData.DbId;
        }
        else if (baseClassData.ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            NpcSoulStoneData npcSoulStoneData = baseClassData as NpcSoulStoneData;
            id = npcSoulStoneData.ItemTableData.ID;
        }            
        SetCharacterId(id);
        SetCharacterPlayerData(playerData);

        mSkillLevelUpView = false;
        // Only the full skill list is emptied here; RefreshUI fills it again.
        mSkillList.Clear();
    }

    public void SetCharacterId(long id)
    {
        Id = id;
    }

    public void SetCharacterClassEnum(BaseClassEnum classEnum)
    {
        ClassEnum = classEnum;
    }

    public void SetCharacterPlayerData(BasePlayer playerData)
    {
        PlayerData = playerData;
        SetBaseClass();
    }

    /// <summary>
    /// Picks the class data that matches ClassEnum and Id. Preview true means SetSelectSkill will
    /// not open the level-up panel and tree rows are built in preview mode. Only PC classes show
    /// the tree tab.
    /// </summary>
    public void SetBaseClass()
    {
        if (ClassEnum == BaseClassEnum.PCCLASS)
        {
            if (PlayerData.HasPcClassByClassId((int)Id))
            {
                BaseClassData = PlayerData.GetPcClassDataByClassId((int)Id);
                Preview = false;
            }
            else
            {
                // The player does not own this PC class, so a bare PcClassData is built from the
                // id and the panel is shown read-only.
                BaseClassData = new PcClassData((int)Id);
                Preview = true;
            }
            TreeTab.gameObject.SetActive(true);
        }
        else if (ClassEnum == BaseClassEnum.NPC)
        {
            BaseClassData = PlayerData.GetNpcClassData(Id);
            TreeTab.gameObject.SetActive(false);
            Preview = false;
        }
        else if (ClassEnum == BaseClassEnum.NPCSTORAGE)
        {
            BaseClassData = PlayerData.GetNpcStorageData(Id);
            TreeTab.gameObject.SetActive(false);
            Preview = true;
        }
        else if (ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            BaseClassData = PlayerData.GetNpcSoulStoneData((int)Id);
            TreeTab.gameObject.SetActive(false);
            Preview = true;
        }        
    }

    /// <summary>
    /// Wires the button and tab clicks and pins each indicator to its tab's top-right corner. It
    /// also hands UpdateSkillInfoTabIndicator to IndicatorMgr as its refresh action. Focus ids 1 to
    /// 4 go to the signature, active, passive and tree tabs in that order.
    /// </summary>
    private void Awake()
    {
        InitListener.onClick = OnClickInit;
        SelectTreeListener.onClick = OnClickSelectTree;

        SignatureTab.EventListener.onClick = OnClickSignatureTab;
        ActiveTab.EventListener.onClick = OnClickActiveTab;
        PassiveTab.EventListener.onClick = OnClickPassiveTab;
        TreeTab.EventListener.onClick = OnClickTreeTab;

        SignatureIndicator.UpdateIndicatorPos(SignatureTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        ActiveIndicator.UpdateIndicatorPos(ActiveTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        PassiveIndicator.UpdateIndicatorPos(PassiveTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        TreeIndicator.UpdateIndicatorPos(TreeTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        IndicatorMgr.Instance.CharSkillInfo_Refresh_Action = UpdateSkillInfoTabIndicator;

        UIFocusInfo.SetFocusInfo(SignatureTab.EventListener, UIFocusKind.CHARACTER_SKILL_TAB, (long)1);
        UIFocusInfo.SetFocusInfo(ActiveTab.EventListener, UIFocusKind.CHARACTER_SKILL_TAB, (long)2);
        UIFocusInfo.SetFocusInfo(PassiveTab.EventListener, UIFocusKind.CHARACTER_SKILL_TAB, (long)3);
        UIFocusInfo.SetFocusInfo(TreeTab.EventListener, UIFocusKind.CHARACTER_SKILL_TAB, (long)4);
    }

    /// <summary>
    /// When a different skill replaces an earlier selection, the earlier (DbId, SkillId) pair is
    /// passed to AddRemoveCheckList on all three PC or NPC lists. The new pair goes only to the
    /// new-skill list. Rows in both the recycled list and the tree list are then highlighted by
    /// reference equality with skillData.
    /// </summary>
    public override void SetSelectSkill(bool empty, SkillData skillData = null)
    {            
        // A first selection, or re-selecting the same skill, skips this block.
        if (SelectSkillData != null && skillData != null && SelectSkillData.SkillId != skillData.SkillId)
        {
            if (BaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, SelectSkillData.SkillId);
                IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.AddRemoveCheckList(pair);
                IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC_Lv_15.AddRemoveCheckList(pair);
                IndicatorMgr.Instance.CharSelect_NewSKill_PC.AddRemoveCheckList(pair);
            }
            else if (BaseClassData.ClassEnum == BaseClassEnum.NPC)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, SelectSkillData.SkillId);
                IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.AddRemoveCheckList(pair);
                IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC_Lv_15.AddRemoveCheckList(pair);
                IndicatorMgr.Instance.CharSelect_NewSKill_NPC.AddRemoveCheckList(pair);
            }
        }

        if (skillData != null)
        {
            SelectSkillData = skillData;
            if (BaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, SelectSkillData.SkillId);
                IndicatorMgr.Instance.CharSelect_NewSKill_PC.AddRemoveCheckList(pair);
            }
            else if (BaseClassData.ClassEnum == BaseClassEnum.NPC)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, SelectSkillData.SkillId);
                IndicatorMgr.Instance.CharSelect_NewSKill_NPC.AddRemoveCheckList(pair);
            }
        }

        // Only the recycled skill list is handled here; tree rows are covered by the next loop.
        List<UIWidget> childrens = SkillInfoRecycling.GetChildren();
        if (childrens.Count != 0)
        {
            // SkillList만 해당됨
            for (int index = 0; index < childrens.Count; ++index)
            {
                SkillInfoBundle skillInfoBundle = childrens[index].GetComponent<SkillInfoBundle>();
                // The loop stops at the first child without a SkillInfoBundle, so children after
                // it keep their old highlight.
                if (skillInfoBundle == null)
                    break;
                // When skillData is null, every row compares unequal to it and is unhighlighted.
                skillInfoBundle.SkillInfoData.SetSelectBG(skillData == skillInfoBundle.SkillInfoData.SkillData);
            }
        }
        {
            for (int index = 0; index < mTreeBundleDataList.Count; ++index)
            {
                mTreeBundleDataList[index].SetSelectBG(skillData == mTreeBundleDataList[index].SkillData);
            }
        }

        if (empty)
        {
            SkillLevelUp.gameObject.SetActive(false);
        }
        else
        {
            // In preview the method returns before the indicator update queued at its end and
            // leaves mSkillLevelUpView unchanged.
            if (Preview == true)
                return;

            if (SelectSkillData != null)
            {
                SkillLevelUp.gameObject.SetActive(true);
                // OnChangeTab is handed to the level-up panel as its callback.
                SkillLevelUp.SetSkillInfo(SelectSkillData, BaseClassData, OnChangeTab);
            }
            mSkillLevelUpView = true;
        }
        // Queues a CHARACTER indicator update with IndicatorMgr.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
    }

    /// <summary>
    /// Refreshes the level-up panel's indicator only if that panel has been opened since the last
    /// Init.
    /// </summary>
    public void UpdateSkillIndicatorByClose()
    {
        if (mSkillLevelUpView == true)
        {
            SkillLevelUp.UpdateIndicator();
        }
    }

    /// <summary>
    /// Both lists are cleared first, so the next tree display rebuilds its grids, because
    /// UpdateSkillBundleData rebuilds only when the tree list is empty. SetSelectSkill runs before
    /// SetBaseClass, so it still sees the previous BaseClassData. After that, the current tab is
    /// clicked again, which keeps its selection and scroll because its type is unchanged.
    /// </summary>
    public void RefreshUI(bool resetUI, bool resetSelectSkillData, SkillData skillData = null)
    {        
        mSkillList.Clear();
        mTreeBundleDataList.Clear();

        if (resetSelectSkillData == true)
        {
            SelectSkillData = null;
        }

        // The level-up panel reopens only when the UI is not reset, a selection survives and the
        // panel is visible. If skillData is null, the existing SelectSkillData is kept, since
        // SetSelectSkill assigns only non-null data.
        if (resetUI == false && SelectSkillData != null && SkillLevelUp.gameObject.activeSelf == true)
        {
            SetSelectSkill(false, skillData);
        }
        else
        {
            SetSelectSkill(true);
        }
        SetBaseClass();

        if (ClassEnum == BaseClassEnum.PCCLASS)
        {
            var baseClassData = BaseClassData;
            mSkillList.AddRange(baseClassData.SkillDatas);
            // This relies on SetBaseClass producing a PcClassData whenever ClassEnum is PCCLASS.
            PcClassData pcClassData = baseClassData as PcClassData;
            // Both tree buttons need an owned, non-preview class. Reset needs a tree already
            // chosen, and select needs CanSelectSkillTree.
            InitListener.gameObject.SetActive(pcClassData.SkillTreeType != SkillTreeType.NotSet && !Preview && BaseClassData.IsMine());
            SelectTreeListener.gameObject.SetActive(pcClassData.CanSelectSkillTree() && !Preview && BaseClassData.IsMine());
        }            
        else if (ClassEnum == BaseClassEnum.NPC || ClassEnum == BaseClassEnum.NPCSTORAGE || ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            var baseClassData = BaseClassData;
            mSkillList.AddRange(baseClassData.SkillDatas);
        }            

        if (resetUI == true)
        {
            OnClickSignatureTab(null);
        }
        else
        {
            if (Type == TabType.SIGNATURE_TAB)
            {
                OnClickSignatureTab(null);
            }
            else if (Type == TabType.ACTIVE_TAB)
            {
                OnClickActiveTab(null);
            }
            else if (Type == TabType.PASSIVE_TAB)
            {
                OnClickPassiveTab(null);
            }
            else if (Type == TabType.TREE_TAB && TreeTab.gameObject.activeSelf)
            {
                OnClickTreeTab(null);
            }
            else
            {
                OnClickSignatureTab(null);
            }
        }

        // The indicator refresh also calls UpdateSkillBundleData again, with resetPosition false.
        UpdateSkillInfoTabIndicator();
    }


    /// <summary>
    /// Syncs the tab toggles and content roots with Type; the list root and the tree root are never
    /// both active. When resetPosition is true, meaning the tab changed, the level-up indicator is
    /// updated before the selection is cleared, the panel is hidden and all tree highlights are
    /// removed.
    /// </summary>
    public void OnChangeTab(bool resetPosition)
    {
        bool signatureTabValue = Type == TabType.SIGNATURE_TAB;
        bool activeTabValue = Type == TabType.ACTIVE_TAB;
        bool passiveTabValue = Type == TabType.PASSIVE_TAB;
        bool treeTabValue = Type == TabType.TREE_TAB;

        SignatureTab.Value = signatureTabValue;
        ActiveTab.Value = activeTabValue;
        PassiveTab.Value = passiveTabValue;
        TreeTab.Value = treeTabValue;        

        SkillInfoRoot.SetActive(signatureTabValue || activeTabValue || passiveTabValue);
        TreeInfoRoot.SetActive(treeTabValue);

        if (resetPosition == true)
        {
            SkillLevelUp.UpdateIndicator();
			SelectSkillData = null;
			SkillLevelUp.SafeSetActive(false);
			for(int i=0; i < this.mTreeBundleDataList.Count; ++i)
			{
				this.mTreeBundleDataList[i].SetSelectBG(false);
			}
        }
        UpdateSkillBundleData(signatureTabValue || activeTabValue || passiveTabValue, resetPosition);
    }

    /// <summary>
    /// Clicking the tab that is already current passes resetPosition false, which keeps the
    /// selection, the level-up panel and the scroll position. The other three tab handlers follow
    /// the same rule.
    /// </summary>
    public void OnClickSignatureTab(GameObject obj)
    {
        bool resetPosition = true;
        if (Type == TabType.SIGNATURE_TAB)
        {
            resetPosition = false;
        }
        Type = TabType.SIGNATURE_TAB;
        OnChangeTab(resetPosition);
    }

    public void OnClickActiveTab(GameObject obj)
    {
        bool resetPosition = true;
        if (Type == TabType.ACTIVE_TAB)
        {
            resetPosition = false;
        }
        Type = TabType.ACTIVE_TAB;
        OnChangeTab(resetPosition);
    }

    public void OnClickPassiveTab(GameObject obj)
    {
        bool resetPosition = true;
        if (Type == TabType.PASSIVE_TAB)
        {
            resetPosition = false;
        }
        Type = TabType.PASSIVE_TAB;
        OnChangeTab(resetPosition);
    }

    /// <summary>
    /// Both tree widgets are put back to the start position with height 314 before OnChangeTab.
    /// UpdateSkillBundleData then recomputes their real heights and tree 2's position.
    /// </summary>
    public void OnClickTreeTab(GameObject obj)
    {
        bool resetPosition = true;
        if (Type == TabType.TREE_TAB)
        {
            resetPosition = false;
        }
        Type = TabType.TREE_TAB;
        SkillTree1.transform.localPosition = SKILL_TREE_START_POSITION;
        SkillTree2.transform.localPosition = SKILL_TREE_START_POSITION;
        SkillTree1.height = (int)SKILL_TREE_START_POSITION.y;
        SkillTree2.height = (int)SKILL_TREE_START_POSITION.y;
        OnChangeTab(resetPosition);
    }

    /// <summary>
    /// Fills TypeSkillList from mSkillList for the current tab. Active takes DEFAULT non-passive
    /// skills, passive takes DEFAULT passive skills, and tree takes SKILL_TREE1 or SKILL_TREE2
    /// skills.
    /// </summary>
    public void SetSkillDatas()
    {
        TypeSkillList.Clear();

        if (Type == TabType.SIGNATURE_TAB)
        {
            for (int index = 0; index < mSkillList.Count; ++index)
            {
                // Each signature or burst skill expands into one entry per name in the switch
                // table's SKILL array. For example, three names with one matching the owned skill
                // give the owned SkillData plus two built entries.
                if (mSkillList[index].IsSignatureOrBustSkill)
                {
                    // The lookup depends only on ClassEnum and ClassId, so it returns the same row
                    // for every signature skill.
                    Skill_Switch_Data switchTableData = GetSignatureSwitchTableData();
                    if (switchTableData.ID <= 0)
                        continue;

                    for (int i = 0; i < switchTableData.SKILL.Length; ++i)
                    {                        
                        var skillData = mSkillList[index];
                        if (mSkillList[index].SkillTableData.NAME.Equals(switchTableData.SKILL[i]) == false)
                        {                         
                            // A name that does not match is built from the Skill table at the
                            // owned skill's level, with its required level taken from the same
                            // index of REQUIRE_LEVEL. The owned skill's pre and chain skills are
                            // copied over.
                            var datTable = M2TableDB.Skill.GetDataByNAME(switchTableData.SKILL[i]);
                            skillData = new SkillData((int)datTable.ID, mSkillList[index].SkillLevel, BaseClassData, true, SkillDataType.DEFAULT);                            
                            skillData.RequireLevel = switchTableData.REQUIRE_LEVEL[i];
                            skillData.PreSkill = mSkillList[index].PreSkill;
                            skillData.ChainSkill = mSkillList[index].ChainSkill;
                        }
                        TypeSkillList.Add(skillData);
                    }
                }
            }
        }
        else if (Type == TabType.ACTIVE_TAB)
        {
            for (int index = 0; index < mSkillList.Count; ++index)            
            {
                if (mSkillList[index].SkillDataType == SkillDataType.DEFAULT && GSkillHelper.IsPassiveSkill(mSkillList[index].Type) == false)
                {
                    TypeSkillList.Add(mSkillList[index]);
                }
            }
        }
        else if (Type == TabType.PASSIVE_TAB)
        {
            for (int index = 0; index < mSkillList.Count; ++index)            
            {
                if (GSkillHelper.IsPassiveSkill(mSkillList[index].Type) && mSkillList[index].SkillDataType == SkillDataType.DEFAULT)
                {
                    TypeSkillList.Add(mSkillList[index]);
                }
            }
        }
        else if (Type == TabType.TREE_TAB)
        {
            for (int index = 0; index < mSkillList.Count; ++index)
            {
                if (mSkillList[index].SkillDataType == SkillDataType.SKILL_TREE1 || mSkillList[index].SkillDataType == SkillDataType.SKILL_TREE2)
                {
                    TypeSkillList.Add(mSkillList[index]);
                }
            }
        }
    }

    /// <summary>
    /// Always re-filters first. For the list root, a tab change re-sorts the recycled list, while
    /// staying on the same tab only adjusts the scroll view to the new count.
    /// </summary>
    public void UpdateSkillBundleData(bool isSkillInfoRoot, bool resetPosition = true)
    {
        SetSkillDatas();
        if (isSkillInfoRoot == true)
        {
            if (resetPosition == true)
            {
                SkillInfoRecycling.SortAlphabetically();
            }
            else
            {
                GUIHelper.AdjustScrollView(SkillInfoRecycling, TypeSkillList.Count);
            }
        }
        else
        {
            // Tree rows are rebuilt only when the tree list is empty, as it is after RefreshUI.
            // Otherwise only the layout below is redone using the counts from the last rebuild.
            if (mTreeBundleDataList.Count == 0)
            {
                mTreeBundleDataList.Clear();
                // Old rows are destroyed before new ones are created, so the grids never mix rows
                // from two rebuilds.
                ClearChild(SkillTree1Grid.gameObject);
                ClearChild(SkillTree2Grid.gameObject);
                mSkill1Count = 0;
                mSkill2Count = 0;

                var pcClassData = (BaseClassData as PcClassData);
                // For a ChampionSkill tree the two trees swap places. Tree 2 skills fill the top
                // grid under the tree 2 name, and tree 1 skills go below it. The top label is
                // wrapped in the skill tree info format only when a tree type is set.
                if (pcClassData.SkillTreeType != SkillTreeType.ChampionSkill)
                {
                    string skillTree1 = M2Util.OutputString(M2StrID.SKILLTREE1_NAME, StringType.UI);
                    if (pcClassData.SkillTreeType != SkillTreeType.NotSet)
                    {
                        SkillTree1Label.text = M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_SKILLTREE_INFO, skillTree1);
                    }
                    else
                    {
                        SkillTree1Label.text = skillTree1;
                    }
                    SkillTree2Label.text = M2Util.OutputString(M2StrID.SKILLTREE2_NAME, StringType.UI);
                }
                else
                {
                    string skillTree2 = M2Util.OutputString(M2StrID.SKILLTREE2_NAME, StringType.UI);
                    if (pcClassData.SkillTreeType != SkillTreeType.NotSet)
                    {
                        SkillTree1Label.text = M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_SKILLTREE_INFO, skillTree2);
                    }
                    else
                    {
                        SkillTree1Label.text = skillTree2;
                    }
                    SkillTree2Label.text = M2Util.OutputString(M2StrID.SKILLTREE1_NAME, StringType.UI);
                }

                for (int index = 0; index < TypeSkillList.Count; ++index)
                {
                    if (pcClassData.SkillTreeType != SkillTreeType.ChampionSkill)
                    {
                        if (TypeSkillList[index].SkillDataType == SkillDataType.SKILL_TREE1)
                        {
                            CreateBundle(SkillTree1Grid.gameObject, TypeSkillList[index]);
                            mSkill1Count++;
                        }
                        else if (TypeSkillList[index].SkillDataType == SkillDataType.SKILL_TREE2)
                        {
                            CreateBundle(SkillTree2Grid.gameObject, TypeSkillList[index]);
                            mSkill2Count++;
                        }
                    }
                    else
                    {
                        if (TypeSkillList[index].SkillDataType == SkillDataType.SKILL_TREE2)
                        {
                            CreateBundle(SkillTree1Grid.gameObject, TypeSkillList[index]);
                            mSkill1Count++;
                        }
                        else if (TypeSkillList[index].SkillDataType == SkillDataType.SKILL_TREE1)
                        {
                            CreateBundle(SkillTree2Grid.gameObject, TypeSkillList[index]);
                            mSkill2Count++;
                        }
                    }                        
                }
            }
            // Example: with cellHeight 100 and three rows in the top tree, SkillTree1 height is 3
            // × 100 + 52 = 352. SkillTree2's y is 314 − 300 − 52 = −38, which places it directly
            // under the top tree.
            SkillTree1.height = (int)SkillTree1Grid.cellHeight * mSkill1Count + SKILL_TREE_TOPBAR_HEIGHT;
            SkillTree2.height = (int)SkillTree2Grid.cellHeight * mSkill2Count + SKILL_TREE_TOPBAR_HEIGHT;
            SkillTree2.transform.localPosition = new Vector3(0.0f, SKILL_TREE_START_POSITION.y - SkillTree2Grid.cellHeight * mSkill1Count - SKILL_TREE_TOPBAR_HEIGHT, 0.0f);
            SkillTree1Grid.Reposition();
            SkillTree2Grid.Reposition();
            if (resetPosition == true)
            {
                SkillTreeScrollView.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Opens a purchase popup for resetting the skill tree. The cost starts from the shared config
    /// and is adjusted by the operation event. The ValueInfo flag is true when the event changed
    /// the cost, and confirming calls OnClickPopupInit.
    /// </summary>
    public void OnClickInit(GameObject obj)
    {
        if (false == BaseClassData.IsMine())
        {
            return; 
        }

        int defaultCost = (int)M2SharedConfig.Instance.PC_SKILL_TREE_RESET_COST;
        int currentCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.PC_SKILL_TREE_RESET_COST, 
                                                                        defaultCost);

        var info = new PageBuyCustom.BuyInitSKillData(
         M2Util.OutputString(M2StrID.POPUP_INIT_SKILL_TITLE, StringType.UI),
         M2Util.OutputString(M2StrID.POPUP_INIT_SKILL_DESC, StringType.UI),
         M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI),
         OnClickPopupInit,
         new ValueInfo[] { 
            new ValueInfo( ItemCategory.RUBIT, currentCost, (defaultCost!=currentCost)) 
         });
        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, info);
    }

    /// <summary>
    /// Re-checks ownership, class kind and tree state, and recomputes the cost because it may have
    /// changed while the popup was open. It sends the request only after the goods check with
    /// dialog passes.
    /// </summary>
    public void OnClickPopupInit()
    {
        if (false == BaseClassData.IsMine())
        {
            return;
        }

        if (BaseClassData.ClassEnum == BaseClassEnum.NPC || BaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
            return;

        PcClassData pcClassData = BaseClassData as PcClassData;
        if (pcClassData == null || pcClassData.SkillTreeType == SkillTreeType.NotSet)
            return;

        int defaultCost = (int)M2SharedConfig.Instance.PC_SKILL_TREE_RESET_COST;
        int currentCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.PC_SKILL_TREE_RESET_COST, defaultCost);

        if (false == Player.Instance.CheckGoodsWithDialog(new ValueInfo[] { new ValueInfo(ItemCategory.RUBIT, currentCost, (defaultCost!=currentCost)) }))
        {
            return;
        }

        var packet = new CGResetSkillTreeReqPacket();
        packet.ClassId = pcClassData.ClassId;
        // Asks to switch to the other tree: Normal becomes ChampionSkill, and any other set type
        // becomes Normal.
        packet.Type = (pcClassData.SkillTreeType == SkillTreeType.Normal) ? SkillTreeType.ChampionSkill : SkillTreeType.Normal;

        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// Opens the tree selection page only for an owned PC class that has no tree chosen yet.
    /// </summary>
    public void OnClickSelectTree(GameObject obj)
    {
        if (false == BaseClassData.IsMine())
        {
            return;
        }

        if (BaseClassData.ClassEnum == BaseClassEnum.NPC || BaseClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
            return;

        PcClassData pcClassData = BaseClassData as PcClassData;
        if (pcClassData == null)
            return;
        if (pcClassData.SkillTreeType != SkillTreeType.NotSet)
            return;

        PageSkillTreeSelect.PageData pageData = new PageSkillTreeSelect.PageData(pcClassData);
        M2.UI.PushAdditivePage(UIPageKind.Page_Skill_SelectSkillTree, pageData);
    }

    /// <summary>
    /// Loads and instantiates a fresh row under the given grid with an identity local transform, so
    /// the grid's Reposition can lay it out. SetSkillLevelUp is passed in as the row's callback.
    /// Only rows that have a SkillInfoBundleData are tracked in the tree list used for highlights
    /// and indicators.
    /// </summary>
    private void CreateBundle(GameObject root, SkillData skillData)
    {
        GameObject prefab = ResourceMgr.LoadUIPrefab2D(mBundleName, false);
        GameObject bundleObject = GameObject.Instantiate(prefab) as GameObject;

        bundleObject.transform.parent = root.transform;
        bundleObject.transform.localPosition = Vector3.zero;
        bundleObject.transform.localScale = Vector3.one;
        bundleObject.transform.localRotation = Quaternion.identity;

        bundleObject.SetActive(true);
        SkillInfoBundleData bundleData = bundleObject.GetComponent<SkillInfoBundleData>();

        if (bundleData != null)
        {
            bundleData.SetSkillInfo(skillData, BaseClassData, SetSkillLevelUp);
            bundleData.SetSelectBG(skillData == SelectSkillData);
            bundleData.SetPreview(Preview);

            mTreeBundleDataList.Add(bundleData);
        }
    }

    /// <summary>
    /// DestroyImmediate is needed because Destroy waits until the end of the frame. With Destroy,
    /// childCount would never drop and this loop would not end.
    /// </summary>
    private void ClearChild(GameObject root)
    {
        while (root.transform.childCount > 0)
        {
            Transform tf = root.transform.GetChild(0);
            GameObject.DestroyImmediate(tf.gameObject);
        }
    }

    /// <summary>
    /// All three NPC kinds read the NPC class table's SIG_SKILL name, and PC classes read the PC
    /// class table's BURST_SKILL name. The Skill_Switch row is then looked up by that name.
    /// </summary>
    private Skill_Switch_Data GetSignatureSwitchTableData()
    {
        string type = string.Empty;
        if (ClassEnum == BaseClassEnum.NPC || ClassEnum == BaseClassEnum.NPCSTORAGE || ClassEnum == BaseClassEnum.NPCSOULSTONE)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(BaseClassData.ClassId);
            type = npcClassData.SIG_SKILL;
        }
        else if (ClassEnum == BaseClassEnum.PCCLASS)
        {
            PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(BaseClassData.ClassId);            
            type = pcClassData.BURST_SKILL;
        }
        return M2TableDB.Skill_Switch.GetDataByNAME(type);
    }

    /// <summary>
    /// Hides all four tab indicators, then shows each one that has a skill whose pair is in the
    /// matching PC or NPC new-skill or skill-up list. NPC storage and soul stone classes match
    /// neither branch, so their indicators stay hidden. It then refreshes the shown data without
    /// resetting the scroll and updates every tree row's indicator.
    /// </summary>
    public void UpdateSkillInfoTabIndicator()
    {
        UIIndicatorHelper.SafeSetVisible(SignatureIndicator, false);
        UIIndicatorHelper.SafeSetVisible(ActiveIndicator, false);
        UIIndicatorHelper.SafeSetVisible(PassiveIndicator, false);
        UIIndicatorHelper.SafeSetVisible(TreeIndicator, false);
        for (int i = 0; i < mSkillList.Count; ++i)
        {
            bool isBreak = false;
            if (mSkillList[i].IsSignatureOrBustSkill)
            {
                Skill_Switch_Data switchTableData = GetSignatureSwitchTableData();
                // A class with no valid switch table row skips its signature skills here, just as
                // SetSkillDatas does.
                if (switchTableData.ID <= 0)
                    continue;

                for (int j = 0; j < switchTableData.SKILL.Length; ++j)
                {
                    if (BaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
                    {
                        var pair = new KeyValuePair<long, int>(BaseClassData.DbId, mSkillList[i].SkillId);
                        if (IndicatorMgr.Instance.CharSelect_NewSKill_PC.IsCheckList(pair)
                    || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.IsCheckList(pair))
                        {
                            UIIndicatorHelper.SafeSetVisible(SignatureIndicator, true);
                            isBreak = true;
                        }
                    }
                    else if (BaseClassData.ClassEnum == BaseClassEnum.NPC)
                    {
                        var pair = new KeyValuePair<long, int>(BaseClassData.DbId, mSkillList[i].SkillId);
                        if (IndicatorMgr.Instance.CharSelect_NewSKill_NPC.IsCheckList(pair)
                    || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.IsCheckList(pair))
                        {
                            UIIndicatorHelper.SafeSetVisible(SignatureIndicator, true);
                            isBreak = true;
                        }
                    }
                }
            }
            // The signature pass stops at the first signature skill that turned the indicator on.
            if (isBreak)
                break;
        }

        // Unlike the signature pass, this pass checks every skill. Each hit lights the indicator
        // of the tab that SetSkillDatas would list it under.
        for (int i = 0; i < mSkillList.Count; ++i)
        {
            bool isBreak = false;
            if (BaseClassData.ClassEnum == BaseClassEnum.PCCLASS)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, mSkillList[i].SkillId);
                if (IndicatorMgr.Instance.CharSelect_NewSKill_PC.IsCheckList(pair)
                    || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC.IsCheckList(pair))
                {
                    isBreak = true;
                }
            }
            else if (BaseClassData.ClassEnum == BaseClassEnum.NPC)
            {
                var pair = new KeyValuePair<long, int>(BaseClassData.DbId, mSkillList[i].SkillId);
                if (IndicatorMgr.Instance.CharSelect_NewSKill_NPC.IsCheckList(pair)
                    || IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC.IsCheckList(pair))
                {
                    isBreak = true;
                }
            }

            if (isBreak)
            {
                if (mSkillList[i].SkillDataType == SkillDataType.DEFAULT && GSkillHelper.IsPassiveSkill(mSkillList[i].Type) == false)
                {
                    UIIndicatorHelper.SafeSetVisible(ActiveIndicator, true);
                }
                if (mSkillList[i].SkillDataType == SkillDataType.DEFAULT && GSkillHelper.IsPassiveSkill(mSkillList[i].Type) == true)
                {
                    UIIndicatorHelper.SafeSetVisible(PassiveIndicator, true);
                }
                if (mSkillList[i].SkillDataType == SkillDataType.SKILL_TREE1 || mSkillList[i].SkillDataType == SkillDataType.SKILL_TREE2)
                {
                    UIIndicatorHelper.SafeSetVisible(TreeIndicator, true);
                }
            }
        }

        bool signatureTabValue = Type == TabType.SIGNATURE_TAB;
        bool activeTabValue = Type == TabType.ACTIVE_TAB;
        bool passiveTabValue = Type == TabType.PASSIVE_TAB;
        bool treeTabValue = Type == TabType.TREE_TAB;
        UpdateSkillBundleData(signatureTabValue || activeTabValue || passiveTabValue, resetPosition: false);

        for (int i = 0; i < mTreeBundleDataList.Count; ++i)
        {
            mTreeBundleDataList[i].UpdateIndicator();
        }
    }

    /// <summary>
    /// Walks every result in the answer. Only the skill tree reset answer is handled, and other
    /// packet ids are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ans = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < ans.ResultList.Count; ++i)
        {
            PacketBase packet = ans.ResultList[i];

            switch ((CGPacketId)packet.PacketId)
            {
                case CGPacketId.GC_ResetSkillTreeAnsPacketId:
                    ResetSkillTreeAnsPacketHandler(packet);
                    break;
            }
        }
    }
    /// <summary>
    /// On success, closes the tree selection page and the purchase popup and shows the
    /// selected-tree page for the current class. It then refreshes the panel on its current tab
    /// with the selection cleared. Any other error code leaves the UI unchanged here.
    /// </summary>
    private void ResetSkillTreeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetSkillTreeAnsPacket pinfo = recvedPacket as GCResetSkillTreeAnsPacket;

        if (pinfo.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Skill_SelectSkillTree);
            M2.UI.PushAdditivePage(UIPageKind.Page_SelectedSkillTree, new PageSelectedSkillTree.PageData(BaseClassData));
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
            RefreshUI(false, true);
        }
    }
}
