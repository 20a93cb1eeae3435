/*
 * Fills one row of a rank list for the tab being shown: individual players, guilds, or rank-rob
 * targets that are either a player or a monster preset. SetData always clears the row with ResetUI
 * first, because rows are reused. Null data shows the empty-rank message. Otherwise SetData casts
 * the data to the record type the tab uses and calls the matching private overload. Each overload
 * sets Id and mMyRank and wires the first button to an action delegate assigned by the list.
 * SetBackground and SetRank run last, so they see the values just set.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using GuildCombatPowerRankData = M2Client.GuildCombatPowerRankData;
using GuildBattleFieldRankData = M2Client.GuildBattleFieldRankData;
using RankUser = M2Client.RankUser;
using GuildWorldBossRankData = M2Client.GuildWorldBossRankData;
using GuildWarRankData = M2Client.GuildWarRankData;
using RankRobTarget = M2Client.RankRobTarget;

public class UIRankBundleData : MonoBehaviour
{
	public GameObject BackgroundMine;
	public GameObject EmptyRankInfo;
	public UILabel EmptyRankTitle;
	public UILabel EmptyRankDesc;
	public UILabel RankLabel;
	public UIUserInfo UserInfo;

	public GameObject GuildInfoRoot;
	public UIGuildEmblem GuildEmblem;
	public UIProfile GuildMasterProfile;

	public UIPoint RankPoint;
	public UIEventListener ButtonListener_1;
	public UILabel ButtonListenerLable_1;

	public UIEventListener ButtonListener_2;
	public UILabel ButtonListenerLable_2;

	public GameObject EtcPointRoot;
	public UILabel EtcPointTitle;
	public UILabel EtcPointCount;

	public GameObject EtcIconPointRoot;
	public UILabel EtcIconPointCount;
	/// <summary>
	/// Position that ResetUI restores for the member-count icon, because the guild combat power and
	/// guild war rows move it to x -139.
	/// </summary>
	[NonSerialized]
	public Vector3 EtcIconPointOriginPos = new Vector3(-8f, -33f, 0f);

	public GameObject TierRoot;
	public UILabel TierLabel;
	public GameObject GuildWarTierRoot;
	public UILabel GuildWarTierLabel;

	[NonSerialized]
	public Int64 Id;
	[NonSerialized]
	public Int32 Rank;
	/// <summary>
	/// True when the row is the local player or the player's guild; it disables the row's own
	/// buttons and shows the highlighted background.
	/// </summary>
	private Boolean mMyRank = false;
	/// <summary>
	/// The local player's rank, copied from the page before SetData. A value of -1 or below means
	/// no rank, which lifts the rank-rob entry limit.
	/// </summary>
	[NonSerialized]
	public Int32 MyRankCount;

	[NonSerialized]
	public UIEventListener.VoidDelegate VisitAction;
	[NonSerialized]
	public UIEventListener.VoidDelegate GuildInfoAction;
	[NonSerialized]
	public UIEventListener.VoidDelegate RankRobEnterAction;

	/// <summary>
	/// Hides every optional part and clears the gradient, so a reused row keeps nothing from
	/// earlier data. The rank label is shown again because the empty state hides it.
	/// </summary>
	public void ResetUI()
	{
		RankPoint.SafeSetActive(false);
		EtcPointRoot.SafeSetActive(false);
		EtcIconPointRoot.SafeSetActive(false);
		EtcIconPointRoot.gameObject.transform.localPosition = EtcIconPointOriginPos;
		TierRoot.SafeSetActive(false);
		GuildWarTierRoot.SafeSetActive(false);
		ButtonListener_1.SafeSetActive(false);
		ButtonListener_2.SafeSetActive(false);
		EmptyRankInfo.SafeSetActive(false);
		BackgroundMine.SafeSetActive(false);

		RankLabel.SafeSetActive(true);
		RankLabel.applyGradient = false;

		GuildInfoRoot.SafeSetActive(false);
	}

	private void SetBackground()
	{
		BackgroundMine.SetActive(mMyRank);
	}

	public void SetRank()
	{
		// Only ranks 1 and 2 get the gradient; rank 3 gets plain text.
		RankLabel.applyGradient = Rank > 0 && Rank <= 2;

		// Zero or negative ranks show the out-of-rank text instead of a number.
		if (Rank <= -1 || Rank == 0)
			RankLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE, StringType.UI);
		else
			RankLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, Rank);
	}

	/// <summary>
	/// Shows the placeholder for a tab with no data. Generic texts are set first, then replaced for
	/// the guild tab (which returns at once), for the abyssal tower tab, and for past seasons of
	/// the competition, world boss and battlefield tabs.
	/// </summary>
	public void SetRankEmptyData(RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		RankLabel.SafeSetActive(false);
		EmptyRankInfo.SafeSetActive(true);

		EmptyRankTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_TITLE, StringType.UI);
		EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_INFO, StringType.UI);

		if (rankTabType == RankTabType.GUILD)
		{
			EmptyRankTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_TITLE, StringType.UI);
			// The wording depends on whether the player belongs to a guild (GuildId above 0).
			if (Player.Instance.GuildId > 0)
				EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO_NO_RANK, StringType.UI);
			else
				EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO, StringType.UI);

			return;
		}
		else if (rankTabType == RankTabType.ABYSSALTOWER)
		{
			EmptyRankTitle.text = M2Util.OutputString(M2StrID.RANK_ABYSSALTOWER_NONEINFO_TITLE, StringType.UI);
			EmptyRankDesc.text = M2Util.OutputString(M2StrID.RANK_ABYSSALTOWER_NONEINFO, StringType.UI);
		}

		// Only the past-season view of these three tabs changes the texts. In the past season, the
		// guild sub-tab gets the my-guild texts and other sub-tabs get the last-week texts.
		if ((rankTabType == RankTabType.COMPETITION || rankTabType == RankTabType.WORLD_BOSS || rankTabType == RankTabType.BATTLE_FIELD)
			&& nowSeason == false)
		{
			if (rankSubTabType == RankSubTabType.GUILD)
			{
				EmptyRankTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_TITLE, StringType.UI);
				if (Player.Instance.GuildId > 0)
					EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO_NO_RANK, StringType.UI);
				else
					EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO, StringType.UI);
			}
			else
			{
				EmptyRankTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_LASTWEEK_RANKINFO, StringType.UI);
				EmptyRankDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_LASTWEEK_NONEINFO, StringType.UI);
			}

			return;
		}
	}

	public void SetData(IRankData data, RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		// Must come first, because the overloads only switch on the parts they use and rely on
		// everything else already being hidden.
		ResetUI();

		if (data == null)
		{
			SetRankEmptyData(rankTabType, rankSubTabType, nowSeason);
			return;
		}

		// Set before dispatch because the rank-rob overload compares it with MyRankCount, and
		// SetRank reads it afterwards.
		Rank = (int)data.Rank;

		// The tab type picks the record type, and world boss splits by sub-tab into players and
		// guilds. A tab type not listed here still gets the reset row, background and rank text.
		if (rankTabType == RankTabType.RANK_ROB)
			SetData(data as RankRobTarget, rankTabType, rankSubTabType);
		else if (rankTabType == RankTabType.COMPETITION || rankTabType == RankTabType.TOWN_BATTLE || rankTabType == RankTabType.COMBAT_POWER || rankTabType == RankTabType.ABYSSALTOWER)
			SetData(data as RankUser, rankTabType, rankSubTabType, nowSeason);
		else if (rankTabType == RankTabType.WORLD_BOSS)
		{
			if (rankSubTabType == RankSubTabType.INDIVIDUAL)
				SetData(data as RankUser, rankTabType, rankSubTabType, nowSeason);
			else
				SetData(data as GuildWorldBossRankData, rankTabType, rankSubTabType, nowSeason);
		}
		else if (rankTabType == RankTabType.GUILD)
			SetData(data as GuildCombatPowerRankData, rankTabType, rankSubTabType, nowSeason);
		else if (rankTabType == RankTabType.BATTLE_FIELD)
			SetData(data as GuildBattleFieldRankData, rankTabType, rankSubTabType, nowSeason);
		else if (rankTabType == RankTabType.GUILD_WAR)
			SetData(data as GuildWarRankData, rankTabType, rankSubTabType);

		SetBackground();
		SetRank();
	}

	private void SetData(RankUser data, RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		// Compares the row's player id with the local player's database id to mark the player's
		// own row.
		mMyRank = data.PcData.Id == Player.Instance.PcDbId;
		Id = data.PcData.Id;

		UserInfo.SetSimplePcData(data.PcData, false);

		if (rankTabType == RankTabType.COMPETITION)
		{
			RankPoint.SafeSetActive(true);

			// Competition picks the point icon by sub-tab: 1vs1 or 3vs3.
			if (rankSubTabType == RankSubTabType.PVP_1VS1)
				RankPoint.SetPointValue(TexturePointType.PVP1VS1, (int)data.Point);
			else if (rankSubTabType == RankSubTabType.PVP_3VS3)
				RankPoint.SetPointValue(TexturePointType.PVP3VS3, (int)data.Point);
		}
		else if (rankTabType == RankTabType.TOWN_BATTLE)
		{
			RankPoint.SafeSetActive(true);
			RankPoint.SetPointValue(TexturePointType.TOWNBATTLE, (int)data.Point);
			TierRoot.SafeSetActive(true);
			TierLabel.text = GUIHelper.GetPvpTierLabel(data.Tier, RankTabType.TOWN_BATTLE, RankSubTabType.ALL);
		}
		else if (rankTabType == RankTabType.ABYSSALTOWER)
		{
			RankPoint.SafeSetActive(true);
			// Abyssal tower points appear as a gem count converted by SharedCalculator, not as the
			// raw point value.
			RankPoint.SetValue(ItemCategory.GEM, SharedCalculator.GetGemCountFromPoint(data.Point));
		}
		else if (rankTabType == RankTabType.COMBAT_POWER)
		{
			RankPoint.SafeSetActive(true);
			RankPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.Point);
		}
		else if (rankTabType == RankTabType.WORLD_BOSS)
		{
			// World boss player rows show damage as formatted text in the extra point area instead
			// of RankPoint.
			EtcPointRoot.SafeSetActive(true);
			EtcPointTitle.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_DAMAGE_TITLE, StringType.UI);
			EtcPointCount.text = GUIHelper.GetLabelByNumberFormat((long)data.Point, false);
		}

		ButtonListener_1.SafeSetActive(true);
		ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_USERINFO_VISIT, StringType.UI);
		ButtonListener_1.onClick = VisitAction;
		GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);
	}
	/// <summary>
	/// Guild world boss row: total damage, members as current / max, guild master and guild
	/// details, and a guild-info button that is disabled for the player's own guild.
	/// </summary>
	private void SetData(GuildWorldBossRankData data, RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		mMyRank = data.GuildId == Player.Instance.GuildId;
		Id = data.GuildId;

		EtcPointRoot.SafeSetActive(true);
		EtcPointTitle.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_DAMAGE_TITLE, StringType.UI);
		EtcPointCount.text = GUIHelper.GetLabelByNumberFormat(data.TotalDamage, false);

		EtcIconPointRoot.SafeSetActive(true);
		EtcIconPointCount.text = String.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);

		UserInfo.SetData(data.GuildMasterName, data.GuildName, data.Faction);

		GuildInfoRoot.SafeSetActive(true);
		GuildEmblem.SetData(data.Emblem);
		GuildMasterProfile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);

		ButtonListener_1.SafeSetActive(true);
		ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NPCINFO_BUTTON, StringType.UI);
		ButtonListener_1.onClick = GuildInfoAction;
		GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);
	}
	/// <summary>
	/// Same layout as the world boss guild row, with the battlefield score as the extra point.
	/// </summary>
	private void SetData(GuildBattleFieldRankData data, RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		mMyRank = data.GuildId == Player.Instance.GuildId;
		Id = data.GuildId;

		EtcPointRoot.SafeSetActive(true);
		EtcPointTitle.text = M2Util.OutputString(M2StrID.GUILD_BATTLEFIELD_SCORE, StringType.UI);
		EtcPointCount.text = GUIHelper.GetLabelByNumberFormat((long)data.Point, false);

		EtcIconPointRoot.SafeSetActive(true);
		EtcIconPointCount.text = String.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);

		UserInfo.SetData(data.GuildMasterName, data.GuildName, data.Faction);

		GuildInfoRoot.SafeSetActive(true);
		GuildEmblem.SetData(data.Emblem);
		GuildMasterProfile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);

		ButtonListener_1.SafeSetActive(true);
		ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NPCINFO_BUTTON, StringType.UI);
		ButtonListener_1.onClick = GuildInfoAction;
		GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);
	}
	/// <summary>
	/// The guild combat power row shows total combat power in RankPoint and moves the member-count
	/// icon to x -139; ResetUI undoes the move when the row is reused.
	/// </summary>
	private void SetData(GuildCombatPowerRankData data, RankTabType rankTabType, RankSubTabType rankSubTabType, bool nowSeason)
	{
		mMyRank = data.GuildId == Player.Instance.GuildId;
		Id = data.GuildId;

		RankPoint.SafeSetActive(true);
		RankPoint.SetPointValue(TexturePointType.GUILD_COMBATPOWER, data.TotalCombatPower);

		EtcIconPointRoot.SafeSetActive(true);
		EtcIconPointRoot.gameObject.transform.localPosition = new Vector3(-139f, -33f, 0f);
		EtcIconPointCount.text = String.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);

		UserInfo.SetData(data.GuildMasterName, data.GuildName, data.Faction);

		GuildInfoRoot.SafeSetActive(true);
		GuildEmblem.SetData(data.Emblem);
		GuildMasterProfile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);

		ButtonListener_1.SafeSetActive(true);
		ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NPCINFO_BUTTON, StringType.UI);
		ButtonListener_1.onClick = GuildInfoAction;
		GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);
	}
	/// <summary>
	/// Guild war row: the same guild layout as combat power, with guild war points and a tier
	/// label.
	/// </summary>
	private void SetData(GuildWarRankData data, RankTabType rankTabType, RankSubTabType rankSubTabType)
	{
		mMyRank = data.GuildId == Player.Instance.GuildId;
		Id = data.GuildId;

		RankPoint.SafeSetActive(true);
		RankPoint.SetPointValue(TexturePointType.GUILD_WAR, data.Point);

		EtcIconPointRoot.SafeSetActive(true);
		EtcIconPointRoot.gameObject.transform.localPosition = new Vector3(-139f, -33f, 0f);
		EtcIconPointCount.text = String.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);

		UserInfo.SetData(data.GuildMasterName, data.GuildName, data.Faction);

		GuildInfoRoot.SafeSetActive(true);
		GuildEmblem.SetData(data.Emblem);
		GuildMasterProfile.SetProfile((int)data.MasterProfileImageTableId, (int)data.MasterProfileFrameTableId, (int)data.MasterVipLevel);

		ButtonListener_1.SafeSetActive(true);
		ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NPCINFO_BUTTON, StringType.UI);
		ButtonListener_1.onClick = GuildInfoAction;
		GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);

		GuildWarTierRoot.SafeSetActive(true);
		GuildWarTierLabel.text = GUIHelper.GetPvpTierLabel(data.Tier, RankTabType.GUILD_WAR, RankSubTabType.ALL);
	}
	/// <summary>
	/// A rank-rob target is a real player when PcData is set. Otherwise it is a RANKROB_Preset
	/// entry, for which Id is 0 and combat power is computed locally.
	/// </summary>
	private void SetData(RankRobTarget data, RankTabType rankTabType, RankSubTabType rankSubTabType)
	{
		if (data.PcData != null)
		{
			mMyRank = data.PcData.Id == Player.Instance.PcDbId;
			Id = data.PcData.Id;

			RankPoint.SafeSetActive(true);
			RankPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)data.PcData.CombatPower);

			UserInfo.SetSimplePcData(data.PcData, false);
		}
		else
		{
			mMyRank = false;
			Id = 0;

			RANKROB_Preset_Data preset = M2TableDB.RANKROB_Preset.GetDataByID(data.MonsterPresetId);

			String portrait = preset.PC;
			// Preset power is the leader's value plus each NPC's value, each varied by
			// GetRankRobCombatPower using the target's rank. For example, leader 1000 and one NPC
			// 500 give a total of roughly 1425 to 1575.
			Int32 combatPower = GetRankRobCombatPower((int)preset.PC_POWER, (int)data.Rank);
			String userName = M2Util.OutputString(preset.PC_STRING, StringType.NORMAL);

			UserInfo.SetMonsterData(portrait, userName);

			// NPC_POWER is read at each index of NPC, so it needs at least as many entries.
			for (int index = 0; index < preset.NPC.Length; ++index)
				combatPower += GetRankRobCombatPower((int)preset.NPC_POWER[index], (int)data.Rank);

			RankPoint.SafeSetActive(true);
			RankPoint.SetPointValue(TexturePointType.COMBATPOWER, combatPower);
		}

		// The battle sub-tab adds an enter button next to Visit; other sub-tabs show only Visit.
		if (rankSubTabType == RankSubTabType.RANK_ROB_BATTLE)
		{
			ButtonListener_1.SafeSetActive(true);
			ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ENTER, StringType.UI);
			ButtonListener_1.onClick = RankRobEnterAction;

			// With no own rank (-1 or below), any other target can be entered. Otherwise only
			// higher-ranked targets can: MyRankCount 12 allows Rank 5 but not Rank 15.
			if (MyRankCount <= -1)
				GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank);
			else
				GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank && MyRankCount > Rank);

			ButtonListener_2.SafeSetActive(true);
			ButtonListenerLable_2.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_USERINFO_VISIT, StringType.UI);
			ButtonListener_2.onClick = VisitAction;
			// Visit needs a real player, so monster targets keep it disabled.
			GUIHelper.UpdateButtonEnable(ButtonListener_2, !mMyRank && data.PcData != null);
		}
		else
		{
			ButtonListener_1.SafeSetActive(true);
			ButtonListenerLable_1.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_USERINFO_VISIT, StringType.UI);
			ButtonListener_1.onClick = VisitAction;
			GUIHelper.UpdateButtonEnable(ButtonListener_1, !mMyRank && data.PcData != null);
		}
	}

	/// <summary>
	/// Varies a base combat power by up to 5% using a LinearRandom built from the rank. The 5% is
	/// truncated to an integer: 1000 gives a variance of 50 and bounds of 950 and 1050, while any
	/// base under 20 gets a variance of 0.
	/// </summary>
	public Int32 GetRankRobCombatPower(Int32 combatPower, Int32 rank)
	{
		LinearRandom linearRandom = new LinearRandom(rank);
		Int32 variance = (Int32)(combatPower * 0.05f);
		return linearRandom.Next(combatPower - variance, combatPower + variance);
	}
}
