/*
 * Holds companion character data built from the NPC, character and personality tables. Every
 * constructor sets ClassId before SetBaseData, because SetBaseData reads the NPC row for that id
 * and fills the table fields. Grade and Level are assigned after it, and skills and combat power
 * are computed last. Owned companions (NpcClassData) overlay server skill data and compute combat
 * power from the owner's equipment. Storage and soulstone entries start at level 1 and rebuild
 * default skills with no equipment. The skill list getters build ClassSkillSet on first read, and
 * BaseNpcCommentInfo is a plain record for one comment line.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using System.Linq;
using M2;

namespace M2Client
{
    /// <summary>
    /// Base for companion characters; stat details come from the NPC, character and personality
    /// tables via SetBaseData.
    /// </summary>
    public abstract class NpcClassBaseData : BaseClassData
    {
        /// <summary>
        /// Read from the NPC row's STORAGE_ONLY column by SetBaseData, so it changes only when
        /// SetBaseData runs again.
        /// </summary>
        public M2Bool   StorageOnly { get; protected set; }
        public string   Rank;
        public M2Int    DefaultArmorItemId;
        public M2Int    CharacterTableId;
        public SytaVia.Gender  Gender;
        /// <summary>
        /// Starts at 0 and is replaced by the personality table id in SetBaseData.
        /// </summary>
        public M2Int    Personality = 0;
        /// <summary>
        /// These break limit fields are set only by NpcClassData. Storage and soulstone entries
        /// never assign them, so GetBreakLimitLevel and GetBreakLimitExp return 0 for those.
        /// </summary>
        protected M2Int mBreakLimitLevel = 0;
        protected M2Int mBreakLimitExp = 0;

        protected NpcClassBaseData()
        {
        }

        /// <summary>
        /// Role, Class and Race are looked up from ClassId on each read, so they follow any later
        /// change of ClassId.
        /// </summary>
        public override ClassRole Role
        {
            get { return GClassHelper.GetNpcClassRole(ClassId); }
        }

        public override Class Class
        {
            get { return GClassHelper.GetNpcClassClassCond(ClassId); }
        }

        public override Race Race
        {
            get { return GClassHelper.GetNpcClassRace(ClassId); }
        }

        public SytaVia.RewardNpc CreateRewardNpc(AssetUpdateReason reason)
        {
            SytaVia.RewardNpc rewardNpc = new RewardNpc();
            rewardNpc.Reason = reason;
            rewardNpc.Type = RewardType.ASSETTYPE_NPC;
            rewardNpc.NpcClassId = ClassId;
            // Grade is cast to byte, so grades above 255 wrap. For example, 256 becomes 0, and the
            // NpcStorageData reward constructor then reads 0 as "use the table base grade".
            rewardNpc.Grade = (byte)Grade.Value;
            rewardNpc.Level = Level.Value;

            return rewardNpc;
        }

        /// <summary>
        /// Requires ClassId set first. An empty or zero ARMOR entry gives a default armor id of 0.
        /// </summary>
        protected void SetBaseData()
        {
            // The row is used without a null check, so ClassId must exist in the NPC table.
            NPC_Class_Data npcClass = M2TableDB.NPC_Class.GetDataByID(ClassId);

            // Only BaseGrade is taken from the table here; Grade is left for the caller to assign
            // afterwards.
            BaseGrade = npcClass.GRADE;
            Attribute = GClassHelper.GetNpcClassAttribute(ClassId);
            StorageOnly = npcClass.STORAGE_ONLY.ToBool();
            Rank = npcClass.RANK;
            // ARMOR holds an item name, which is turned into an item id through the item table's
            // name index.
            DefaultArmorItemId = npcClass.ARMOR.IsNullOrEmtpyOrZero()
                ? 0
                : M2TableDB.Item.GetDataByNAME(npcClass.ARMOR).ID;

            // Each lookup depends on the one before it. The character row is found by the NPC
            // row's CHARACTER name, and the personality by that character's PERSONALITY name.
            Character_Data character = M2TableDB.Character.GetDataByNAME(npcClass.CHARACTER);
            CharacterTableId = character.ID;
            Gender = M2ObjectHelper.StringToGender(character.GENDER);
            Personality = M2TableDB.Personality.GetDataByNAME(character.PERSONALITY).ID;
        }

        public override int GetBreakLimitLevel()
        {
            return mBreakLimitLevel;
        }

        public override int GetBreakLimitExp()
        {
            return mBreakLimitExp;
        }

        /// <summary>
        /// Sums SkillData.Level over all slots; SkillDatas must not be null.
        /// </summary>
        public override int GetAllSkillLevelCount()
        {
            // Adds each slot's Level. For example, slots at levels 2, 0 and 5 give 7.
            int allSkillLevelCount = 0;
            for (int i = 0; i < SkillDatas.Length; ++i)
            {
                allSkillLevelCount += SkillDatas[i].Level;
            }
            return allSkillLevelCount;
        }
    }

    public class NpcClassData : NpcClassBaseData
    {
        /// <summary>
        /// Owner record of this companion. While it is null, IsMine is false, UpdateCombatPower
        /// does nothing and GetCombatPower returns the stored value.
        /// </summary>
        private BasePlayer mPlayerData;

        public NpcClassData()
            : base()
        {
        }

        /// <summary>
        /// SetBaseData overwrites fields from the table, so Grade and Level from the rank data are
        /// assigned after it.
        /// </summary>
        public NpcClassData(BaseCombatRankData rankData)
            : base()
        {
            // The rank data supplies no break limit exp, so mBreakLimitExp stays 0. No server
            // skills are loaded by this constructor.
            ClassId = rankData.ClassId;
            SetBaseData();
            Grade = rankData.Grade;
            Level = rankData.Level;
            mBreakLimitLevel = rankData.BreakLimitLevel;
        }

        /// <summary>
        /// DbId is set first and then again by SetServerBaseData. SetServerSkillData runs before
        /// SetBaseData, so combat power computed there uses fields not yet loaded from the table;
        /// the final call recalculates after.
        /// </summary>
        public NpcClassData(BasePlayer playerData, SytaVia.NpcClassData npcData)
            : base()
        {
            DbId = npcData.Id;
            this.mPlayerData = playerData;
            // The server's break limit values are stored before the skill setup, which computes
            // combat power.
            this.mBreakLimitLevel = (M2Int)npcData.BreakLimitLevel;
            this.mBreakLimitExp = (M2Int)npcData.BreakLimitExp;
            SetServerBaseData(npcData);
            this.SetServerSkillData(npcData.SkillDataList);
            SetBaseData();

            // This is the final recalculation after the table fields are loaded. It passes false,
            // so no system message is posted.
            UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        public override BaseClassEnum ClassEnum
        {
            get { return BaseClassEnum.NPC; }
        }

        public override bool IsMine()
        {
            // True only when the owner record's PcDbId equals the local player's.
            return mPlayerData != null && Player.Instance.PcDbId == mPlayerData.PcDbId;
        }

        public void SetServerSkillData(List<SytaVia.BaseSkillData> skillDataList)
        {
            // SkillDatas is replaced with the defaults for the current Level on every call, so
            // Level must already be set. Earlier server overlays are lost.
            SkillDatas = GSkillHelper.GetNpcDefaultSkillList(this, (short)Level);

            if (skillDataList != null)
            {
                for (int i = 0; i < skillDataList.Count; ++i)
                {
                    SytaVia.BaseSkillData data = skillDataList[i];
                    // Entries with id 0 and ids missing from the skill table are skipped.
                    if (data.SkillId == 0)
                    {
                        continue;
                    }
                    var skillData = M2TableDB.Skill.GetDataByID(data.SkillId);
                    if (skillData == null)
                    {
                        continue;
                    }
                    for (int j = 0; j < SkillDatas.Length; ++j)
                    {
                        // Slots are matched by skill group, not by id, so a server skill with a
                        // different id in the same group updates that slot. Only the first
                        // matching slot receives the data.
                        if (SkillDatas[j].GroupName.Equals(skillData.SKILL_GROUP))
                        {
                            SkillDatas[j].SetServerData(data);
                            break;
                        }
                    }
                }
            }

            // Companions always use the base skill set with no tree.
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, BaseClassEnum.BASE, SkillTreeType.NONE);

            // A UI setting decides whether the recalculation posts a combat power system message.
            bool combatMsg = M2UIDefine.IsShowSkillCombatPowerSystemMessage();

            UpdateCombatPower(combatMsg, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        /// <summary>
        /// Runs the same steps as the server constructor but does not change mPlayerData. DbId is
        /// still refreshed through SetServerBaseData.
        /// </summary>
        public void UpdateClassData(SytaVia.NpcClassData npcData)
        {
            this.mBreakLimitLevel = (M2Int)npcData.BreakLimitLevel;
            this.mBreakLimitExp = (M2Int)npcData.BreakLimitExp;

            SetServerBaseData(npcData);
            SetServerSkillData(npcData.SkillDataList);
            // No recalculation follows here, so CombatPower keeps the value computed inside
            // SetServerSkillData before the table fields were reloaded.
            SetBaseData();
        }

        public bool IsMonsterNpc()
        {
            // Gender comes from the character table row loaded in SetBaseData.
            return Gender == Gender.MONSTER;
        }

        public override void UpdateCombatPower(bool showCombatMsg, PriorityType priorityType = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY)
        {
            // Under tests, and without an owner or the owner's PC data, the method returns early
            // and the stored CombatPower is kept.
            if(TestUtility.Testing)
                return;

            if (mPlayerData == null || mPlayerData.GetPcData() == null)
            {
                return;
            }

            // Unlike the player class, NotifyMgr.Instance is not checked here.
            if (showCombatMsg)
            {
                NotifyMgr.Instance.AddSystemMessageByClassData(this, priorityType);
            }

            // SetCombatPower keeps LastCombatPower as the value held before the first change in
            // the current frame.
            SetCombatPower(GetCombatPower(StageType.NONE));
        }

        public override int GetCombatPower(StageType stageType = StageType.NONE)
        {
            if (mPlayerData == null)
            {
                return CombatPower;
            }

            int combatPower = 0;
            // Equipment is taken from the owner record by this companion's DbId. stageType is
            // passed through, so the result can differ per stage.
            GStatHelper.GetNpcCombatPower(this, mPlayerData.GetNpcEquipDatas(this.DbId), stageType, out combatPower);

            return combatPower;
        }

        public override void UpdateSkill()
        {
            // Companions always build the base skill set with no skill tree, whatever their class.
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, BaseClassEnum.BASE, SkillTreeType.NONE);
        }

        public override SkillData GetProcSkill()
        {
            if (mPlayerData == null)
            {
                return null;
            }
            return null;
        }

        public override List<SkillData> GetActiveSkillList()
        {
            if (ClassSkillSet == null)
            {
                // Builds the skill set on first use, so the list is not read from a null set.
                UpdateSkill();
            }

            return ClassSkillSet.ActiveSkillList;
        }

        public override List<SkillData> GetPassiveSkillList()
        {
            if (ClassSkillSet == null)
            {
                UpdateSkill();
            }

            return ClassSkillSet.PassiveSkillList;
        }

        public void SetBreakLimitLevel(int level)
        {
            this.mBreakLimitLevel = (M2Int)level;
        }

        public void SetBreakLimitExp(int exp)
        {
            this.mBreakLimitExp = (M2Int)exp;
        }

        /// <summary>
        /// True while the break limit level is below the grade's maximum break limit count; a count
        /// equal to the maximum returns false.
        /// </summary>
        public bool UseBreakLimit()
        {
            // 돌파한계가 최대레벨보다 아래 있을 경우 조건 충족시 돌파할 수 있다.
            NPC_Grade_Current_Data grade_data = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)this.Grade);
            // For example, with MAX_BREAK_LIMIT_COUNT 3, a break limit level of 2 returns true and
            // 3 returns false. The grade row is used without a null check.
            if (grade_data.MAX_BREAK_LIMIT_COUNT > this.mBreakLimitLevel)
            {
                return true;
            }

            return false;
        }

        // clone to show evolve
        public object Clone()
        {
            // MemberwiseClone copies field references, so ClassSkillSet and mPlayerData stay
            // shared. Only SkillDatas is rebuilt from cloned entries.
            NpcClassData obj = (NpcClassData)this.MemberwiseClone();

            List<SkillData> skillDatas = new List<SkillData>();
            for (int i = 0; i < this.SkillDatas.Length; ++i)
            {
                var skillData = this.SkillDatas[i].Clone() as SkillData;
                skillDatas.Add(skillData);
            }
            obj.SkillDatas = skillDatas.ToArray();

            return obj;
        }

        public SytaVia.BattleObjectInfo CreateBattleObjectInfo(byte roomObjId, long ownerPcDbId, string serverGroupName)
        {
            SytaVia.BattleObjectInfo battleInfo = new BattleObjectInfo();

            //BreakLimit Count
            battleInfo.BreakLimitCount = GetBreakLimitLevel();
            //Grade
            battleInfo.Grade = (byte)this.GetGrade().Value;
            //Level
            battleInfo.Level = Level.Value;
            //RoomObjId
            battleInfo.RoomObjId = roomObjId;
            //PcId
            battleInfo.PcId = ownerPcDbId;
            //GroupName
            battleInfo.GroupName = serverGroupName;
            //Key
            battleInfo.ObjectKey = new StageObjectKey(StageObjectKind.NPC, this.DbId.Value, this.ClassId);
            //SkillList
            battleInfo.SkillList = GetBaseSkillDataList();
            //EquipArray
            EquipItem[] myEquip = Player.Instance.GetNpcEquipDatas(this.DbId);
            if (myEquip != null)
            {
                battleInfo.EquipArray = new SytaVia.EquipItem[myEquip.Length];
                for (int e = 0; e < myEquip.Length; ++e)
                {
                    if (myEquip[e] != null)
                    {
                        battleInfo.EquipArray[e] = myEquip[e].ToShareEquipItem();
                    }
                }
            }

            return battleInfo;
        }
    }

    // like storage
    public class NpcStorageData : NpcClassBaseData
    {
        /// <summary>
        /// Copies only DbId and ClassId; grade and level are reset to base values.
        /// </summary>
        public NpcStorageData(NpcStorageData data)
            : this(data.DbId.Value, data.ClassId)
        {
        }

        /// <summary>
        /// Builds a table-only entry with no DbId, at base grade and level 1.
        /// </summary>
        public NpcStorageData(int npcTableId)
            : base()
        {
            ClassId = npcTableId;
            SetBaseData();
            Grade = BaseGrade;
            Level = 1;

            UpdateSkillNCombatPower();
        }

        public NpcStorageData(SytaVia.RewardNpc rewardNpc)
            : base()
        {
            ClassId = rewardNpc.NpcClassId;
            SetBaseData();
            // A reward grade of 0 means use the table base grade.
            if (rewardNpc.Grade == 0)
                Grade = BaseGrade; //이벤트 보상으로 나오는 경우에는 base grade를 따라간다.
            else
                Grade = rewardNpc.Grade; //일반적으로 지급되는 보상의 경우에는 Grade값을 직접 가진다. (우주의 기원이나, 공용창고 지급 아이템들)

            // A level of 0 or less becomes 1.
            Level = rewardNpc.Level > 0 ? rewardNpc.Level : 1;

            UpdateSkillNCombatPower();
        }

        /// <summary>
        /// Only Id and ClassId are taken from the server record; grade and level are reset to base
        /// values.
        /// </summary>
        public NpcStorageData(SytaVia.NpcStorageData data)
        {
            DbId  = data.Id;
            ClassId = data.ClassId;
            SetBaseData();
            Grade = BaseGrade;
            Level = 1;

            UpdateSkillNCombatPower();
        }

        /// <summary>
        /// Also the target of the copy constructor, which passes DbId.Value and ClassId.
        /// </summary>
        public NpcStorageData(long npcStorageDbId, int npcTableId) : base()
        {
            DbId = npcStorageDbId;
            ClassId = npcTableId;
            SetBaseData();
            Grade = BaseGrade;
            Level = 1;

            UpdateSkillNCombatPower();
        }

        public override BaseClassEnum ClassEnum
        {
            get { return BaseClassEnum.NPCSTORAGE; }
        }

        public override ClassRole Role
        {
            get { return GClassHelper.GetNpcClassRole(ClassId); }
        }

        /// <summary>
        /// Skills are rebuilt first because the combat power calculation runs on this object with
        /// them in place. A null equipment list means the value reflects no gear.
        /// </summary>
        private void UpdateSkillNCombatPower()
        {
            UpdateSkill();

            int combatPower = 0;
            GStatHelper.GetNpcCombatPower(this, null, StageType.NONE, out combatPower);
            SetCombatPower(combatPower);
        }

        /// <summary>
        /// Rebuilds default skills from Level each time, so any earlier skill changes are
        /// discarded.
        /// </summary>
        public override void UpdateSkill()
        {
            SkillDatas = GSkillHelper.GetNpcDefaultSkillList(this, (short)Level, true);
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, BaseClassEnum.BASE, SkillTreeType.NONE);
        }

        public override SkillData GetProcSkill()
        {
            return null;
        }

        public override List<SkillData> GetActiveSkillList()
        {
            if (ClassSkillSet == null)
            {
                // Builds the skill set on first use, so the list is not read from a null set.
                UpdateSkill();
            }

            return ClassSkillSet.ActiveSkillList;
        }

        public override List<SkillData> GetPassiveSkillList()
        {
            if (ClassSkillSet == null)
            {
                UpdateSkill();
            }

            return ClassSkillSet.PassiveSkillList;
        }
    }
    
    //NPC 소울스톤 정보
    //사용 원턴 :  우주의 기원에서 선택한 보상으로 받은 소울스톤을 표시하기 위해 만들었다.
    public class NpcSoulStoneData : NpcClassBaseData
    {
        /// <summary>
        /// The three table rows are kept so callers can read the soulstone's item, cube and NPC
        /// data directly.
        /// </summary>
        public Item_Data ItemTableData;
        public Cube_Data CubeTableData;
        public NPC_Class_Data NpcTableData;
        
        /// <summary>
        /// The soulstone count, taken from the constructor's second argument.
        /// </summary>
        private int mAmount = 0;

        /// <summary>
        /// Chain of lookups: item to cube by item name, cube reward class to NPC; any missing row
        /// stops construction. Grade comes from the NPC table, not a reward.
        /// </summary>
        public NpcSoulStoneData(int itemTableId, int amout) : base()
        {
            ItemTableData = M2TableDB.Item.GetDataByID(itemTableId);
            CubeTableData = M2TableDB.Cube.GetDataByNAME(ItemTableData.NAME);
            NpcTableData = M2TableDB.NPC_Class.GetDataByCLASS(CubeTableData.SOULSTONE_REWARD);
            
            Amount = amout;
            
            // The NPC row's ID is cast to int to become ClassId, which SetBaseData then uses to
            // read the NPC table again.
            ClassId = (int)NpcTableData.ID;
            SetBaseData();
            Grade = NpcTableData.GRADE;
            Level = 1;

            // Level is set to 1 first, so the default skills and combat power are those of level
            // 1.
            UpdateSkillNCombatPower();
        }
        
        public override BaseClassEnum ClassEnum
        {
            get { return BaseClassEnum.NPCSOULSTONE; }
        }

        public override ClassRole Role
        {
            get { return GClassHelper.GetNpcClassRole(ClassId); }
        }

        public int Amount
        {
            get { return mAmount; }
            set { mAmount = value; }
        }

        private void UpdateSkillNCombatPower()
        {
            UpdateSkill();

            int combatPower = 0;
            GStatHelper.GetNpcCombatPower(this, null, StageType.NONE, out combatPower);
            SetCombatPower(combatPower);
        }

        /// <summary>
        /// Rebuilds the default skills from Level on each call, discarding any earlier skill
        /// changes.
        /// </summary>
        public override void UpdateSkill()
        {
            SkillDatas = GSkillHelper.GetNpcDefaultSkillList(this, (short)Level, true);
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, BaseClassEnum.BASE, SkillTreeType.NONE);
        }

        /// <summary>
        /// Only the passive list is overridden. The active list comes from the base class and is
        /// null, so the server skill list built for this entry has signature and passive skills
        /// only.
        /// </summary>
        public override List<SkillData> GetPassiveSkillList()
        {
            if (ClassSkillSet == null)
            {
                UpdateSkill();
            }

            return ClassSkillSet.PassiveSkillList;
        }
    }
    
    //도감에서 NPC의 한줄평 정보를 표현하는데 사용함.
    public class BaseNpcCommentInfo
    {
        /// <summary>
        /// Defaults to DateTime's minimum value until assigned.
        /// </summary>
        public DateTime IssueUtcTime = new DateTime();
        /// <summary>
        /// Recommendation count, copied from the server info or the constructor argument.
        /// </summary>
        public int RecomendCount = 0;
        public string Comment;

        public BaseNpcCommentInfo(SytaVia.IllustratedNpcCommentInfo info)
        {
            IssueUtcTime = info.IssueUtcTime;
            RecomendCount = info.RecomendCount;
            // The source field is named commnet on the server type.
            Comment = info.commnet;
        }

        public BaseNpcCommentInfo(DateTime issueUtcTime, int reccomendCount, string comment)
        {
            IssueUtcTime = issueUtcTime;
            RecomendCount = reccomendCount;
            Comment = comment;
        }
    }
}
