/*
 * Client-side guild models built from SytaVia server records. GuildEmblem stores form and symbol
 * colours as raw RGB bytes plus colour ids. Those ids come from the Guild_Emblem table in the
 * default constructor, and from an RGB reverse lookup in the server constructor. ToShareData sends
 * back only the ids and RGB values. GuildInfo is filled in two steps: the constructor copies the
 * server summary, and SetGuildInfoServerData later adds rank, texts and skills. GuildMemberInfo
 * extends SimplePcData with per-member guild statistics. GuildShareNpcData wraps a shared NPC and
 * asks the Player singleton whether it can be used.
 */
using System;
using SytaVia;
using M2;

namespace M2Client
{
	public class GuildEmblem : System.ICloneable
	{
		public M2Byte FormId;
		public M2Int BackGroundColorId;
		public M2Byte BackGroundRed;
		public M2Byte BackGroundGreen;
		public M2Byte BackGroundBlue;
		public M2Byte SymbolId;
		public M2Int SymbolColorId;
		public M2Byte SymbolRed;
		public M2Byte SymbolGreen;
		public M2Byte SymbolBlue;

		/// <summary>
		/// Builds the default emblem from the first Guild_Emblem row of each type: FORM_COLOR,
		/// SYMBOL and SYMBOL_COLOR. Each type needs at least one row, or the [0] index throws.
		/// FormId keeps its default value.
		/// </summary>
		public GuildEmblem()
		{
			Guild_Emblem_Data dataColor = M2TableDB.Guild_Emblem.SelectByTYPE("FORM_COLOR")[0];
			BackGroundColorId = dataColor.ID;
			// The table stores colours as RGB strings. Only the r, g and b channels are kept, and
			// alpha is dropped.
			UnityEngine.Color32 tempColor = StringExt.RgbToColor(dataColor.COLOR);
			BackGroundRed = (M2Byte)tempColor.r;
			BackGroundGreen = (M2Byte)tempColor.g;
			BackGroundBlue = (M2Byte)tempColor.b;
			// The symbol row id is narrowed from int to byte to fit SymbolId.
			SymbolId = (M2Byte)(byte)((int)M2TableDB.Guild_Emblem.SelectByTYPE("SYMBOL")[0].ID);
			Guild_Emblem_Data dataSymbolColor = M2TableDB.Guild_Emblem.SelectByTYPE("SYMBOL_COLOR")[0];
			SymbolColorId = dataSymbolColor.ID;
			UnityEngine.Color32 tempColor2 = StringExt.RgbToColor(dataSymbolColor.COLOR);
			SymbolRed = (M2Byte)tempColor2.r;
			SymbolGreen = (M2Byte)tempColor2.g;
			SymbolBlue = (M2Byte)tempColor2.b;
		}

		public GuildEmblem(SytaVia.GuildEmblem emblem)
		{
			FormId = emblem.FormId;
			BackGroundRed = emblem.BackgroundRed;
			BackGroundGreen = emblem.BackgroundGreen;
			BackGroundBlue = emblem.BackgroundBlue;
			// The server sends only RGB values, so the colour id is recovered by matching the
			// colour through GGuildHelper.
			BackGroundColorId = GGuildHelper.GetFormColorId(BackGroundRed, BackGroundGreen, BackGroundBlue);
			SymbolId = emblem.SymbolId;
			SymbolRed = emblem.SymbolRed;
			SymbolGreen = emblem.SymbolGreen;
			SymbolBlue = emblem.SymbolBlue;
			SymbolColorId = GGuildHelper.GetSymbolColorId(SymbolRed, SymbolGreen, SymbolBlue);
		}

		/// <summary>
		/// The colour ids are not written, because the server constructor rebuilds them from the
		/// RGB values.
		/// </summary>
		public SytaVia.GuildEmblem ToShareData()
		{
			SytaVia.GuildEmblem emblem = new SytaVia.GuildEmblem(0L);
			emblem.FormId = FormId.Value;
			emblem.BackgroundRed = BackGroundRed.Value;
			emblem.BackgroundGreen = BackGroundGreen.Value;
			emblem.BackgroundBlue = BackGroundBlue.Value;
			emblem.SymbolId = SymbolId.Value;
			emblem.SymbolRed = SymbolRed.Value;
			emblem.SymbolGreen = SymbolGreen.Value;
			emblem.SymbolBlue = SymbolBlue.Value;

			return emblem;
		}

		#region ICloneable Members

		/// <summary>
		/// Shallow copy: every field is a value, so the clone is fully independent.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}

