/*
 * Keeps the player's NPC collection book, NPC directory, new-item badge lists and operation events
 * in step with server data. Collection entries in NpcIllustrateDic are looked up by NPC table id
 * and updated in place for gain flags, vote totals, access masks and comment lists; ids with no
 * entry are skipped rather than added. The directory and the forced-grant list are both built from
 * the class ids in NpcDic and NpcStorageDic. Operation event groups are rebuilt by
 * AddOperationEvent, which reattaches progress records kept in mOperationEventProgressInfoDic, so
 * progress that arrives before or after a rebuild ends up on the matching sub-events. The value
 * getters then sum or route parameters taken from events that pass IsUsing.
 */
using SytaVia;
using M2Client;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;

public partial class BasePlayer
{
	#region 수집품 도감 관련

	/// <summary>
	/// Exposes the collection dictionary held by mPcData; the collection methods below read and
	/// mutate entries through it, keyed by NPC table id.
	/// </summary>
	public ListableDictionary<M2Int, NpcIllustrateData> NpcIllustrateDic { get { return mPcData.NpcIllustrateDic; } }

	// 컨텐츠 진행에 의한 획득 성공된 상태인지 셋팅
	public void SetGainIllustratedNpcData(List<int> npcTableIdList)
	{
		// A null or empty list does nothing; each id goes through the single-id overload, so ids
		// not in the collection are ignored.
		if (npcTableIdList != null && npcTableIdList.Count > 0)
		{
			for (int i = 0; i < npcTableIdList.Count; ++i)
			{
				SetGainIllustratedNpcData(npcTableIdList[i]);
			}
		}
	}

	public bool IsIllustratedData(int npcTableId)
	{
		// Tells only whether the table id has a collection entry, not whether that entry has been
		// gained.
		return NpcIllustrateDic.ContainsKey(npcTableId);
	}

	// 총 1개 획득
	// 중복이면 추가 획득 없음
	public void SetGainIllustratedNpcData(int npcTableId)
	{
		// Sets IsGain only on a registered entry that is not yet gained; unknown ids and repeat
		// calls change nothing, so gaining is one-way here.
		if (NpcIllustrateDic.ContainsKey(npcTableId) && !NpcIllustrateDic[npcTableId].IsGain)
		{
			NpcIllustrateDic[npcTableId].IsGain = true;
		}
	}

	// 강제지급 대상 데이터 objectId 리스트 반환(NpcClassData, NpcStorageData)
	public List<int> GetForcedAddIllustratedNpcList()
	{
		// Collects class ids of owned NPCs and NPC storages whose collection entry exists but is
		// not yet gained. Contains keeps each class id once even when several owned NPCs share a
		// class. Example: two NPCs of class 1001 with an ungained entry plus a storage of class
		// 2002 whose entry is gained give [1001].
		List<int> forcedAddIllustratedNpcList = new List<int>();

		List<NpcIllustrateData> npcIllustrateList = NpcIllustrateDic.List;

		// NPC
		List<NpcClassData> npcList = NpcDic.List;
		for (int i = 0; i < npcList.Count; ++i)
		{
			int npcClassTableId = npcList[i].ClassId;

			// An NPC whose class has no collection entry is skipped rather than added.
			if (forcedAddIllustratedNpcList.Contains(npcList[i].ClassId) == false && NpcIllustrateDic.ContainsKey(npcClassTableId) && !NpcIllustrateDic[npcClassTableId].IsGain)
			{
				forcedAddIllustratedNpcList.Add(npcList[i].ClassId);
			}
		}

		// 전서구
		List<NpcStorageData> npcStorageList = NpcStorageDic.List;
		// Storages go through the same check after NPCs, so a class id already added from an NPC
		// is not added again.
		for (int i = 0; i < npcStorageList.Count; ++i)
		{
			int npcStorageClassTableId = npcStorageList[i].ClassId;

			if (forcedAddIllustratedNpcList.Contains(npcStorageList[i].ClassId) == false && NpcIllustrateDic.ContainsKey(npcStorageClassTableId) && !NpcIllustrateDic[npcStorageClassTableId].IsGain)
			{
				forcedAddIllustratedNpcList.Add(npcStorageList[i].ClassId);
			}
		}

		// 등록된 수집품이 없다면 null로 리턴
		if (forcedAddIllustratedNpcList.Count > 0)
		{
			return forcedAddIllustratedNpcList;
		}

		// Callers get null, not an empty list, when nothing is owed, and must check for it.
		return null;
	}

	// 총인원수, 총투표수 셋팅
	public void SetIllustratedNpcVotedInfo(List<IllustratedNpcVotedInfo> votedInfoList)
	{
		// Null or empty input is ignored; each item is routed to the per-id overload, which drops
		// ids with no collection entry.
		if (votedInfoList != null && votedInfoList.Count > 0)
		{
			for (int i = 0; i < votedInfoList.Count; ++i)
			{
				IllustratedNpcVotedInfo votedInfo = votedInfoList[i];
				SetIllustratedNpcVotedInfo(votedInfo.Id, votedInfo.TotalScore, votedInfo.TotalCount);
			}
		}
	}

	// 총인원수, 총투표수 셋팅
	public void SetIllustratedNpcVotedInfo(int npcTableId, int totalScore, int totalCount)
	{
		if (NpcIllustrateDic.ContainsKey(npcTableId))
		{
			// Stores total score and total count on the existing entry; no entry is created for an
			// unknown id.
			NpcIllustrateDic[npcTableId].SetVotedInfo(totalScore, totalCount);
		}
	}

