/*
 * Builds client-side data for other players and for NPCs. StageNpcData is an NpcClassData whose
 * private constructor sets the DbId and class data. Chained constructors then place equipment into
 * a ten-slot array indexed by server slot number, add skill data, and record the owning player.
 * SimplePcData is a player summary copied from a server record, from the local Player, or made up
 * from a monster table row for display.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2;

namespace M2Client
{
	public class StageNpcData : NpcClassData
	{
		public string OwnerPcName;
		public M2Int64 OwnerPcId;
		/// <summary>
		/// Indexed by the equipment's slot byte. A slot number of 10 or more throws
		/// IndexOutOfRangeException.
		/// </summary>
		public EquipItem[] EquipDatas = new EquipItem[10];
		public NpcClassData NpcClassData;
		/// <summary>
		/// Starts at -1, meaning no room object has been assigned yet.
		/// </summary>
		public int RoomObjId = -1;
		readonly SimpleBattleObjInfo mSimpleBattleObjInfo;

		private StageNpcData(SytaVia.NpcClassData npcClassData)
		{
			OwnerPcId = 0;
			OwnerPcName = string.Empty;
			DbId = npcClassData.Id;
			// The field points back to this instance, so code holding a StageNpcData can read
			// NpcClassData without a cast.
			NpcClassData = this;
			UpdateClassData(npcClassData);
		}

		private StageNpcData(SytaVia.NpcClassData npcClassData, SytaVia.EquipItem[] equips)
			: this(npcClassData)
		{
			if (equips != null)
			{
				for (int loopCount = 0; loopCount < equips.Length; ++loopCount)
				{
					if (equips[loopCount] == null)
					{
						continue;
					}
					// Null entries are skipped. Each item goes into the slot named by its own
					// EquipSlot, not by its position in the input array.
					EquipDatas[equips[loopCount].EquipSlot] = new EquipItem(equips[loopCount]);
				}
			}
		}

		public StageNpcData(NpcCacheData data, SytaVia.StageNpcData stageNpcData = null)
			: this(data.NpcClassData, data.EquipItemData)
		{
			SetServerSkillData(data.NpcClassData.SkillDataList);
			if (stageNpcData != null)
			{
				OwnerPcId = stageNpcData.OwnerPcId;
				OwnerPcName = stageNpcData.OwnerName;
			}
		}

		public StageNpcData(SytaVia.NpcClassData npcClassData, SytaVia.EquipItem[] equips, System.Collections.Generic.List<BaseSkillData> skillList, long ownerPcId, string ownerName)
			: this(npcClassData, equips)
		{
			SetServerSkillData(skillList);
			OwnerPcId = ownerPcId;
			OwnerPcName = ownerName;
		}

		/// <summary>
		/// Used for battle summary data. Equipment built this way carries only a table id and break
		/// limit count, and the same skill list feeds both the server and the additional skill
		/// data.
		/// </summary>
		public StageNpcData(SytaVia.NpcClassData npcClassData, SimpleBattleObjInfo simpleObjInfo, long ownerPcId, string ownerName)
			: this(npcClassData)
		{
			mSimpleBattleObjInfo = simpleObjInfo;
			var itemInfo = simpleObjInfo.SimpleBattleObjItemInfoList;
			if (itemInfo != null)
			{
				for (int i = 0; i < itemInfo.Count; ++i)
				{
					KeyValuePair<byte, SimpleBattleObjItemInfo> itemValue = itemInfo[i];
					// The pair's key is the slot number, and the value becomes an EquipItem built
					// from battle info.
					EquipDatas[itemValue.Key] = new EquipItem(itemValue.Value);
				}
			}
			SetServerSkillData(simpleObjInfo.BaseSkillDataList);
			SetAdditionalSkillData(simpleObjInfo.BaseSkillDataList);
			OwnerPcId = ownerPcId;
			OwnerPcName = ownerName;
		}
		public SimpleBattleObjInfo GetSimpleBattleObjInfo()
		{
			return mSimpleBattleObjInfo;
		}
		private SkillData mProcSkill;
		public override SkillData GetProcSkill()
		{
			return mProcSkill;
		}
	}

	public class SimplePcData
	{
		public M2Int64 Id;
		public string Name;
		public Faction Faction;
		public Gender Gender;
		public M2Int64 GuildId;
		public string GuildName;
		public DateTime LastLoginTime;

		public M2Int ProfileImageTableId;
        public M2Int ProfileFrameTableId;

        public M2Int VipLevel;
        public M2Int VipExp;

		public M2Int RepresentClassId;
		public M2Int RepresentClassGrade;
		public M2Short RepresentClassLevel;
		public ClassAttribute RepresentClassAttribute;
		public M2Int RepresentClassCombatPower;
		public M2Int RepresentClassRebirth;
		public M2Int CombatPower;

		public string SelectHonorTitle;
		public AdminLevel AdminInfo;

		public SimplePcData(SytaVia.SimplePcData simplePcData)
		{
			if (simplePcData == null)
			{
				// A null record leaves every field at its default value.
				return;
			}

			SetServerData(simplePcData);
		}

		public SimplePcData(Player player)
		{
			if (player == null)
			{
				return;
			}

			SetServerData(player);
		}

		public SimplePcData(Monster_Data monsterTableData, string representClassName)
		{
			Name = M2Util.OutputString(monsterTableData.STRING, StringType.NORMAL, true);
            
			// 포스는 상대의 반대로 해준다.
			if (Player.Instance.Faction == Faction.LIGHT)
			{
				// Both the faction and the class attribute are set opposite to the local player's
				// faction.
				Faction = Faction.FIEND;
				RepresentClassAttribute = ClassAttribute.FIEND;
			}
			else
			{
				Faction = Faction.LIGHT;
				RepresentClassAttribute = ClassAttribute.LIGHT;
			}

			GuildName = string.Empty;

			// The class is looked up by name in PC_Class. Grade and level come from the monster
			// row, with level narrowed to short.
			PC_Class_Data classData = M2TableDB.PC_Class.GetDataByCLASS(representClassName);
			RepresentClassId = classData.ID;
			RepresentClassGrade = monsterTableData.GRADE;
			RepresentClassLevel = (short)(int)monsterTableData.LEVEL;
		}

		public void SetServerData(SytaVia.SimplePcData simplePcData)
		{
			Id = simplePcData.Id;
			Name = simplePcData.Name;
			Faction = simplePcData.Faction;
			Gender = simplePcData.Gender;
			GuildId = simplePcData.GuildId;
			GuildName = simplePcData.GuildName;
			LastLoginTime = simplePcData.LastLoginTime;

			ProfileImageTableId = simplePcData.ProfileId;
			ProfileFrameTableId = simplePcData.FrameId;

			VipLevel = simplePcData.VIPLevel;
			VipExp = simplePcData.VIPExp;

			RepresentClassId = simplePcData.RepresentClassId;
			RepresentClassGrade = simplePcData.RepresentClassGrade;
			RepresentClassLevel = simplePcData.RepresentClassLevel;
			// Both RepresentClassCombatPower and CombatPower take the server's single CombatPower
			// value.
			RepresentClassCombatPower = simplePcData.CombatPower;
			RepresentClassAttribute = simplePcData.AttrType;
			RepresentClassRebirth = simplePcData.RepresentClassRebirth;
			CombatPower = simplePcData.CombatPower;

			// The server sends an item table reference, which GItemHelper converts into the honor
			// title string.
			SelectHonorTitle = GItemHelper.GetHonorTitleByItmeTable(simplePcData.SelectHonorTitle);

			AdminInfo = simplePcData.AdminInfo;
		}

		public void SetServerData(Player player)
		{
			Id = player.PcDbId;
			Name = player.Name;
			Faction = player.Faction;
			Gender = player.Gender;
			GuildId = player.GuildId;
			GuildName = player.GuildName;
			// The local player has no login record here, so the current time is used.
			LastLoginTime = TimeUtil.GetCurrentDateTime();

			ProfileImageTableId = player.ProfileImageTableId;
            ProfileFrameTableId = player.ProfileFrameTableId;

			VipLevel = player.VipLevel;
			VipExp = player.VipExp;

			// The representative class is the main class of the player's deck.
			PcClassData represntClass = player.GetDeckMainPcClassData();
			RepresentClassId = represntClass.ClassId;
			RepresentClassGrade = represntClass.Grade;
			RepresentClassLevel = represntClass.Level;
			RepresentClassCombatPower = represntClass.CombatPower;
			RepresentClassAttribute = represntClass.Attribute;
			RepresentClassRebirth = represntClass.GetRebirthCount();
			CombatPower = represntClass.CombatPower;

			SelectHonorTitle = player.UseHonorTitle;

			AdminInfo = player.AdminInfo;
		}
	}
}