	public class GuildInfo : System.ICloneable
	{
		public GuildEmblem Emblem;
		public M2Int64 GuildId;
		public M2Int64 MasterPcId;
		public Gender MasterGender;
		public M2Int MasterProfileImageTableId;
		public M2Int MasterProfileFrameTableId;
		public M2Int MasterVipLevel;
		public M2Short GuildLevel;
		public int GuildRank;
		public int GuildLevelExp;
		public string GuildName;
		public string MasterName;
		public string Introduce;
		public string Notice;
		public M2Int64 GuildTotalCombatPower;
		public M2Short CurrentMemberCount;
		public M2Int MaxMemberCount;
		public GuildSkillValue GuildSkill;

		/// <summary>
		/// GuildRank, Introduce, Notice and GuildSkill stay unset until SetGuildInfoServerData is
		/// called.
		/// </summary>
		public GuildInfo(SytaVia.GuildInfo info)
		{
			Emblem = new GuildEmblem(info.Emblem);

			GuildId = info.GuildId;
			MasterPcId = info.MasterPcId;
			MasterGender = info.MasterGender;
			MasterProfileImageTableId = info.MasterProfileId;
			MasterProfileFrameTableId = info.MasterFrameId;
			MasterVipLevel = info.MasterVipLevel;
			GuildLevel = info.GuildLevel;
			GuildLevelExp = info.Exp;
			GuildName = info.GuildName;
			MasterName = info.MasterCharacterName;
			GuildTotalCombatPower = info.GuildTotalCombatPower;
			CurrentMemberCount = info.CurrentMemberCount;
			// The member cap comes from the shared config, not from the server record.
			MaxMemberCount = M2SharedConfig.Instance.GUILD_MEMBER_COUNT;
		}

		public void SetGuildInfoServerData(int rank, string introduce, string notice, GuildSkillValue skill)
		{
			GuildRank = rank;
			Introduce = introduce;
			Notice = notice;
			GuildSkill = skill;

			// Notice must not be null here, because Length is read directly. An empty notice is
			// replaced with the localized default text, formatted with GuildName.
			if (Notice.Length == 0)
			{
				Notice = M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_DEFAULT_NOTICE, GuildName);
			}
		}

		#region ICloneable Members

		/// <summary>
		/// Shallow copy: the clone shares the same GuildEmblem and GuildSkill instances as the
		/// original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion
	}

	public class GuildMemberInfo : SimplePcData, System.ICloneable
	{
		public GuildPosition Position;
		public int ContributionPoint;
		public System.DateTime LastUpdateTime;

		public long TotalWorldBossDamage;
		public int WorldBossEnterCount;

		public int GainBattleFieldPoint;
		public int GuildWarJoinCount;
		public int GuildWarJoinCountLastWeek;
		public int GuildWarPlayCount;
		public int GuildWarPlayCountLastWeek;

		/// <summary>
		/// The base constructor copies the player summary fields, and this one adds position,
		/// contribution, world boss and guild war counters.
		/// </summary>
		public GuildMemberInfo(SytaVia.GuildMemberInfo data)
			: base(data)
		{
			Position = data.Position;
			ContributionPoint = data.ContributionPoint;
			LastUpdateTime = data.LastUpdateTime;
			TotalWorldBossDamage = data.TotalWorldBossDamage;
			WorldBossEnterCount = data.WorldBossEnterCount;

			GainBattleFieldPoint		= data.GainBattleFieldPoint;
			GuildWarJoinCount			= data.GuildWarJoinCount;
			GuildWarJoinCountLastWeek	= data.GuildWarJoinCountLastWeek;
			GuildWarPlayCount			= data.GuildWarPlayCount;
			GuildWarPlayCountLastWeek	= data.GuildWarPlayCountLastWeek;
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}

	public class GuildShareNpcData
	{
		public M2Int64 OwnerPcDbId;
		public string OwnerName;
		public NpcClassData NpcData;

		public GuildShareNpcData(SytaVia.GuildShareNpcData data)
		{
			OwnerPcDbId = data.OwnerPcDbId;
			OwnerName = data.UserName;
			// The NPC class data is built with no owning player, and its combat power is then set
			// from the server value instead.
			NpcData = new NpcClassData((BasePlayer)null, data.NpcClassData);
			NpcData.SetCombatPower(data.NpcCombatPower);
		}

		public bool IsAvailable(SytaVia.GuildNpcContentsType type)
		{
			// Availability depends on the owner's id and the content type, and the Player
			// singleton decides it.
			return Player.Instance.IsAvailableGuildShareNpc(OwnerPcDbId, type);
		}
	}
}
