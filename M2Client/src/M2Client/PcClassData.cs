/*
 * Player-class data comes in two forms. PcClassData is attached to a BasePlayer and computes
 * combat power from that player's equipment for its ClassId. PpcClassData is built from a server
 * snapshot of another user and keeps its own equipment array. The shared PcClassBaseData maps
 * ClassId to role, class and race. Its SetServerSkillData starts from the default skill list for
 * the current Level, overlays server data matched by skill group, rebuilds ClassSkillSet and then
 * recomputes combat power. For that reason, base data such as Level must be set before skills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Client;
using UnityEngine;
using M2;

namespace M2Client
{
    public abstract class PcClassBaseData : BaseClassData
    {
        public SkillTreeType SkillTreeType;
        /// <summary>
        /// Returned by both GetBreakLimitLevel and GetRebirthCount.
        /// </summary>
        protected M2Int mRebirthCount = 0;
        
        protected PcClassBaseData()
        {
        }

        public override ClassRole Role
        {
            get { return GClassHelper.GetPcClassRole(ClassId); }
        }

        public override Class Class
        {
            get { return GClassHelper.GetPcClassClass(ClassId); }
        }

        public override Race Race
        {
            get { return GClassHelper.GetPcClassRace(ClassId); }
        }

        public override int GetBreakLimitLevel()
        {
            return mRebirthCount;
        }
        
        /// <summary>
        /// Server entries with id 0, or missing from the skill table, are skipped. Each remaining
        /// entry updates the first default skill with the same SKILL_GROUP, and an entry whose
        /// group has no default skill is dropped. A null list keeps the defaults. A combat-power
        /// message is shown only if the UI setting allows it.
        /// </summary>
        public void SetServerSkillData(List<SytaVia.BaseSkillData> skillDataList)
        {
            SkillDatas = GSkillHelper.GetPcDefaultSkillList(this, (short)Level);

            if (skillDataList != null)
            {
                for (int i = 0; i < skillDataList.Count; ++i)
                {
                    SytaVia.BaseSkillData data = skillDataList[i];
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
                        if (SkillDatas[j].GroupName.Equals(skillData.SKILL_GROUP))
                        {
                            SkillDatas[j].SetServerData(data);
                            break;
                        }
                    }
                }
            }

            // SkillDatas is passed by ref, so the helper may replace the array.
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, ClassEnum, SkillTreeType);

            bool combatMsg = M2UIDefine.IsShowSkillCombatPowerSystemMessage();
            
            UpdateCombatPower(combatMsg, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        public override void UpdateSkill()
        {
            ClassSkillSet = GSkillHelper.GetClassSkillSet(this, (short)Level, ref SkillDatas, ClassEnum, SkillTreeType);
        }

        public override int GetRebirthCount()
        {
            return mRebirthCount;
        }
    }

    public class PcClassData : PcClassBaseData
    {
        private BasePlayer mPlayerData;

        public PcClassData()
        {
        }

        /// <summary>
        /// Builds a level 1 class with Grade equal to the table's base grade. No player is
        /// attached, so GetCombatPower returns the stored value and UpdateCombatPower does nothing.
        /// </summary>
        public PcClassData(int classId)
        {
            var classData = M2TableDB.PC_Class.GetDataByID(classId);

            this.ClassId = classId;
            this.BaseGrade = this.Grade = classData.BASE_GRADE;
            this.Level = 1;
            this.SkillDatas = GSkillHelper.GetPcDefaultSkillList(this, (short)this.Level, true);
            this.UpdateSkill();
        }

        public PcClassData(BasePlayer playerData, SytaVia.PcClassData pcClassData)
        {
            this.SetServerData(playerData, pcClassData);
        }

        public override BaseClassEnum ClassEnum
        {
            get { return BaseClassEnum.PCCLASS; }
        }

        /// <summary>
        /// True only when the attached player's PcDbId equals the local Player's.
        /// </summary>
        public override bool IsMine()
        {
            return mPlayerData != null && Player.Instance.PcDbId == mPlayerData.PcDbId;
        }

        /// <summary>
        /// The player is attached first so that the combat-power update inside SetServerSkillData
        /// can run. BaseGrade is read from the table because SetServerBaseData does not set it.
        /// Combat power is updated twice: once in SetServerSkillData, possibly with a message, and
        /// again here without one. The second update returns early in SetCombatPower if the value
        /// has not changed.
        /// </summary>
        public void SetServerData(BasePlayer playerData, SytaVia.PcClassData pcClassData)
        {
            mPlayerData = playerData;

            Attribute = pcClassData.AttrType;
            SkillTreeType = pcClassData.SkillTreeType;
            SetRebirthCount(pcClassData.RebirthCount);
            SetServerBaseData(pcClassData);
            PC_Class_Data pcClass = M2TableDB.PC_Class.GetDataByID(ClassId);
            BaseGrade = pcClass.BASE_GRADE;

            SetServerSkillData(pcClassData.SkillDataList);

            UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        public void SetRebirthCount(int rebirthCount)
        {
            mRebirthCount = rebirthCount;
        }

        /// <summary>
        /// Skipped under test and when no player or player data is present. The message is queued
        /// before the new value is stored.
        /// </summary>
        public override void UpdateCombatPower(bool showCombatMsg, PriorityType priorityType = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY)
        {
            if(TestUtility.Testing)
                return;

            if (mPlayerData == null || mPlayerData.GetPcData() == null)
            {
                return;
            }

            if (showCombatMsg && NotifyMgr.Instance)
            {
                NotifyMgr.Instance.AddSystemMessageByClassData(this, priorityType);
            }

            SetCombatPower(GetCombatPower(StageType.NONE));
        }

        /// <summary>
        /// Without a player, this returns the stored value. Otherwise it computes the value from
        /// the attached player's equipment for this ClassId and the given stage type.
        /// </summary>
        public override int GetCombatPower(StageType stageType = StageType.NONE)
        {
            if (mPlayerData == null)
            {
                return CombatPower;
            }

            int combatPower = 0;
            GStatHelper.GetPcClassCombatPower(mPlayerData, this, mPlayerData.GetPcClassEquipDatas(ClassId), stageType, out combatPower);

            return combatPower;
        }

        public override SkillData GetProcSkill()
        {
            return null;
        }
        
        /// <summary>
        /// Builds ClassSkillSet lazily on the first request.
        /// </summary>
        public override List<SkillData> GetActiveSkillList()
        {
            if (ClassSkillSet == null)
            {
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

        /// <summary>
        /// True only when no tree has been chosen yet and Level has reached the configured
        /// requirement.
        /// </summary>
        public bool CanSelectSkillTree()
        {
            if(SkillTreeType == SkillTreeType.NONE && M2SharedConfig.Instance.PC_SKILL_TREE_REQUIRE_LEVEL <= Level)
                return true;

            return false;
        }

        /// <summary>
        /// Setting the tree alone does not change the skill lists; UpdateSkill rebuilds
        /// ClassSkillSet for the new tree.
        /// </summary>
        public void SetSelectTree(SkillTreeType treeType)
        {
            SkillTreeType = treeType;
            //활성화된 스킬들을 초기화 해준다.
            UpdateSkill();
        }

        /// <summary>
        /// Equipment here comes from Player.Instance rather than the attached player. Empty slots
        /// stay null in EquipArray, and EquipArray is left unset when there is no equipment array.
        /// </summary>
        public SytaVia.BattleObjectInfo CreateBattleObjectInfo(byte roomObjId, long ownerPcDbId, string serverGroupName)
        {
            SytaVia.BattleObjectInfo battleInfo = new BattleObjectInfo();

            //BreakLimit Count
            battleInfo.BreakLimitCount = GetBreakLimitLevel();
            //Grade
            battleInfo.Grade = (byte)GetGrade().Value;
            //Level
            battleInfo.Level = Level.Value;
            //RoomObjId
            battleInfo.RoomObjId = roomObjId;
            //PcId
            battleInfo.PcId = ownerPcDbId;
            //GroupName
            battleInfo.GroupName = serverGroupName;
            //Key
            battleInfo.ObjectKey = new StageObjectKey(StageObjectKind.PC_CLASS, ownerPcDbId, ClassId);
            //SkillList
            battleInfo.SkillList = GetBaseSkillDataList();
            //EquipArray
            EquipItem[] myEquip = Player.Instance.GetPcClassEquipDatas(ClassId);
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

        /// <summary>
        /// MemberwiseClone shares every reference field, including ClassSkillSet and the player.
        /// Only the SkillDatas entries are cloned, so the clone's ClassSkillSet still points at the
        /// original skill objects until UpdateSkill runs on the clone.
        /// </summary>
        public object Clone()
        {
            PcClassData obj = (PcClassData)this.MemberwiseClone();

            List<SkillData> skillDatas = new List<SkillData>();
            for (int i = 0; i < SkillDatas.Length; ++i)
            {
                var skillData = SkillDatas[i].Clone() as SkillData;
                skillDatas.Add(skillData);
            }
            obj.SkillDatas = skillDatas.ToArray();

            return obj;
        }
    }

    // pc player class
    public class PpcClassData : PcClassBaseData
    {
        /// <summary>
        /// Indexed directly by equipment slot number or item key, so indices must fall within these
        /// ten slots.
        /// </summary>
        public EquipItem[] EquipDatas = new EquipItem[10];
        public int      RoomObjId = -1; // 실제스테이지에서 부여되는 오브젝트의 아이디.
        
        private SkillData   mProcSkill = null;
        private readonly SytaVia.SimpleBattleObjInfo mSimpleBattleObjInfo;

        /// <summary>
        /// Shared setup for both public paths. It sets base data, rebirth count and the table's
        /// base grade, but adds no equipment or skills.
        /// </summary>
        private PpcClassData(SytaVia.PcClassData data)
        {
            Attribute = data.AttrType;
            SkillTreeType = data.SkillTreeType;
            mRebirthCount = data.RebirthCount;
            SetServerBaseData(data);

            PC_Class_Data pcClass = M2TableDB.PC_Class.GetDataByID(ClassId);
            BaseGrade = pcClass.BASE_GRADE;
        }

        /// <summary>
        /// Equipment is stored before combat power because GetCombatPower reads EquipDatas. Skills
        /// are not set yet at this point; the public constructor's SetServerSkillData recomputes
        /// the value afterwards.
        /// </summary>
        private PpcClassData(SytaVia.PcClassData data, SytaVia.EquipItem[] equipItems)
            : this(data)
        {
            UpdateEquipData(equipItems);
            UpdateCombatPower(true, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        // 초대에서 유저 정보 조회 결과로 시용
        public PpcClassData(SytaVia.PcClassData data, SytaVia.EquipItem[] equipItems, List<SytaVia.BaseSkillData> skillDataList)
            : this(data, equipItems)
        {
            SetServerSkillData(skillDataList);
        }

        // Matching 서버에서 받은 정보로 유저의 정보를 구성할 경우 사용
        // 서버에서 SimpleBattleObjInfo 메세지의 내용대로 유저를 구성해 리스트에 담아 준다.
        public PpcClassData(SytaVia.PcClassData data, SytaVia.SimpleBattleObjInfo simpleObjInfo)
            : this(data)
        {
            // Each item is placed at index Key of EquipDatas, so later items with the same key
            // overwrite earlier ones.
            mSimpleBattleObjInfo = simpleObjInfo;
            var SimpleBattleObjItemInfoList = simpleObjInfo.SimpleBattleObjItemInfoList;
            if (SimpleBattleObjItemInfoList != null)
            {
                for (int i = 0; i < SimpleBattleObjItemInfoList.Count; i++)
                {
                    var equipItemInfo = SimpleBattleObjItemInfoList[i];
                    EquipDatas[equipItemInfo.Key] = new EquipItem(equipItemInfo.Value);
                }
            }
            
            //스킬
            SetServerSkillData(simpleObjInfo.BaseSkillDataList);
            // Must follow SetServerSkillData, which fills SkillDatas; otherwise this only logs an
            // error. Server skills that are not among the class's own ids are kept as extra
            // passives.
            SetAdditionalSkillData(simpleObjInfo.BaseSkillDataList);
        }

        public override BaseClassEnum ClassEnum
        {
            get { return BaseClassEnum.PCCLASS; }
        }

        public SytaVia.SimpleBattleObjInfo GetSimpleBattleObjInfo()
        {
            return mSimpleBattleObjInfo;
        }

        /// <summary>
        /// Null entries are skipped. Each item goes to its EquipSlot index, and a later item in the
        /// same slot overwrites an earlier one.
        /// </summary>
        private void UpdateEquipData(SytaVia.EquipItem[] equipItems)
        {
            if (equipItems != null)
            {
                for (int i = 0; i < equipItems.Length; i++)
                {
                    var equip = equipItems[i];
                    if (equip == null) 
                        continue;
                    
                    EquipDatas[(int)equipItems[i].EquipSlot] = new EquipItem(equipItems[i]);
                }
            }
        }

        /// <summary>
        /// Ignores showCombatMsg and priorityType, so no system message is ever queued.
        /// </summary>
        public override void UpdateCombatPower(bool showCombatMsg, PriorityType priorityType = PriorityType.MSG_AFTER_CUTSCENE_PRIORITY)
        {
            SetCombatPower(GetCombatPower(StageType.NONE));
        }

        public override int GetCombatPower(StageType stageType = StageType.NONE)
        {
            int combatPower = 0;
            // Uses this object's own EquipDatas rather than any player's equipment.
            GStatHelper.GetPcClassCombatPower(this, EquipDatas, stageType, out combatPower);

            return combatPower;
        }

        public override SkillData GetProcSkill()
        {
            return mProcSkill;
        }

        /// <summary>
        /// Returns null instead of rebuilding when ClassSkillSet has not been built yet.
        /// </summary>
        public override List<SkillData> GetActiveSkillList()
        {
            return ClassSkillSet != null ? ClassSkillSet.ActiveSkillList : null;
        }

        public override List<SkillData> GetPassiveSkillList()
        {
            return ClassSkillSet != null ? ClassSkillSet.PassiveSkillList : null;
        }
    }
}
