/*
 * Protobuf record of a battle object's key, base stat, skill data, byte-keyed item entries, level,
 * grade, break-limit count and combat power.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class SimpleBattleObjInfo
	{
		public StageObjectKey StageObjectKey;
		public SharedStat BaseStat;
		public List<BaseSkillData> BaseSkillDataList;
		public List<KeyValuePair<byte, SimpleBattleObjItemInfo>> SimpleBattleObjItemInfoList;
		public int Level;
		public byte Grade;
		public byte BreakLimitCount;
		public int CombatPower;
	}
}
