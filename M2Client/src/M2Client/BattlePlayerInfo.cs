/*
 * Converts battle participant data, either from a network battle record or from the local player,
 * into the client's per-player stage data: one StagePcData holding PC class entries, a list of
 * StageNpcData, and a map from pet object ids to room object ids. The add methods each build a
 * class-data record, wrap it with a combat power, and append it to this state; GetCharacterList
 * later turns that state into stat characters. Ownership checks go through IsMine, which reads the
 * local Player.Instance, so that singleton must already be set before any instance is constructed.
 * PvPResultData is a plain holder for a participant's end-of-battle point totals.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using M2;

namespace M2Client
{
    public class BattlePlayerInfo
    {
        public M2Int64		PcId;
        public M2Int64		BattlePcDbId;
        /// <summary>
        /// Bit mask that is OR-ed into the PC id for non-local players and cleared from NPC object
        /// ids for the local player; zero means no masking.
        /// </summary>
        readonly M2Int64	BattleIdBitNumber;
        public SimplePcData	SimplePcData;
        public BattleTeamType	Team;
        public string		GroupName;
        
        StagePcData			mStagePcdata;
        List<StageNpcData>	mStageNpcDataList			= new List<StageNpcData>();
        List<byte>			mGuildSkillLevelList;
        NewPartyBuffData	mPartyBuffData;

        /// <summary>
        /// Keyed by the pet's object key id; a later AddPet for the same id overwrites the earlier
        /// room object id.
        /// </summary>
        Dictionary<long, byte> mPetRoomObjIdList = new Dictionary<long, byte>();

        public bool EnableAI;

		readonly List<SimpleBattleObjInfo> mPcClassObjectList = new List<SimpleBattleObjInfo>();
		readonly List<SimpleBattleObjInfo> mNpcObjectList = new List<SimpleBattleObjInfo>();

        /// <summary>
        /// Both public constructors chain here, so the identity fields and the masking decision are
        /// settled before any class or NPC data is added.
        /// </summary>
        BattlePlayerInfo(long pcDbId, long battlePcDbId, string groupName, BattleTeamType teamType)
        {
            BattleIdBitNumber = battlePcDbId;

            PcId = pcDbId;
            BattlePcDbId = pcDbId;
            GroupName	= groupName;
            Team		= teamType;

            // Example: PcId 5 with bit number 8 for another player gives BattlePcDbId 5 | 8 = 13;
            // for the local player, or with a bit number of 0, BattlePcDbId stays 5.
            if ((long)BattleIdBitNumber > 0 && IsMine() == false)
            {
                BattlePcDbId = (long)PcId | (long)BattleIdBitNumber;
            }
        }

        /// <summary>
        /// The source's BattlePcId is taken as the bit number, so remote players get a masked
        /// BattlePcDbId.
        /// </summary>
        public BattlePlayerInfo(SytaVia.BattlePlayerInfo battlePlayerInfo) : this(battlePlayerInfo.PcId, battlePlayerInfo.BattlePcId, battlePlayerInfo.GroupName, battlePlayerInfo.Team)
        {
			mGuildSkillLevelList = battlePlayerInfo.GuildSkillLevelList;

            mStagePcdata = new StagePcData(battlePlayerInfo);
            SimplePcData = new SimplePcData(battlePlayerInfo.SimplePcData);
            // The stage data name is overwritten with the name from the simple PC data built on
            // the line above, so the two names agree.
            mStagePcdata.Name = SimplePcData.Name;
        }

        /// <summary>
        /// Passes a bit number of 0, so BattlePcDbId always equals PcId and no id masking happens
        /// for this instance.
        /// </summary>
        public BattlePlayerInfo(Player playerInstance, BattleTeamType teamType) : this(playerInstance.PcDbId, 0, playerInstance.GroupName, teamType)
        {
            mGuildSkillLevelList = playerInstance.GuildSkillLv;

            mStagePcdata = new StagePcData(playerInstance);
            SimplePcData = new SimplePcData(playerInstance);
        }

        /// <summary>
        /// These getters return the live lists rather than copies, so callers that change them
        /// change this object's state.
        /// </summary>
        public StagePcData					GetStagePcData()		{ return mStagePcdata; }
        public List<StageNpcData>			GetStageNpcDataList()	{ return mStageNpcDataList; }
		public List<SimpleBattleObjInfo>	GetPcClassSimpleObjInfoList()	{ return mPcClassObjectList; }
		public List<SimpleBattleObjInfo>	GetNpcSimpleObjInfoList()	{ return mNpcObjectList; }

        /// <summary>
        /// Returns 0 when no pet was registered for the id, because TryGetValue leaves the out
        /// value at its default on a miss.
        /// </summary>
        public byte GetPetRoomObjId(byte roomObjId)
        {
            byte petRoomObjId = 0;
            mPetRoomObjIdList.TryGetValue((long)(ushort)roomObjId, out petRoomObjId);
            return petRoomObjId;
        }

		/// <summary>
		/// Kinds other than Pc_Class and NPC are ignored without any error.
		/// </summary>
		public void AddSimpleObj(SimpleBattleObjInfo simpleObj)
		{
			if( simpleObj.StageObjectKey.Kind == StageObjectKind.Pc_Class )
			{
				AddPcClass( simpleObj );
			}
			else if( simpleObj.StageObjectKey.Kind == StageObjectKind.NPC )
			{
				AddNpc( simpleObj );
			}
		}

		private void AddPcClass(SimpleBattleObjInfo simpleObj)
		{
			SytaVia.PcClassData data = new SytaVia.PcClassData();
			// Every PC class entry of this player gets the same Id, the possibly masked
			// BattlePcDbId, not a per-class id.
			data.Id				= (long)BattlePcDbId;
			data.ClassId		= simpleObj.StageObjectKey.TableId;
			data.Level			= (short)simpleObj.Level;
			data.Grade			= simpleObj.Grade;
			data.AttrType		= SimplePcData.RepresentClassAttribute;
			data.RebirthCount	= simpleObj.BreakLimitCount;

			PpcClassData ppcData = new PpcClassData(data, simpleObj);
            ppcData.SetCombatPower(simpleObj.CombatPower);
            mStagePcdata.AddPpcClassData(ppcData);
		}

		private void AddNpc(SimpleBattleObjInfo simpleObj)
		{
			SytaVia.NpcClassData data = new SytaVia.NpcClassData();
			data.ClassId = simpleObj.StageObjectKey.TableId;
			data.Level = (short)simpleObj.Level;
			data.Grade = simpleObj.Grade;
			data.BreakLimitLevel = simpleObj.BreakLimitCount;

			// Example: with bit number 8, an NPC key id of 13 becomes 13 & ~8 = 5 for the local
			// player; other players keep the key id unchanged.
			if ((long)BattleIdBitNumber > 0 && IsMine())
			{
				data.Id = simpleObj.StageObjectKey.Id & ~(long)BattleIdBitNumber;
			}
			else
			{
				data.Id = simpleObj.StageObjectKey.Id;
			}

			// Combat power is taken as sent in the simple info, unlike the BattleObjectInfo
			// overload, which recomputes it.
			StageNpcData npcData = new StageNpcData(data, simpleObj, (long)BattlePcDbId, SimplePcData.Name);   //#18374
            npcData.SetCombatPower(simpleObj.CombatPower);
            mStageNpcDataList.Add(npcData);
		}

        /// <summary>
        /// Builds the class data from full equipment and skill arrays instead of a simple info
        /// object, and also records the room object id.
        /// </summary>
        public void AddPcClass(BattleObjectInfo obj)
        {
            SytaVia.PcClassData data = new SytaVia.PcClassData();
            data.Id				= (long)BattlePcDbId;
            data.ClassId		= obj.ObjectKey.TableId;
            data.Level			= (short)obj.Level;
            data.Grade			= obj.Grade;
            data.AttrType		= SimplePcData.RepresentClassAttribute;
            data.RebirthCount	= (byte)obj.BreakLimitCount;

            PpcClassData ppcData = new PpcClassData(data, obj.EquipArray, obj.SkillList);

            ppcData.RoomObjId = obj.RoomObjId;
            mStagePcdata.AddPpcClassData(ppcData);
        }

        public void AddNpc(BattleObjectInfo obj)
        {
            SytaVia.NpcClassData data		= new SytaVia.NpcClassData();
            data.ClassId			= obj.ObjectKey.TableId;
            data.Level				= (short)obj.Level;
            data.Grade				= obj.Grade;
            data.BreakLimitLevel	= (byte)obj.BreakLimitCount;
			if ((long)BattleIdBitNumber > 0 && IsMine())
			{
				data.Id = obj.ObjectKey.Id & ~(long)BattleIdBitNumber;
			}
			else
			{
				data.Id = obj.ObjectKey.Id;
			}

            StageNpcData npcData= new StageNpcData( data, obj.EquipArray, obj.SkillList, (long)BattlePcDbId, SimplePcData.Name );

            //#17082. 여기에서 다시 전투력 계산 (엔피시 계산법이 다름)
            int powerNpcClassBase = 0;
            int powerSkill = 0;
            int powerGuildSkill = 0;
            int powerEquip = 0;
            int powerSetItem = 0;
            int powerNpcClassLevel = 0;

            // Each component is computed separately from the NPC's class, level, skills, equipment
            // and guild skills, then combined into one total.
            powerNpcClassBase = GStatHelper.GetNpcClassBaseCombatPower(npcData.ClassId, (short)npcData.Level, data.BreakLimitLevel);
            powerSkill = GStatHelper.GetClassSkillCombatPower(npcData, GBattleZoneHelper.StageType, data.Level);
            // Guild skill power stays 0 when this player has no guild skill level list.
            if (ReferenceEquals(GetGuildSkillLevelList(), null) == false)
                powerGuildSkill = GStatHelper.GetGuildSkillCombatPower(npcData, GetGuildSkillLevelList());
            // Each equipment slot contributes its own item power; set bonuses are added separately
            // on the next line.
            for (int i = 0; i < npcData.EquipDatas.Length; i++)
            {
                powerEquip += GStatHelper.GetItemPower(npcData.EquipDatas[i]);
            }
            powerSetItem = GStatHelper.GetItemSetPower(npcData.EquipDatas);
            powerNpcClassLevel = GStatHelper.GetNpcClassLevelPower(npcData.ClassId, (short)npcData.Level);

            // This total replaces any combat power carried in the incoming object, which is never
            // read here.
            int totalCombatPower = CombatPowerFunction.GetTotalCombatPower(powerNpcClassBase, powerSkill, powerEquip, powerSetItem, powerGuildSkill, powerNpcClassLevel);

            npcData.RoomObjId = obj.RoomObjId;
            npcData.SetCombatPower(totalCombatPower);
            mStageNpcDataList.Add(npcData);
        }

        /// <summary>
        /// Pets get no stage data of their own; only their room object id is kept, for lookup by
        /// GetPetRoomObjId.
        /// </summary>
        public void AddPet(BattleObjectInfo obj)
        {
            mPetRoomObjIdList[obj.ObjectKey.Id] = obj.RoomObjId;
        }

        public void AddPcClass(RealtimeSimpleBattleObjInfo realtimeSimpleObj)
        {
            SytaVia.PcClassData data = new SytaVia.PcClassData();
            data.Id				= (long)BattlePcDbId;
            data.ClassId		= realtimeSimpleObj.StageObjectKey.TableId;
            data.Level			= (short)realtimeSimpleObj.Level;
            data.Grade			= realtimeSimpleObj.Grade;
            data.AttrType		= SimplePcData.RepresentClassAttribute;
            data.RebirthCount	= realtimeSimpleObj.BreakLimitCount;

            // Copies the realtime fields into a SimpleBattleObjInfo so the same PpcClassData
            // constructor as the simple path can be reused.
            SimpleBattleObjInfo temp = new SimpleBattleObjInfo();
            temp.BaseSkillDataList = realtimeSimpleObj.BaseSkillDataList;
            temp.BaseStat = realtimeSimpleObj.BaseStat;
            temp.BreakLimitCount = realtimeSimpleObj.BreakLimitCount;
            temp.Grade = realtimeSimpleObj.Grade;
            temp.Level = realtimeSimpleObj.Level;
            temp.SimpleBattleObjItemInfoList = realtimeSimpleObj.SimpleBattleObjItemInfoList;
            temp.StageObjectKey = realtimeSimpleObj.StageObjectKey;
            temp.CombatPower = realtimeSimpleObj.CombatPower;
            
            PpcClassData ppcData = new PpcClassData( data, temp );

			ppcData.SetCombatPower( realtimeSimpleObj.CombatPower );

            // The room object id is set after construction because the temporary
            // SimpleBattleObjInfo does not carry it.
            ppcData.RoomObjId = realtimeSimpleObj.RoomObjId;
            mStagePcdata.AddPpcClassData( ppcData );
        }

        public void AddNpc(RealtimeSimpleBattleObjInfo realtimeSimpleObj)
        {
            SytaVia.NpcClassData data		= new SytaVia.NpcClassData();
            data.ClassId			= realtimeSimpleObj.StageObjectKey.TableId;
            data.Level				= (short)realtimeSimpleObj.Level;
            data.Grade				= realtimeSimpleObj.Grade;
            data.BreakLimitLevel	= realtimeSimpleObj.BreakLimitCount;
			// Same local-player masking rule as the other AddNpc overloads.
			if ((long)BattleIdBitNumber > 0 && IsMine())
			{
				data.Id = realtimeSimpleObj.StageObjectKey.Id & ~(long)BattleIdBitNumber;
			}
			else
			{
				data.Id = realtimeSimpleObj.StageObjectKey.Id;
			}

            SimpleBattleObjInfo temp = new SimpleBattleObjInfo();
            temp.BaseSkillDataList = realtimeSimpleObj.BaseSkillDataList;
            temp.BaseStat = realtimeSimpleObj.BaseStat;
            temp.BreakLimitCount = realtimeSimpleObj.BreakLimitCount;
            temp.Grade = realtimeSimpleObj.Grade;
            temp.Level = realtimeSimpleObj.Level;
            temp.SimpleBattleObjItemInfoList = realtimeSimpleObj.SimpleBattleObjItemInfoList;
            temp.StageObjectKey = realtimeSimpleObj.StageObjectKey;
            temp.CombatPower = realtimeSimpleObj.CombatPower;

            // Same wrapping as the simple path; the room object id is attached right after.
            StageNpcData npcData = new StageNpcData( data, temp, (long)BattlePcDbId, SimplePcData.Name );	//#18374

            npcData.RoomObjId = realtimeSimpleObj.RoomObjId;
            npcData.SetCombatPower(realtimeSimpleObj.CombatPower);
            mStageNpcDataList.Add(npcData);
        }

        /// <summary>
        /// Unlike GetPetRoomObjId, the key here is the full object key id, not a value widened from
        /// a byte.
        /// </summary>
        public void AddPet(RealtimeSimpleBattleObjInfo obj)
        {
            mPetRoomObjIdList[obj.StageObjectKey.Id] = obj.RoomObjId;
        }

        /// <summary>
        /// The returned list holds PC class characters first, in stage order, followed by NPC
        /// characters in the order they were added.
        /// </summary>
        public List<ICharacter> GetCharacterList( BasePlayer player )
        {
            List<ICharacter> list = new List<ICharacter>();

            if ( mStagePcdata != null )
            {
                // 펫 미지원 
                for( int i = 0 ; i < mStagePcdata.PpcClassDataList.Count ; i++ )
                {
                    PcClassStatCharacter character = new PcClassStatCharacter( mStagePcdata.PpcClassDataList[i], null, null, player );
                    list.Add( character );
                }

                // The error is logged but the method carries on, so the result can hold only NPCs.
                if( list.Count <= 0 )
                {
                    Debug.LogErrorFormat( "PvP PcClass is Empty. OwnerPcId : {0}/{1}", GroupName, PcId );
                }
            }

            // NPCs are added even when mStagePcdata is null, because this loop sits outside that
            // check.
            for ( int i = 0 ; i < mStageNpcDataList.Count ; i++ )
            {
                NpcStatCharacter character = new NpcStatCharacter( mStageNpcDataList[i], null, null );
                list.Add( character );
            }

            return list;
        }

        public void SetPartyBuffData(NewPartyBuffData partyBuff)
        {
            mPartyBuffData = partyBuff;
        }
        public NewPartyBuffData GetPartyBuffData()
        {
            return mPartyBuffData;
        }
        public List<byte> GetGuildSkillLevelList()
        {
            return mGuildSkillLevelList;
        }
        /// <summary>
        /// Identifies the local player by matching both the PC id and the group name against
        /// Player.Instance.
        /// </summary>
        public bool IsMine()
        {
            return IsEqualPcDbId(Player.Instance.PcDbId, Player.Instance.GroupName);
        }
		/// <summary>
		/// Both fields must match, so the same PC id in a different group counts as a different
		/// player.
		/// </summary>
		public bool IsEqualPcDbId(long pcDbId, string groupName)
		{
			return ((long)PcId == pcDbId) && (GroupName == groupName);
		}
		/// <summary>
		/// Compares against the possibly masked id, so a remote player matches only its PC id OR-ed
		/// with the bit number.
		/// </summary>
		public bool IsEqualBattlePcDbId(long battlePcDbId)
		{
			return ((long)BattlePcDbId == battlePcDbId);
		}
	}

	/// <summary>
	/// Holds one participant's point totals after a battle; each constructor fills the fields its
	/// source does not supply with 0.
	/// </summary>
	public class PvPResultData
    {
        public long PcDbId;
        public string GroupName;
        public int PvpPoint;
        public int GainPvpPoint;

        public PvPResultData(long pcDbId, string groupName, int pvpPoint, int gainPvpPoint)
        {
            PcDbId = pcDbId;
            GroupName = groupName;
            PvpPoint = pvpPoint;
            GainPvpPoint = gainPvpPoint;
        }

        public PvPResultData(EndPvpBattleResultData data) : this(data.PcId, data.GroupName, data.PvpPoint, data.GainPvpPoint)
        {
        }

        /// <summary>
        /// Builds an entry with both point values set to zero from a participant record that
        /// carries no result.
        /// </summary>
        public PvPResultData(BattlePlayerInfo data) : this((long)data.PcId, data.GroupName, 0, 0)
        {
        }

        //#16443
        public PvPResultData(EndBattleFieldResultData data) : this(data.PcId, data.GroupName, 0, data.GainPoint)
        {
        }

        /// <summary>
        /// Guild war results carry no points here, so both point values are 0.
        /// </summary>
        public PvPResultData(EndGuildWarResultData data) : this(data.PcId, data.GroupName, 0, 0)
        {
        }
    }
}
