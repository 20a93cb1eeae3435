/*
 * Tracks, per key of kind and id, the group of characters a PC can switch between, along with a
 * cooldown time and change callbacks for that key. AddCharacter fills the groups and also creates
 * each new key's cooldown entry at time 0 and an empty callback slot. Init clears everything and
 * reads the cooldown from shared config. ChangeClass finds the target by class table id and checks
 * local requests. It then either sends the change over the network or has LevelController perform
 * it, starting the cooldown when the player's instance becomes the target. GetChangeablePcClassId
 * picks an automatic switch target by HP.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;

public class PcClassChangeManager
{
    private LevelController mLevelController = null;

    private Dictionary<SytaVia.StageObjectKey, List<M2CombatCharacterBase>> mClassChangeableDic = new Dictionary<SytaVia.StageObjectKey, List<M2CombatCharacterBase>>();

    /// <summary>
    /// Elapsed-time value from which the owner under this key may switch again.
    /// </summary>
    private Dictionary<SytaVia.StageObjectKey, M2Float> mNextPcClassChangeAvaliableTimeDic = new Dictionary<SytaVia.StageObjectKey, M2Float>();
    private M2Float mCooltime;
    
    private PairKeyDictionary<SytaVia.StageObjectKind, long, System.Action<M2CombatCharacterBase, M2CombatCharacterBase>> mOnChangePcClassDic = new PairKeyDictionary<SytaVia.StageObjectKind, long, System.Action<M2CombatCharacterBase, M2CombatCharacterBase>>();


    public PcClassChangeManager(LevelController owner)
    {
        this.mLevelController = owner;
    }

    public void Reset()
    {
        mClassChangeableDic.Clear();
        mNextPcClassChangeAvaliableTimeDic.Clear();
        mOnChangePcClassDic.Clear();
    }

    public void Init()
    {
        Reset();
        // The config value is divided by 1000, so 5000 becomes 5.
        mCooltime = (M2Float)((int)(M2SharedConfig.Instance.PcClassSwitchCooltime) / 1000f);
    }
    /// <summary>
    /// Actions accumulate for this kind and id. The first AddCharacter for a key sets its slot back
    /// to null, dropping actions added before it.
    /// </summary>
    public void AddOnChangePcClass(SytaVia.StageObjectKind kind, long dbId, System.Action<M2CombatCharacterBase, M2CombatCharacterBase> action)
    {
        if (!mOnChangePcClassDic.ContainsKey(kind, dbId))
        {
            mOnChangePcClassDic[kind, dbId] = null;
        }
        mOnChangePcClassDic[kind, dbId] += action;
    }

    public void AddCharacter(M2CombatCharacterBase character)
    {
        var key = character.GetObjectKeyByKindAndId();
        if (!mClassChangeableDic.ContainsKey(key))
        {
            mClassChangeableDic[key] = new List<M2CombatCharacterBase>();
            mNextPcClassChangeAvaliableTimeDic[key] = (M2Float)0;
            mOnChangePcClassDic[key.Kind, key.Id] = null;
        }

        // Adding the same character twice has no further effect.
        if(!mClassChangeableDic[key].Contains(character))
            mClassChangeableDic[key].Add(character);
    }

    //헬퍼는 원정대라 무조건 내캐릭 걸러야 함
    public List<M2CombatCharacterBase> GetMyPcChangeableList()
    {
        // Builds the key from the PC kind, the player's DB id and 0.
        return GetChangeableList(new SytaVia.StageObjectKey(SytaVia.StageObjectKind.PC, Player.Instance.PcDbId, 0));
    }

    //내캐릭이 포함되어 있음 구분할 때는 전투 유닛끼리를 구분하기 위해
    public List<M2CombatCharacterBase> GetChangeableList(M2CombatCharacterBase owner)
    {
        return GetChangeableList(owner.GetObjectKeyByKindAndId());
    }

    private List<M2CombatCharacterBase> GetChangeableList(SytaVia.StageObjectKey keyByKindAndIndex)
    {
        List<M2CombatCharacterBase> list = null;
        mClassChangeableDic.TryGetValue(keyByKindAndIndex, out list);
        return list;
    }

    /// <summary>
    /// Missing, same or dead targets are refused. A dead owner may always switch, skipping the
    /// availability and cooldown checks. A living owner must be available, and its cooldown time
    /// must be reached; a key never added has no entry and is refused.
    /// </summary>
    private bool CanChangeClass(M2CombatCharacterBase owner, M2CombatCharacterBase target)
    {
        if(target == null || owner == target || target.IsDead)
            return false;
        
        if (owner.IsDead == true)
            return true;

        if (owner.IsAvailableChangeClass() == false)
            return false;

        M2Float nextTime = (M2Float)0;
        if (mNextPcClassChangeAvaliableTimeDic.TryGetValue(owner.GetObjectKeyByKindAndId(), out nextTime))
        {
            if (nextTime <= mLevelController.ElapasedTime)
                return true;
        }
        return false;
    }

    public M2CombatCharacterBase GetActiveCharacter(M2CombatCharacterBase owner)
    {
        List<M2CombatCharacterBase> list = GetChangeableList(owner);

        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Returns the first member that is active and not hidden, in the order the members
                // were added.
                if (list[i].gameObject.activeSelf && !list[i].IsHidden)
                    return list[i];
            }
        }
        return null;
    }

    public M2CombatCharacterBase GetTargetCharacter(M2CombatCharacterBase owner, int targetClassId)
    {
        List<M2CombatCharacterBase> list = GetChangeableList(owner);

        if (list == null)
            return null;

        for (int i = 0; i < list.Count; i++)
        {
            // Matches on the class table id and returns the first match in list order, which can
            // be the owner itself.
            if (targetClassId == list[i].ObjectKey.TableId)
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// Local requests are checked first. In sync content, a living owner only sends
    /// ChangeClassNetwork and returns; the change itself runs when the call comes back with
    /// bNetRemote true, which skips all checks.
    /// </summary>
    public bool ChangeClass(M2CombatCharacterBase owner, int targetClassId, bool bNetRemote = false)
    {
        M2CombatCharacterBase target = GetTargetCharacter(owner, targetClassId);
        var bSync = GBattleZoneHelper.IsSyncContents();

        if (bNetRemote == false)
        {
            if (CanChangeClass(owner, target) == false)
                return false;

            if (bSync && owner.IsDead == false)
            {
                owner.ChangeClassNetwork(target);
                return true;
            }
        }
        
        var ownerKey = owner.GetObjectKeyByKindAndId();
        mLevelController.ChangePcClass(owner, target);

        if (bSync)
        {
            OrbitGameObject.Instance.OnChangePlayerClassChange_SyncOnly(owner, target);
        }

        // The cooldown starts only when the player's own instance becomes the target. For example,
        // elapsed time 12 with a cooldown of 5 allows the next switch at 17.
        if (WorldMgr.Instance.PlayerInstance == target)
        {
            mLevelController.SummonManager.DespawnAllCharacterAndPets(owner.ObjectKey);
            mNextPcClassChangeAvaliableTimeDic[ownerKey] = (M2Float)((float)mLevelController.ElapasedTime + mCooltime);
        }

        System.Action<M2CombatCharacterBase, M2CombatCharacterBase> onChangePcClass = null;
        // Callbacks run after the switch, with owner and target.
        if (mOnChangePcClassDic.TryGetValue(ownerKey.Kind, ownerKey.Id, out onChangePcClass))
        {
            if (onChangePcClass != null)
            {
                onChangePcClass(owner, target);
            }
        }
        return true;
    }

    public int GetChangeablePcClassId(M2CombatCharacterBase owner)
    {
        bool bHigh = false;
        M2CombatCharacterBase target = null;

        // A dead owner skips the availability and state checks.
        if (owner.IsDead == false)
        {
            if (owner.IsAvailableChangeClass() == false)
                return 0;

            //잡기 , 땅콤보 중일때 교체 무시
            if (owner.AISystem.GetCurrentState() == 5 || owner.AISystem.GetCurrentState() == 6)
            {
                return 0;
            }
        }
        
        List<M2CombatCharacterBase> list = GetChangeableList(owner);
        if (list == null)
            return 0;

        // In a scenario chapter, the first living member other than the owner wins. Otherwise
        // members above 30% HP are preferred, taking the one with the most current HP. If none is
        // above 30%, it takes the one with the most current HP above the owner's. For example,
        // owner 100, A 200/1000 and B 500/1000 give B; without B, A wins since 200 > 100.
        for (int i = 0; i < list.Count; i++)
        {
            M2CombatCharacterBase character = list[i];
            if (character == owner)
                continue;
            
            //시나리오 던전에서는 무조건 살아있는 캐릭터로!
            if (character.IsDead == false && GBattleZoneHelper.StageType == SytaVia.StageType.ST_SCENARIO_CHAPTER)
                return character.ObjectKey.TableId;

            if ((float)character.Stat.CUR_HP / (float)character.Stat.MAX_HP > 0.3f)
            {
                if (!bHigh || target == null || ((int)target.Stat.CUR_HP) < ((int)character.Stat.CUR_HP))
                {
                    bHigh = true;
                    target = character;
                }
            }
            else if (!bHigh && ((int)owner.Stat.CUR_HP) < ((int)character.Stat.CUR_HP))
            {
                if (target == null || ((int)target.Stat.CUR_HP) < ((int)character.Stat.CUR_HP))
                    target = character;
            }
        }

        if (target != null)
            return target.ObjectKey.TableId;

        // 0 means no suitable switch target.
        return 0;
    }
}
