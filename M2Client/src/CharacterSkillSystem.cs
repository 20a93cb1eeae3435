/*
 * Builds and manages a combat character's skills, and switches which five-slot skill group is
 * offered at any moment. The InitSkill or InitMonsterSkill methods fill a table-ID lookup, an
 * active-skill list, passive buckets and a default slot group. ActivateSkill and OnEventOccur can
 * then swap in a chain group or a one-slot event group. A coroutine swaps the default group back
 * after a delay. Pending cooldown resets, conditional-passive cooldown times and per-process
 * snapshots are kept alongside. The Filter classes that follow hold a set of selected values and
 * test other values against it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2;

/// <summary>
/// The Init methods replace the state from earlier calls, so call one of them before any lookup,
/// activation or AI query. StopAllCoroutines is used to cancel a pending group revert, and it also
/// stops every other coroutine running on this component.
/// </summary>
public class CharacterSkillSystem : CharacterSystemBase
{
    private M2CombatCharacterBase mOwner;
    private SkillSlotGroup mCurrentSkillGroup = new SkillSlotGroup();
    /// <summary>
    /// The five-slot group that GetSkillSlot reads. Every assignment through the setter raises
    /// OnChangeSkillGroup with slot index -1, even when the same group is assigned again.
    /// </summary>
    public SkillSlotGroup CurrentSkillGroup
    {
        get
        {
            return mCurrentSkillGroup;
        }
        private set
        {
            mCurrentSkillGroup = value;
            if (OnChangeSkillGroup != null)
                OnChangeSkillGroup(value, -1);
        }
    }

    /// <summary>
    /// Set by ActivateSkill and by the sync-mode path of ResetCoolTime. Cleared to null by
    /// ResetSkillChainInfo and SetSkillChainInfo.
    /// </summary>
    public SkillSlotInfo LastActivateSkillSlotInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// True after AddSkillChainInfo steps into a chain group. False once SetLastSkillChainInfo runs
    /// for the final skill of a chain.
    /// </summary>
    public bool SkillChainable
    {
        get;
        private set;
    }

    /// <summary>
    /// Goes up by one on each chain step or final chain skill. ResetSkillChainInfo and
    /// SetSkillChainInfo put it back to zero.
    /// </summary>
    public int SkillChainIndex
    {
        get;
        private set;
    }

    /// <summary>
    /// The event that opened the current one-slot event group. It stays NONE after any chain step
    /// or reset.
    /// </summary>
    public SytaVia.AttackResult SkillEventType
    {
        get;
        private set;
    }

    /// <summary>
    /// The second argument is -1 when the whole group changes, or a slot index when
    /// OnIgnoreCooltime refreshes one slot. The Init methods set this to null, so listeners must
    /// subscribe again after each init.
    /// </summary>
    public System.Action<SkillSlotGroup, int> OnChangeSkillGroup;

    //스킬 그룹
    private SkillSlotGroup mDefaultSkillGroup;
    //발동형 스킬 
    private SkillSlotInfo mProcSkill;
    //시그니처 스킬 (NPC 전용, 장착 후 100% 발동 )
    private SkillSlotInfo mSignatureSkill;
    //액티브 스킬 ID : 
    private SkillSlotInfo mBurstSkill;

    /// <summary>
    /// Keyed by skill table ID. It holds active, chain, event, signature, burst, passive and
    /// sub-skill slots, and a later entry with the same ID replaces the earlier one. The proc skill
    /// is not added here.
    /// </summary>
    private Dictionary<M2Int, SkillSlotInfo> mSkillSlotInfoDic = new Dictionary<M2Int, SkillSlotInfo>();

    //쿨타임 초기화 스킬 Group ( Key : SKILL_GROUP : Value )
    private readonly Dictionary<string, ResetCooltimeSkillData> mCooltimeResetSkillGroup = new Dictionary<string, ResetCooltimeSkillData>();

    /// <summary>
    /// Pairs a slot with the group that contains it, so a synced cooldown reset can bring that
    /// group back. The group is null for event and signature skills, and then only the cooldown
    /// restarts.
    /// </summary>
    public class ResetCooltimeSkillData
    {
        public SkillSlotInfo SkillSlotInfo;
        public SkillSlotGroup ContainSkillGroup;
        public ResetCooltimeSkillData(SkillSlotInfo slotInfo, SkillSlotGroup group)
        {
            SkillSlotInfo = slotInfo;
            ContainSkillGroup = group;
        }
    }

    /// <summary>
    /// A SKILL_GROUP key left by ResetCoolTime. The next ActivateSkill call always clears it,
    /// whether or not the key matches.
    /// </summary>
    private string mResetCoolTimeSkillGroup;

    //사용 가능한 액티브 스킬 리스트
    private List<SkillSlotInfo> mAvailableActiveSkillList = new List<SkillSlotInfo>();

    //발동시 체인 스킬 로 판별된 스킬
    private Dictionary<SkillSlotInfo, SkillSlotGroup> mChainSkillGroup = new Dictionary<SkillSlotInfo, SkillSlotGroup>();

    //특정 이벤트 발동시 즉시 발현되는 스킬 ( Key : Event Type, Value : SkillId )
    private Dictionary<SytaVia.AttackResult, SkillSlotInfo> mEventSkillGroup = new Dictionary<SytaVia.AttackResult, SkillSlotInfo>(new AttackResultComparer());

    //사용 가능한 패시브 스킬 리스트
    private List<SytaVia.ISkillInfo> mAvailablePassiveSkillList = new List<SytaVia.ISkillInfo>();
    //조건형 패시브 스킬 ( Key : ConditionType, Value : 조건 발동 패시브 스킬 )
    private Dictionary<SytaVia.SkillConditionType, List<SytaVia.ISkillInfo>> mConditionalPassiveList = new Dictionary<SytaVia.SkillConditionType, List<SytaVia.ISkillInfo>>(new SkillConditionTypeComparer());
    
	//조건형 패시브 스킬 발동 가능 시간 : Key : skillTableid , Value : available time 
	private List<M2Int, M2Int> mConditionalPassiveAvailableTimeList = new List<M2Int, M2Int>();	

    //트리거형 패시브 스킬
    // Key : skillId
    public Queue<M2Int> mPassiveAdvancedSkillQueue = new Queue<M2Int>();

    /// <summary>
    /// Passed to SetAISkillActivateCount for every HEAL AI skill built by AddSkillData.
    /// InitHealSkillCount only changes it for friend-layer or PvP characters, so other characters
    /// keep the value they already had.
    /// </summary>
    private M2Int mAvailableHealSkillCount = -1;
    //사용가능한 스킬 검증용
    private Dictionary<SytaVia.CalculateProcess, List<int>> mVerifySnapshotDict = new Dictionary<SytaVia.CalculateProcess, List<int>>(new CalculateProcessComparer());

    /// <summary>
    /// mOwner is read by the monster AI checks and by ReturnSkillGroup, so this must run before
    /// either of them.
    /// </summary>
    public override void InitComponent()
    {
        base.InitComponent();
        mOwner = GetComponent<M2CombatCharacterBase>();
    }

    /// <summary>
    /// A Friend-layer character gets -1. In a town battle or against a PvP target the shared PvP
    /// cap is used. In any other case the field is left as it was.
    /// </summary>
    private void InitHealSkillCount(M2CombatCharacterBase character)
    {
        if (character.Layer == SceneLayer.Friend)
        {
            mAvailableHealSkillCount = -1;
        }
        else if (WorldMgr.Instance.IsTownBattle || SytaVia.Util.CheckPvPTarget(character.ObjectKey))
        {
            mAvailableHealSkillCount = M2SharedConfig.Instance.ENEMY_AI_MAX_HEAL_COUNT_PVP;
        }
    }

    /// <summary>
    /// 모든 스킬을 초기화 합니다.
    /// </summary>
    public void InitSkill(M2CombatCharacterBase character, List<M2Client.SkillData> activeSkills, List<M2Client.SkillData> signatureSkills, List<M2Client.SkillData> passiveSkills, M2Client.SkillData procSkill)
    {
        //액티브 스킬
        mBurstSkill = null;

        // Runs before InitActiveSkills because AddSkillData reads the heal count when it builds
        // HEAL slots.
        InitHealSkillCount(character);

        // This clears the lookup and the active list. It has to come first, because the signature,
        // passive and burst steps add to those collections afterwards.
        InitActiveSkills(character, activeSkills);
        //시그니처 스킬
        InitSignatureSkill(character, signatureSkills);
        //패시브 스킬
        InitPassiveSkills(character, passiveSkills);
        //발동형 스킬
        InitProcSkill(character, procSkill);

        //버스트 스킬
        if (character.Type == M2ObjectType.Player)
        {
            // Only a Player, a Friend that Player.Instance recognises, or a RemotePlayer gets a
            // burst skill. Any other character keeps the null set at the top of InitSkill.
            InitBurstSkill(character, signatureSkills);
        }
        else if (character.Type == M2ObjectType.Friend && Player.Instance.IsFriend(character.ObjectKey.Id))
        {
            InitBurstSkill(character, signatureSkills);
        }
        else if (character.Type == M2ObjectType.RemotePlayer)
        {
            InitBurstSkill(character, signatureSkills);
        }

        // Clears chain state left over from a previous setup, so SkillChainIndex starts at zero.
        ResetSkillChainInfo();
    }

    /// <summary>
    /// 버스트 스킬을 초기화 합니다.
    /// </summary>
    /// <param name="character"></param>
    /// <param name="burstSkillList"></param>
    public void InitBurstSkill(M2CombatCharacterBase character,List<M2Client.SkillData> burstSkillList)
    {
        // A null list leaves mBurstSkill unchanged.
        if (burstSkillList == null) return;

        //버스트 스킬
        if (burstSkillList.Count > 0)
        {
            // Only the first entry is considered. If its level is zero or below, no burst skill is
            // created.
            M2Client.SkillData skillData = burstSkillList[0];
            if (skillData.SkillLevel > 0)
            {
                mBurstSkill = new SkillSlotInfo(character, skillData, -1, SkillKind.BURST);
                mSkillSlotInfoDic[skillData.SkillId] = mBurstSkill;
                // Inserted at the front of the list. Because this runs after InitSignatureSkill, a
                // burst skill ends up ahead of any signature skill.
                mAvailableActiveSkillList.Insert(0, mBurstSkill);
                UpdateSubSkill(character,skillData);
            }
        }
    }

    /// <summary>
    /// Registers a slot under its SKILL_GROUP key so that ResetCoolTime can find it later.
    /// </summary>
    private void SetResetSkillData(SkillSlotInfo slotInfo, SkillSlotGroup group)
    {
        string skillGroupKey = slotInfo.SkillData.SkillTableData.SKILL_GROUP;
        // Skills with a null, empty or "0" group key are never registered for cooldown reset.
        if (StringExt.IsNullOrEmtpyOrZero(skillGroupKey)) return;

        // A later skill with the same group key replaces the earlier one, so only the last skill
        // registered for that key is reset.
        mCooltimeResetSkillGroup[skillGroupKey] = new ResetCooltimeSkillData(slotInfo, group);
    }

    /// <summary>
    /// A monster counterpart of InitActiveSkills that reads skills from the monster skill-group
    /// table. Passive lists, the proc skill and the burst skill are not touched here.
    /// </summary>
    public void InitMonsterSkill(M2CombatCharacterBase monster, Monster_Data monsterTableData)
    {
        InitHealSkillCount(monster);

        //시그니처 스킬
        mSignatureSkill = null;
        // Clears every subscriber. UI listeners must subscribe again after this call.
        OnChangeSkillGroup = null;

        //액티브
        mSkillSlotInfoDic.Clear();
        mAvailableActiveSkillList.Clear();
        mChainSkillGroup.Clear();
        mCooltimeResetSkillGroup.Clear();
        mEventSkillGroup.Clear();

        SkillSlotGroup defaultSkillSlot = new SkillSlotGroup();

        // With no skill group in the table, the monster ends up with an empty default group.
        if (!StringExt.IsNullOrEmtpyOrZero(monsterTableData.SKILL_GROUP))
        {
            Monster_Skill_Group_Data skillGroupData = M2TableDB.Monster_Skill_Group.GetDataByNAME(monsterTableData.SKILL_GROUP);

            for (int i = 0, cnt = skillGroupData.SKILL.Length; i < cnt; ++i)
            {
                if (!StringExt.IsNullOrEmtpyOrZero(skillGroupData.SKILL[i]))
                {
                    Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(skillGroupData.SKILL[i]);
                    if (skillData != null)
                    {
                        // The table cast time is cast to int and divided by 1000. For example,
                        // 1500 becomes 1.5.
                        M2Client.SkillData skillClientData = new M2Client.SkillData(skillData, 1, (int)skillGroupData.SKILL_CASTTIME[i] / 1000f);
                        SkillSlotInfo slotInfo = AddSkillData(i, monster, skillClientData);
                        SetResetSkillData(slotInfo, defaultSkillSlot);
                        // Runs after AddSkillData, so it replaces any heal count that AddSkillData
                        // set for a HEAL skill.
                        slotInfo.SetAISkillActivateCount((int)skillGroupData.SKILL_COUNT[i]);

                        // The condition is built from row i of the monster table, matching the
                        // skill index i.
                        slotInfo.ConditionData = new M2Client.SkillAiConditionData(monsterTableData, i);
						
                        // The slot index equals the table index. A blank entry therefore leaves
                        // its slot empty, unlike InitActiveSkills, which packs skills together.
                        // Skills at index 5 or above are registered but never placed in a slot.
                        if ( i < 5 ) defaultSkillSlot.Slot[i] = slotInfo;
                    }
                }
            }
        }
        // Assigning through the property raises OnChangeSkillGroup. Nothing is listening at this
        // point, because it was cleared above.
        CurrentSkillGroup = mDefaultSkillGroup = defaultSkillSlot;
    }

    /// <summary>
    /// 액티브 스킬을 초기화 합니다.
    /// </summary>
    private void InitActiveSkills(M2CombatCharacterBase character, List<M2Client.SkillData> activeSkills)
    {
        // Drops all listeners and empties every active-skill collection, so a repeated init does
        // not keep stale entries.
        OnChangeSkillGroup = null;
        mSkillSlotInfoDic.Clear();
        mAvailableActiveSkillList.Clear();
        mChainSkillGroup.Clear();
        mCooltimeResetSkillGroup.Clear();
        mEventSkillGroup.Clear();

        SkillSlotGroup defaultSkillSlot = new SkillSlotGroup();
        if (activeSkills != null)
        {
            // arrayNum walks the input list. slotNum only moves forward when a slot was actually
            // filled.
            int arrayNum = 0;
            int slotNum = 0;
            for (; arrayNum < activeSkills.Count; ++arrayNum)
            {
                M2Client.SkillData skillData = activeSkills[arrayNum];
                // Event-trigger skills are kept out of the five slots. They are keyed by the event
                // parsed from SKILL_COND.
                if (skillData.Type == SytaVia.SkillType.EVENT_TRIGGER)
                {
                    // An unparseable or NONE condition is logged and the skill is skipped.
                    SytaVia.AttackResult eventType = M2EnumHelper.ToEnumFast<SytaVia.AttackResult>(skillData.SkillTableData.SKILL_COND, SytaVia.AttackResult.NONE);
                    if (eventType == SytaVia.AttackResult.NONE)
                    {
                        Debug.LogErrorFormat("{0} - 이벤트 스킬 조건이 잘못 들어가 있습니다.", skillData.SkillTableData.NAME);
                        continue;
                    }

                    // Start index 0 is used because event skills are later shown alone, in slot 0
                    // of a one-slot group.
                    SkillSlotInfo slotInfo = AddSkillData(0, character, skillData);
                    if (slotInfo != null) // 사용가능한 슬롯이 잡아오지지 않았다면 null
                    {
                        // Only one skill per event type is kept. A later skill with the same event
                        // replaces the earlier one.
                        mEventSkillGroup[eventType] = slotInfo;
                        SetResetSkillData(slotInfo, null);
                    }
                }
                else
                {
                    // Rejected skills do not use up a slot. For example, if the second skill is
                    // filtered out, the third skill lands in slot 1.
                    if (slotNum < 5)
                    {
                        SkillSlotInfo slotInfo = AddSkillData(slotNum, character, activeSkills[arrayNum]);
                        if (slotInfo != null) // 사용가능한 슬롯이 잡아오지지 않았다면 null
                        {
                            SetResetSkillData(slotInfo, defaultSkillSlot);

                            defaultSkillSlot.Slot[slotNum] = slotInfo;
                            slotNum += 1;
                        }
                    }
                    else 
                    {
                        // Once five slots are filled, further skills are dropped, and only those
                        // with a positive level are logged.
                        if (skillData.Level > 0)
                        {
                            Debug.LogErrorFormat("{0} - 스킬 슬롯이 모잘라서 활성화 되지 않은 스킬이 존재합니다.", skillData.SkillTableData.NAME);
                        }
                    }
                }
            }
        }
        // The same group becomes both the default and the current group. Comparing against
        // mDefaultSkillGroup later tells whether a chain group or an event group is showing.
        CurrentSkillGroup = mDefaultSkillGroup = defaultSkillSlot;
    }

    /// <summary>
    /// Resets cooldowns for every skill in the active list, including signature and burst skills.
    /// The proc skill and passive skills are not in that list.
    /// </summary>
    public void InitSkillCooltime()
    {
        if (mAvailableActiveSkillList == null) return;
        for (int i = 0; i < mAvailableActiveSkillList.Count; ++i)
        {
            mAvailableActiveSkillList[i].InitCooltime();
        }
    }

    /// <summary>
    /// 테이블 스킬 ID에 해당되는 스킬 슬롯 정보를 반환 합니다.
    /// </summary>
    /// <param name="tableId">스킬 테이블 Id</param>
    /// <returns></returns>
    public SkillSlotInfo GetSkillSlotInfo(int tableId)
    {
        // Returns null for unknown IDs. Sub-skill IDs are found here too, because UpdateSubSkill
        // stores them in the same lookup.
        SkillSlotInfo slotInfo;
        if (mSkillSlotInfoDic.TryGetValue(tableId,out slotInfo))
        {
            return slotInfo;
        }
        return null;
    }

    /// <summary>
    /// 시그니처 스킬을 초기화 합니다.
    /// </summary>
    private void InitSignatureSkill(M2CombatCharacterBase character, List<M2Client.SkillData> signatureSkillList)
    {
        mSignatureSkill = null;

        // Only Npc, EnemyNpc and BreakInNpc characters get a signature skill. All other types
        // return with mSignatureSkill still null.
        switch (character.Type)
        {
            case M2ObjectType.Npc:
            case M2ObjectType.EnemyNpc:
            case M2ObjectType.BreakInNpc:
                break;
            default:
                return;
        }

        if (signatureSkillList != null)
        {
            //AI는 대개 하나뿐
            for (int i = 0; i < signatureSkillList.Count; ++i)
            {
                M2Client.SkillData skillData = signatureSkillList[i];
                // The first entry with a positive level wins, and the loop stops there.
                if (skillData.SkillLevel > 0)
                {
                    mSignatureSkill = new SkillSlotInfo(character, skillData, -1, SkillKind.SIGNATURE);
                    SetResetSkillData(mSignatureSkill, null);
                    
                    mSkillSlotInfoDic[skillData.SkillId] = mSignatureSkill;
                    // Placed at the front of the active list, ahead of skills added by
                    // InitActiveSkills.
                    mAvailableActiveSkillList.Insert(0, mSignatureSkill);
                    UpdateSubSkill(character, skillData);
                    break;
                }
            }
        }
    }

    public SkillSlotInfo GetSignatureSkill()
    {
        return mSignatureSkill;
    }

    public SkillSlotInfo GetBurstSkill()
    {
        return mBurstSkill;
    }

    /// <summary>
    /// 패시브 스킬을을 초기화 합니다.
    /// </summary>
    private void InitPassiveSkills(M2CombatCharacterBase character, List<M2Client.SkillData> passiveSkills)
    {
        // Empties all passive state, including conditional cooldown times and queued triggers,
        // before adding the new passives.
        mAvailablePassiveSkillList.Clear();
        mConditionalPassiveList.Clear();
        mConditionalPassiveAvailableTimeList.Clear();
        mPassiveAdvancedSkillQueue.Clear();

		AddPassiveSkills( character, passiveSkills );
    }

    /// <summary>
    /// Can also be called after init to add more passives. Entries with level zero or below are
    /// skipped.
    /// </summary>
    public void AddPassiveSkills( M2CombatCharacterBase character, List<M2Client.SkillData> passiveSkills )
    {
        if (passiveSkills != null)
        {
            for (int i = 0; i < passiveSkills.Count; ++i)
            {
                M2Client.SkillData skillData = passiveSkills[i];
                if (skillData.SkillLevel <= 0)
                    continue;

                mAvailablePassiveSkillList.Add(skillData);
                // Each passive also gets a slot in the lookup, so GetSkillSlotInfo works for
                // passive IDs.
                mSkillSlotInfoDic[skillData.SkillId] = new SkillSlotInfo(character, skillData, -1, SkillKind.PASSIVE);
                UpdateSubSkill(character, skillData);

                //조건형 슬롯
                SytaVia.SkillConditionType conditionType = SkillEffectHelper.GetPassiveConditionType(skillData);
                // Passives with a condition type other than NONE are also bucketed by that type,
                // for GetPassiveConditionSkillList.
                if (conditionType != SytaVia.SkillConditionType.NONE)
                {
                    if (!mConditionalPassiveList.ContainsKey(conditionType))
                        mConditionalPassiveList[conditionType] = new List<SytaVia.ISkillInfo>();

                    mConditionalPassiveList[conditionType].Add(skillData);
                }
            }
        }
    }

    /// <summary>
    /// Returns null, not an empty list, when no passive has the given condition.
    /// </summary>
    public List<SytaVia.ISkillInfo> GetPassiveConditionSkillList(SytaVia.SkillConditionType type)
    {
        List<SytaVia.ISkillInfo> skillData = null;
        mConditionalPassiveList.TryGetValue(type,out skillData);
        return skillData;
    }

    /// <summary>
    /// A linear search through the stored times. It returns 0 when the skill has no recorded time.
    /// </summary>
    public int GetPassiveSkillNextAvailableTime(int skillId)
    {
		for( int i = 0; i < mConditionalPassiveAvailableTimeList.Count; ++i )
		{
			KeyValuePair<M2Int, M2Int> data = mConditionalPassiveAvailableTimeList[ i ];
			if( ( int )data.Key == skillId )
			{
				return ( int )mConditionalPassiveAvailableTimeList[ i ].Value;
			}
		}

        return 0;
    }

    /// <summary>
    /// Updates the existing entry for the skill if there is one, otherwise appends a new entry.
    /// This keeps at most one time per skill ID.
    /// </summary>
    public void SetPasssiveSkillCooltime(int skillId, int nextAvailableTime)
    {
		for( int i = 0; i < mConditionalPassiveAvailableTimeList.Count; ++i )
		{
			if( ( int )mConditionalPassiveAvailableTimeList[ i ].Key == skillId )
			{
				mConditionalPassiveAvailableTimeList[ i ] = new KeyValuePair<M2Int, M2Int>( skillId, nextAvailableTime );
				return;
			}
		}

		mConditionalPassiveAvailableTimeList.Add( ( M2Int )skillId, ( M2Int )nextAvailableTime );
    }

    /// <summary>
    /// 발동형 스킬을 초기화  합니다.
    /// </summary>
    private void InitProcSkill(M2CombatCharacterBase character, M2Client.SkillData procSkillData)
    {
        // The proc skill gets a slot and sub-skills, but it is not added to the lookup or to the
        // active list.
        if (procSkillData != null)
        {
            mProcSkill = new SkillSlotInfo(character, procSkillData, -1, SkillKind.NORMAL);
            UpdateSubSkill(character, procSkillData);
        }
        else
        {
            mProcSkill = null;
        }
    }

    /// <summary>
    /// Builds a NORMAL slot at startIndex and recursively builds its chain skills. It adds the slot
    /// to the active list and the lookup. It returns null when the skill is filtered out.
    /// </summary>
    private SkillSlotInfo AddSkillData(int startIndex, M2CombatCharacterBase character, M2Client.SkillData skillData)
    {
        // Player skills are filtered by the class's skill tree rather than by level. Other
        // characters are filtered by level only.
        bool sanctionLimit = character.Type == M2ObjectType.Player;

        if (sanctionLimit)
        {
            M2Client.PcClassData classData = Player.Instance.GetPcClassDataByClassId(character.ObjectKey.TableId);
            if (classData != null)
            {
                // A class whose tree type is None rejects skills from both trees. A class on one
                // tree rejects skills from the other.
                if (skillData.SkillDataType == SkillDataType.SKILL_TREE1)
                {
                    if (classData.SkillTreeType == SytaVia.SkillTreeType.None || classData.SkillTreeType == SytaVia.SkillTreeType.SKILL_TREE2)
                        return null;
                }

                if (skillData.SkillDataType == SkillDataType.SKILL_TREE2)
                {
                    if (classData.SkillTreeType == SytaVia.SkillTreeType.None || classData.SkillTreeType == SytaVia.SkillTreeType.SKILL_TREE1)
                        return null;
                }
            }
        }
        else
        {
            if (skillData.SkillLevel <= 0)
                return null;
        }

        SkillSlotInfo slotInfo = new SkillSlotInfo(character, skillData, startIndex, SkillKind.NORMAL);

        // HEAL AI skills receive the current heal count from InitHealSkillCount.
        if (slotInfo.AIType == SkillAIType.HEAL)
            slotInfo.SetAISkillActivateCount((int)mAvailableHealSkillCount);

        if (skillData.ChainSkill != null)
        {
            //해당 스킬 그룹은 체인 스킬이 존재한다.
            bool isChainGroupAvailable = true;
            SkillSlotGroup chainGroup = new SkillSlotGroup();
            int chainStartIndex = startIndex;
            // At most five chain skills are read. Each goes through the same filtering and may
            // have its own chain.
            for (int i = 0; i < skillData.ChainSkill.Count && i < 5; ++i)
            {
                // Chain slots begin at the parent's slot index, so the first chain skill replaces
                // the parent in the same position.
                SkillSlotInfo chainSlotInfo = AddSkillData(chainStartIndex, character, skillData.ChainSkill[i]);
                if (chainSlotInfo != null) // 사용가능한 슬롯이 잡아오지지 않았다면 null
                {
                    SetResetSkillData(chainSlotInfo, chainGroup);

                    chainGroup.Slot[chainStartIndex] = chainSlotInfo;
                    // The flag turns false as soon as one chain skill is placed. The chain group
                    // is therefore recorded only if at least one chain skill survived filtering.
                    if (isChainGroupAvailable && chainGroup.Slot[chainStartIndex] != null)
                    {
                        isChainGroupAvailable = false;
                    }
                    chainStartIndex += 1;

                    if (chainStartIndex >= 5)
                    {
                        chainStartIndex = startIndex + (5 - chainStartIndex) - 1;
                    }
                }
            }

            //체인 스킬 조합에서 최초 스킬만 key가 되고 이후 체인 스킬은 접근할 수 없다.
            if (!isChainGroupAvailable)
                mChainSkillGroup.Add(slotInfo, chainGroup);
        }
        // Chain skills reach this line through the recursion, so they are also added to the active
        // list and the lookup.
        mAvailableActiveSkillList.Add(slotInfo);
        mSkillSlotInfoDic[skillData.SkillId] = slotInfo;
        UpdateSubSkill(character, skillData);

        return slotInfo;
    }

    /// <summary>
    /// Registers SUB_SKILL and SUB_SKILL2 in the lookup as SUB slots, built from the parent skill's
    /// data and class data. They are not added to the active list or to any slot group.
    /// </summary>
    private void UpdateSubSkill(M2CombatCharacterBase character, M2Client.SkillData skillData)
    {
        if (!StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.SUB_SKILL))
        {
            Skill_Data subSkillTable = M2TableDB.Skill.GetDataByNAME(skillData.SkillTableData.SUB_SKILL);

            M2Client.SkillData subSkill = new M2Client.SkillData(subSkillTable, skillData, skillData.ClassData);
            mSkillSlotInfoDic[subSkillTable.ID] = new SkillSlotInfo(character, subSkill, -1, SkillKind.SUB);
        }

        if (!StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.SUB_SKILL2))
        {
            Skill_Data subSkillTable = M2TableDB.Skill.GetDataByNAME(skillData.SkillTableData.SUB_SKILL2);

            M2Client.SkillData subSkill = new M2Client.SkillData(subSkillTable, skillData, skillData.ClassData);
            mSkillSlotInfoDic[subSkillTable.ID] = new SkillSlotInfo(character, subSkill, -1, SkillKind.SUB);
        }
    }

    //외부(UI) 에서 사용할 스킬 슬롯 가져옴
    public SkillSlotInfo GetSkillSlot(int slotIndex)
    {
        // Any index outside 0 to 4 returns null rather than throwing.
        if (slotIndex < 0 || slotIndex >= 5)
            return null;

        return mCurrentSkillGroup.Slot[slotIndex];
    }

    /// <summary>
    /// 발동하려는 스킬 슬롯 정보를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public bool ActivateSkill(SkillSlotInfo slotInfo, bool isRealtimePvP)
    {
        // Real-time PvP passes 1 to StartCoolTime instead of 0.
        float serverTick = 0f;
        
        if (isRealtimePvP)
            serverTick = 1f;

        //스킬 슬롯 정보 적용
        slotInfo.ActivateSkill();
        // Recorded before the branches, so it is set even when the activation then goes down the
        // cooldown-reset path.
        LastActivateSkillSlotInfo = slotInfo;

        //  발동 스킬 쿨타임 처리, 쿨타임 초기화 로직
        if (mResetCoolTimeSkillGroup != null)
        {
            string skillGroupKey = slotInfo.SkillData.SkillTableData.SKILL_GROUP;
            // A pending reset only applies to the very next activation. A mismatch discards it.
            if (skillGroupKey == mResetCoolTimeSkillGroup)
            {
                // The matching skill starts its cooldown with the reset flag. The method returns
                // true and skips chain handling completely.
                OnIgnoreCooltime(slotInfo);
                slotInfo.StartCoolTime(true, serverTick);
                mResetCoolTimeSkillGroup = null;
                return true; // 체인스킬은 쿨타임 초기화로 인해 쿨타임이 들지 않는다.
            }
            else
            {
                mResetCoolTimeSkillGroup = null;
            }
        }
        // The normal path returns false.
        slotInfo.StartCoolTime(false, serverTick);

        //체인 스킬 처리
        SkillSlotGroup chainGroup;
        // Steps into the chain group only if this skill owns one and the group reports itself
        // available.
        if (mChainSkillGroup.TryGetValue(slotInfo, out chainGroup) && chainGroup.IsAvailableSkillSlotGroup())
        {
            // Cancels an earlier revert timer, so the delay starts again for this step.
            StopAllCoroutines();
            AddSkillChainInfo();
            CurrentSkillGroup = chainGroup;
            StartCoroutine(ReturnSkillGroup(slotInfo));
        }
        else
        {
            // Reached while a chain or event group is showing, and the skill is a regular slot
            // skill without a further chain. This ends the sequence and restores the default
            // group.
            if (slotInfo != mProcSkill
                && slotInfo != mBurstSkill
                && slotInfo != mSignatureSkill
                && CurrentSkillGroup != mDefaultSkillGroup)
            {
                //체인 스킬 마지막 스킬만 마지막 스킬 히스토리 정보를 전해줌
                StopAllCoroutines();
                SkillChainable = false;
                // Marks the chain as finished. ResetSkillChainInfo then sets the index back to
                // zero and clears the last skill.
                SetLastSkillChainInfo();
                CurrentSkillGroup = mDefaultSkillGroup;
                ResetSkillChainInfo();
            }
        }
        return false;
    }

    //쿨타임 초기화
    public void ResetCoolTime(string skillGroup)
    {
        // Null, empty or "0" keys are ignored.
        if (StringExt.IsNullOrEmtpyOrZero(skillGroup)) return;

        mResetCoolTimeSkillGroup = skillGroup;

        // In sync contents the reset is applied here and now instead of waiting for ActivateSkill.
        // The pending key is cleared either way.
        if (GBattleZoneHelper.IsSyncContents())
        {
            ResetCooltimeSkillData data;
            if (mCooltimeResetSkillGroup.TryGetValue(skillGroup,out data))
            {
                data.SkillSlotInfo.StartCoolTime(true, 0f);
                // If the skill belongs to a group, that group is shown again as one chain step,
                // with a new revert timer.
                if (data.ContainSkillGroup != null)
                {
                    StopAllCoroutines();
                    ResetSkillChainInfo();
                    LastActivateSkillSlotInfo = data.SkillSlotInfo;
                    AddSkillChainInfo();
                    CurrentSkillGroup = data.ContainSkillGroup;
                    StartCoroutine(ReturnSkillGroup(data.SkillSlotInfo));
                }
            }
            mResetCoolTimeSkillGroup = null;
        }
    }

    /// <summary>
    /// Cancels the revert timer and tells listeners which slot of the current group changed. If a
    /// non-default group is showing, it restarts the timer.
    /// </summary>
    private void OnIgnoreCooltime(SkillSlotInfo slotInfo)
    {
        StopAllCoroutines();

        for(int i=0;i<CurrentSkillGroup.Slot.Length; ++i)
        {
            if (CurrentSkillGroup.Slot[i] == slotInfo)
            {
                if (OnChangeSkillGroup != null)
                    OnChangeSkillGroup(CurrentSkillGroup, i);
                break;
            }
        }

        if (CurrentSkillGroup != mDefaultSkillGroup)
            StartCoroutine(ReturnSkillGroup(slotInfo));
    }

    /// <summary>
    /// 발동형 스킬을 반환 합니다.
    /// </summary>
    /// <returns></returns>
    public SkillSlotInfo GetProcSkill()
    {
        return mProcSkill;
    }

    /// <summary>
    /// MonsterAI 용 스킬 슬롯
    /// </summary>
    /// <returns></returns>
    public SkillSlotInfo GetAvailableSkillSlotByMonsterAI()
    {
        // Checks slots 0 to 4 in order and returns the first skill whose condition passes and
        // whose probability roll succeeds. A failed roll moves on to the next slot instead of
        // returning.
        for (int i = 0; i < 5; ++i)
        {
            SkillSlotInfo skillSlot = GetSkillSlot(i);

            if (skillSlot == null) continue;
            if (skillSlot.SkillDesc == null) continue;
            // Skips skills with no description, skills that have used up their AI count, and
            // skills that are not available.
            if (skillSlot.IsAvailableAICount() == false) continue;

            if (skillSlot.IsAvailable() == false) continue;

            //스킬 사용 조건 검사
            M2Client.SkillAiConditionData conditionData = skillSlot.ConditionData;

            if (conditionData != null)
            {
                if (conditionData.ConditionType == SkillAiCondition.MY_HP)
                {
                    // MY_HP is a percentage. With value 30, HP of 400/1000 (0.4) skips the skill,
                    // while 250/1000 (0.25) allows it.
                    if ((float)mOwner.Stat.CUR_HP / (float)mOwner.Stat.MAX_HP > (int)conditionData.ConditionValue * 0.01f)
                        continue;
                }
                else if (conditionData.ConditionType == SkillAiCondition.FRIEND_HP)
                {
                    // FRIEND_HP requires a friend within sight range whose HP fraction meets the
                    // threshold passed in.
                    M2CombatCharacterBase friendChar = GCombatHelper.FindNearestFriendTarget(mOwner, mOwner.AISystem.SightRange, (int)conditionData.ConditionValue * 0.01f);

                    if (friendChar == null)
                        continue;
                }
                else if (conditionData.ConditionType == SkillAiCondition.SKILL_CAST)
                {
                    // SKILL_CAST uses a 1-based slot number. The skill is eligible only when that
                    // slot exists and is not available.
                    SkillSlotInfo skillSlotInfo = GetSkillSlot((int)conditionData.ConditionValue - 1);
                    if (skillSlotInfo == null || skillSlotInfo.IsAvailable())
                        continue;
                }
                else if (conditionData.ConditionType == SkillAiCondition.ATTACKED_BY)
                {
                    float range = 2.0f;
                    // ATTACKED_BY requires at least ConditionValue targets within 2.0 units.
                    var list = GCombatHelper.FindNearestTargetList(mOwner, range, AITargetChangeType.CLOSEST_TARGET, false);
                    if (list.Count < (int)conditionData.ConditionValue)
                        continue;
                }
                else if ( conditionData.ConditionType == SkillAiCondition.TIME )
                {
                    // TIME requires at least ConditionValue to have passed since the owner's
                    // OnStageTime.
                    float elapsedTimeOnStage = (LevelController.Instance.ElapasedTime - (float)mOwner.OnStageTime);
                    if (elapsedTimeOnStage < (int)conditionData.ConditionValue)
                        continue;
                }

                // The integer roll is 0 to 99, so a probability of 30 succeeds on 30 of the 100
                // values.
                if (UnityEngine.Random.Range(0, 100) < (int)conditionData.ConditionProb)
                {
                    return skillSlot;
                }
            }
            else
            {
                // A slot with no condition data is returned without any roll.
                return skillSlot;
            }
        }
        return null;
    }

    /// <summary>
    /// Waits at least 2 seconds, or longer if the skill needs more, then clears chain info and
    /// restores the default group. With a cancellable time of 1.5 and both scales at 1, the wait is
    /// 2.5 seconds.
    /// </summary>
    private IEnumerator ReturnSkillGroup(SkillSlotInfo slotInfo)
    {
        float waitTime = 2f;
        if (slotInfo != null)
        {
            waitTime = Mathf.Max(waitTime, slotInfo.SkillDesc.ActionCancellableTime * mOwner.TimeScale * mOwner.AttackUpdateSpeed + 1f);
        }

        // Counts down by the game-play delta once per frame, so pauses or scaling in that delta
        // stretch the wait.
        for (float time = waitTime; time > 0f; time -= (float)LevelController.Instance.GamePlayDeltaTime)
            yield return null;

        ResetSkillChainInfo();
        CurrentSkillGroup = mDefaultSkillGroup;
    }

    /// <summary>
    /// Clears the last skill, the event type and the chain index, but leaves SkillChainable
    /// unchanged.
    /// </summary>
    private void ResetSkillChainInfo()
    {
        LastActivateSkillSlotInfo = null;
        SkillEventType = SytaVia.AttackResult.NONE;
        SkillChainIndex = 0;
    }

    /// <summary>
    /// Marks the chain as continuable and counts one more chain step.
    /// </summary>
    private void AddSkillChainInfo()
    {
        SkillChainable = true;
        SkillEventType = SytaVia.AttackResult.NONE;
        SkillChainIndex += 1;
    }

    /// <summary>
    /// Same as AddSkillChainInfo, except that the chain is marked as no longer continuable.
    /// </summary>
    private void SetLastSkillChainInfo()
    {
        SkillChainable = false;
        SkillEventType = SytaVia.AttackResult.NONE;
        SkillChainIndex += 1;
    }

    /// <summary>
    /// Records the event that opened an event group and clears the chain progress.
    /// </summary>
    private void SetSkillChainInfo(SytaVia.AttackResult eventType)
    {
        LastActivateSkillSlotInfo = null;
        SkillEventType = eventType;
        SkillChainIndex = 0;
    }

    /// <summary>
    /// 사용 가능한 액티브 스킬 리스트를 반환합니다.(UISkillTab에서 사용됨)
    /// </summary>
    /// <returns></returns>
    public List<SkillSlotInfo> GetAvailableActiveSkillList()
    {
        // Returns the live list, so callers see later init changes and any edits they make affect
        // this system.
        return mAvailableActiveSkillList;
    }

    /// <summary>
    /// 사용 가능한 패시브 스킬 리스트를 반환합니다.(UISkillTab에서 사용됨)
    /// </summary>
    /// <returns></returns>
    public List<SytaVia.ISkillInfo> GetAvailablePassiveSkillList()
    {
        // Returns the live passive list, not a copy.
        return mAvailablePassiveSkillList;
    }

    /// <summary>
    /// 이벤트 발동형 스킬 처리를 합니다.
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="bForce"></param>
    /// <returns></returns>
    public bool OnEventOccur(SytaVia.AttackResult eventType, bool bForce = false)
    {
        // Events are ignored while a chain or event group is showing.
        if (mCurrentSkillGroup != mDefaultSkillGroup)
        {
            return false;
        }

        SkillSlotInfo slotInfo;
        if (eventType != SytaVia.AttackResult.NONE && mEventSkillGroup.TryGetValue(eventType, out slotInfo) && slotInfo.IsAvailable())
        {
            // bForce skips the roll. Otherwise the roll of 0 to 99 must fall below the calculated
            // skill rate.
            if (bForce || Random.Range(0, 100) < SytaVia.SharedCombatCalculator.CalculateSkillRate(slotInfo.SkillData))
            {
                StopAllCoroutines();
                // A new one-slot group with the event skill in slot 0. It reverts after the
                // default 2 seconds, because no slot is passed to the timer.
                SkillSlotGroup eventGroup = new SkillSlotGroup();
                eventGroup.Slot[0] = slotInfo;
                SetSkillChainInfo(eventType);
                CurrentSkillGroup = eventGroup;
                StartCoroutine(ReturnSkillGroup(null));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 스킬 정보를 초기화 합니다.
    /// </summary>
    public void Invalidate()
    {
        // Restores the default group without stopping a running revert timer. When that timer
        // ends, it sets the default group again.
        ResetSkillChainInfo();
        CurrentSkillGroup = mDefaultSkillGroup;
    }

    /// <summary>
    /// Records, for the given process, the IDs of passives whose next available time is later than
    /// the current tick. The list is reused and cleared on each call.
    /// </summary>
    public void TakeAffectSkillSnapShot(SytaVia.CalculateProcess processType)
    {
        List<int> snapshotList = null;
        if (!mVerifySnapshotDict.TryGetValue(processType, out snapshotList))
        {
            snapshotList = new List<int>();
            mVerifySnapshotDict[processType] = snapshotList;
        }

        snapshotList.Clear();

        // With no recorded times, the snapshot stays empty rather than missing.
        if (mConditionalPassiveAvailableTimeList.Count <= 0) return;

        int tick = LevelController.Instance.GetElapasedTick();
		
        foreach (KeyValuePair<M2Int, M2Int> list in mConditionalPassiveAvailableTimeList )
        {
            if ( ( int )list.Value > tick )
            {
                snapshotList.Add( ( int )list.Key);
            }
        }
    }

    /// <summary>
    /// Returns a copy, so callers cannot change the stored snapshot. Returns null if no snapshot
    /// was ever taken for that process.
    /// </summary>
    public List<int> GetNotAvailablePassiveSkillSnapshot(SytaVia.CalculateProcess processType)
    {
        List<int> snapshotList = null;

        if (mVerifySnapshotDict.TryGetValue(processType,out snapshotList))
        {
            return new List<int>(snapshotList);
        }

        return null;
    }

    /// <summary>
    /// Queues the ID only when it matches a PASSIVE_ADVANCED skill in the available passive list.
    /// </summary>
    public bool TriggerPassiveAdvancedSkill(int skillId)
    {
        SytaVia.ISkillInfo skillInfo = GetPassiveAdvancedSkillInfo(skillId);

        if (skillInfo != null)
        {
            mPassiveAdvancedSkillQueue.Enqueue(skillId);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Takes one queued ID per call and checks it again against the passive list. Returns null when
    /// the queue is empty or the skill is no longer present.
    /// </summary>
    public M2Client.SkillData UpdatePassiveAdvancedSkill()
    {
        if (mPassiveAdvancedSkillQueue.Count <= 0)
            return null;

        List<SytaVia.ISkillInfo> ables = GetAvailablePassiveSkillList();

        int nSkillID = mPassiveAdvancedSkillQueue.Dequeue();

        SytaVia.ISkillInfo skillInfo = GetPassiveAdvancedSkillInfo(nSkillID);
        // The as-cast returns null if the matched info is not an M2Client.SkillData.
        if (skillInfo != null)
            return skillInfo as M2Client.SkillData; // 실제 발동시킨 스킬임을 확인하고 리턴.
       
        return null;
    }

    /// <summary>
    /// A linear search for a PASSIVE_ADVANCED passive whose table ID matches the given ID.
    /// </summary>
    public SytaVia.ISkillInfo GetPassiveAdvancedSkillInfo(int skillId)
    {
        List<SytaVia.ISkillInfo> ables = GetAvailablePassiveSkillList();
        if (ables == null || ables.Count <= 0)
            return null;

        for (int i = 0; i < ables.Count; ++i)
        {
            SytaVia.ISkillInfo skillInfo = ables[i];

            if (skillInfo.GetSkillType() == SytaVia.SkillType.PASSIVE_ADVANCED && skillInfo.SkillTableId == skillId)
            {
                return skillInfo;
            }
        }

        return null;
    }
}

/// <summary>
/// The base constructor leaves mSelectList null. Each subclass shown here creates the set in its
/// constructor, before Init, Add or CheckCondition can use it.
/// </summary>
public abstract class Filter<T>
{
    protected HashSet<T> mSelectList;

    protected Filter() { }

    public virtual void Init()
    {
        // Init empties the selection. After Init, CheckCondition fails for every value until
        // something is added.
        mSelectList.Clear();
    }

    public void Add(T value)
    {
        mSelectList.Add(value);
    }

    public void Remove(T value)
    {
        mSelectList.Remove(value);
    }

    public virtual bool CheckCondition(T value)
    {
        return mSelectList.Contains(value);
    }
}

/// <summary>
/// Selects whole-number grades in a set, so adding the same grade twice has no effect.
/// </summary>
public class GradeFilter : Filter<int>
{
    public GradeFilter() 
    {
        mSelectList = new HashSet<int>();
    }

    public void SelectEqualAll()
    {
        SelectAll(M2SharedConfig.Instance.MAX_ITEM_GRADE);
    }

    public void SelectNpcAll()
    {
        SelectAll(M2SharedConfig.Instance.MAX_CLASS_GRADE);
    }

    /// <summary>
    /// Adds grades 1 to maxGrade. For example, 5 selects {1, 2, 3, 4, 5}, and zero or less selects
    /// nothing.
    /// </summary>
    private void SelectAll(int maxGrade)
    {
        for (int i = 0; i < maxGrade; ++i)
        {
            int gradeNum = i + 1;
            Add(gradeNum);
        }
    }
}

/// <summary>
/// Selects class attributes, compared with ClassAttributeComparer. SelectIllustrationAll adds NONE,
/// Melee and Ranged.
/// </summary>
public class ClassAttributeFilter : Filter<SytaVia.ClassAttribute>
{
    public ClassAttributeFilter()
    {
        mSelectList = new HashSet<SytaVia.ClassAttribute>(new ClassAttributeComparer());
    }

    public void SelectIllustrationAll()
    {
        Add(SytaVia.ClassAttribute.NONE);
        Add(SytaVia.ClassAttribute.Melee);
        Add(SytaVia.ClassAttribute.Ranged);
    }
}

/// <summary>
/// Selects class roles. SelectIllustrationAll adds NONE as well as the three named roles.
/// </summary>
public class ClassRoleFilter : Filter<SytaVia.ClassRole>
{
    public ClassRoleFilter()
    {
        mSelectList = new HashSet<SytaVia.ClassRole>(new ClassRoleComparer());
    }

    public void SelectIllustrationAll()
    {
        Add(SytaVia.ClassRole.NONE);
        Add(SytaVia.ClassRole.TANKER);
        Add(SytaVia.ClassRole.Dealer);
        Add(SytaVia.ClassRole.Supporter);
    }
}

/// <summary>
/// Selects between acquired and not-acquired states.
/// </summary>
public class CollectedFilter : Filter<FilterCollectType>
{
    public CollectedFilter()
    {
        mSelectList = new HashSet<FilterCollectType>(new FilterCollectTypeComparer());
    }

    public void SelectIllustationAll()
    {
        Add(FilterCollectType.ACQUIRED);
        Add(FilterCollectType.NOT_ACQUIRED);
    }

    /// <summary>
    /// Passes when the set contains the state matching isGain. With both states selected every
    /// value passes, and with neither selected none pass.
    /// </summary>
    public bool CheckCondition(bool isGain)
    {
        if (isGain && mSelectList.Contains(FilterCollectType.ACQUIRED) == false) 
            return false;

        if (!isGain && mSelectList.Contains(FilterCollectType.NOT_ACQUIRED) == false) 
            return false;

        return true;
    }
}

/// <summary>
/// Matches equipment-type strings against selected filter item types.
/// </summary>
public class EquipTypeFilter : Filter<FilterItemType>
{
    public EquipTypeFilter()
    {
        mSelectList = new HashSet<FilterItemType>(new FilterItemEquipTypeComparer());
    }

    public void SelectIllustationAll()
    {
        Add(FilterItemType.WEAPON);
        Add(FilterItemType.ARMOR);
        Add(FilterItemType.ACCESSORY);
        Add(FilterItemType.LOOK);
    }

    public bool CheckCondition(string equipType)
    {
        // The string is parsed into an item equip type, with -1 as the fallback, and then mapped
        // to a filter type before the lookup.
        SytaVia.ItemEquipType type = M2EnumHelper.ToEnumFast<SytaVia.ItemEquipType>(equipType, (SytaVia.ItemEquipType)(-1));
        FilterItemType slotType = GItemHelper.ConvertItemEquipTypeToFilterItemEquipType(type);

        return mSelectList.Contains(slotType);
    }
}
