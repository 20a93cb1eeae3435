/*
 * Runs the town-battle defense deck editor: a fixed row of deck slots plus a scrollable list of
 * all owned NPCs. TownDefenseNpcList is the working copy of the deck, one entry per deck slot,
 * where 0 marks an empty slot. Every edit path (inventory clicks, deck-slot clicks, auto setting,
 * the character-select callback) changes that list and the slot visuals, then refreshes the buff
 * level, the combat power and the auto-setting indicator. Nothing reaches the server until Confirm
 * or Practice sends the non-empty entries in a save request.
 */
using UnityEngine;
using System.Collections.Generic;
using M2Client;
using SytaVia;

public class PageDefenseDeck : PageViewWithPageWindow
{
    private UISlot[] mSlots;
    public UISlot[] Slots
    {
        get
        {
            // Builds the pool on first access, so RefreshList and the other methods can use
            // Slots.Length before SetPool has run elsewhere.
            if (mSlots.IsEmpty()) SetPool();
            return mSlots;
        }
    }
    public Transform[] DefenseDeckPos;
    public UIContentSort ContentSort;
    public UIRecyclingContent RecyclingContent;
    public UIEventListener TownBattlePracticeListener;
    public UIEventListener ConfirmListener;
    public UIEventListener CharacterListener;
    public UIIndicator CharacterIndicator;
    public UIEventListener AutoSettingListener;
    public UILabel CombatPower;
    public UIIndicator AutoSettingIndicator;
    public UILabel BuffSkillValue;
    public UILabel BuffSkillAddValue;

    /// <summary>
    /// Deck NPC ids indexed by slot position; 0 means the slot is empty.
    /// </summary>
    [System.NonSerialized] public List<long> TownDefenseNpcList = new List<long>();
    /// <summary>
    /// Ids of all NPCs the player owns, in the order used by the scrolling list.
    /// </summary>
    [System.NonSerialized] public List<long> NpcList = new List<long>();
    /// <summary>
    /// Stays null until Initialze asks GSortHelper for it, so the first RefreshList leaves NpcList
    /// unsorted.
    /// </summary>
    private ContentDetailSortType[] mSortList;

