/*
 * Defines data contracts that are sent as protobuf-net messages, plus some shared combat logic.
 * Most classes are plain field bags marked with ImplicitFields.AllFields, so their public fields
 * alone set their serialized shape. BaseApplyEffectSkillInfo wraps an IApplyEffectResult and
 * changes a target's stats and crowd-control state. CanApply clears or rejects conflicting
 * effects, Apply adds the effect's amount to a stat or registers crowd control, and Disapply
 * reverses that change. BaseEffectResult records the caster, skill and seed data for one effect.
 * CombatPowerFunction combines class, skill, item, set, guild and level values into a combat power
 * number using integer arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// With ImplicitFields.AllFields, protobuf-net numbers the public fields itself, in
    /// alphabetical order of their names. Adding, removing or renaming a field in this class, or in
    /// any class marked the same way, shifts the tags of other fields. Messages serialized before
    /// the change then no longer read back correctly.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AchievementData : ICloneable
    {
        public Int32            Id;
        public QuestObjectiveType ObjectiveType;
        public Int32            Step;
        public Int32            Value1;
        public Int32            Value2;
        public Int64            Value3;
        public Boolean          Achievement;
        public Boolean          Show;

        /// <summary>
        /// Copies all eight fields into a fresh instance, so later changes to the copy's numbers
        /// and flags do not touch the original. ICloneable returns object, so callers must cast the
        /// result back to AchievementData.
        /// </summary>
        public object Clone()
        {
            return new AchievementData
            {
                Id              = Id,
                ObjectiveType   = ObjectiveType,
                Step            = Step,
                Value1          = Value1,
                Value2          = Value2,
                Value3          = Value3,
                Achievement     = Achievement,
                Show            = Show
            };
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AchievementGroupData
    {
        public QuestSubType     Group;
        public DateTime         ResetTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AdditionalBonusData
    {
        public AdditionalBonusType Type;
        public AdditionalEventType Kind;
        public float            Percent;
        public int              Value;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AnnouncementMessageData
    {
        public long                         Key;
        public AnnoucementMessageKind       Kind;
        public int                          StringId;
        /// <summary>
        /// This map has no initializer, so it stays null until assigned. Readers should check it
        /// before iterating.
        /// </summary>
        public Dictionary<string, string>   DynamicParamsMap;
        public DateTime                     EndTime;
        public string                       CustomMessage;
        public int                          Interval;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AsyncBattlePlayerInfo
    {
        public BattlePlayerInfo BattlePlayerInfo;
        public List<SimpleBattleObjInfo> SimpleBattleObjInfoList;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class AttackTargetInfo
    {
        public byte TargetKey;
        public bool FirstActivation;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BanUserData
    {
        public DateTime         BanEndTime;
        public long             PcId;
        public BanReason        Reason;
    }

    public abstract class BaseApplyEffectSkillInfo
    {
        /// <summary>
        /// Every property below reads from this wrapped result each time it is accessed, so the
        /// values reflect that object at read time. CanApply compares these same properties on the
        /// effects already stored on a target.
        /// </summary>
        private IApplyEffectResult mApplyEffectResult;

        /// <summary>
        /// The result is kept by reference and is not checked for null. A null argument fails only
        /// on the first property access.
        /// </summary>
        public BaseApplyEffectSkillInfo(IApplyEffectResult applyEffectResult)
        {
            mApplyEffectResult = applyEffectResult;
        }

        public ICombatInfo Caster
        {
            get
            {
                return mApplyEffectResult.Attacker;
            }
        }

        public EffectType EffectType
        {
            get
            {
                return mApplyEffectResult.EffectType;
            }
        }

        public StatType TargetStat
        {
            get
            {
                return mApplyEffectResult.TargetStat;
            }
        }

        public int Amount
        {
            get
            {
                return mApplyEffectResult.Amount;
            }
        }

        public bool StackAlways
        {
            get
            {
                return mApplyEffectResult.StackAlways;
            }
        }

        public CcType GetCcType() { return mApplyEffectResult.CcType; }

        public int GetDuration() { return mApplyEffectResult.Duration; }

        /// <summary>
        /// Decides whether this effect may go on the target. When it may, it first removes the
        /// effects it replaces, so it changes the target even when it returns true and belongs
        /// before Apply. Instant buffs return true without removing anything, and so do categories
        /// not matched below.
        /// </summary>
        public bool CanApply(ICombatInfo target)
        {
            if (mApplyEffectResult.ApplyType == EffectApplyType.InstantBuff)
            {
                return true;
            }
            EffectType effectType = mApplyEffectResult.EffectType;
            // The category picks the branch below. PROTECT and RUNE are matched by type only when
            // their category is not CC, because the CC branch is tested first.
            EffectCategory effectCategory = SharedCombatCalculator.GetEffectCategory(effectType);

            // Disabling crowd-control types exclude one another, so a new one wipes every
            // disabling effect on the target. Other CC types replace only an existing effect of
            // the same type.
            if (effectCategory == EffectCategory.CC)
            {
                if (SharedCombatCalculator.IsDisabledEffectType(effectType))
                {
                    // An active knockdown blocks any other disabling effect. A new knockdown is
                    // let through and replaces the old one through the removal below.
                    if (effectType != EffectType.KNOCKDOWN && target.IsCced(CcType.KNOCKDOWN))
                        return false;

                    target.RemoveApplyEffects(effect => SharedCombatCalculator.IsDisabledEffectType(effect.EffectType));
                }
                else
                {
                    target.RemoveApplyEffects(effect => effect.EffectType == effectType);
                }
            }
            else if (effectType == EffectType.PROTECT || effectType == EffectType.RUNE)
            {
                // Protect and rune effects never coexist with one of the same type; the incoming
                // one always wins.
                target.RemoveApplyEffects(effect => effect.EffectType == effectType);
            }
            else if (effectCategory == EffectCategory.Buff || effectCategory == EffectCategory.Debuff || effectCategory == EffectCategory.Heal)
            {
                // Stacking effects skip the comparison and are added alongside existing ones. A
                // non-stacking effect competes only with non-stacking effects of the same effect
                // type and target stat.
                if (!mApplyEffectResult.StackAlways)
                {
                    StatType targetStat = mApplyEffectResult.TargetStat;
                    int amount = mApplyEffectResult.Amount;

                    // The predicate ignores stacking effects, so a stacking effect already on the
                    // target never blocks a non-stacking one and is never removed by it.
                    BaseApplyEffectSkillInfo baseApplyEffectSkillInfo = target.FindApplyEffectSkillInfo(effect => (!effect.StackAlways && effect.EffectType == effectType && effect.TargetStat == targetStat));
                    
                    // 이미 걸려있다.
                    if (baseApplyEffectSkillInfo != null)
                    {
                        // 강도가 낮은 이펙트다.
                        if (effectCategory == EffectCategory.Debuff ? amount > baseApplyEffectSkillInfo.Amount : amount < baseApplyEffectSkillInfo.Amount)
                        {
                            // Rejected with nothing removed. For a Buff or Heal with existing 50,
                            // a new 40 is rejected (40 < 50), while 50 or 60 passes and replaces
                            // it. A Debuff compares the other way: with existing -30, a new -20 is
                            // rejected (-20 > -30) and -40 passes.
                            return false;
                        }
                        else
                        {
                            // Reached only when the new amount is at least as strong. Dropping the
                            // old effect keeps a single non-stacking effect per type and stat, so
                            // Apply never adds both amounts.
                            target.RemoveApplyEffects(effect => (!effect.StackAlways && effect.EffectType == effectType && effect.TargetStat == targetStat));
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Performs no conflict check; that work is done in CanApply. Only the rune type, Buff,
        /// Debuff and CC effects change the target here.
        /// </summary>
        public void Apply(ICombatInfo target)
        {
            EffectType effectType = mApplyEffectResult.EffectType;
            EffectCategory effectCategory = SharedCombatCalculator.GetEffectCategory(effectType);

            if (effectType == EffectType.RUNE)
            {
                // Rune sets both the maximum and current rune to Amount instead of adding to them,
                // overwriting any earlier value. The return skips the category handling below.
                target.SetCurrentStat(StatType.MAX_RUNE, mApplyEffectResult.Amount);
                target.SetCurrentStat(StatType.CUR_RUNE, mApplyEffectResult.Amount);
                return;
            }

            if (effectCategory == EffectCategory.Buff || effectCategory == EffectCategory.Debuff)
            {
                StatType targetType = mApplyEffectResult.TargetStat;

                // An effect with no target stat changes nothing, and Disapply skips it the same
                // way.
                if (targetType == StatType.NONE)
                    return;

                // Buffs and debuffs both add Amount, so the direction of the change comes from the
                // sign of Amount. Disapply subtracts the same Amount to undo it.
                int newStatValue = target.GetCurrentStat(targetType) + mApplyEffectResult.Amount;
                target.SetCurrentStat(targetType, newStatValue);

                // 현재 HP를 최대 HP보다 높이는 일이 없도록 한다.
                if (targetType == StatType.MAX_HP)
                {
                    int baseCurHp = target.GetCurrentStat(StatType.CUR_HP);
                    if (effectCategory == EffectCategory.Buff)
                    {
                        baseCurHp += mApplyEffectResult.Amount;
                    }
                    // For a MAX_HP buff, current HP rises with the cap and is then clamped.
                    // Example: max 1000 and current 800 with a +200 buff give max 1200 and current
                    // min(1200, 1000) = 1000. For a -200 debuff current HP is only clamped, so
                    // current 900 becomes min(800, 900) = 800.
                    target.SetCurrentStat(StatType.CUR_HP, Math.Min(newStatValue, baseCurHp));
                }
            }
            else if (effectCategory == EffectCategory.CC)
            {
                // Passes this instance so the target holds the effect behind the crowd control.
                // Disapply removes it by CC type alone.
                target.AddCc(GetCcType(), this);
            }
        }

        /// <summary>
        /// Reverses Apply on the given target. It does not check that Apply ran for this effect, so
        /// calling it anyway still shifts the stat by Amount.
        /// </summary>
        public void Disapply(ICombatInfo target)
        {
            EffectType effectType = mApplyEffectResult.EffectType;
            EffectCategory effectCategory = SharedCombatCalculator.GetEffectCategory(effectType);

            if (effectType == EffectType.RUNE)
            {
                // Removing a rune zeroes both values rather than restoring earlier ones, so a rune
                // this one overwrote is not brought back.
                target.SetCurrentStat(StatType.MAX_RUNE, 0);
                target.SetCurrentStat(StatType.CUR_RUNE, 0);
                return;
            }

            if (effectCategory == EffectCategory.Buff || effectCategory == EffectCategory.Debuff)
            {
                StatType targetType = mApplyEffectResult.TargetStat;

                if (targetType == StatType.NONE)
                    return;

                int newStatValue = target.GetCurrentStat(targetType) - mApplyEffectResult.Amount;
                target.SetCurrentStat(targetType, newStatValue);
                
                // 현재 HP를 최대 HP보다 높이는 일이 없도록 한다.
                if (targetType == StatType.MAX_HP)
                {
                    int curHp = target.GetCurrentStat(StatType.CUR_HP);
                    // Unlike Apply, current HP is not lowered by Amount when a MAX_HP buff ends;
                    // it is only clamped. Example: max 1200 and current 1100, after removing +200,
                    // give max 1000 and current 1000. Removing a -200 debuff raises max from 800
                    // to 1000 and leaves current HP unchanged.
                    target.SetCurrentStat(StatType.CUR_HP, Math.Min(newStatValue, curHp));
                }
            }
            else if (effectCategory == EffectCategory.CC)
            {
                // Removal is keyed by CC type, not by this instance.
                target.RemoveCc(GetCcType());
            }
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BaseClassData : ICloneable
    {
        public Int64            Id;
        public Int32            ClassId;
        public Byte             Grade;
        public Int16            Level;
        public Int32            Exp;

        /// <summary>
        /// Starts as an empty list, so a newly constructed object never has a null skill list.
        /// </summary>
        public List<BaseSkillData> SkillDataList = new List<BaseSkillData>();

		public object Clone()
		{
            // MemberwiseClone is shallow. The copy gets its own scalar fields but shares the same
            // SkillDataList instance, so adding or removing skills on one also shows on the other.
            return MemberwiseClone();
		}
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BaseCustomizeData
    {
        public Int16            HairTableId;
        public Int16            FaceTableId;
        public Int32            HairColor;
        public Int32            SkinColor;
    }

    /// <summary>
    /// The constructor reads the effect type for effectIndex from the skill and records the skill's
    /// table id; subclasses supply ApplyType. All properties have private setters, so after
    /// construction only the seed and first-activation values change, and only through the two
    /// setter methods.
    /// </summary>
    public abstract class BaseEffectResult : IEffectResult
    {
        /// <summary>
        /// Set together with SkillStartSeed by SetSkillStartSeed. It keeps the seed update count
        /// that came with that seed.
        /// </summary>
        public int PrevSeedUpdateCount;

        protected BaseEffectResult(ICombatInfo attacker, ISkillInfo skillInfo, int effectIndex)
        {
            Attacker = attacker;
            EffectType = skillInfo.GetEffectType(effectIndex);
            SkillId = skillInfo.SkillTableId;
            EffectIndex = effectIndex;
        }

        public abstract EffectApplyType ApplyType { get; }

        public ICombatInfo Attacker { get; private set; }

        public EffectType EffectType { get; private set; }

        /// <summary>
        /// Stays false until SetFirstActivation is called.
        /// </summary>
        public bool FirstActivation { get; private set; }

        public int SkillId { get; private set; }

        public int EffectIndex { get; private set; }

        public int SkillStartSeed { get; private set; }

        public void SetSkillStartSeed(int seed, int seedUpdateCount)
        {
            SkillStartSeed = seed;
            PrevSeedUpdateCount = seedUpdateCount;
        }

        public void SetFirstActivation(bool firstActivation)
        {
            FirstActivation = firstActivation;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BaseGuildRankData
    {
        public Int64 GuildId;
        public Int16 GuildLevel;
        public GuildEmblem Emblem;
        public String GuildName;
        public String GuildMasterName;
        public Int32 Rank;
        public Int32 CurrentGuildMemberCount;
        public Int32 MaxGuildMemberCount;
        public Faction Faction;
        public Int32 MasterProfileId;
        public Int32 MasterFrameId;
        public Gender MasterGender;
        public Int16 MasterVipLevel;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BaseSkillData
    {
        public int SkillId;
        public byte SkillLevel;

        /// <summary>
        /// Sets both fields to zero, which matches their default values.
        /// </summary>
        public BaseSkillData()
        {
            SkillId = 0;
            SkillLevel = 0;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BasicInfo
    {
        public String       TownName;
        public BaseCustomizeData CustomizeData;
        public Int16        TownSetId;
        public List<InvenTownSetInfo>   InvenTownSetInfoList;
        public List<PcClassData>        PcClassData;
        public Int32        MaxAp;
        public Int16        MaxInventory;
        public Int16        InventoryExtendSize;
        public Int16        DepotExtendSize;
        public Int16        NpcStorageExtendSize;
        public Int16        NpcInvenExtendSize;
        /// <summary>
        /// TutorialIdMap and GreetingMap have no initializers and stay null until assigned.
        /// </summary>
        public Dictionary<Int32, bool> TutorialIdMap;
        public GuildPosition GuildPosition;
        public Int32        Personality;
        public QuestData    CurrentStoryPcQuest;
        public QuestData    CurrentStoryTownQuest;
        public DateTime     CreationTime;
        public DateTime     GoddessExpireTime;
        public int          ChargedTotalCash;
        public Dictionary<GreetingType, string> GreetingMap;
        public int RandomQuestClearCount;
        public int RandomQuestRefreshCount;
        public int CashCompletionCount;
        public int ResetOutPostQuestCount;
    }

	/// <summary>
    /// 어뷰스 정보
	/// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]	
    public class BattleAbuseInfoCln
    {
        public byte AbuseType;
        public string AbuseStr;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleFieldRankGuildInfo
    {
        public long GuildId;
        public byte SpotIndex;
        public string GuildName;
        public GuildEmblem GuildEmblem;
        public Faction GuildFaction;
    }

    // 배틀 객체 초기화를 위한 패킷
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleObjectInfo
    {
        public StageObjectKey ObjectKey;
        public string GroupName;
        public long PcId;
        public byte RoomObjId;
        public int Level;
        public byte Grade;
        public EquipItem[] EquipArray;
        public List<BaseSkillData> SkillList;
        public int RandomSeed;
        public int BreakLimitCount;
        public int DeadSkillId;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattlePlayerCacheData
    {
        public SimplePcData SimplePcData;
        public List<KeyValuePair<PcCacheData, Int32>> PcCacheList;
        public List<KeyValuePair<NpcCacheData, Int32>> NpcCacheList;
        public List<byte> GuildSkillLevelList;
        public List<BaseSkillData> HonorTitleSkillList;
        public List<string> MonsterNameList;
        public BaseCustomizeData CustomizeData;
        public long PcId;
        public string GroupName;
    }

    // 리플레이 플레이어의 정보 
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattlePlayerData
    {
        public Gender Gender;       // 성별
        public String Name;         // 이름
        public long PcId;           // PcID
        public int Point;           // 포인트
        public byte Tier;           // 티어
        public int GloryPoint;      // 응보의 승급전 점수
        public int WinRate;         //승률
        public List<long> PcClassIdList; // 플레이어의 클래스 PcClassID 리스트
        public List<long> NpcIdList;     // 플레이어의 스폰된 NPC 리스트
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattlePlayerInfo
    {
        public string GroupName;
        public long PcId;
        public long BattlePcId;
        public SimplePcData SimplePcData;
        public BaseCustomizeData CustomizeData;
        public Gender Gender;
        public String Name;
        public List<byte> GuildSkillLevelList;
        public BattleTeamType Team;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleRoomObjectKey : ObjectKey
    {
        public byte RoomObjKey;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyAffectSkillInfo
    {
        public ObjectKey CasterKey;
        public Int32 UseSkillId;
        public byte UseSkillEffectIndex;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyDamageInfo
    {
        public ObjectKey AttackerKey;
        /// <summary>
        /// The attacker and the target each carry their own list of affecting skills and their own
        /// list of unavailable passive skills, so the two sides of a hit are described separately.
        /// </summary>
        public List<BattleVerifyAffectSkillInfo> AttackerAffectSkillList;
        public List<Int32> AttackerNotAvailablePassiveSkillList;
        public ObjectKey TargetKey;
        public List<BattleVerifyAffectSkillInfo> TargetAffectSkillList;
        public List<Int32> TargetNotAvailablePassiveSkillList;
        public Int32 UsedSeed;
        public Int32 UseSkillId;
        public byte UseSkillEffectIndex;
        public Int32 Damage;
        public Int32 DamagePercent;
        public bool FirstActivation;
        public AttackResult Type;
        public Int32 PostSeed;
        public Int32 SeedUpdateCount;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyGather
    {
        public List<StageObjectKey> CasterKeys;
        public StageObjectKey TargetKey;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyInfo
    {
        /// <summary>
        /// Attack records and defence records share the BattleVerifyDamageInfo shape and differ
        /// only in which list holds them.
        /// </summary>
        public List<BattleVerifyDamageInfo> BattleVerifyAttackInfoList;
        public List<BattleVerifyDamageInfo> BattleVerifyDefenceInfoList;
        public List<StageObjectKey> KillList;
        public List<BattleVerifyGather> BattleVerifyGatherList;
        public List<BattleVerifyUseSkillInfos> BattleVerifyUseSkillInfosList;
        public Int32 PlayTimetick;
        public Int32 ElapsedGameTick;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyUseSkillInfo
    {
        public Int32 SkillId;
        public Int32 UsedCount;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BattleVerifyUseSkillInfos
    {
        public StageObjectKey StageObjectKey;
        public List<BattleVerifyUseSkillInfo> BattleVerifyUseSkillInfoList;
    }

    // 옵션 강화 이전 장비 아이템 정보
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class BeforeConfirmItemInfo
	{
		public Int64 PcId;
        public Int64 ItemId;
        public Int32 SetTableId;

        // 이전 강화값
        public Int32 Rarity;
        public Int32 PowerUpTableId;
		public Int32 PowerUpStatId;
		public Int32 PowerUpStatIndex;
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BingoData
    {
        public Int32 Value;
        public Boolean Check;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BingoEventSequence : ICDataSequence
    {
        public List<ICBingoEventInfo> BingoEvent;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BingoRewardInfo
    {
        public String Key;
        /// <summary>
        /// Created up front, so a new BingoRewardInfo always has a reward object to fill in.
        /// </summary>
        public RewardItemData Value = new RewardItemData();
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BreakInEnemyHistory : SimplePcData
    {
        public TownBattleHistoryResultType ResultType;
        public bool IsWin;
        public DateTime IssueTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BreakInNpcData
    {
        public int BreakInTimeSec;
        public int SpawnDurationSec;
        public int HpPercent;
        public NpcCacheData NpcCacheData;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BreakInPcData
    {
        public string Name;
        public Gender Gender;
        public Faction Faction;
        public BaseCustomizeData BaseCustomizeData;
        public SimpleBattleObjInfo SimpleBattleObjInfo;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastGuildPromotion : BroadCastObject
    {
        public Int64 GuildId;
        public String GuildName;

        public BroadCastGuildPromotion()
        {
            // Each broadcast subclass stamps its own BroadCastObjectType in its parameterless
            // constructor, so the tag is correct even if the caller never sets it.
            Type = BroadCastObjectType.GUILD_PROMOTION;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastLandEvent : BroadCastObject
    {
        public Int32 LandTableId;
        public Int32 LandEventLevel;
        public Int64 OwnerId;
        public Int64 Sequence;
        public SpawnEventType SpawnEventType;

        public BroadCastLandEvent()
        {
            Type = BroadCastObjectType.LAND_EVENT;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastMatchInvite : BroadCastObject
    {
        public RealtimeMatchType RealtimeMatchType;
        public Int64 RequestorPcId;
        public int StageId;

        public BroadCastMatchInvite()
        {
            Type = BroadCastObjectType.MATCH_INVITE;
        }
    }

    /// <summary>
    /// Common base for broadcast payloads. A receiver holding this base type can switch on Type to
    /// learn which subclass it has. A bare BroadCastObject keeps the enum's default value.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastObject
    {
        public BroadCastObjectType  Type;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastProudRank: BroadCastObject
    {
        public Int64 RequestorPcId;
        public ProudRank Rank;
        public String GuildName;

        public BroadCastProudRank()
        {
            Type = BroadCastObjectType.PROUD_RANK;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastRewardObject : BroadCastObject
    {
        public RewardObject RewardObject;
        public Int16 AcquirementIndex;
        public Int16 BaseGrade;

        public BroadCastRewardObject()
        {
            Type = BroadCastObjectType.REWARD_OBJECT;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastShareItem : BroadCastObject
    {
        public EquipItem ItemData;
        public string Message;

        public BroadCastShareItem()
        {
            Type = BroadCastObjectType.SHARE_ITEM;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BroadCastVoice : BroadCastObject
    {
        public string url;
        public string message;
        public uint RecordTime;

        public BroadCastVoice()
        {
            Type = BroadCastObjectType.VOICE;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BuildingDataBase
    {
        public Int64 Id;

        public BuildingCategory Category;
        public Int32 BuildingTableId;
        public Int32 SiteIndex;
        public Int16 Level;
        public Int16 ColorTableIdA;
        public Int16 ColorIndexA;
        public Int16 ColorTableIdB;
        public Int16 ColorIndexB;

        public BuildingState State;
        public BuildingState LastState;
        public DateTime StateEndTime;

        public Int32 BuildingSearchId;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BuildingProduction : ICloneable
    {
        public DateTime BeginTime;
        public DateTime EndTime;
        public Int32 ItemTableId;

        // 제작소 한정
        public Int32 CraftTableId;
        public Int32 Count;

		public object Clone()
		{
            // Every field is a DateTime or Int32, so this shallow MemberwiseClone yields a fully
            // independent copy.
            return MemberwiseClone();
		}
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ChangeCostPurchase
    {
        public int Id;
        public DateTime ExpireUtcTime;
        public int PurchaseCount;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ChatInfo : ChatUser
    {
        /// <summary>
        /// The sender fields come from ChatUser. Any broadcast payload is held through the base
        /// type, and its Type field tells which subclass it is.
        /// </summary>
        public BroadCastObject BroadCastObject;
        public ChatChannelType ChatType;
        public String Message;
        public ChattingType Type;
        public DateTime LastChatUtcTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ChatUser
    {
        public Int16 VipLevel;

        public Faction Faction;
        public String Sender;
        public Int64 SenderPcId;
        public Int32 ClassId;
        public Int16 Level;

        public AdminLevel AdminInfo;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CheckCharacterOption
    {
        public CheckValidSpaceType CheckValidSpaceType;
        public bool AllowLineBreak;
        public bool AllowSpecialLetter;
        public bool AllowConsonant;
    }

    /// <summary>
    /// Pure integer formulas in which every division truncates, so the order of multiplication and
    /// division inside each expression changes the result.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public static class CombatPowerFunction
    {
        public static int GetClassPower(int classLevel, int statTableMinLevel, int classPower, int classLevelPower, int classBreakLimitPower = 0, int classBreakLimitCount = 0, int classBreakLimitAdj = 0)
        {
            // Example: classPower 100, classLevelPower 5, classLevel 10 and statTableMinLevel 1
            // give 100 + 5 × 9 = 145. With breakLimitPower 30, adj 50 and count 2, the bonus is 30
            // × 50 / 100 = 15, times 2 = 30, for a total of 175. Division happens before
            // multiplying by count, so power 7 with adj 50 gives 3, then 6, not 7. A level below
            // the minimum makes the level term negative.
            return classPower + classLevelPower * (classLevel - statTableMinLevel) + (classBreakLimitPower * classBreakLimitAdj / 100 * classBreakLimitCount);
        }

        public static int GetSkillPower(int skillPower)
        {
            return skillPower;
        }

        public static int GetItemMainStatPower(int PowerMain, int PowerMainLv, int ItemLevel, int PowerBreakLimit, int PenetrationCount)
        {
            // Example: PowerMain 50, PowerMainLv 2, ItemLevel 10, PowerBreakLimit 5 and
            // PenetrationCount 3 give 50 + 20 + 15 = 85.
            return PowerMain + PowerMainLv * ItemLevel + PowerBreakLimit * PenetrationCount;
        }

        public static int GetItemSubStatPower(int PowerSubG, int PowerSubLvG, int EachPowerUpLevelCount, int PowerStatUp)
        {
            // Example: PowerSubG 20, PowerSubLvG 3, EachPowerUpLevelCount 4 and PowerStatUp 10
            // give 20 + 12 + 10 = 42.
            return PowerSubG + PowerSubLvG * EachPowerUpLevelCount + PowerStatUp;
        }

        public static int GetItemSetPower(int itemSetPower)
        {
            return itemSetPower;
        }

        public static int GetTotalCombatPower(int classPower, int totalSkillPower, int totalItemPower, int totalItemSetPower, int guildSkillPower, int levelPower)
        {
            // Sums class, item, skill and guild power, scales the sum by the set bonus as a
            // percentage, then by level power in thousandths, truncating after each division.
            // Example: sum 1000 with set 10 gives 1000 × 110 / 100 = 1100, and levelPower 50 gives
            // 1100 × 1050 / 1000 = 1155. All math is int, so each intermediate product must stay
            // under int.MaxValue or it wraps.
            return ((classPower + totalItemPower + totalSkillPower + guildSkillPower) * (totalItemSetPower + 100) / 100) * (1000 + levelPower) / 1000;
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CombatPowerInfo
    {
        public Int64 PcId;
        public Int32 CombatPower;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CombatRankData
    {
        public SimplePcData PcData;
        public Int64 Id;
        public Int32 ClassId;
        public Int32 CombatPower;
        public Int32 Rank;
        public Int16 Level;
        public byte Grade;
        public byte BreakLimitLevel;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ComboAttackResult
    {
        public byte TargetKey;
        public int TargetHp;
        public bool FirstActivation;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ConnecitonTimeDataSequence : ICDataSequence
    {
        public List<ConnectionTimeBonusInfo> ConnectionTimeData;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ConnectionTimeBonusInfo
    {
        public int Id;
        public string Title;
        public DateTime StartTime;
        public DateTime EndTime;
        public ConnectionTimeBonusItem[] Reward;
        public bool Enabled;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ConnectionTimeBonusItem
    {
        public string Reward;
        public int RewardAmount;
        public int ConnectionTimeMin;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class ContentsGuide
    {
        public int Id;
        public bool IsComplete;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CouponInfoReward
    {
        public string RewardItemId;
        public int RewardAmount;
        public int Probability;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CreatePlayerCharacterInfo
    {
        public String GroupName;
        public String VendorId;
        public Int64 PcId;
        public String Name;
        public Faction Faction;
        public DateTime CreateTime;
        public String Machineid;
        public String Ip;
        public int MarketType;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class DeckData
    {
        public PcCacheData PcClass1;
        public PcCacheData PcClass2;
        public PcCacheData PcClass3;
        public List<NpcCacheData> NpcList;

        /// <summary>
        /// Only PcClass1 and its PcClassData are created. PcClass2, PcClass3 and NpcList stay null
        /// until assigned, so code must check them before use.
        /// </summary>
        public DeckData()
        {
            PcClass1 = new PcCacheData();
            PcClass1.PcClassData = new PcClassData();
        }
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class DeckId
    {
        public Int64 PcDbIdMain;
        public Int64 PcDbIdSub0;
        public Int64 PcDbIdSub1;

        /// <summary>
        /// Starts empty, so the NPC list on a new DeckId is never null; the three PC ids default to
        /// 0.
        /// </summary>
        public List<Int64> NpcIdList = new List<Int64>();

    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class DeleteFriendData
    {
        public long PcId;
        public DateTime EndCoolTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class DeleteUserInfo
    {
        public Int64 UserId;
        public String Name;
        public String GroupName;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class DispatchProgressInfo
    {
        public Int32 DispatchId;
        public Byte Index;
        public Byte ClearIndex;
        public Boolean IsRecvReward;
        public DateTime UtcEndTime;
        /// <summary>
        /// This list has no initializer and stays null until assigned.
        /// </summary>
        public List<Int64> NpcDbIdList;
    }
}
