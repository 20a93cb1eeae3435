/*
 * Pre-spawns allied NPCs, friends, pets, break-in, guild, town-battle and enemy characters as
 * inactive objects and registers each as a SummonData, then activates them on demand through the
 * level controller. Every entry goes into mSummonDataList, which sets iteration order, and into
 * mPreSpawnedCharList, which lookups by stage object key use. OnSpawnCharacter and
 * OnDespawnCharacter keep the per-layer active lists in step with the field, and the follower
 * helpers place summons relative to their leader, or to M2.Player.Instance when none is set. Init
 * must run before pre-spawning, because it alone creates the active-list entries that layer
 * lookups index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using M2;
using SytaVia;
using M2Client;
using UnityEngine;
using UnityEngine.AI;
using StageNpcData = M2Client.StageNpcData;
using NpcClassData = M2Client.NpcClassData;

public class SummonManager
{
	LevelController mLevelController;

	/// <summary>
	/// Several keys can map to one SummonData: every class variant of the friend shares a single
	/// entry.
	/// </summary>
	Dictionary<StageObjectKey, SummonData> mPreSpawnedCharList = new Dictionary<StageObjectKey, SummonData>();

	/// <summary>
	/// Holds every registered summon in registration order; bulk operations, dead checks and leader
	/// rewrites all walk this list.
	/// </summary>
	List<SummonData> mSummonDataList = new List<SummonData>();

	/// <summary>
	/// Keys of async deck characters not yet removed; SummonAsyncDeckBattleDeck picks from this in
	/// list order.
	/// </summary>
	List<StageObjectKey> mAsyncDeckBattleDeckList = new List<StageObjectKey>();

	/// <summary>
	/// Async deck characters currently summoned; SummonAsyncDeckBattleDeck stops adding at three.
	/// </summary>
	List<M2CombatCharacterBase> mAvailableAsyncDeckBattleInfo = new List<M2CombatCharacterBase>();

	/// <summary>
	/// Town battle deck entries still waiting to be summoned; an entry leaves this list when
	/// SummonTownBattleDeck succeeds.
	/// </summary>
	List<AsyncDeckBattleDeckInfo> mTownBattleDeckList = new List<AsyncDeckBattleDeckInfo>();

	List<StageObjectKey> mUsedTownBattleList = new List<StageObjectKey>();

	/// <summary>
	/// Town deck characters that have been summoned; dead ones are pruned only when
	/// GetAvailableTownBattleDeckCharacterList is called.
	/// </summary>
	List<M2CombatCharacterBase> mAvailableTownBattleInfo = new List<M2CombatCharacterBase>();

	/// <summary>
	/// Registration paths put a null entry here so SummonChararacter can index the key without a
	/// miss. PreSpawnPet adds none, but pets return before the lookup.
	/// </summary>
	public Dictionary<StageObjectKey, Action<SummonData>> OnSummonCharacter = new Dictionary<StageObjectKey, Action<SummonData>>();

	/// <summary>
	/// Keyed by character IntLayer; Init creates entries for 15 and 16 only, and every layer lookup
	/// indexes it directly.
	/// </summary>
	public Dictionary<int, List<SummonData>> mActiveSummonCharacterList = new Dictionary<int, List<SummonData>>();

	/// <summary>
	/// Shared buffer returned by the list queries; each query clears it, so a caller keeping
	/// results past the next query must copy them.
	/// </summary>
	List<SummonData> mTempResultList = new List<SummonData>();

	public SummonManager(LevelController owner)
	{
		mLevelController = owner;
	}

	/// <summary>
	/// Removes the layer entries too, so Reset alone leaves no active lists; call Init before any
	/// summon activity.
	/// </summary>
	public void Reset()
	{
		OnSummonCharacter.Clear();
		mSummonDataList.Clear();
		mPreSpawnedCharList.Clear();
		mActiveSummonCharacterList.Clear();
		mTownBattleDeckList.Clear();
		mAsyncDeckBattleDeckList.Clear();
		mUsedTownBattleList.Clear();
		mAvailableTownBattleInfo.Clear();
		mAvailableAsyncDeckBattleInfo.Clear();
	}

	public void Init()
	{
		Reset();

		mActiveSummonCharacterList[15] = new List<SummonData>();
		mActiveSummonCharacterList[16] = new List<SummonData>();
	}

	/// <summary>
	/// Order of registration here fixes the order of mSummonDataList, which GetPet,
	/// SummonAllCharacters and the dead-summon queries walk.
	/// </summary>
	public void PrespawnSummonCharacters(List<string> GatheringMotionList, Dictionary<M2Int64, M2EnemyPlayer> enemyPlayerDict)
	{
		PreSpawnFriend(GatheringMotionList);
		PreSpawnNpc(GatheringMotionList);
		PreSpawnBreakInNpc(GatheringMotionList);
		PreSpawnGuildNpc(GatheringMotionList);

		if (WorldMgr.Instance.IsTownBattle)
		{
			PreSpawnTownBattleDeck();
		}

		// 길드 던전에서 Pre-Spawn적인 녀석들
		PreSpawnEnemyNpc(enemyPlayerDict);
	}

	/// <summary>
	/// Null is ignored. A repeated key replaces the dictionary entry but adds a second list item.
	/// </summary>
	public void AddNpcSummonData(M2CombatCharacterBase summonCharacter, M2CombatCharacterBase leaderCharacter = null)
	{
		if (summonCharacter == null)
			return;

		SummonData data = new SummonData(summonCharacter, SummonKind.NPC);
		data.LeaderCharacter = leaderCharacter;
		mSummonDataList.Add(data);
		mPreSpawnedCharList[summonCharacter.ObjectKey] = data;
		OnSummonCharacter[summonCharacter.ObjectKey] = null;
	}

	/// <summary>
	/// Builds the pet name from the leader, e.g. "Wolf_BASE" with a level 12 leader becomes
	/// "Wolf_12". The pet is registered but gets no OnSummonCharacter entry.
	/// </summary>
	public M2Pet PreSpawnPet(M2CombatCharacterBase leaderCharacter, string monsterName, int summonTime, int summonSkillId)
	{
		if (StringExt.IsNullOrEmtpyOrZero(monsterName))
		{
			Debug.LogError("Effect_Object Value None");
			return null;
		}

		string LvSuffix = string.Format("_{0}", leaderCharacter.Level);
		string MasterAttributeSuffix = string.Format("_{0}", leaderCharacter.Attribute);
		string pettargetMonsterName = monsterName.Replace("_BASE", LvSuffix).Replace("_MASTERATTRIBUTE", MasterAttributeSuffix);

		M2Pet tempPet = WorldMgr.Instance.SpawnPet(pettargetMonsterName);
		if (tempPet == null)
		{
			Debug.LogErrorFormat("pet Is Null - monsterName : {0}", pettargetMonsterName);
			return null;
		}

		SummonData data = new SummonData(tempPet, SummonKind.PET, summonTime);
		data.LeaderCharacter = leaderCharacter;

		mSummonDataList.Add(data);

		tempPet.gameObject.SetActive(false);
		// The object key has to be set before the dictionary insert below, since the insert is
		// keyed by it.
		tempPet.SetObjectKey(StageObjectKind.PET, leaderCharacter.ObjectKey.Id, summonSkillId);
		tempPet.SetPetTarget(leaderCharacter.Layer);

		mPreSpawnedCharList[tempPet.ObjectKey] = data;

		return tempPet;
	}

	void PreSpawnFriend(List<string> GatheringMotionList)
	{
		if (GBattleZoneHelper.FriendData == null)
			return;

		// One SummonData stands for all of the friend's class variants; its Character becomes the
		// first variant that spawned.
		SummonData data = new SummonData(null, SummonKind.NPC);
		mSummonDataList.Add(data);

		var friendData = GBattleZoneHelper.FriendData;
		for (int i = 0; i < friendData.PpcClassDataList.Count; i++)
		{
			M2Friend tempFriend = WorldMgr.Instance.SpawnFriend(friendData, friendData.PpcClassDataList[i], Vector3.zero);
			if (tempFriend != null)
			{
				if (data.Character == null)
				{
					data.Character = tempFriend;
				}

				tempFriend.AnimSystem.InitHarvestAnim(GatheringMotionList);

				tempFriend.gameObject.SetActive(false);
				tempFriend.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);
				// Each variant's key points at the same shared data, so any variant key finds the
				// friend.
				mPreSpawnedCharList[tempFriend.ObjectKey] = data;
				OnSummonCharacter[tempFriend.ObjectKey] = null;

				mLevelController.PcClassChangeManager.AddCharacter(tempFriend);
			}
		}

		// Registered even if no variant spawned, in which case the shared data keeps a null
		// Character.
		mLevelController.PcClassChangeManager.AddOnChangePcClass(StageObjectKind.FRIEND, friendData.PcDbId, OnFriendPcClassChange);
	}

	/// <summary>
	/// Points the shared friend entry at the new class character and carries the callback
	/// registered for the old key over to the new key.
	/// </summary>
	void OnFriendPcClassChange(M2CombatCharacterBase prev, M2CombatCharacterBase next)
	{
		mPreSpawnedCharList[next.ObjectKey].Character = next;
		OnSummonCharacter[next.ObjectKey] = OnSummonCharacter[prev.ObjectKey];
	}

	void PreSpawnNpc(List<string> GatheringMotionList)
	{
		// Tutorial NPCs come from the tutorial table and get no stage buff; normal NPCs come from
		// the player's NPC class data.
		if (mLevelController.IsTutorialMode)
		{
			List<string> names = GBattleZoneHelper.TutorialNpcNameList;
			for (int i = 0; i < names.Count; i++)
			{
				var data = M2TableDB.Tutorial_Character.GetDataByNAME(names[i]);
				M2Npc tempNpc = WorldMgr.Instance.SpawnTutorialNpc(data);
				if (tempNpc != null)
				{
					tempNpc.TableId = data.ID;

					tempNpc.AnimSystem.InitHarvestAnim(GatheringMotionList);

					tempNpc.gameObject.SetActive(false);

					AddNpcSummonData(tempNpc);
				}
			}
		}
		else
		{
			for (int i = 0; i < GBattleZoneHelper.NpcResultDataList.Count; i++)
			{
				NpcClassData npcResultData = Player.Instance.GetNpcClassData(GBattleZoneHelper.NpcResultDataList[i]);

				M2Npc tempNpc = WorldMgr.Instance.SpawnNpc(npcResultData);
				if (tempNpc != null)
				{
					tempNpc.AnimSystem.InitHarvestAnim(GatheringMotionList);

					tempNpc.gameObject.SetActive(false);
					tempNpc.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);
					AddNpcSummonData(tempNpc);
				}
			}
		}

	}

	void PreSpawnBreakInNpc(List<string> GatheringMotionList)
	{
		if (GBattleZoneHelper.BreakInMyNpcList != null)
		{
			for (int i = 0; i < GBattleZoneHelper.BreakInMyNpcList.Count; i++)
			{
				BreakInNpcData breakInNpcCacheData = GBattleZoneHelper.BreakInMyNpcList[i];
				M2BreakInNpc breakInNpc = WorldMgr.Instance.SpawnBreakInNpc(breakInNpcCacheData.NpcCacheData);
				if (breakInNpc != null)
				{
					breakInNpc.AnimSystem.InitHarvestAnim(GatheringMotionList);

					breakInNpc.gameObject.SetActive(false);
					breakInNpc.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);

					// Restores saved HP as a percentage of max; multiplying before dividing keeps
					// precision, e.g. MAX_HP 999 at 33% gives 32967 / 100 = 329.
					breakInNpc.Stat.CUR_HP = (M2Int)((int)breakInNpc.Stat.MAX_HP * breakInNpcCacheData.HpPercent / 100);

					SummonData data = new SummonData(breakInNpc, SummonKind.BREAK_IN_CHARACTER);
					mSummonDataList.Add(data);

					mPreSpawnedCharList[breakInNpc.ObjectKey] = data;
					OnSummonCharacter[breakInNpc.ObjectKey] = null;
				}
			}
		}
	}

	/// <summary>
	/// Same as break-in NPCs but from the guild-share list and with HP left at the spawned value.
	/// </summary>
	void PreSpawnGuildNpc(List<string> GatheringMotionList)
	{
		if (GBattleZoneHelper.GuildNpcList != null)
		{
			for (int i = 0; i < GBattleZoneHelper.GuildNpcList.Count; i++)
			{
				GuildNpcCacheData guildNpcCacheData = GBattleZoneHelper.GuildNpcList[i];
				M2BreakInNpc breakInNpc = WorldMgr.Instance.SpawnGuildShareNpc(guildNpcCacheData);
				if (breakInNpc != null)
				{
					breakInNpc.AnimSystem.InitHarvestAnim(GatheringMotionList);

					breakInNpc.gameObject.SetActive(false);
					breakInNpc.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);

					SummonData data = new SummonData(breakInNpc, SummonKind.BREAK_IN_CHARACTER);
					mSummonDataList.Add(data);

					mPreSpawnedCharList[breakInNpc.ObjectKey] = data;
					OnSummonCharacter[breakInNpc.ObjectKey] = null;
				}
			}
		}
	}

	public void AddBreakInFriend(M2BreakInFriend friend)
	{
		// Only characters whose key kind is BREAK_IN_FRIEND are registered.
		if (friend == null || friend.ObjectKey.Kind != StageObjectKind.BREAK_IN_FRIEND)
		{
			return;
		}

		SummonData data = new SummonData(friend, SummonKind.BREAK_IN_CHARACTER);
		mSummonDataList.Add(data);

		mPreSpawnedCharList[friend.ObjectKey] = data;
		OnSummonCharacter[friend.ObjectKey] = null;
	}

	public StageObjectKey GetAsyncDeckBattleDeckInfo(int i)
	{
		// Out-of-range index returns null.
		if (i < 0 || i >= mAsyncDeckBattleDeckList.Count)
		{
			return null;
		}

		return mAsyncDeckBattleDeckList[i];
	}

	public AsyncDeckBattleDeckInfo GetTownBattleDeckInfo(int i)
	{
		if (i < 0 || i >= mTownBattleDeckList.Count)
		{
			return null;
		}

		return mTownBattleDeckList[i];
	}

	public int GetRemainAsyncDeckBattleDeckCount()
	{
		return mAsyncDeckBattleDeckList.Count;
	}

	public bool IsCharacterInAsyncDeck(StageObjectKey key)
	{
		return mAsyncDeckBattleDeckList.Contains(key);
	}

	public int GetRemainTownBattleDeckCount()
	{
		return mTownBattleDeckList.Count;
	}

	public int GetUsedTownBattleDeckCount()
	{
		return mUsedTownBattleList.Count;
	}

	public List<M2CombatCharacterBase> GetAvailableTownBattleDeckCharacterList()
	{
		// Walks backwards so RemoveAt does not shift unvisited items. The returned list is the
		// internal one.
		for (int i = mAvailableTownBattleInfo.Count - 1; i >= 0; i--)
		{
			if (mAvailableTownBattleInfo[i].IsDead == true)
			{
				mAvailableTownBattleInfo.RemoveAt(i);
			}
		}
		return mAvailableTownBattleInfo;
	}

	/// <summary>
	/// Works only for a registered key still in the deck: it frees that character's slot, summons
	/// one replacement and refreshes the deck UI.
	/// </summary>
	public void RemoveAsyncDeckBattleDeck(StageObjectKey summonObjectKey)
	{
		SummonData data = GetSummonData(summonObjectKey);
		if (data == null)
		{
			return;
		}

		if (mAsyncDeckBattleDeckList.Remove(summonObjectKey) == true)
		{
			mAvailableAsyncDeckBattleInfo.Remove(data.Character);
			SummonAsyncDeckBattleDeck();
			LevelController.Instance.BattleUI.UpdateAsyncDeckBattleDeckInfo();
		}
	}

	/// <summary>
	/// Summons at most one character per call: the first deck key whose character is not already on
	/// the field, while fewer than three are out. E.g. deck [A,B,C,D] with A and B out summons C.
	/// </summary>
	public void SummonAsyncDeckBattleDeck()
	{
		if (mAsyncDeckBattleDeckList.Count <= 0)
		{
			return;
		}

		if (mAvailableAsyncDeckBattleInfo.Count >= 3)
		{
			return;
		}

		for (int i = 0; i < mAsyncDeckBattleDeckList.Count; i++)
		{
			SummonData data = GetSummonData(mAsyncDeckBattleDeckList[i]);
			if (data != null)
			{
				if(!mAvailableAsyncDeckBattleInfo.Contains(data.Character))
				{
					StageObjectKey key = mAsyncDeckBattleDeckList[i];
					// Skill cooldowns are reset before activation so the character enters with
					// skills ready.
					data.Character.SkillSystem.InitSkillCooltime();
					SummonChararacter(key);
					mAvailableAsyncDeckBattleInfo.Add(data.Character);					
					return;
				}
			}
		}		
	}

	/// <summary>
	/// Remove compares by reference, so an entry no longer in the deck does nothing. That blocks
	/// summoning one entry twice.
	/// </summary>
	public void SummonTownBattleDeck(AsyncDeckBattleDeckInfo deckInfo)
	{
		SummonData data = GetSummonData(deckInfo.TargetObjectKey);
		if (data == null)
		{
			return;
		}

		bool b = mTownBattleDeckList.Remove(deckInfo);
		if (b == true)
		{
			data.Character.SkillSystem.InitSkillCooltime();
			SummonChararacter(deckInfo.TargetObjectKey);
			mUsedTownBattleList.Add(deckInfo.TargetObjectKey);
			mAvailableTownBattleInfo.Add(data.Character);
		}
	}

	/// <summary>
	/// Clears all deck state first, so a town battle starts from an empty deck.
	/// </summary>
	void PreSpawnTownBattleDeck()
	{
		mTownBattleDeckList.Clear();
		mAsyncDeckBattleDeckList.Clear();
		mUsedTownBattleList.Clear();
		mAvailableTownBattleInfo.Clear();
		mAvailableAsyncDeckBattleInfo.Clear();

		if (GBattleZoneHelper.TownBattleNpcList != null)
		{
            for (int i = 0; i < GBattleZoneHelper.TownBattleNpcList.Count; i++)
			{
				Int64 index = GBattleZoneHelper.TownBattleNpcList[i];
                NpcClassData npcData = Player.Instance.GetNpcClassData(index);
                if(npcData != null)
                {
                    M2BreakInNpc breakInNpc = WorldMgr.Instance.SpawnBreakInNpc(npcData);
                    if (breakInNpc != null)
                    {
                        breakInNpc.AISystem.InitPlayerAI();
                        breakInNpc.gameObject.SetActive(false);
                        breakInNpc.SetStageBuff(GBattleZoneHelper.FriendStageSkillList);

                        SummonData data = new SummonData(breakInNpc, SummonKind.BREAK_IN_CHARACTER);
                        mSummonDataList.Add(data);

                        mPreSpawnedCharList[breakInNpc.ObjectKey] = data;
                        OnSummonCharacter[breakInNpc.ObjectKey] = null;
                        // Each entry's spawn cooldown comes from the NPC's base grade.
                        float spawnCoolTime = GTownBattleHelper.GetDeckSpawnCoolTime((int)npcData.BaseGrade);

                        mTownBattleDeckList.Add(new AsyncDeckBattleDeckInfo(spawnCoolTime, breakInNpc.ObjectKey));
                    }
                }
			}

			mTownBattleDeckList.Shuffle();
		}
	}

	private void PreSpawnEnemyNpc(Dictionary<M2Int64, M2EnemyPlayer> enemyPlayerDict)
	{
		// NPCs whose owner is not in enemyPlayerDict are skipped and logged. The whole step is
		// skipped when either collection is empty.
		if (enemyPlayerDict != null && enemyPlayerDict.Count > 0 &&  GBattleZoneHelper.EnemyNpcList.Count > 0)
		{
			HashSet<M2EnemyPlayer> hookedLeaders = new HashSet<M2EnemyPlayer>();
			for (int i = 0; i < GBattleZoneHelper.EnemyNpcList.Count; i++)
			{
				StageNpcData npcData = GBattleZoneHelper.EnemyNpcList[i];
				M2EnemyPlayer leader = null;
				enemyPlayerDict.TryGetValue(npcData.OwnerPcId, out leader);

				if (leader == null)
				{
					Debug.LogErrorFormat("Leader enemyPlayer를 찾을 수 없습니다. OwnerPcId : {0}, OwnerPcName : {1}", npcData.OwnerPcId, npcData.OwnerPcName);
					continue;
				}

				// A failed spawn still registers the owner's class-change hook below.
				M2EnemyNpc enemyNpc = WorldMgr.Instance.SpawnEnemyNpc(npcData, Vector3.zero, Quaternion.identity, null, null);
				if (enemyNpc != null)
				{
					enemyNpc.gameObject.SetActive(false);
					enemyNpc.SetStageBuff(GBattleZoneHelper.EnemyStageSkillList);

					SummonData data = new SummonData(enemyNpc, SummonKind.NPC);
					data.LeaderCharacter = leader;
					mSummonDataList.Add(data);

					mPreSpawnedCharList[enemyNpc.ObjectKey] = data;
					OnSummonCharacter[enemyNpc.ObjectKey] = null;
				}

				// The enemy class-change hook is registered once per owner found. The handler
				// itself rewrites leaders across every summon.
				if (hookedLeaders.Add(leader))
				{
					mLevelController.PcClassChangeManager.AddOnChangePcClass(
						StageObjectKind.ENEMY_PLAYER,
						npcData.OwnerPcId,
						OnEnemyPcClassChange);
				}
			}
		}
	}

	/// <summary>
	/// Matches by reference, so every summon led by the old enemy character now follows the new
	/// one.
	/// </summary>
	void OnEnemyPcClassChange(M2CombatCharacterBase prev, M2CombatCharacterBase next)
	{
		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			SummonData summonData = mSummonDataList[i];
			if (summonData.LeaderCharacter == prev)
			{
				summonData.LeaderCharacter = next;
			}
		}
	}

	/// <summary>
	/// 프리스폰되어 있는 객체들을 활성화하여 전투에 합류시킨다.
	/// </summary>
	public bool SummonChararacter(StageObjectKey key)
	{
		// Returns false when the key is unregistered or the level controller refuses the summon.
		SummonData data;

		string se = string.Empty;
		if (mPreSpawnedCharList.TryGetValue(key, out data) == true)
		{
			if (mLevelController.SummonCharacter(data) == true)
			{
				if (data.Character.Gender == Gender.FEMALE)
				{
					// Random.Range with int bounds excludes the upper bound, so the index is
					// always within the array.
					int nIndex = UnityEngine.Random.Range(0, GM2Enum.SE_BA_PC_ATTACK_FEMALE.Length);
					se = GM2Enum.SE_BA_PC_ATTACK_FEMALE[nIndex];
				}

				else if (data.Character.Gender == Gender.MALE)
				{
					int nIndex = UnityEngine.Random.Range(0, GM2Enum.SE_BA_PC_ATTACK_MALE.Length);
					se = GM2Enum.SE_BA_PC_ATTACK_MALE[nIndex];
				}

				// Pets return here, skipping the voice effect and the OnSummonCharacter lookup,
				// which has no pet entry.
				if (data.Character.Type == M2ObjectType.Pet)
				{
					return true;
				}

				// NPCs stay silent; a voice plays only when a gendered line was chosen.
				if (data.Character.Type != M2ObjectType.Npc && se != string.Empty)
				{
					SoundMgr.Instance.PlaySoundEffect(SoundGroup.SFX, se, 1f);
				}

				if (OnSummonCharacter[key] != null)
				{
					OnSummonCharacter[key](data);
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 펫을 소환한다.
	/// (이미 소환되어 있으면, 초기화 시킨 후 펫을 소환시킨다.)
	/// </summary>
	public void ProcessSummonPet(StageObjectKey key)
	{
		// Unknown keys are ignored. An active pet is despawned first so it is summoned again with
		// its timer and data reset.
		SummonData data = GetSummonData(key);
		if (data != null)
		{
			if (mActiveSummonCharacterList[data.Character.IntLayer].Contains(data) == true)
			{
				mLevelController.DespawnSummonCharacter(data);
			}

			ResetSummonData(data);
			mLevelController.SummonCharacter(data);
		}
	}

	/// <summary>
	/// Returns data only when the key is registered and its summon is active on its layer.
	/// </summary>
	public SummonData GetActiveSummonPet(StageObjectKey key)
	{
		SummonData data;

		if (mPreSpawnedCharList.TryGetValue(key, out data) == true &&
			mActiveSummonCharacterList[data.Character.IntLayer].Contains(data))
		{
			return data;
		}

		return null;
	}

	/// <summary>
	/// Casts to M2Pet without a type check, so only pet entries can be passed here.
	/// </summary>
	public void ResetSummonData(SummonData data)
	{
		data.ResetSummonTime();

		var pet = data.Character as M2Pet;
		pet.ResetData();
		pet.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns false for break-in summons and for summons led by a registered break-in character;
	/// otherwise true, including when there is no leader or the leader is unregistered.
	/// </summary>
	bool IsBreakInObject(SummonData summonData)
	{
		if (IsBreakInKind(summonData.SummonKind) == true)
		{
			return false;
		}

		if (summonData.LeaderCharacter == null)
		{
			return true;
		}

		SummonData leaderSummonData = GetSummonData(summonData.LeaderCharacter.ObjectKey);

		if (leaderSummonData == null)
		{
			return true;
		}

		if (IsBreakInKind(leaderSummonData.SummonKind) == true)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Moves live, non-static summons on the owner's layer that are not in battle to a random point
	/// within range of pos. Break-in summons and summons led by one are left alone.
	/// </summary>
	public void WarpAllSummonCharacters(M2CombatCharacterBase owner, Vector3 pos, Quaternion rot, float range)
	{
		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			SummonData data = mSummonDataList[i];
			if (data.Character.IntLayer != owner.IntLayer)
			{
				continue;
			}

			if (IsBreakInObject(data) == false)
			{
				continue;
			}

			if (data.Character.IsStaticCharacter == true)
			{
				continue;
			}

			if (data.Character.IsAlive == false)
			{
				continue;
			}

			if (data.Character.AISystem.GetCurrentState() != (int)CharacterAIState.BATTLE)
			{
				Vector3 centerPos = pos + UnityEngine.Random.insideUnitCircle.ToVec3XZ() * range;
				// If the random point cannot be placed on ground, the agent is warped to pos
				// itself instead.
				if (WorldMgr.PlaceOnGround(data.Character.gameObject, centerPos, rot) == false)
				{
					data.Character.MoveSystem.Agent.Warp(pos);
					data.Character.Tm.rotation = rot;
				}

				Fx.CreateAndPlay("ETC_FX@JobChange01", data.Character.Tm.position, FxUsage.StageEtc);
			}
		}
	}

	public void SummonAllCharacters(M2CombatCharacterBase owner)
	{
		if (owner == null)
		{
			return;
		}

		// Break-in and pet entries are skipped; only the remaining summons on the owner's layer
		// are activated.
		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			if (IsBreakInOrPetKind(mSummonDataList[i].SummonKind) == true)
			{
				continue;
			}

			if (mSummonDataList[i].Character.IntLayer != owner.IntLayer)
			{
				continue;
			}

			SummonChararacter(mSummonDataList[i].Character.ObjectKey);
		}
	}

	/// <summary>
	/// Summons on the owner's layer outside battle are sent to DESPAWN; summons in battle keep
	/// fighting. Break-in and pet entries are left alone.
	/// </summary>
	public void DespawnAllNpcs(M2CombatCharacterBase owner)
	{
		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			if (IsBreakInOrPetKind(mSummonDataList[i].SummonKind) == true)
			{
				continue;
			}

			if (mSummonDataList[i].Character.IntLayer != owner.IntLayer)
			{
				continue;
			}

			if (mSummonDataList[i].Character.AISystem.GetCurrentState() != (int)CharacterAIState.BATTLE)
			{
				mSummonDataList[i].Character.AISystem.ChangeState(CharacterAIState.DESPAWN);
			}
		}
	}

	/// <summary>
	/// Unregistered characters are ignored; there is no duplicate check, so a second spawn event
	/// adds the entry twice.
	/// </summary>
	public void OnSpawnCharacter(M2CombatCharacterBase character)
	{
		SummonData data;

		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			mActiveSummonCharacterList[character.IntLayer].Add(data);
		}
	}

	public void OnDespawnCharacter(M2CombatCharacterBase character)
	{
		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			mActiveSummonCharacterList[character.IntLayer].Remove(data);
		}
	}

	//
	// follower기능을 표현하기 위해 소환된 캐릭터들의 포지션과 리더의 포지션을 가져오는 Helper함수들
	//

	/// <summary>
	/// 따라다녀야 할 Pet이나 Npc의 Position을 가져온다.
	/// </summary>
	public bool GetFollowerSummonPosition(M2CombatCharacterBase character, out Vector3 result, out Quaternion leaderRotation)
	{
		leaderRotation = Quaternion.identity;
		result = character.Tm.position;

		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			M2CombatCharacterBase leader = data.LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}
			Vector3 leaderPos = leader.Tm.position;
			leaderRotation = leader.Tm.rotation;
			
			result = leaderPos;
			Vector3 dir = leader.Tm.forward;
			// FRONT targets 2 units ahead with up to 0.5 jitter; other locations target 1 unit
			// behind with up to 1 jitter. E.g. a leader at the origin facing +Z gives a FRONT
			// target near (0,0,2).
			if (character.AISystem.SummonLocation == AISummonLocation.FRONT)
			{
				result = leaderPos + dir * 2 +
					UnityEngine.Random.insideUnitCircle.ToVec3XZ() * 0.5f;
			}
			else
			{
				result = leaderPos - dir * 1 +
					UnityEngine.Random.insideUnitCircle.ToVec3XZ() * 1f;
			}

			UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();

			if (UnityEngine.AI.NavMesh.CalculatePath(leaderPos, result, NavMesh.AllAreas, path) == true)
			{
				// The last path corner is where the navmesh path ends; with no path the summon
				// falls back to the leader's position.
				result = path.corners[path.corners.Length - 1];
			}
			else
			{
				result = leaderPos;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// 따라다녀야 할 Pet이나 Npc의 층별로 Position을 가져온다.
	/// </summary>
	public bool GetFollowerPosition(M2CombatCharacterBase character, out Vector3 result)
	{
		result = character.Tm.position;

		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			M2CombatCharacterBase leader = data.LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}
			Vector3 leaderPos = leader.Tm.position;
			result = leaderPos;
			Vector3 dir = leader.Tm.forward;

			// 현재 소환되어 있는 몹들 중, 왼쪽 몹, 오른쪽 몹
			int counter = 0;

			AISummonLocation location = data.Character.AISystem.SummonLocation;
			List<SummonData> dataList = mActiveSummonCharacterList[character.IntLayer];
			// Counts active summons on this layer with the same location that come before this
			// one. An inactive summon counts all of them.
			for (int i = 0; i < dataList.Count; i++)
			{
				if (dataList[i] == data)
				{
					break;
				}
				else
				{
					if (location == dataList[i].Character.AISystem.SummonLocation)
					{
						counter++;
					}
				}
			}

			// Even counts go to the left diagonal and odd counts to the right, stepping forward by
			// counter/2+1. E.g. leader at origin facing +Z: counter 0 gives (-0.71,0,1.71) and
			// counter 3 gives (0.71,0,2.71).
			if (location == AISummonLocation.FRONT)
			{
				if (counter % 2 == 0)
				{
					result += Quaternion.Euler(0, -45f, 0) * dir;
				}
				else
				{
					result += Quaternion.Euler(0, 45f, 0) * dir;
				}

				result += (counter / 2 + 1) * dir;
			}
			else
			{
				// Back slots use ±135° diagonals and step back counter/2 from counter 2 on. E.g.
				// counter 2 gives (-0.71,0,-1.71).
				if (counter % 2 == 0)
				{
					result += Quaternion.Euler(0, -135f, 0) * dir;
				}
				else
				{
					result += Quaternion.Euler(0, 135f, 0) * dir;
				}

				if (counter >= 2)
				{
					result -= ((counter / 2)) * dir;
				}
			}

			NavMeshHit hit = new NavMeshHit();

			// NavMesh.Raycast returns true when blocked, clamping the slot to the edge between
			// leader and target.
			if (UnityEngine.AI.NavMesh.Raycast(leaderPos, result, out hit, NavMesh.AllAreas) == true)
			{
				result = hit.position;
			}

			return true;
		}
		return false;
	}

	public bool GetLeaderRotation(M2CombatCharacterBase character, out Quaternion rotation)
	{
		rotation = Quaternion.identity;

		// Pets always face the player, whatever leader they were given.
		if (character.Type == M2ObjectType.Pet)
		{
			rotation = M2.Player.Instance.Tm.rotation;
			return true;
		}

		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			M2CombatCharacterBase leader = data.LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}
			rotation = leader.Tm.rotation;
			return true;
		}

		return false;
	}

	public bool GetLeaderPosition(M2CombatCharacterBase character, out Vector3 position)
	{
		position = Vector3.zero;

		// Pets always report the player's position; other registered summons report their
		// leader's, or the player's if none.
		if (character.Type == M2ObjectType.Pet)
		{
			position = M2.Player.Instance.Tm.position;
			return true;
		}

		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(character.ObjectKey, out data) == true)
		{
			M2CombatCharacterBase leader = data.LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}
			position = leader.Tm.position;
			return true;
		}

		return false;
	}

	public M2CombatCharacterBase GetLeaderObject(M2CombatCharacterBase character)
	{
		return GetLeaderObject(character.ObjectKey);
	}
	/// <summary>
	/// Null for unregistered keys; the player for summons with no leader.
	/// </summary>
	public M2CombatCharacterBase GetLeaderObject(StageObjectKey key)
	{
		SummonData data;
		if (mPreSpawnedCharList.TryGetValue(key, out data) == true)
		{
			return data.LeaderCharacter == null ? M2.Player.Instance : data.LeaderCharacter;
		}

		return null;
	}

	public List<SummonData> GetDeadSummonCharacterList(StageObjectKey stageObjectKey)
	{
		mTempResultList.Clear();

		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			if (IsDeadSummonCharacter(mSummonDataList[i], stageObjectKey) == true)
			{
				mTempResultList.Add(mSummonDataList[i]);
			}
		}

		return mTempResultList;
	}
	
	/// <summary>
	/// Includes every kind, pets and break-ins too; summons without a leader count as the player's.
	/// </summary>
	public List<SummonData> GetSummonCharacterList(StageObjectKey key)
	{
		mTempResultList.Clear();

		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			M2CombatCharacterBase leader = mSummonDataList[i].LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}

			if (leader.ObjectKey == key)
			{
				mTempResultList.Add(mSummonDataList[i]);
			}
		}
		return mTempResultList;
	}

	/// <summary>
	/// 사망한 동료 NPC 목록을 리턴한다. 
	/// </summary>
	public List<long> GetDeadNpcList(StageObjectKey stageObjectKey)
	{
		List<SummonData> dataList = GetDeadSummonCharacterList(stageObjectKey);
		List<long> NpcIdList = new List<long>();

		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].SummonKind == SummonKind.NPC)
			{
				NpcIdList.Add(dataList[i].Character.ObjectKey.Id);
			}
		}

		return NpcIdList;
	}

	/// <summary>
	/// 죽은 NPC들이 있는지 체크한다.
	/// </summary>
	public bool HasDeadSummonCharacter(StageObjectKey key)
	{
		// A registered summon's key resolves to its leader's key, so passing either finds the same
		// dead companions; unregistered keys are used as given.
		M2CombatCharacterBase leader = GetLeaderObject(key);
		StageObjectKey leaderKey = leader != null ? leader.ObjectKey : key;

		for (int i = 0; i < mSummonDataList.Count; i++)
		{
			if (IsDeadSummonCharacter(mSummonDataList[i], leaderKey) == true)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 죽은 동료 NPC중에서 랜덤으로 하나 가져온다.
	/// </summary>
	public M2CombatCharacterBase GetDeadRandomNpc(M2CombatCharacterBase owner)
	{
		var leader = GetLeaderObject(owner);
		var key = leader != null ? leader.ObjectKey : owner.ObjectKey;

		List<SummonData> deadList = GetDeadSummonCharacterList(key);
		if (deadList.Count <= 0)
		{
			return null;
		}

		// The upper bound is exclusive and the list is non-empty here, so the index is valid.
		int random = UnityEngine.Random.Range(0, deadList.Count);

		return deadList[random].Character;
	}

	bool IsDeadSummonCharacter(SummonData data, StageObjectKey stageObjectKey)
	{
		// Break-in and pet summons never count as dead companions.
		if (data.Character.IsDead == true
			&& IsBreakInOrPetKind(data.SummonKind) == false)
		{
			M2CombatCharacterBase leader = data.LeaderCharacter;
			if (leader == null)
			{
				leader = M2.Player.Instance;
			}

			if (leader.ObjectKey == stageObjectKey)
			{
				return true;
			}
		}

		return false;
	}

	public void DespawnAllCharacterAndPets(StageObjectKey key)
	{
		for (int i = 0; i < mSummonDataList.Count; i++)
		{			
			SummonData data = mSummonDataList[i];			
			M2CombatCharacterBase leader = data.LeaderCharacter;			

			if (leader == null)
			{
				// 본인이 리더임
				leader = M2.Player.Instance;
			}

			// Dead summons are skipped; only live summons whose leader key matches are despawned.
			if (data.Character.IsAlive == false)
			{
				continue;
			}

			// 사망처리 대상여부 체크
			if (leader.ObjectKey == key)
			{
				LevelController.Instance.DespawnSummonCharacter(mSummonDataList[i], false);

				// In synced content a pet despawn is also sent to the server.
				if (GBattleZoneHelper.IsSyncContents() == true)
				{
					if (mSummonDataList[i].SummonKind == SummonKind.PET)
					{
						mSummonDataList[i].Character.CharacterNetwork.SendDespawnPetReqPacket();
					}
				}
			}
		}
	}

	/// <summary>
	/// Null for unregistered keys; callers use that to skip unknown characters.
	/// </summary>
	public SummonData GetSummonData(StageObjectKey key)
	{
		SummonData data;

		if (mPreSpawnedCharList.TryGetValue(key, out data) == true)
		{
			return data;
		}

		return null;
	}

	bool IsBreakInKind(SummonKind kind)
	{
		return kind == SummonKind.BREAK_IN_CHARACTER;
	}

	bool IsPetKind(SummonKind kind)
	{
		return kind == SummonKind.PET;
	}

	bool IsBreakInOrPetKind(SummonKind kind)
	{
		return IsBreakInKind(kind) || IsPetKind(kind);
	}

	/// <summary>
	/// Returns the first pet in registration order whose leader is this exact reference, or null.
	/// </summary>
	public M2CombatCharacterBase GetPet(M2CombatCharacterBase leader)
	{
		for (int i = 0; i < mSummonDataList.Count; ++i)
		{
			if (mSummonDataList[i].Character.Type == M2ObjectType.Pet && mSummonDataList[i].LeaderCharacter == leader)
			{
				return mSummonDataList[i].Character;
			}
		}
		return null;
	}
	#region Accessor
	public void ResetAsyncDeckBattleDeckList()
	{
		mTownBattleDeckList.Clear();
		mAsyncDeckBattleDeckList.Clear();
		mUsedTownBattleList.Clear();
		mAvailableTownBattleInfo.Clear();
		mAvailableAsyncDeckBattleInfo.Clear();
	}
	/// <summary>
	/// Only the key is stored; deck processing skips it unless the character was registered through
	/// another path.
	/// </summary>
	public void AddAsyncDeckBattleDeckList(M2CombatCharacterBase data)
	{
		mAsyncDeckBattleDeckList.Add(data.ObjectKey);
	}
	public void AddAvailableAsyncDeckBattleInfoList(M2CombatCharacterBase data)
	{
		mAvailableAsyncDeckBattleInfo.Add(data);
	}
	#endregion
}