	// 서버에서 받아온 투표정보를 기존 도감 항목에 반영
	public void SetVoteDataListToNpcDic(List<IllustratedNpcVotedInfo> voteInfoList)
	{
		// The list must not be null, since Count is read directly; TryGetValue turns ids with no
		// collection entry into a silent skip.
		for (int i = 0; i < voteInfoList.Count; ++i)
		{
			IllustratedNpcVotedInfo voteInfo = voteInfoList[i];

			NpcIllustrateData npcIllustrateData;
			if (NpcIllustrateDic.TryGetValue(voteInfo.Id, out npcIllustrateData))
			{
				npcIllustrateData.SetVotedInfo(voteInfo.TotalScore, voteInfo.TotalCount);
			}
		}
	}

	// 서버에서 받아온 접근 정보를 기존 도감 항목에 반영
	public void SetIllustratedNpcAccessInfoToNpcDic(List<IllustratedNpcAccessInfo> accessList)
	{
		// The list must not be null; the raw AccessMask is cast to IllustratedNpcAccessMask and
		// handed to CoverAccessMask on the matching entry, and ids without an entry are skipped.
		for (int i = 0; i < accessList.Count; ++i)
		{
			IllustratedNpcAccessInfo info = accessList[i];

			NpcIllustrateData npcIllustrateData;
			if (NpcIllustrateDic.TryGetValue(info.NpcTableId, out npcIllustrateData))
			{
				npcIllustrateData.CoverAccessMask((IllustratedNpcAccessMask)info.AccessMask);
			}
		}
	}

	// 일괄 초기화
	public void ResetAllllustratedNpcCommentInfo()
	{
		// Clears the comment lists on every collection entry, gained or not; the entries
		// themselves stay in the dictionary.
		foreach (KeyValuePair<M2Int, NpcIllustrateData> dic in NpcIllustrateDic)
		{
			dic.Value.InitAllCommentList();
		}
	}
	#endregion

	#region 도감
	// NPC가 들어옴..
	// NPC Refresh Info , PC Login Data

	// 도감 갱신. 
	public void SetNpcDirectory()
	{
		// Clearing first rebuilds the directory from scratch on each call, so class ids of NPCs or
		// storages no longer owned drop out.
		mNpcDirectory.Clear();

		foreach (var iter in NpcDic)
		{
			mNpcDirectory.Add(iter.Value.ClassId);
		}

		// NPC 창고도 도감처리
		foreach (var iter in NpcStorageDic)
		{
			// Storage class ids share the same directory, so IsInNpcDirectory answers true for a
			// class owned either as an NPC or as a storage.
			mNpcDirectory.Add(iter.Value.ClassId);
		}
	}

	public bool IsInNpcDirectory(M2Int tableId)
	{
		// Reflects the owned NPCs and storages as of the last SetNpcDirectory call, not the live
		// dictionaries.
		return mNpcDirectory.Contains(tableId);
	}
	#endregion


	// NPC 신규 장착 가능 슬롯
	public void CheckNpcNewAvailableEquipSlot(int npcTableid, int npcBaseGrade, int beforeNpcLevel, int afterNpcLevel)
	{
		// Asks GItemHelper for the slots that open between the old and new level for this base
		// grade; an empty result means no message is posted.
		List<ClassEquipSlot> newAvailableEquipSlotList = GItemHelper.GetNpcNewAvailableEquipSlotList(npcBaseGrade, beforeNpcLevel, afterNpcLevel);

		if (newAvailableEquipSlotList.Count > 0)
		{
			StringBuilder builder = new StringBuilder();
			// Joins slot descriptions with ", " except after the last one, so three slots give "A,
			// B, C".
			for (int i = 0; i < newAvailableEquipSlotList.Count; ++i)
			{
				builder.Append(GItemHelper.GetEquipSlotDesc(newAvailableEquipSlotList[i]));

				if (i < newAvailableEquipSlotList.Count - 1)
				{
					builder.Append(", ");
				}
			}

			string npcName = GClassHelper.GetNpcClassName(npcTableid);
			// Fills the NPC name and the joined slot list into the template string, then passes
			// the result through StringExt.ReplaceJosa.
			string contextStr = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_NPC_NEW_AVAILABLE_EQUIP_SLOT, new object[] { npcName, builder.ToString() }));

