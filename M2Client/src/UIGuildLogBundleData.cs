/*
 * Renders one guild event log entry as two labels: the entry time converted to server local time,
 * and a localized message chosen by the entry's type. SetData stores the entry first, and every
 * branch then reads positional arguments from the entry's actor list through GetDataString. Those
 * arguments are formatted into a string-table template, and most results then go through
 * Korean.ReplaceJosa. Some branches first turn arguments into table rows (guild skill, guild war
 * stage, stage) to get a display name. An unknown type logs an error and leaves the content label
 * untouched.
 */
using UnityEngine;
using System;
using SytaVia;

public class UIGuildLogBundleData : MonoBehaviour
{
	public UILabel Time;	
	public UILabel Content;

	/// <summary>
	/// The entry last passed to SetData. GetDataString reads only from this field, so SetData must
	/// assign it before any branch builds text.
	/// </summary>
	GuildEventLog	LogData;

	public void SetData(GuildEventLog data)
	{
		LogData = data;
		
		DateTime dt = TimeUtil.ConvertUtcToServerLocalTime(LogData.RegistTime);
		// The pattern gives a four-digit year, then two-digit month and day, each followed by a
		// dot, then 24-hour hours and minutes.
		this.Time.text = dt.ToString("yyyy.MM.dd. HH:mm");

		switch(LogData.Type)
		{
			case GuildLogType.CREATE:
			{
				// Uses the player's current guild name, not a value stored in the entry. This is
				// the only formatted branch whose result skips ReplaceJosa.
				this.Content.text = M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_CREATE, Player.Instance.GuildName);
			}
			break;

			case GuildLogType.LEVELUP:
			{
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_LEVELUP, Player.Instance.GuildName, GetDataString(0)));
			}
			break;

			case GuildLogType.GUILD_JOIN:
			{
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_JOIN, GetDataString(0)));
			}
			break;

			case GuildLogType.WITHDRAWAL:
			{
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_WITHDRAWAL, GetDataString(0)));
			}
			break;

			case GuildLogType.KICK:
			{
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_KICK, GetDataString(0)));
			}
			break;

			case GuildLogType.CHANGE_MASTER:
			{
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_CHANGE_MASTER, GetDataString(0)));
			}
			break;

			case GuildLogType.CHANGE_GUILD_NAME:
			{
				// Unlike the other single-argument branches, this one reads argument 1 rather than
				// argument 0.
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.CHANGE_GUILDNAME_NOTIFY, GetDataString(1)));
			}
			break;

			case GuildLogType.GUILD_SKILL:
			{				
				// Argument 0 is shifted by one to form the table ID, so a stored 0 looks up ID 1.
				// Int32.Parse needs a numeric argument, and the empty string GetDataString returns
				// for a missing argument makes it throw.
				Guild_Skill_Data gsData = M2TableDB.Guild_Skill.GetDataByID(Int32.Parse(GetDataString(0))+1);	// 기술은 0일 수 없다.
				// The guild skill row's SKILL name links to the Skill table, whose STRING key is
				// shown through OutputString with the SKILL string type. Argument 1 fills the
				// template's second slot.
				Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(gsData.SKILL);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_SKILL,
					M2Util.OutputString(skillData.STRING,StringType.SKILL,true),
					GetDataString(1)));
			}
			break;

			case GuildLogType.GUILD_SKILL_LEVELUP:
			{				
				// This is the same skill lookup as the GUILD_SKILL branch; only the message
				// template differs.
				Guild_Skill_Data gsData = M2TableDB.Guild_Skill.GetDataByID(Int32.Parse(GetDataString(0))+1);	// 기술은 0일 수 없다.
				Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(gsData.SKILL);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_SKILL_LEVELUP,
					M2Util.OutputString(skillData.STRING,StringType.SKILL,true), 
					GetDataString(1)));
			}
			break;

			case GuildLogType.WORLD_BOSS_DAMAGE:
			{
				long damage = 0;
				// If argument 1 is missing or isn't a valid long, TryParse leaves damage at 0, so
				// the line still renders instead of throwing.
				long.TryParse(GetDataString(1), out damage);
				string keyString = GetDataString(0);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_WORLD_BOSS_DAMAGE, keyString, damage));
			}
			break;

			case GuildLogType.WORLDBOSS_RANK:
			{
				// The argument order is the reverse of WORLD_BOSS_DAMAGE: the rank is at index 0
				// and the key is at index 1.
				string rankString = GetDataString(0);
				string keyString = GetDataString(1);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_WORLD_BOSS_RANK, rankString, keyString));
			}
			break;

			case GuildLogType.BATTLE_FIELD_POINT:
			{
				// The label is cleared first, so an entry with the wrong actor count shows an
				// empty line rather than text from an earlier SetData call.
				this.Content.text = string.Empty;

				// Exactly two actors are required. Actor 0 holds combat power in Key and a name in
				// Value; actor 1 holds the battle result code in Key.
				if( null == LogData.LogActor || 2 != LogData.LogActor.Count)
					return;

				int combatPower = (int) LogData.LogActor[0].Key;
				string Name = LogData.LogActor[0].Value;
				BattleResult result = (BattleResult) LogData.LogActor[1].Key;

				// A result other than WIN, LOSE or DRAW leaves the content empty.
				switch( result )
				{
				case BattleResult.WIN:
					this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_BATTLEFIELD_POINT_WIN_FORMAT, Name, combatPower));
					break;
				case BattleResult.LOSE:
					this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_BATTLEFIELD_POINT_LOSE_FORMAT, Name, combatPower));
					break;
				case BattleResult.DRAW:
					this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_BATTLEFIELD_POINT_DRAW_FORMAT, Name, combatPower));
					break;
				}
			}
			break;

			case GuildLogType.BATTLEFIELD_PICK:
			{
				// This reads LogActor directly rather than through GetDataString, so it needs at
				// least one actor. Its Key is a spot index that is resolved to the spot's first
				// name.
				int spotIdx = (int) LogData.LogActor[0].Key;					
				string spotName = GStageHelper.GetFirstSpotNameBySpotIndex(spotIdx);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_BATTLEFIELD_PICK, spotName));
			}
			break;

			case GuildLogType.GUILD_WAR_PICK:
			{
				// A fixed UI string with no arguments.
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputString(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_PICK, StringType.UI));
			}
			break;

			case GuildLogType.GUILD_WAR_MATCHING:
			{
				string guildname = GetDataString(0);
				// GetDataString returns an empty string when argument 0 is absent, and this check
				// catches that case.
				if( guildname.IsNullOrEmtpyOrZero() )	// 상대방 없는 부전승
				{
					this.Content.text = Korean.ReplaceJosa(M2Util.OutputString(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_MATCHING_WALKOVER, StringType.UI));
				}
				else
				{
					this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_MATCHING_WITH, GetDataString(0)));
				}
			}
			break;

			case GuildLogType.GUILD_WAR_RESULT:
			{
				// Argument 1 is a zero-based index into the GUILDWAR rows returned by
				// SelectByTYPE; for example, "2" picks the third row. That row's STAGE_NAME leads
				// to a Stage row, whose ID gives the displayed stage name.
				Guild_War_Stage_Data gwsData = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR")[int.Parse(GetDataString(1))];
				Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(gwsData.STAGE_NAME);
				string stageName = GStageHelper.GetStageName((int)stageData.ID);
				// Argument 2 carries the result code. A code outside WIN, LOSE and DRAW leaves
				// Content with whatever text it already held.
				BattleResult result = (BattleResult) int.Parse(GetDataString(2));
				switch(result)
				{
					case BattleResult.WIN:  this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_RESULT_WIN, GetDataString(0), stageName)); break;
					case BattleResult.LOSE: this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_RESULT_LOSE, GetDataString(0), stageName)); break;
					case BattleResult.DRAW: this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_RESULT_DRAW, GetDataString(0), stageName)); break;
				}				
			}
			break;

			case GuildLogType.GUILD_WAR_SELECT_STAGE:
			{
				// The stage is resolved the same way as in GUILD_WAR_RESULT, then formatted
				// together with argument 0.
				Guild_War_Stage_Data gwsData = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR")[int.Parse(GetDataString(1))];
				Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(gwsData.STAGE_NAME);
				string stageName = GStageHelper.GetStageName((int)stageData.ID);
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_SELECT_STAGE, GetDataString(0), stageName));
			}
			break;

			case GuildLogType.GUILDWAR_NOT_Play:
			{			
				this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_NO_PLAY, GetDataString(0)));
			}
			break;

			case GuildLogType.GUILDWAR_GUILD_RESULT:
			{			
				// Argument 2 is the result code and arguments 0 and 1 fill the template. An
				// unmatched code leaves Content unchanged.
				BattleResult result = (BattleResult) int.Parse(GetDataString(2));
				switch(result)
				{
					case BattleResult.WIN:  this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_GUILD_RESULT_WIN, GetDataString(0), GetDataString(1))); break;
					case BattleResult.LOSE: this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_GUILD_RESULT_LOSE, GetDataString(0), GetDataString(1))); break;
					case BattleResult.DRAW: this.Content.text = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.GUILD_LOG_TEXT_GUILD_WAR_GUILD_RESULT_DRAW, GetDataString(0), GetDataString(1))); break;
				}				
			}
			break;

			default:
				// Time has already been updated at this point, but Content keeps its previous
				// text.
				Debug.LogErrorFormat("길드로그 타입 {0}가 정의 되지 않았습니다.",
					LogData.Type);
				break;
		}
	}

	/// <summary>
	/// Returns argument index as text, or an empty string when the actor list is null or shorter
	/// than index plus one.
	/// </summary>
	string GetDataString(int index)
	{
		if(null == LogData.LogActor)
			return string.Empty;
		if( LogData.LogActor.Count <= index )
			return string.Empty;

		// For example, an actor (-1, "Alpha") yields "Alpha", while an actor (5, any value) yields
		// "5".
		if(LogData.LogActor[index].Key == -1)	// 스트링 타입으로 환원되었다.
			return LogData.LogActor[index].Value;

		return LogData.LogActor[index].Key.ToString();
	}
}
