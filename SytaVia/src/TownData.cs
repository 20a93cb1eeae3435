using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// A player's town state, with its buildings keyed by int.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownData
	{
		/// <summary>
		/// Towns start at level 1 when created or deserialized.
		/// </summary>
		public short	TownLevel = 1;		// Town Level ( Construction Number )
		public int		TownExp;			// Town 경험치
		/// <summary>
		/// The map starts non-null, so an empty town still has a usable dictionary.
		/// </summary>
		public Dictionary<int, BuildingDataBase>	BuildingMap =
			new Dictionary<int, BuildingDataBase>();	// 건물 맵
		public DateTime ShieldExpireTime;	// 쉴드 만료 시간
		/// <summary>
		/// Sequence time used to update the town during a town battle.
		/// </summary>
		public DateTime LastUpdateSequence; // 타운배틀 내 갱신용 시퀀스 시간
	}
}