			// Queued as a normal system message carrying its own priority constant.
			SystemMessageData msgData = new SystemMessageData(contextStr, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.MSG_NPC_NEW_AVAILABLE_EQUIP_SLOT_PRIORITY);
			NotifyMgr.Instance.AddNotifyData(msgData);
		}
	}


	// NPC 스킬 새로운 스킬 업그레이드 가능 표시.
	public void UpdateAllNpcClassAcquireSkillNewMark()
	{
		// Rebuilds the skill marks for each owned NPC with the icon refresh suppressed, then
		// requests one CHARACTER indicator update at the end instead of one per NPC.
		foreach (var pairValue in NpcDic)
		{
			UpdateNpcClassAcquireSkillNewMark(pairValue.Value.DbId, false);
		}

		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	// 조건에 따라 갱신 해준다.
	// (DbId\CanAcquire 스킬 리스트)
	public void UpdateNpcClassAcquireSkillNewMark(M2Int64 dbId, bool updateIcon = true)
	{
		// An NPC no longer in NpcDic has its cached cost list removed, so the cache only holds
		// owned NPCs.
		if (NpcDic.ContainsKey(dbId) == false)
		{
			if (mNewNpcClassCanAcquireSkillDic.ContainsKey(dbId) == true)
			{
				mNewNpcClassCanAcquireSkillDic.Remove(dbId);
			}

			return;
		}

		if (mNewNpcClassCanAcquireSkillDic.ContainsKey(dbId) == false)
		{
			mNewNpcClassCanAcquireSkillDic.Add(dbId, new List<KeyValuePair<string, int>>());
		}

		// The list is cleared and refilled on each call, so it reflects only the current skill
		// levels.
		mNewNpcClassCanAcquireSkillDic[dbId].Clear();

		for (int i = 0; i < NpcDic[dbId].SkillDatas.Length; ++i)
		{
			var skillData = NpcDic[dbId].SkillDatas[i];
			// Skills at level 0 or already at their table maximum are skipped; only learned skills
			// that can still level up add a cost pair.
			int maxLevel = GSkillHelper.GetMaxSkillLevel(skillData.SkillTableData);

			if ((skillData.SkillLevel == 0) ||			// 습득을 하지 않았거나..
				(skillData.SkillLevel >= maxLevel))     // 레벨 만렙인 경우 체크 
			{
				continue;
			}
			
			// 다음 레벨에 할꺼는? 체크해보기.. (숙련도 재료)
            int item_title = 0;
            string item_ID = "0";
            // When the skill names a level-up cost row, the item id comes from COST_ITEM and the
            // amount from COST_LV at current level minus one; a skill at level 3 reads COST_LV[2].
            // The level-0 skip above keeps that index from going negative. Without a cost row the
            // pair stays ("0", 0).
            if (false == StringExt.IsNullOrEmtpyOrZero(skillData.SkillTableData.SKILL_LEVEL_UP_COST))
            {
                var newLevelUpInfo = M2TableDB.Skill_Level_Up_Cost.GetDataByNAME(skillData.SkillTableData.SKILL_LEVEL_UP_COST);

                item_ID = newLevelUpInfo.COST_ITEM;
                item_title = (int)newLevelUpInfo.COST_LV[skillData.SkillLevel - 1];
            }

			// Identical (item id, amount) pairs are stored once, so two skills needing the same
			// material and amount add a single entry.
			var checkKeyValuePaar = new KeyValuePair<string, int>(item_ID, item_title);
			if (mNewNpcClassCanAcquireSkillDic[dbId].Contains(checkKeyValuePaar) == false)
			{
				mNewNpcClassCanAcquireSkillDic[dbId].Add(checkKeyValuePaar);
			}
		}

		//갱신 요청해준다.
		if (updateIcon == true)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
		}
	}

	// 입력값 : npcDbId - NPC dbid
	// 반환값 : true - 자동착용 가능, false - 자동착용 불가능
	// 설명   : 가지고 있는 모든 장비를 대상으로 빈슬롯에 자동착용이 가능한지를 검색
	public bool HasEnableNpcAutoEquips(long npcDbid)
	{
		// Returns false for an unknown NPC before any equipment data is read.
		var npcDb = GetNpcClassData(npcDbid);

		if (npcDb == null) { return false; }

		var equips = GetNpcEquipDatas(npcDbid);

		// Gathers empty slots through GItemHelper.GetEmptyEquipSlot, given COSTUME and TALISMAN;
		// if none come back, nothing can be auto-equipped.
		HashSet<ClassEquipSlot> emptySlotHash = GItemHelper.GetEmptyEquipSlot(equips, new ClassEquipSlot[] { ClassEquipSlot.COSTUME, ClassEquipSlot.TALISMAN });
		if (emptySlotHash.Count <= 0) { return false; }

		// A cast of -1 marks a hand with nothing equipped; otherwise the equipped EquipType is
		// read from equips index 0 for LEFT and index 1 for RIGHT, for use in the pair check
		// below.
		ItemEquipType leftItemEquipType = (ItemEquipType)(-1);
		ItemEquipType rightItemEquipType = (ItemEquipType)(-1);
		if (!emptySlotHash.Contains(ClassEquipSlot.LEFT)) { leftItemEquipType = equips[0].EquipType; }
		if (!emptySlotHash.Contains(ClassEquipSlot.RIGHT)) { rightItemEquipType = equips[1].EquipType; }

		// 가지고 있는 모든 장비를 보유순으로 검색하면서 확인
		foreach (var iter in Equips)
		{
			var equipItem = iter.Value;

			// 장비가 Inventory 상태가 아니면 넘어감
			if (equipItem.InvenType != ItemInventoryType.INVENTORY) { continue; }

			int itemTableId = equipItem.ItemTableId;

			// An item matches when its default slot is empty; a LEFT-default item also matches
			// when the right hand is empty and its alternate slot, asked for with the second
			// argument true, is RIGHT.
			ClassEquipSlot equipItemDefSlot = GItemHelper.GetEquipableSlot(itemTableId);    // 착용되는 기본 dst 슬롯
			bool isEmptySlotMatched = false;
			if (emptySlotHash.Contains(equipItemDefSlot))   // 비어있는 슬롯이면 true
			{
				isEmptySlotMatched = true;
			}
			else if (((int)rightItemEquipType) == (-1) && ClassEquipSlot.LEFT == equipItemDefSlot)
			{
				isEmptySlotMatched = GItemHelper.GetEquipableSlot(itemTableId, true) == ClassEquipSlot.RIGHT;
			}

			if (isEmptySlotMatched && true)
			{
				// The class table row supplies the EQUIP rule that IsCorrectPair checks against.
				NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcDb.ClassId);

				if (IsNpcEquipable(npcDb.DbId, itemTableId)) // 장착 가능
				{
					if (ClassEquipSlot.LEFT != equipItemDefSlot && ClassEquipSlot.RIGHT != equipItemDefSlot) // 좌/우에 해당하는 장비이면 자유롭게 착용 가능
					{
						return true;
					}
					else if (((int)leftItemEquipType) == (-1) && ((int)rightItemEquipType) == (-1))    // 이미 착용하고 있는 장비가 없으면 가능
					{
						return true;
					}
					else
					{
						// Builds the would-be left/right pair: the candidate takes the hand with
						// no recorded type and the equipped item keeps the other. Example: right
						// hand holding type R with the left empty gives (candidate, R), and
						// IsCorrectPair decides whether that pair is allowed for the class's EQUIP
						// value.
						ItemEquipType leftTmpItemEquipType = (ItemEquipType)(-1);
						ItemEquipType rightTmpItemEquipType = (ItemEquipType)(-1);
						if (((int)leftItemEquipType) == (-1))   // 이미 착용된 장비아이템이 없다면
						{
							leftTmpItemEquipType = equipItem.EquipType;
							rightTmpItemEquipType = rightItemEquipType;
						}
						else if (((int)rightItemEquipType) == (-1))   // 이미 착용된 장비아이템이 없다면
						{
							leftTmpItemEquipType = leftItemEquipType;
							rightTmpItemEquipType = equipItem.EquipType;
						}

						// 합성 쌍검일 경우 무기 세트효격이 가능하기 때문에 체크해준다
						if (GItemHelper.IsCorrectPair(npcClassData.EQUIP, leftTmpItemEquipType, rightTmpItemEquipType))
						{
							return true;
						}
					}
				}
			}
		}
		// No inventory item fits an empty slot under these rules.
		return false;
	}

	// 입력값 : npcDbid - npc dbid, equipSlot : npc 장비 슬롯
	// 반환값 : npc_dbid에 해당하는 npc 장비 슬롯 equipSlot에 자동착용 가능한 장비가 있는지 체크 
	public bool HasEnableNpcAutoEquip(long npcDbid, ClassEquipSlot equipSlot)
	{
		// Checks a single target slot and fails fast when the NPC is unknown or that slot already
		// holds an item.
		var npcDb = GetNpcClassData(npcDbid);
		if (npcDb == null) { return false; }

		// 장착 대상 부분에 이미 장비가 있으면 불가능
		EquipItem equipItemData = GetNpcEquipData(npcDbid, equipSlot);
		if (equipItemData != null) { return false; }    

		// Only the opposite hand's equipped type is recorded; the target hand stays -1 because it
		// was just confirmed empty.
		ItemEquipType leftItemEquipType = (ItemEquipType)(-1);
		ItemEquipType rightItemEquipType = (ItemEquipType)(-1);

		// 장착 대상 부분이 left일 때, right 장착된 장비 타입, 혹은 rightItemEquipType 셋팅
		if (equipSlot == ClassEquipSlot.LEFT)
		{
			EquipItem tmpEquipItemData = GetNpcEquipData(npcDbid, ClassEquipSlot.RIGHT);
			if (tmpEquipItemData != null) 
            { 
                rightItemEquipType = tmpEquipItemData.EquipType; 
            }
		}                        
		// 장착 대상 부분이 right일 때, left 장착된 장비 타입, 혹은 leftItemEquipType 셋팅
		else if (equipSlot == ClassEquipSlot.RIGHT)
		{
			EquipItem tmpEquipItemData = GetNpcEquipData(npcDbid, ClassEquipSlot.LEFT);
			if (tmpEquipItemData != null) 
            { 
                leftItemEquipType = tmpEquipItemData.EquipType; 
            }
		}

		// 가지고 있는 모든 장비를 보유순으로 검색하면서 확인
		foreach (var iter in Equips)
		{
			var equipItem = iter.Value;

			// 장비가 Inventory 상태가 아니면 넘어감
			if (equipItem.InvenType != ItemInventoryType.INVENTORY) { continue; }
			// Items that IsPresetEquipmentPcClassData reports for their EquipItemDbId are excluded
			// from the candidates.
			if (IsPresetEquipmentPcClassData(equipItem.EquipItemDbId)) { continue; }

			int itemTableId = equipItem.ItemTableId;

			ClassEquipSlot equipItemDefSlot = GItemHelper.GetEquipableSlot(itemTableId);	// 착용되는 기본 dst 슬롯
			// Keeps items whose default slot is the target, plus LEFT-default items when the
			// target is LEFT or RIGHT. Example: a LEFT-default item is considered for a RIGHT
			// target but skipped for any other non-hand target.
			if (equipItemDefSlot != equipSlot &&
				(equipItemDefSlot != ClassEquipSlot.LEFT || (equipSlot != ClassEquipSlot.LEFT && equipSlot != ClassEquipSlot.RIGHT)))
			{
				continue;
			}

			bool isEmptySlotMatched = true;
			// A LEFT-default item aimed at a non-LEFT target while the right hand is empty must
			// also list RIGHT as its alternate slot; every other kept item counts as matched.
			if (((int)rightItemEquipType) == (-1) && ClassEquipSlot.LEFT == equipItemDefSlot && ClassEquipSlot.LEFT != equipSlot)
			{
				isEmptySlotMatched = GItemHelper.GetEquipableSlot(itemTableId, true) == ClassEquipSlot.RIGHT;
			}

			if (isEmptySlotMatched && true)
			{
				NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcDb.ClassId);

				if (IsNpcEquipable(npcDb.DbId, itemTableId)) // 장착 가능
				{
					if (ClassEquipSlot.LEFT != equipItemDefSlot && ClassEquipSlot.RIGHT != equipItemDefSlot) // 좌/우에 해당하는 장비이면 자유롭게 착용 가능
					{
						return true;
					}
					else if (((int)leftItemEquipType) == (-1) && ((int)rightItemEquipType) == (-1))    // 이미 착용하고 있는 장비가 없으면 가능
					{
						return true;
					}
					else
					{
						// Same pairing as the all-slot check: the candidate fills whichever hand
						// has no recorded type, and the recorded type keeps the other hand.
						ItemEquipType leftTmpItemEquipType = (ItemEquipType)(-1);
						ItemEquipType rightTmpItemEquipType = (ItemEquipType)(-1);
						if (((int)leftItemEquipType) == (-1))   // 이미 착용된 장비아이템이 없다면
						{
							leftTmpItemEquipType = equipItem.EquipType;
							rightTmpItemEquipType = rightItemEquipType;
						}
						else if (((int)rightItemEquipType) == (-1))   // 이미 착용된 장비아이템이 없다면
						{
							leftTmpItemEquipType = leftItemEquipType;
							rightTmpItemEquipType = equipItem.EquipType;
						}

						// 합성 쌍검일 경우 무기 세트효격이 가능하기 때문에 체크해준다
						if (GItemHelper.IsCorrectPair(npcClassData.EQUIP, leftTmpItemEquipType, rightTmpItemEquipType))
						{
							return true;
						}
					}
				}
			}
		}

		// 장착 가능한 장비 없음
		return false;
	}

	// NPC에,착용한 장비 확인.
	public bool IsNpcEquipItemDevelopEnable(M2Int64 dbId)
	{
    	// Returns true as soon as one equipped item reports IsItemDevelopEnable on the Player
    	// instance; an NPC with no equipped ids gives false.
    	M2Int64[] equipDbIds = GetNpcEquipDbIds(dbId);
		for (int i = 0; i < equipDbIds.Length; ++i)
		{
			if (Player.Instance.IsItemDevelopEnable(equipDbIds[i]))
			{
				return true;
			}
		}
		return false;
	}

	#region Setting New NPC, NPC Storage
	/// <summary>
	/// The new-NPC, new-storage and new-soul-stone lists act as ordered sets: Add skips ids already
	/// present and Remove ignores absent ones, so repeated notifications do not inflate the counts.
	/// </summary>
	public void AddNewNpc(long npcDbId)
	{
		if (mNewNpcDbIdList.Contains(npcDbId) == false) { mNewNpcDbIdList.Add(npcDbId); }
	}

	public void RemoveNewNpc(long npcDbId)
	{
		if (mNewNpcDbIdList.Contains(npcDbId) == true) { mNewNpcDbIdList.Remove(npcDbId); }
	}

	public void AddNewNpcStorage(long npcStorageDbId)
	{
		if (mNewNpcStorageDbIdList.Contains(npcStorageDbId) == false) { mNewNpcStorageDbIdList.Add(npcStorageDbId); }
	}

	public void RemoveNewNpcStorage(long npcStorageDbId)
	{
		if (mNewNpcStorageDbIdList.Contains(npcStorageDbId) == true) { mNewNpcStorageDbIdList.Remove(npcStorageDbId); }
	}

	public void AddNewNpcSoulStone(int npcsoulStoneItemTableId)
	{
		if (mNewNpcSoulStoneList.Contains(npcsoulStoneItemTableId) == false) { mNewNpcSoulStoneList.Add(npcsoulStoneItemTableId); }
	}

	public void RemoveNewNpcSoulStone(int npcsoulStoneItemTableId)
	{
		if (mNewNpcSoulStoneList.Contains(npcsoulStoneItemTableId) == true) { mNewNpcSoulStoneList.Remove(npcsoulStoneItemTableId); }
	}

	// 전체 초기화..
	public void ClearNewNpcNNpcStorageNNpcSoulStone()
	{
		// Clears all three badge lists together, so HasNewNpcOrNpcStorageOrNpcSoulStone returns
		// false afterwards.
		mNewNpcDbIdList.Clear();
		mNewNpcStorageDbIdList.Clear();

		mNewNpcSoulStoneList.Clear();
	}

	// 신규 NPC or 전서구 Or 혼석이 있는가?
	public bool HasNewNpcOrNpcStorageOrNpcSoulStone()
	{
		// True when any of the three lists holds at least one id.
		if (mNewNpcDbIdList.Count > 0 || mNewNpcStorageDbIdList.Count > 0 || mNewNpcSoulStoneList.Count > 0)
		{
			return true;
		}

		return false;
	}


	public int GetNewNpcCount()
	{
		return mNewNpcDbIdList.Count;
	}

	public int GetNewNpcStorageCount()
	{
		return mNewNpcStorageDbIdList.Count;
	}
	public int GetNewNpcSoulStoneCount()
	{
		return mNewNpcSoulStoneList.Count;
	}

	/// <summary>
	/// Negative or past-the-end indexes return 0 instead of throwing; the storage and soul-stone
	/// getters below follow the same rule.
	/// </summary>
	public long GetNewNpcDbId(int index)
	{
		if (index < 0) { return 0L; }
		if (index >= mNewNpcDbIdList.Count) { return 0L; }

		return mNewNpcDbIdList[index];
	}

	public long GetNewNpcStorageDbid(int index)
	{
		if (index < 0) { return 0L; }
		if (index >= mNewNpcStorageDbIdList.Count) { return 0L; }

		return mNewNpcStorageDbIdList[index];
	}

	public int GetNewNpcSoulStoneItemTableId(int index)
	{
		if (index < 0) { return 0; }
		if (index >= mNewNpcSoulStoneList.Count) { return 0; }

		return mNewNpcSoulStoneList[index];
	}

	#endregion

	#region 운영이벤트

	// 운영이벤트 정보 세팅
	public void AddOperationEvent(List<SytaVia.ICOperationEventInfo> eventInfos)
	{
		// A null list clears the event groups and returns without resetting the stage-guide
		// history.
		if (eventInfos == null)
		{
			mICOperationEventInfoDic.Clear();
			return;
		}

		mICOperationEventInfoDic.Clear();
		// Stage-guide history is reset only when a real list arrives, before the groups are
		// rebuilt.
		ICOperationEventStageGuideInfo.ClearHistoryList();

		// The market type falls back to -1 if reading it from SDKBinderManager throws; the
		// exception is logged and setup continues.
		int marketType = -1;
		try
		{
			marketType = SDKBinderManager.Instance.MarketType;
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}

		List<SytaVia.OperationEventInfo> straightClearInfoList = null;
		for (int i = 0; i < eventInfos.Count; ++i)
		{
			// A group whose first sub-event is EVENT_STRAIGHT_CLEAR is not stored itself; all its
			// sub-events are held back for merging into parent groups after the loop. A group
			// whose first sub-event is EVENT_APPRAISAL is dropped, and a group with no sub-events
			// falls through to normal handling.
			var current = eventInfos[i];

			// 즉시클리어
			if (current.EventInfoList.Count > 0)
			{
				if (current.EventInfoList[0].EventType == OperationEventType.EVENT_STRAIGHT_CLEAR)
				{
					if (straightClearInfoList == null) { straightClearInfoList = new List<SytaVia.OperationEventInfo>(); }
					straightClearInfoList.AddRange(current.EventInfoList);
					continue;
				}
				else if (current.EventInfoList[0].EventType == OperationEventType.EVENT_APPRAISAL)
				{
					continue; // 감정사 이벤트는 일반 이벤트 처리를 무시함
				}
			}

			// Groups whose client copy ends up with no sub-events are not stored; the rest are
			// keyed by group id, replacing any earlier group with the same id.
			M2Client.ICOperationEventInfo eventInfo = CreateClientOperationData(current, marketType);
			if (eventInfo.EventInfoList.Count == 0) { continue; }

			mICOperationEventInfoDic[current.Id] = eventInfo;

			// Reattaches progress already received, so progress that arrived before this rebuild
			// is kept.
			for (int k = 0; k < eventInfo.EventInfoList.Count; ++k)
			{
				var eventId = eventInfo.EventInfoList[k].Id;
				if (mOperationEventProgressInfoDic.ContainsKey(eventId))
				{
					eventInfo.EventInfoList[k].EventProgress = mOperationEventProgressInfoDic[eventId];
				}
			}
		}

		// Straight-clear sub-events are merged only after the loop, so parent groups listed later
		// in the input already exist; Param2 holds the parent group id. Example: Param2 = 12 adds
		// the event to group 12 and re-links group 12's progress; if group 12 was not stored, an
		// error is logged and the event dropped.
		if (straightClearInfoList != null)
		{
			foreach (var info in straightClearInfoList)
			{
				int groupId = (int)info.Param2;
				OperationEventType specialEventType = info.EventType;

				switch (specialEventType)
				{
					case OperationEventType.EVENT_STRAIGHT_CLEAR:
						{
							if (mICOperationEventInfoDic.ContainsKey(groupId))
							{
								mICOperationEventInfoDic[groupId].AddEventInfo(info, marketType);

								var parentEventInfo = mICOperationEventInfoDic[groupId];
								for (int k = 0; k < parentEventInfo.EventInfoList.Count; ++k)
								{
									var eventId = parentEventInfo.EventInfoList[k].Id;
									if (mOperationEventProgressInfoDic.ContainsKey(eventId))
									{
										parentEventInfo.EventInfoList[k].EventProgress = mOperationEventProgressInfoDic[eventId];
									}
								}
							}
							else
							{
								Debug.LogErrorFormat("Event(EVENT_STRAIGHT_CLEAR) Error - GroupId({0}) Error", new object[] { groupId });
							}
						}
						break;
					// Other sub-event types that arrived inside a straight-clear group reach here
					// and are only logged.
					default:
						Debug.LogErrorFormat("straightClearInfoList Error - EventType {0}", new object[] { specialEventType });
						break;
				}
			}
		}
	}

	private M2Client.ICOperationEventInfo CreateClientOperationData(SytaVia.ICOperationEventInfo groupInfo, int marketType)
	{
		// Stage-guide menu groups get the ICOperationEventStageGuideInfo type; every other group
		// gets the base client type.
		if (groupInfo.EventMenuType == OperationEventMenuType.FOLD_STAGE_GUIDE)
		{
			return new ICOperationEventStageGuideInfo(groupInfo, marketType);
		}
		return new M2Client.ICOperationEventInfo(groupInfo, marketType);
	}

	// 운영이벤트 진행 정보 갱신 (보유/상태수치)
	public void UpdateOperationEventProgress(List<PcOperationEventProgress> progressInfos)
	{
		// Null input is ignored. Each record is merged into its existing entry via UpdateProgress,
		// or added as a new entry keyed by event id.
		if (progressInfos == null) { return; }

		for (int i = 0; i < progressInfos.Count; ++i)
		{
			if (mOperationEventProgressInfoDic.ContainsKey(progressInfos[i].EventId))
			{
				mOperationEventProgressInfoDic[progressInfos[i].EventId].UpdateProgress(progressInfos[i]);
			}
			else
			{
				mOperationEventProgressInfoDic.Add(progressInfos[i].EventId, new OperationEventProgress(progressInfos[i]));
			}

			// 진행정보 리스트 갱신
			var mainIter = mICOperationEventInfoDic.GetEnumerator();
			while (mainIter.MoveNext())
			{
				var subData = mainIter.Current.Value.EventInfoList.Find((M2Client.OperationEventInfo data) =>
				{
					return data.Id == progressInfos[i].EventId;
				});

				if (subData != null)
				{
					subData.EventProgress = mOperationEventProgressInfoDic[progressInfos[i].EventId];
				}
			}
		}
	}

	// 운영이벤트 정보 중 해당되는 세부 이벤트에 진행정보(보유수치) 데이터가 있는지 찾기
	public bool HasOperationEventProgressInfo(int groupId)
	{
		// Unknown group ids give false; otherwise true as soon as one sub-event of the group has a
		// progress record.
		if (mICOperationEventInfoDic.ContainsKey(groupId))
		{
			var events = mICOperationEventInfoDic[groupId].EventInfoList;
			for (int i = 0; i < events.Count; ++i)
			{
				if (mOperationEventProgressInfoDic.ContainsKey(events[i].Id))
				{
					return true;
				}
			}
		}

		return false;
	}


	// 해당하는 타입의 이벤트 리스트를 반환 (서버 정렬 순)
	public List<M2Client.OperationEventInfo> GetOperationEvent(OperationEventType type)
	{
		// NONE returns an empty list at once. Results follow the order groups are enumerated,
		// group by group, and hold only sub-events of the type that pass IsUsing(true, VipLevel).
		var ret = new List<M2Client.OperationEventInfo>();

		if (type == OperationEventType.NONE) { return ret; }

		var mainIter = mICOperationEventInfoDic.GetEnumerator();
		while (mainIter.MoveNext())
		{
			// 전체 그룹 순회하면서..
			for (int i = 0; i < mainIter.Current.Value.EventInfoList.Count; i++)
			{
				var eventInfo = mainIter.Current.Value.EventInfoList[i];
				if (eventInfo.EventType == type && eventInfo.IsUsing(true, VipLevel))
				{
					ret.Add(eventInfo);
				}
			}
		}

		return ret;
	}

	public M2Client.ICOperationEventInfo GetICOperationEvent(int id)
	{
		// Returns null for an unknown id.
		if (mICOperationEventInfoDic.ContainsKey(id))
		{
			return mICOperationEventInfoDic[id];
		}
		return null;
	}

	/// <summary>
	/// Collects the ids of groups whose IsUsing() is true and sorts them with SortEventInfo.
	/// </summary>
	public List<int> GetSortedICOperationEventIdList()
	{
		List<int> result = new List<int>();
		var mainIter = mICOperationEventInfoDic.GetEnumerator();
		while (mainIter.MoveNext())
		{
			if (mainIter.Current.Value.IsUsing() == true)
			{
				result.Add(mainIter.Current.Key);
			}
		}
		result.Sort(SortEventInfo);
		return result;
	}

	// 1. 스테이지 가이드 이벤트
	// 2. 서버에서 내려온 정렬순서, 종류, 아이디
	private int SortEventInfo(int xId, int yId)
	{
		// Both ids come from this dictionary, so the indexer lookups find entries. Stage-guide
		// groups sort first; otherwise ascending SortIndex decides, then ascending Id. Example:
		// SortIndex 2 against 5 puts the first group ahead; equal SortIndex with Ids 7 and 3 puts
		// 3 first.
		M2Client.ICOperationEventInfo xInfo = mICOperationEventInfoDic[xId];
		M2Client.ICOperationEventInfo yInfo = mICOperationEventInfoDic[yId];

		if (xInfo.EventMenuType != yInfo.EventMenuType)
		{
			if (xInfo.EventMenuType == OperationEventMenuType.FOLD_STAGE_GUIDE)
			{
				return -1;
			}
			else if (yInfo.EventMenuType == OperationEventMenuType.FOLD_STAGE_GUIDE)
			{
				return 1;
			}
		}

		if (xInfo.SortIndex != yInfo.SortIndex)
		{
			return xInfo.SortIndex.CompareTo(yInfo.SortIndex);
		}
		else if (xInfo.Id != yInfo.Id)
		{
			return xInfo.Id.CompareTo(yInfo.Id);
		}
		else if (xInfo.Label != yInfo.Label)
		{
			return xInfo.Label.CompareTo(yInfo.Label);
		}
		return xInfo.Id.CompareTo(yInfo.Id);
	}

	// 이벤트 존재여부
	public bool HasOperationEvent(OperationEventType type, bool checkParam1 = false)
	{
		// With checkParam1 false any usable event of the type counts; with true, at least one of
		// them must have Param1 above zero.
		List<M2Client.OperationEventInfo> eventInfos = GetOperationEvent(type);

		if (eventInfos.Count > 0)
		{
			if (checkParam1)
			{
				for (int i = 0; i < eventInfos.Count; ++i)
				{
					if (eventInfos[i].Param1 > 0)
					{
						return true;
					}
				}
			}
			else
			{
				return true;
			}
		}
		return false;
	}

	// 메뉴 아이콘 표시용 이벤트 정보 리스트
	public List<M2Client.OperationEventInfo> GetOperationEventIconList()
	{
		// Keeps usable sub-events for menu icons, dropping TEXT category events and WEB category
		// events for which GOperationEventHelper.IsWebEvent is true; every other category passes.
		List<M2Client.OperationEventInfo> retInfoList = new List<M2Client.OperationEventInfo>();

		var mainIter = mICOperationEventInfoDic.GetEnumerator();
		while (mainIter.MoveNext())
		{
			if (mainIter.Current.Value.EventInfoList != null)
			{
				List<M2Client.OperationEventInfo> eventInfoList = mainIter.Current.Value.EventInfoList;
				for (int i = 0; i < eventInfoList.Count; ++i)
				{
					M2Client.OperationEventInfo eventInfo = eventInfoList[i];
					if (eventInfo.IsUsing(true, VipLevel))
					{
						if (eventInfo.EventCategory != OperationEventCategory.TEXT) // 텍스트 팔로우업은 아이콘 표시 없음
						{
							if (eventInfo.EventCategory == OperationEventCategory.WEB)
							{
								if (!GOperationEventHelper.IsWebEvent(eventInfo.EventType))
								{
									retInfoList.Add(eventInfo);
								}
							}
							else
							{
								retInfoList.Add(eventInfo);
							}
						}
					}
				}
			}
		}
		return retInfoList;
	}


    /// <summary>
    /// Calls IsUsing() on each stage-guide group without reading its return value, so any effect is
    /// whatever IsUsing itself updates.
    /// </summary>
    public void CheckNewStageGuideICOperationEvent()
    {
		var mainIter = mICOperationEventInfoDic.GetEnumerator();
		while (mainIter.MoveNext())
		{
			M2Client.ICOperationEventInfo currOperationEventList = mainIter.Current.Value;

			if (currOperationEventList.EventMenuType == OperationEventMenuType.FOLD_STAGE_GUIDE)
			{
				currOperationEventList.IsUsing();
			}
		}
    }



	#region 운영이벤트 신규 필터링 처리 (아무곳에서나 확인해 선물을 받아가면 신규마크 사라짐)
	/// <summary>
	/// Reports whether the id has been recorded through AddIdentifiedOperationEvent.
	/// </summary>
	public bool IsIdentifiedOperationEvnet(int id)
	{
		if (mOperationNewEventFilterHash.Contains(id))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public void AddIdentifiedOperationEvent(int id)
	{
		// Recording the same id again changes nothing for IsIdentifiedOperationEvnet, which only
		// tests membership.
		mOperationNewEventFilterHash.Add(id);
	}
	#endregion

	/// <summary>
	/// Dispatches on the event type's logic type. Each typed branch checks that param is present
	/// and has the matching ParamType before casting, so a missing or wrong param logs an error and
	/// returns 0; NOT_USE, NOT_DEFINED and any unlisted logic type also return 0.
	/// </summary>
	public int GetOperationEventValue(OperationEventType eventType, OperationEventParam param = null)
	{
		int returnVal = 0;

		switch (GOperationEventHelper.GetOperationEventLogicType(eventType))
		{
			case OperationEventLogicType.COMMON:
			case OperationEventLogicType.COMMON_DECREASE:
				{
					// COMMON and COMMON_DECREASE share the sum without an item category.
					returnVal = GetOperationEventValue_Common(eventType);
				}
				break;
			case OperationEventLogicType.COMMON_INCREASE:
				{
					if (param == null || param.Type != OperationEventParam.ParamType.INCREASE)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						// COMMON_INCREASE passes the param's item category into the sum, which the
						// PK scroll types below need.
						returnVal = GetOperationEventValue_Common(eventType, ((param as IncreaseOperationEventParam).Category));
					}
				}
				break;
			case OperationEventLogicType.SHOP_GOODS: // 이벤트 타입에 상관없이 파라미터로 구분하도록 
				{
					if (param == null || param.Type != OperationEventParam.ParamType.SHOP)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_ShopGoods(eventType, ((param as ShopOperationEventParam).SaleData));
					}
				}
				break;
			case OperationEventLogicType.SHOP_CATEGORY: // 이벤트 타입에 상관없이 파라미터로 구분하도록 
				{
					if (param == null || param.Type != OperationEventParam.ParamType.SHOP)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_ShopCategory(eventType, ((param as ShopOperationEventParam).SaleData));
					}
				}
				break;
			case OperationEventLogicType.CHARACTER:
				{
					if (param == null || param.Type != OperationEventParam.ParamType.CHARACTER)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_Character(eventType, ((param as CharacterOperationEventParam).ClassEnum));
					}
				}
				break;
			case OperationEventLogicType.EVENTKEY: // 이벤트 타입에 상관없이 itemTableId로 찾도록 ;
				{
					if (param == null || param.Type != OperationEventParam.ParamType.EVENTKEY)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_EventKey(eventType, (param as EventKeyOperationEventParam).ItemTableId);
					}
				}
				break;
			case OperationEventLogicType.BUILDING:
				{
					if (param == null || param.Type != OperationEventParam.ParamType.BUILDING)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_Building(eventType, ((param as BuildingOperationEventParam).Category));
					}
				}
				break;
			case OperationEventLogicType.CONTENT:
				{
					if (param == null || param.Type != OperationEventParam.ParamType.CONTENT)
					{
						Debug.LogErrorFormat("GetOperationEventValue Error - null or wrong : {0}", new object[] { eventType });
					}
					else
					{
						returnVal = GetOperationEventValue_Content(eventType, ((param as ContentOperationEventParam).Info));
					}
				}
				break;
			case OperationEventLogicType.NOT_USE:
				{
					Debug.LogErrorFormat("GetOperationEventValue Warning - 호출이 필요없는 타입 : {0}", new object[] { eventType });
				}
				break;
			case OperationEventLogicType.NOT_DEFINED:
				{
					Debug.LogErrorFormat("GetOperationEventValue Error - 정의되지 않은 타입 : {0}", new object[] { eventType });
				}
				break;
		}

		return returnVal;
	}

	private int GetOperationEventValue_Common(OperationEventType eventType, ItemCategory category = (ItemCategory)(-1))
	{
		// PK_MAGIC_SCROLL counts only for WEAPON_COLLECT and PK_PROTECT_SCROLL only for
		// ARMOR_COLLECT; any other category returns 0 before events are read.
		if (eventType == OperationEventType.PK_MAGIC_SCROLL)
		{
			if (category != ItemCategory.WEAPON_COLLECT)
			{
				return 0;
			}

		}
		else if (eventType == OperationEventType.PK_PROTECT_SCROLL)
		{
			if (category != ItemCategory.ARMOR_COLLECT)
			{
				return 0;
			}
		}

		// Sums Param1 across the usable events of the type; two active events with Param1 10 and 5
		// give 15, and no events give 0.
		int returnVal = 0;
		var eventInfoList = GetOperationEvent(eventType);
		for (int i = 0; i < eventInfoList.Count; ++i)
		{
			returnVal += eventInfoList[i].Param1;
		}

		return returnVal;
	}
	#endregion
}
