/*
 * A lazily created singleton that indexes skill effect definitions read from an XML list and hands
 * out pooled SkillFx objects. Init builds three lookups from that list: an array by list position,
 * a gender-by-combat-type grid of name tables for player effects, and a name table for monster and
 * fully common effects. LoadSkillFx picks the monster table when gender or combat type is Common
 * and the grid otherwise, and each SkillFxTag loads its info on first access. QuerySkillFx reuses
 * an idle pooled instance or creates one and raises its ref count, and ReleaseSkillFx lowers the
 * count and returns it to the pool for its info. Init must succeed before queries, since the
 * tables and pools stay null until then; the static reserve maps collect name counts between
 * PrepareFxReserveList and ReserveAllFxs, which preloads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

public class SkillFxManager
{
    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static SkillFxManager mInstance = null;

    /// <summary>
    /// Guards Init so repeated calls keep the current tables; Reset and Clear drop it so the next
    /// Init rebuilds everything.
    /// </summary>
    private bool mInited = false;
    /// <summary>
    /// Indexed by position in the XML list; the same index goes into each SkillFxTag and is what
    /// GetColliderInfoById decodes from an id.
    /// </summary>
    private SkillFxTag[] mTags;
    /// <summary>
    /// A [gender, combatType] grid of name-to-tag tables, indexed by the enums' integer values.
    /// </summary>
    private Dictionary<string, SkillFxTag>[,] mTagTables;
    private Dictionary<string, SkillFxTag> mMonsterTagTable;
    /// <summary>
    /// One list per SkillFxInfo; an instance is only reused for the info it was created with.
    /// </summary>
    private Dictionary<SkillFxInfo, List<SkillFx>> mPools;

    // PreloadSkillFxResource
    public static Dictionary<string, int> HitFxs = null;
    /// <summary>
    /// Both name-to-count maps stay null until PrepareFxReserveList, and the Add methods ignore
    /// names while they are null.
    /// </summary>
    public static Dictionary<string, int> SkillFxs = null;

    private SkillFxManager()
    {
    }

    public static SkillFxManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SkillFxManager();
            }
            return mInstance;
        }
    }

    public SkillFx QuerySkillFx(ISkillFxCharacter character, string name, ushort syncId = 0)
    {
        return QuerySkillFx(character, character.Gender, character.CombatType, name, syncId);
    }

    public SkillFx QuerySkillFx(ISkillFxCharacter character, Gender gender, CombatType combatType, string name, ushort syncId = 0)
    {
        // The model name is only needed when the lookup goes to the monster table, where keys can
        // carry a model-name prefix; fully typed player lookups pass an empty one.
        string modelName = (gender != Gender.Common && combatType != CombatType.Common)
            ? string.Empty
            : character.ModelName;
        // Null when the name is not in the chosen table or its data file failed to load.
        SkillFxInfo info = LoadSkillFx(gender, combatType, name, modelName);
        if (info == null) {
            return null;
        }
        return QuerySkillFx(character, info, syncId);
    }

    public SkillFx QuerySkillFx(ISkillFxCharacter character, SkillFxInfo info, ushort skillFxSyncId = 0)
    {
        List<SkillFx> pool = GetPool(info);
        SkillFx skillFx = PopSkillFxFromPool(pool);
        // No idle instance is available, so a new one is bound to this info; reused ones already
        // carry it.
        if (skillFx == null)
        {
            skillFx = new SkillFx();
            skillFx.SetInfo(info);
        }
        // A reused instance still holds the previous sync id and character, so both are
        // overwritten on every query.
        skillFx.SkillFxSyncId = skillFxSyncId;
        skillFx.SetCharacter(character);
        // A non-zero ref count marks the instance as in use, so PopSkillFxFromPool skips it until
        // it is released.
        skillFx.IncRef();
        return skillFx;
    }

    public void ReleaseSkillFx(SkillFx skillFx)
    {
        // The instance becomes reusable once its count is back to zero, since only zero-count
        // entries are popped.
        skillFx.DecRef();

        List<SkillFx> pool = GetPool(skillFx.Info);
        PushSkillFxIntoPool(pool, skillFx);
    }


    public SkillFxDesc QuerySkillFxDesc(ISkillFxCharacter character, string name)
    {
        // Passes the character's model name as is; LoadSkillFx ignores it unless gender or combat
        // type is Common.
        return QuerySkillFxDesc(character.Gender, character.CombatType, character.ModelName, name);
    }

    public SkillFxDesc QuerySkillFxDesc(Gender gender, CombatType combatType, string modelName, string name)
    {
        SkillFxInfo info = LoadSkillFx(gender, combatType, name, modelName);
        if (info == null)
        {
            // Missing names containing any of these markers are treated as optional and return
            // null without logging.
            if (!name.Contains("ATK") && !name.Contains("BURST") && !name.Contains("BOSSINTRO") && !name.Contains("DEATH") && !name.Contains("SPAWN"))
            {
                // Because && binds tighter than ||, this reads as (non-empty and leading space) or
                // trailing space; it picks the message reporting that surrounding whitespace
                // prevented finding the file.
                if (name.Length > 0 && name.StartsWith(" ") || name.EndsWith(" "))
                    Debug.LogErrorFormat("Skill Fx({0}) 앞이나 뒤에 띄어쓰기가 포함되어 있어 파일을 찾지 못했습니다. - 무기 타입 : {1}, 모델 이름 : {2}", name, combatType, modelName);
                else
                    Debug.LogErrorFormat("Skill Fx({0}) 파일을 찾지 못했습니다. - 무기 타입 : {1}, 모델 이름 : {2}", name, combatType, modelName);
            }
            return null;
        }
        // A new SkillFxDesc is built on each call; descriptors are not pooled.
        return new SkillFxDesc(info);
    }

    public void PreloadSkillFx(Gender gender, CombatType combatType, string name)
    {
        // Looking the name up is enough to preload, because reading tag.Info loads the data on
        // first access.
        LoadSkillFx(gender, combatType, name);
    }

    public void PreloadMonsterSkillFx(string modelName, string name)
    {
        LoadSkillFx(Gender.Common, CombatType.Common, name, modelName);
    }

    /// <summary>
    /// For monster lookups the model-qualified key is tried first, then the bare name; e.g. model
    /// "Boss" and name "ATK01" try "Boss_ATK01" and then "ATK01", and the default empty model name
    /// tries "_ATK01" first.
    /// </summary>
    private SkillFxInfo LoadSkillFx(Gender gender, CombatType combatType, string name, string modelName = "")
    {
        SkillFxTag tag;
        // 기본적으로 무기 타입 + 성별로만 식별됨
        if (gender == Gender.Common || combatType == CombatType.Common)
        {
            // 몬스터 파일인 경우에는 모델 이름이 앞에 붙음
            string modelInfo = string.Format("{0}_{1}", modelName, name);
            if (!mMonsterTagTable.TryGetValue(modelInfo, out tag))
            {
                mMonsterTagTable.TryGetValue(name, out tag);
            }
        }
        else
        {
            // Both enum values are used directly as grid indices, so they must fall inside the 3
            // by 7 grid built in Init.
            mTagTables[(int)gender, (int)combatType].TryGetValue(name, out tag);
        }
        if (tag != null)
        {
            // Reading Info triggers the tag's lazy load and can still return null if the data file
            // is missing.
            return tag.Info;
        }
        return null;
    }

    public ISkillColliderInfo GetColliderInfoById(int id)
    {
        // The id packs the position in mTags and a collider index, as built by
        // SkillFxHelper.CombineColliderInfoId.
        int skillFxInfoIndex = SkillFxHelper.ExtractSkillFxInfoIndex(id);
        // An index outside mTags gives null rather than an exception.
        if (skillFxInfoIndex < 0 || skillFxInfoIndex >= mTags.Length)
        {
            return null;
        }
        SkillFxTag skillFxTag = mTags[skillFxInfoIndex];
        // A null Info means the tag's data file could not be loaded.
        if (skillFxTag == null || skillFxTag.Info == null)
        {
            return null;
        }
        int colliderIndex = SkillFxHelper.ExtractColliderIndex(id);
        return skillFxTag.Info.GetColliderInfoByIndex(colliderIndex);
    }

    public static void PrepareFxReserveList()
    {
        if (HitFxs == null)
        {
            HitFxs = new Dictionary<string, int>();
        }
        if (SkillFxs == null)
        {
            SkillFxs = new Dictionary<string, int>();
        }
        // Creates either map on first use and empties both, so each reservation pass starts from
        // zero.
        HitFxs.Clear();
        SkillFxs.Clear();
    }

    public static void AddHitFxToReserveList(string name)
    {
        if (HitFxs == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        int count;
        // Counts occurrences per name; adding "HIT_A" three times stores 3.
        if (HitFxs.TryGetValue(name, out count))
        {
            HitFxs[name] = count + 1;
        }
        else
        {
            HitFxs[name] = 1;
        }
    }

    public static void AddSkillFxToReserveList(string name, int addCount = 1)
    {
        if (SkillFxs == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        int count;
        // addCount lets callers add several at once; adding 2 and then 3 for one name stores 5.
        if (SkillFxs.TryGetValue(name, out count))
        {
            SkillFxs[name] = count + addCount;
        }
        else
        {
            SkillFxs[name] = addCount;
        }
    }

    public static void ReserveAllFxs(bool withOtherFxs = false)
    {
        // With a cache limit below 2 nothing is preloaded and the collected counts are simply
        // discarded.
        if (GM2Enum.MAX_CACHE_REF_COUNT < 2)
        {
            HitFxs.Clear();
            SkillFxs.Clear();
            return;
        }
        ProfileUtil.ForceMemoryLog("before Reserve All Fxs");
        // HitFx & SkillFx
        if (HitFxs != null)
        {
            // 프리팹 선로딩
            foreach (KeyValuePair<string, int> kv in HitFxs)
            {
                string name = kv.Key;
                int count = kv.Value;
                // Hit effects reserve three instances per occurrence, capped; a count of 2 asks
                // for 6 unless HIT_FX_PRELOAD_COUNT is lower.
                int iCount = Mathf.Min(count * 3, GM2Enum.HIT_FX_PRELOAD_COUNT);
                ResourceMgr.Instance.PreloadEffect(name, iCount);
            }
            // Each map is cleared after its pass so the next reservation starts empty.
            HitFxs.Clear();
        }
        if (SkillFxs != null)
        {
            foreach (KeyValuePair<string, int> kv in SkillFxs)
            {
                string name = kv.Key;
                int count = kv.Value;
                // Skill effects reserve one instance per counted use, capped by
                // SKILL_FX_PRELOAD_COUNT.
                int iCount = Mathf.Min(count, GM2Enum.SKILL_FX_PRELOAD_COUNT);
                ResourceMgr.Instance.PreloadEffect(name, iCount);
            }
            SkillFxs.Clear();
        }

        // Other Fxs
        if (withOtherFxs)
        {

            //Particle init 할때 Mipmap 체크 시 불필요하 Bilinear -> Trilinear 전환으로 발생하는 퍼포먼스 weight 체크.
            //Frequency 관계상 Hit Add Color를 올립니다.
            ResourceMgr.Instance.PreloadEffect("ETC_FX@COM_DASH_G1", 2);
            // A fixed set of shared effects is preloaded by name with fixed counts, followed by a
            // few sound effects.
            ResourceMgr.Instance.PreloadEffect("ETC_FX@STAGE_DROP_RUBIT_BOSS", 5);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@SpawnPOP", 10);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@003_SkillCast", 2);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@HIT_ADD_COLOR", 10);
            ResourceMgr.Instance.PreloadEffect("UI_EFFECT@H_SKILL_ENABLE", 3);
            
            ResourceMgr.Instance.PreloadEffect("UI_EFFECT@SKILL_ENABLE", 3);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@JobChange01", 4);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@PC_F_COM_WARP_end", 4);
            ResourceMgr.Instance.PreloadEffect("UI_EFFECT@ICON_SKILL_S01", 5);
            ResourceMgr.Instance.PreloadEffect("UI_EFFECT@ICON_SKILL_B01", 5);
            ResourceMgr.Instance.PreloadEffect("UI_EFFECT@BURST_READY", 1);
            ResourceMgr.Instance.PreloadEffect("ETC_FX@JobChange01", 5);

            // 사운드 미리로딩
            ResourceMgr.LoadSoundEffect("SE_BA_DF_Weapon01");
            ResourceMgr.LoadSoundEffect("SE_BA_DF_Shield01");
            ResourceMgr.LoadSoundEffect("SE_BA_Attack_Sword02");
            ResourceMgr.LoadSoundEffect("SE_BA_HIT_Critical01");
        }
        // Paired with the log before preloading so the memory used by the reservation can be
        // compared.
        ProfileUtil.ForceMemoryLog("after Reserve All Fxs");
    }

    public void Reset()
    {
        // Dropping the flag first makes Init reload the XML and replace the tag tables and the
        // pool dictionary.
        mInited = false;
        Init();
    }

    public void Clear()
    {
        // The existing tables stay readable until the next Init replaces them.
        mInited = false;
    }

    public bool IsInit()
    {
        return mInited;
    }

	public bool Init()
	{
		if (mInited)
		{
			return true;
		}
		// If the asset or its parsing fails, Init returns false with mInited still false, so a
		// later call tries again.
		TextAsset asset = ResourceMgr.Instance.LoadData<TextAsset>("Patch/SkillFx/", SkillFxList.Filename, false, false, false, false);
		if (asset == null)
		{
			return false;
		}
		SkillFxList skillFxList = XmlUtil.LoadFromTextAsset<SkillFxList>(asset);
		if (skillFxList == null)
		{
			return false;
		}
		mTags = new SkillFxTag[skillFxList.Skills.Count];
		// Three gender rows by seven combat-type columns; the loops below give every cell an empty
		// table.
		mTagTables = new Dictionary<string, SkillFxTag>[3, 7];
		for (int j = 0; j <= 2; j++)
		{
			for (int k = 0; k < 7; k++)
			{
				mTagTables[j, k] = new Dictionary<string, SkillFxTag>();
			}
		}
		mMonsterTagTable = new Dictionary<string, SkillFxTag>();
		for (int i = 0; i < skillFxList.Skills.Count; i++)
		{
			SkillFxList.Skill skill = skillFxList.Skills[i];
			// A tag is made for every entry, monsters included, so mTags positions always match
			// list positions.
			SkillFxTag skillFxTag = new SkillFxTag(i, skill.Filename, skill.FolderName, skill.CombatType, skill.Gender);
			mTags[i] = skillFxTag;
			// Monster entries go only into the monster table; a later entry with the same name
			// replaces an earlier one.
			if (skill.IsMonster)
			{
				mMonsterTagTable[skill.Name] = skillFxTag;
			}
			else
			{
				// A player entry is registered under every combat type it matches, which for a
				// Common combat type is every type from Sword up to MAX.
				for (CombatType type = CombatType.Sword; type < CombatType.MAX; type = (CombatType)((int)type + 1))
				{
					bool typeMatch = (skillFxTag.IsCommonCombatType || type == skill.CombatType);
					if (typeMatch)
					{						
						for (Gender i3 = Gender.MALE; i3 <= Gender.FEMALE; i3 = (Gender)((int)i3 + 1))
						{
							bool genderMatch = (skillFxTag.IsCommonGender || i3 == skill.Gender);
							if (genderMatch)
							{
								Dictionary<string, SkillFxTag> dictionary = mTagTables[(int)i3, (int)type];
								SkillFxTag skillFxTag2;
								// A less common tag replaces an existing one, so specific entries
								// win over shared ones whatever their order; e.g. a Common-combat
								// Male "ATK01" (commonness 1) gives way in [Male, Sword] to a
								// Sword Male "ATK01" (0). On a tie the first registered entry
								// stays, as the comparison is strict.
								if (!dictionary.TryGetValue(skill.Name, out skillFxTag2) || skillFxTag.Commonness < skillFxTag2.Commonness)
								{
									dictionary[skill.Name] = skillFxTag;
								}
                            }
                        }
					}
				}
				// Entries common to both gender and combat type also go into the monster table, so
				// Common lookups can find shared effects.
				bool bothMatch = (skillFxTag.IsCommonCombatType && skillFxTag.IsCommonGender);
				if (bothMatch)
				{
					mMonsterTagTable[skill.Name] = skillFxTag;
				}
			}
		}
		// Every successful Init starts with empty pools.
		mPools = new Dictionary<SkillFxInfo, List<SkillFx>>();
		mInited = true;
		return true;
	}

    public void ClearPool()
    {
        if (mPools != null)
        {
            mPools.Clear();
        }
    }

    private List<SkillFx> GetPool(SkillFxInfo info)
    {
        List<SkillFx> pool;
        if (mPools.TryGetValue(info, out pool))
        {
            return pool;
        }
        pool = new List<SkillFx>();
        mPools[info] = pool;
        return pool;
    }

    private SkillFx PopSkillFxFromPool(List<SkillFx> pool)
    {
        // Scans from the end and takes the first idle entry (ref count 0), removing it; returns
        // null when every entry is in use or the list is empty.
        int poolSize = pool.Count;
        if (poolSize == 0)
        {
            return null;
        }
        for (int i = poolSize - 1; i >= 0; --i)
        {
            SkillFx skillFx = pool[i];
            if (skillFx.RefCount == 0)
            {
                pool.RemoveAt(i);
                return skillFx;
            }
        }
        return null;
    }

    private void PushSkillFxIntoPool(List<SkillFx> pool, SkillFx skillFx)
    {
        pool.Add(skillFx);
    }
}