    #region PageBase
    public override void SetPool()
    {
        base.SetPool();
        // Pools slots at the DefenseDeckPos anchors and gives each one a click handler that
        // removes its NPC from the deck.
        UIMgr.Instance.SetPools(ref mSlots, this, DefenseDeckPos, SetSlotsPostProcess);
    }
    void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.Listener.onClick = OnClickDefenseSlot;
    }
    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePools(ref mSlots);
    }
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_TownBattleDefenseDeck;
    }
    public override void OnPostEnable()
    {
        Initialze();
    }
    public override UIWebHelpKind[] WebHelpKind { 
        get { return new UIWebHelpKind[]{UIWebHelpKind.GUIDE_DEFENCE_SPOT_01}; }
    }
    public override string TitleLabelInfo { 
        get { return M2Util.OutputStringFormat(M2StrID.TOWNMAP_DEFENSESPOT_DECK_TITLE); }
    }
    public override UIEventListener.VoidDelegate CloseCallback {
        get { return (obj) => { M2.UI.PopAdditivePage(this.GetPageKind()); }; }
    }
    
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        BuffSkillAddValue.SafeSetActive(false);
        TownBattlePracticeListener.onClick = OnClickTownBattlePractice;
        ConfirmListener.onClick = OnClickConfirm;
        CharacterListener.onClick = OnClickCharacter;
        AutoSettingListener.onClick = OnClickAutoSetting;
        UIFocusInfo.SetFocusInfo(AutoSettingListener, UIFocusKind.TOWNMAP_DEFENCE_AUTO_DEPLOY_BUTTON);
        UIFocusInfo.SetFocusInfo(ConfirmListener, UIFocusKind.TOWNMAP_DEFENCE_DEPLOY_CONFIRM_BUTTON);
        IndicatorMgr.Instance.CharSelectIndicator.Add(CharacterIndicator);
        CharacterIndicator.UpdateIndicatorPos(CharacterListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        AutoSettingIndicator.UpdateIndicatorPos(AutoSettingListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }
    #endregion

    #region PageMethod
    public class PageData : PageBaseData
    {
        public PageData() : base(UIPageKind.Page_TownBattleDefenseDeck) { }
    }
    #endregion

    #region Method
    /// <summary>
    /// Order matters: RefreshList rebuilds the data lists before the sort control and the recycling
    /// view read them, and RefreshUI draws the slots last.
    /// </summary>
    public void Initialze()
    {
        RefreshList();
        ContentSort.Initialze(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, true, RefreshSortInvenList);
        mSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
        RecyclingContent.SortAlphabetically();
        RefreshUI();
    }
    public void RefreshList()
    {
        TownDefenseNpcList.Clear();
        List<long> defenseDeck = Player.Instance.TownBattleDefenseDeck;
        // Pads or trims the saved deck to exactly Slots.Length entries. For example, with 5 slots
        // and a saved deck [a,b,c], the list becomes [a,b,c,0,0].
        for (int i = 0; i < Slots.Length; i++)
        {
            if(defenseDeck.Count > i)
                TownDefenseNpcList.Add(defenseDeck[i]);
            else
                TownDefenseNpcList.Add(0);
        }

        NpcList.Clear();
        // Walks the player's NPC dictionary and keeps only its keys.
        var epr = Player.Instance.NpcDic.GetEnumerator();
        while (epr.MoveNext())
        {
            NpcList.Add((long)epr.Current.Key);
        }
        // Sorts only once a sort list exists.
        if (mSortList != null)
            NpcList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, mSortList));

        AutoSettingIndicator.SafeSetVisible(IsAutoSettingEnable());
    }
    public void RefreshUI()
    {
        for (int i = 0; i < Slots.Length; i++) {
            // After RefreshList the list length equals Slots.Length; the else branch covers a
            // shorter list by clearing the slot.
            if (TownDefenseNpcList.Count > i) {
                NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, TownDefenseNpcList[i]);
                SetSlotData(i, data);
            }
            else {
                SetSlotData(i, null);
            }
        }
        RefreshDefenseDeckBuffSkill();
        RefreshDefenseDeckCombatPower();

        // Redraws the recycling list so each inventory entry can show its current deck membership.
        RecyclingContent.ResetChild();
        AutoSettingIndicator.SafeSetVisible(IsAutoSettingEnable());
    }
    /// <summary>
    /// Callback given to ContentSort. It keeps the chosen sort so later RefreshList calls reuse it,
    /// then re-sorts and redraws only the inventory list.
    /// </summary>
    public void RefreshSortInvenList(ContentDetailSortType[] sortType)
    {
        mSortList = sortType;
        NpcList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, mSortList));
        RecyclingContent.ResetChild();
    }
    public void RefreshDefenseDeckCombatPower()
    {
        int combatPower = 0;
        for (int i = 0; i < TownDefenseNpcList.Count; i++) {
            // Skips empty slots, so an empty deck shows 0.
            if (TownDefenseNpcList[i] != 0) {
                NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, TownDefenseNpcList[i]);
                combatPower += data.GetCombatPower(StageType.TOWN_BATTLE_DEFENSE);
            }
        }
        CombatPower.text = GUIHelper.GetLabelByNumberFormat(combatPower);
    }
    public void RefreshDefenseDeckBuffSkill()
    {
        // The buff level is the number of configured hero-count thresholds that the filled slots
        // reach. For example, with thresholds [1,3,5] and 4 filled slots, indexes 0 and 1 pass, so
        // skillLv is 2.
        int heroCount = 0;
        int skillLv = 0;
        for (int i = 0; i < TownDefenseNpcList.Count; i++) {
            if (TownDefenseNpcList[i] == 0) continue;
            heroCount++;
        }
        for (int i = 0; i < M2SharedConfig.Instance.TOWNBATTLE_DEFENDE_DECK_HERO_NUM.Count; i++) {
            // Each passing index overwrites skillLv with i + 1, so the last threshold met decides
            // the level.
            if ((int)M2SharedConfig.Instance.TOWNBATTLE_DEFENDE_DECK_HERO_NUM[i] <= heroCount)
                skillLv = i + 1;
        }
        Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_DEFENSE_DECK_BUFF);
        M2Client.SkillPowerUpData skillPowerUpData = new M2Client.SkillPowerUpData(skillData.SKILL_LEVEL_UP_TYPE, 1, SkillDataCategory.CHAR_SKILL);
        // Takes the effect amount of the buff skill at level 1 and multiplies it by skillLv; with
        // no heroes the power is 0.
        int power = M2TablesExt.GetEffectAmount(skillData, 0, skillPowerUpData) * skillLv;

        BuffSkillValue.text = M2Util.OutputStringFormat(M2StrID.TOWN_DEFENSE_SKILL_VALUE, GSkillHelper.GetSkillValueConvert(power, M2TablesExt.GetEffectFormulaType(skillData, 0)));
    }
    public void SetSlotData(int index, NpcClassBaseData data)
    {
        // Ignores indexes beyond the pooled slots.
        if (Slots.Length <= index) return;

        if (data != null) {
            Slots[index].SetClassByClassData(data);
            // The slot Key holds the NPC db id; the click handlers match on it and treat 0 as
            // empty.
            Slots[index].Key = data.DbId;
        }
        else {
            Slots[index].ResetSlot();
            Slots[index].Key = 0;
            // Fills the empty placeholder with a 1-based position number, so slot 0 reads as 1.
            Slots[index].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, index + 1));
        }
    }

    /// <summary>
    /// Toggles an inventory NPC. If it is already in the deck, its slot is emptied. If not, it goes
    /// into the first empty slot, unless an NPC of the same group is already deployed. When no slot
    /// is empty, nothing changes.
    /// </summary>
    public void OnClickInvenSlot(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null) return;

        int findIndex = TownDefenseNpcList.FindIndex(x => x == slot.Key);
        if (findIndex >= 0) {
            SetSlotData(findIndex, null);
            // Keeps the data list in step with the slot that was just cleared.
            TownDefenseNpcList[findIndex] = 0;
        }
        else {
            if (Player.Instance.IsEqualNpcGroupByNpcList(slot.Key, TownDefenseNpcList)) return;
            for (int i = 0; i < Slots.Length; i++) {
                if (Slots[i].Key == 0) {
                    NpcClassBaseData data = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, slot.Key);
                    SetSlotData(i, data);
                    TownDefenseNpcList[i] = slot.Key;
                    break;
                }
            }
        }

        RecyclingContent.ResetChild();
        RefreshDefenseDeckBuffSkill();
        RefreshDefenseDeckCombatPower();
        AutoSettingIndicator.SafeSetVisible(IsAutoSettingEnable());
    }
    public void OnClickDefenseSlot(GameObject obj)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        // A click on an empty deck slot does nothing.
        if (slot == null || slot.Key == 0) return;

        for (int i = 0; i < Slots.Length; i++) {
            // Clears only the first slot whose key matches.
            if (Slots[i].Key == slot.Key) {
                SetSlotData(i, null);
                TownDefenseNpcList[i] = 0;
                break;
            }
        }

        RecyclingContent.ResetChild();
        RefreshDefenseDeckBuffSkill();
        RefreshDefenseDeckCombatPower();
        AutoSettingIndicator.SafeSetVisible(IsAutoSettingEnable());
    }
    private void SendTownBattleDeckPacket()
    {
        List<long> npcList = new List<long>();
        for (int i = 0; i < TownDefenseNpcList.Count; i++) {
            // Drops empty entries, so the server receives a compact list without slot positions;
            // [a,0,b] is sent as [a,b].
            if (TownDefenseNpcList[i] > 0)
                npcList.Add(TownDefenseNpcList[i]);
        }

        M2Share.Packet.CGPacket.CGSaveTownBattleDefenseDeckReqPacket req = new M2Share.Packet.CGPacket.CGSaveTownBattleDefenseDeckReqPacket();
        req.NpcIdList = npcList;
        M2Network.GGameServer.Instance.Send(req);
    }
    public void OnClickConfirm(GameObject obj)
    {
        SendTownBattleDeckPacket();
        M2.UI.PopAdditivePage(GetPageKind());
    }
    public void OnClickTownBattlePractice(GameObject obj)
    {
        // Saves the current deck before the practice party-setting page opens.
        SendTownBattleDeckPacket();
        PagePartySetting.TownBattlePageData data = PagePartySetting.TownBattlePageData.CreatePracticeData(Player.Instance.PcDbId);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
    }
    public void OnClickCharacter(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, new PageCharacterSelect.PageData(
            PageCharacterSelect.TabType.NPC, 
            Player.Instance, 
            () =>
            {
                // Passed to the character-select page, which can call it later; rebuilding both
                // lists and the UI then picks up changes made on that page.
                RefreshList();
                RefreshUI();
            }));
    }
    /// <summary>
    /// Empties the deck, then walks NPCs in the order of the combat-power comparer and fills empty
    /// slots one by one. NPCs whose group is already deployed are skipped.
    /// </summary>
    public void OnClickAutoSetting(GameObject obj)
    {
        List<long> bestList = new List<long>(NpcList);
        bestList.Sort(Player.Instance.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_DEFENSE_DECK, new ContentDetailSortType[]{ ContentDetailSortType.CombatPower }));

        for (int i = 0; i < TownDefenseNpcList.Count; i++)
        {
            TownDefenseNpcList[i] = 0;
        }

        bool isFindDeck = false;
        for (int i = 0; i < bestList.Count; i++)
        {
            if (Player.Instance.IsEqualNpcGroupByNpcList(bestList[i], TownDefenseNpcList))
                continue;

            // isFindDeck stays true only if no empty slot was found for this NPC, meaning the deck
            // is full and the outer loop can stop.
            isFindDeck = true;
            for (int j = 0; j < TownDefenseNpcList.Count; j++)
            {
                if (TownDefenseNpcList[j] == 0)
                {
                    isFindDeck = false;
                    TownDefenseNpcList[j] = bestList[i];
                    break;
                }
            }

            if (isFindDeck)
                break;
        }

        RefreshUI();
    }
    /// <summary>
    /// Returns true only when at least one slot is empty and some owned NPC is neither in the deck
    /// nor in a group already deployed. This drives the auto-setting indicator.
    /// </summary>
    public bool IsAutoSettingEnable()
    {
        List<long> bestList = new List<long>(NpcList);
        
        bool isRegist = false;
        for (int i = 0; i < TownDefenseNpcList.Count; i++)
        {
            // Treats any non-positive id as an empty slot.
            if(TownDefenseNpcList[i] <= 0)
            {
                isRegist = true;
                break;
            }
        }

        if (!isRegist)
            return false;

        for (int i = 0; i < bestList.Count; i++)
        {
            if (Player.Instance.IsEqualNpcGroupByNpcList(bestList[i], TownDefenseNpcList))
                continue;

            if (TownDefenseNpcList.IndexOf(bestList[i]) < 0)
                return true;
        }

        return false;
    }
    #endregion
}
