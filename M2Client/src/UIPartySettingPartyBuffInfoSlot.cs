/*
 * Gathers the characters picked in the other info slots and turns them into the list of buffs and
 * skills shown for that party. Initalize picks the title by stage type and clears earlier results.
 * RefreshInfoSlot walks the slot dictionary, wraps each selected id in a stat character (PC,
 * companion or guild companion) and hands the list, with a flag for whether any PC was found, to
 * SetBuffList. SetBuffList rebuilds SkillDataList and HasAvailableHonorTitleSkill, toggles the
 * empty-state label, then calls ResetChild on the recycling content.
 */
using SytaVia;
using M2Client;
using M2Share;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// Lists party buffs, party-size buffs and honor title skills for the current party selection.
/// </summary>
public class UIPartySettingPartyBuffInfoSlot : UIPartySettingInfoSlot
{
    public UILabel InfoSlotTitle;

    /// <summary>
    /// Set by SetBuffList only when a PC is in the party and the player's own honor title list has
    /// at least one contents skill for this stage type; Initalize and the async team PvP branch
    /// reset it to false.
    /// </summary>
    public bool HasAvailableHonorTitleSkill;
    public UIRecyclingContent RecyclingContent;
    public GameObject NoContentsLabelObject;

    /// <summary>
    /// Cleared by Initalize and at the start of every SetBuffList, so it only ever holds skills for
    /// the latest party.
    /// </summary>
    public List<SkillData> SkillDataList = new List<SkillData>();

    public override void SetPartySetting(PagePartySetting page)
    {
        base.SetPartySetting(page);
        // Keeps the scroll panel's depth tied to the highest depth of the owning page;
        // SetScrollViewDepth applies the same rule for any other page view.
        RecyclingContent.Scroll.panel.depth = SceneSwitchManager.Instance.GetHighestPageDepth(mPagePartySetting);
    }

    public override void Initalize(int stageId, StageType stageType, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
    {
        SetStageInitData(stageId, stageType, stageBossAttribute);

        // Async team PvP shows a dispatch-buff title; every other stage type uses the party-buff
        // title.
        if (stageType == StageType.TEAM_PVP_ASYNC)
        {
            InfoSlotTitle.text = M2Util.OutputString(M2StrID.PARTY_SETTING_DISPATCH_BUFF, StringType.UI);
        }
        else
        {
            InfoSlotTitle.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_PARTY_BUFF, StringType.UI);
        }

        // Results from a previous stage are dropped here; the list stays empty until
        // RefreshInfoSlot runs.
        SkillDataList.Clear();
        HasAvailableHonorTitleSkill = false;
        RecyclingContent.SortAlphabetically();
    }

    public void SetScrollViewDepth(IPageView pageView)
    {
        RecyclingContent.Scroll.panel.depth = SceneSwitchManager.Instance.GetHighestPageDepth(pageView);
    }

    public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        RecyclingContent.SortAlphabetically();
    }

    public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        // Dispatch parties in async team PvP show no computed buffs; the list is only cleared.
        if (StageType == StageType.TEAM_PVP_ASYNC)
        {
            SkillDataList.Clear();
            HasAvailableHonorTitleSkill = false;
            RecyclingContent.ResetChild();
            return;
        }

        var characterList = new List<SytaVia.ICharacter>();
        bool hasPcInparty = false;

        // Only PC class, companion, dispatch companion and guild companion slots add characters;
        // any other slot type, such as team PvP, contributes nothing.
        foreach (var node in slotList)
        {
            switch (node.Key)
            {
                case PagePartySetting.INFO_SLOT_TYPE.PC_CLASS:
                    {
                        var slot = node.Value as UIPartySettingPcClassInfoSlot;
                        var list = slot.GetInfoSelectList();

                        for (int i = 0; i < list.Count; ++i)
                        {
                            // Ids of zero or less mark empty slots and are skipped.
                            if (list[i] > 0)
                            {
                                // The honor title skill flag in SetBuffList depends on having at
                                // least one PC in the party.
                                if (!hasPcInparty)
                                {
                                    hasPcInparty = true;
                                }
                                // PC and companion entries wrap the database id, while guild
                                // entries below wrap already resolved class data.
                                characterList.Add(new PcClassStatCharacter(list[i]));
                            }
                        }
                    }
                    break;
                case PagePartySetting.INFO_SLOT_TYPE.NPC:
                case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
                    {
                        var slot = node.Value as UIPartySettingCharListSlot;
                        var list = slot.GetInfoSelectList();

                        for (int i = 0; i < list.Count; i++)
                        {
                            long dbId = list[i];

                            if (dbId > 0)
                            {
                                characterList.Add(new NpcStatCharacter(dbId));
                            }
                        }
                    }
                    break;
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
                    {
                        var slot = node.Value as UIPartySettingGuildNpcInfoSlot;
                        var list = slot.GetInfoSelectList();

                        for (int i = 0; i < list.Count; i++)
                        {
                            long dbId = list[i];

                            // Guild companions come from shared guild data. Ids without data,
                            // including empty slots, are skipped.
                            var data = Player.Instance.GetGuildShareNpcClassData(dbId);
                            if(data != null)
                                characterList.Add(new NpcStatCharacter(data, null, null));
                        }
                        break;
                    }
            }
        }
        // An empty characterList still reaches SetBuffList, which then clears the list and can
        // still report an available honor title skill.
        SetBuffList(characterList, hasPcInparty);
    }

    /// <summary>
    /// Rebuilds SkillDataList from scratch in this order: party buffs, party-count buffs, then each
    /// character's honor title skills for this stage.
    /// </summary>
    public void SetBuffList(List<SytaVia.ICharacter> characterList, bool hasPcInParty)
    {
        SkillDataList.Clear();

        //Honor Part - 명예 칭호 
        HasAvailableHonorTitleSkill = hasPcInParty
                                        && GStatHelper.GetPassiveActiveContentsSkillList(Player.Instance.GetHonorTitleSkillList(), StageType, false).Count > 0;

        // Party buffs depend on the whole character list and the stage type; results are cast to
        // SkillData so they share one list with the other kinds.
        var partyBuffSkillList = SharedStatCalculator.GetPartyBuffSkillList(characterList, StageType);
        SkillDataList.AddRange(partyBuffSkillList.Cast<SkillData>());
         
        // The party-count stat set is computed once from the whole party and then fed into the
        // count-based buff lookup.
        var partyCountStatSet = SharedStatCalculator.GetPartyCountStatSet(characterList);

        var list = SharedStatCalculator.GetPartyCountBuffSkillList(characterList, partyCountStatSet, StageType);
        SkillDataList.AddRange(list.Cast<SkillData>());

        for (int i = 0; i < characterList.Count; ++i) 
        {
            // Each character's passive skills are first narrowed to honor title skills, then to
            // those usable in this stage type; a character with none adds nothing.
            var honorTitleSkillList = GStatHelper.GetHonorTitleSkillSeivedList(characterList[i].PassiveSkills, false);

                var contentsSkillList = GStatHelper.GetPassiveActiveContentsSkillList(honorTitleSkillList, StageType, true);
                if (contentsSkillList.Count > 0)
                {
                    SkillDataList.AddRange(contentsSkillList.Cast<SkillData>());
                }

        }

        // The empty-state label shows only when there are no skills and no usable honor title
        // skill.
        NoContentsLabelObject.SetActive(!HasAvailableHonorTitleSkill && !(SkillDataList.Count > 0));
        // Called after SkillDataList and the label are final, so the recycling content is reset
        // against the rebuilt list.
        RecyclingContent.ResetChild();
    }
}
