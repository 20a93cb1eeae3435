/*
 * Shows the guild war screen for a match against one target guild: both guilds' emblem, name,
 * combat power and war points, a countdown for the current war phase, one widget per battle spot
 * and a score total for each side. SetPageData copies the opening values from page data, then
 * OnEnable runs InitUI to fill the widgets, and Update refreshes the countdown every frame. Two
 * server answers are registered in Awake. The stage-board answer replaces the selected spot and
 * place list and redraws spots and score. The stage-info answer opens the party setting page for
 * the chosen place. The place list is kept sorted by PlaceId so that its index lines up with the
 * spot widgets.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageGuildWarPlay : PageView
{
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Guild_War_Play;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// Takes values from the page data. InitUI reads them later, so this has to run before the
		// page is enabled. A target war point below zero is stored as 0, and the place list is
		// sorted ascending by PlaceId. When the list is null every other field is still set and
		// only the sort is skipped.
		PageGuildWarPlay.PageData pageData2 = pageData as PageGuildWarPlay.PageData;
		this.mSelectSpot = pageData2.SelectSpot;
		this.GuildWarPlaceList = pageData2.PlaceList;
		this.mMyGuildWarPoint = pageData2.MyGuildWarPoint;
		this.mTargetGuildId = pageData2.TargetGuildId;
		this.mTargetGuildCombatPowerValue = pageData2.TargetGuildCombatPower;
		this.mTargetGuildEmblemData = pageData2.TargetGuildEmblem;
		this.mTargetGuildWarPointValue = pageData2.TargetGuildGuildWarPoint;
		if (this.mTargetGuildWarPointValue < 0L)
		{
			this.mTargetGuildWarPointValue = 0L;
		}
		this.mTargetGuildNameValue = pageData2.TargetGuildName;
		this.mMyGuildCombatPowerValue = pageData2.MyGuildCombatPower;
		if (this.GuildWarPlaceList == null)
		{
			return;
		}
		this.GuildWarPlaceList.Sort(delegate(GuildWarPlace x, GuildWarPlace y)
		{
			if (x.PlaceId > y.PlaceId)
			{
				return 1;
			}
			if (x.PlaceId < y.PlaceId)
			{
				return -1;
			}
			return 0;
		});
	}

	private void Awake()
	{
		// Both handlers are tied to this page through PacketHandler. The stage-board answer is
		// ignored while the page object is inactive.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildWarGetStageBoardAnsPacketId, delegate(PacketBase recvedPacket)
		{
			this.GuildWarGetStageBoardAnsPacketHandler(recvedPacket);
		});
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildWarGetStageInfoAnsPacketId, delegate(PacketBase recvedPacket)
		{
			this.GuildWarGetStageInfoAnsPacketHandler(recvedPacket);
		});
	}

	private void OnEnable()
	{
		this.InitUI();
	}

	private void UpdateTime()
	{
		DateTime dateTime;
		// dateTime receives the end of the current phase, and each case counts down to it. Hours
		// come from TotalHours cast to int, so they are not wrapped at a day: 1 day 2 h 3 min 4 s
		// left shows as 26, 3, 4. A state without a case leaves the label unchanged.
		GuildWarState currentGuildWarState = GBattleZoneHelper.GetCurrentGuildWarState(TimeUtil.GetCurrentServerLocalDateTime(), out dateTime);
		switch (currentGuildWarState)
		{
		case GuildWarState.WAIT_PICK:
		{
			TimeSpan timeSpan = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
			this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PICK_WAIT_REMAIN_TIME, new object[]
			{
				(int)timeSpan.TotalHours,
				timeSpan.Minutes,
				timeSpan.Seconds
			});
			break;
		}
		case GuildWarState.WAIT_PLAY:
		{
			TimeSpan timeSpan2 = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
			this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_STAGE_PICK_WAIT_REMAIN_TIME, new object[]
			{
				(int)timeSpan2.TotalHours,
				timeSpan2.Minutes,
				timeSpan2.Seconds
			});
			break;
		}
		case GuildWarState.PLAYING:
			// When the selected spot equals 100, the label always counts down to the phase end and
			// the stage table is not consulted.
			if (this.mSelectSpot == 100)
			{
				TimeSpan timeSpan7 = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
				this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_END_REMAIN_TIME, new object[]
				{
					(int)timeSpan7.TotalHours,
					timeSpan7.Minutes,
					timeSpan7.Seconds
				});
			}
			else
			{
				// The stage row is picked by indexing the table rows with the selected spot. Its
				// PLAYTIME in minutes is measured from today's date at the event's PLAY_OPEN_TIME1
				// hour.
				Guild_War_Stage_Data guild_War_Stage_Data = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR")[(int)this.mSelectSpot];
				Guild_War_Event_Data dataByTYPE = M2TableDB.Guild_War_Event.GetDataByTYPE("GUILDWAR");
				DateTime currentServerLocalDateTime = TimeUtil.GetCurrentServerLocalDateTime();
				DateTime dateTime2 = new DateTime(currentServerLocalDateTime.Year, currentServerLocalDateTime.Month, currentServerLocalDateTime.Day, (int)dataByTYPE.PLAY_OPEN_TIME1, 0, 0);
				// The label shows one of two countdowns. Example: open hour 20 and PLAYTIME 30; if
				// the value returned for that start is 10 minutes, the label counts down to 20:30.
				// Once the value reaches 30 or more, it counts down to the phase end instead.
				if (TimeUtil.GetDiffPastLocalTime(dateTime2).TotalMinutes < (double)guild_War_Stage_Data.PLAYTIME)
				{
					TimeSpan timeSpan3 = dateTime2.AddMinutes((double)guild_War_Stage_Data.PLAYTIME).Subtract(TimeUtil.GetCurrentServerLocalDateTime());
					this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_START_BATTLE_REMAIN_TIME, new object[]
					{
						(int)timeSpan3.TotalHours,
						timeSpan3.Minutes,
						timeSpan3.Seconds
					});
				}
				else
				{
					TimeSpan timeSpan4 = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
					this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_END_REMAIN_TIME, new object[]
					{
						(int)timeSpan4.TotalHours,
						timeSpan4.Minutes,
						timeSpan4.Seconds
					});
				}
			}
			break;
		case GuildWarState.PICK:
		{
			TimeSpan timeSpan5 = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
			this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PICK_REMAIN_TIME, new object[]
			{
				(int)timeSpan5.TotalHours,
				timeSpan5.Minutes,
				timeSpan5.Seconds
			});
			break;
		}
		case GuildWarState.PLAY:
		{
			TimeSpan timeSpan6 = dateTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
			this.TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_STAGE_PICK_REMAIN_TIME, new object[]
			{
				(int)timeSpan6.TotalHours,
				timeSpan6.Minutes,
				timeSpan6.Seconds
			});
			break;
		}
		}
	}

	private void Update()
	{
		this.UpdateTime();
	}

	public void InitUI()
	{
		Player instance = Player.Instance;
		this.MyGuildEmblem.SetData(instance.GuildEmblem);
		this.MyGuildName.text = instance.GuildName;
		this.MyGuildCombatPower.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_GUILD_COMBAT_POWER, new object[]
		{
			this.mMyGuildCombatPowerValue
		});
		// A negative own war point is shown as 0. The target's value was already clamped in
		// SetPageData.
		this.MyGuildWarPoint.SetPointValue(TexturePointType.GUILD_WAR, Mathf.Max(this.mMyGuildWarPoint, 0), false, false, false);
		Guild_War_Event_Data dataByTYPE = M2TableDB.Guild_War_Event.GetDataByTYPE("GUILDWAR");
		DateTime currentDateTime = TimeUtil.GetCurrentDateTime();
		// mStartTime is today's date at the PLAY_OPEN_TIME1 hour. It is handed unchanged to every
		// spot widget in SetSpotData.
		this.mStartTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, (int)dataByTYPE.PLAY_OPEN_TIME1, 0, 0);
		this.UpdateTime();
		this.TargetGuildEmblem.SetData(new M2Client.GuildEmblem(this.mTargetGuildEmblemData));
		this.TargetGuildName.text = this.mTargetGuildNameValue;
		this.TargetGuildCombatPower.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_GUILD_COMBAT_POWER, new object[]
		{
			this.mTargetGuildCombatPowerValue
		});
		this.TargetGuildWarPoint.SetPointValue(TexturePointType.GUILD_WAR, this.mTargetGuildWarPointValue, false, false, false);
		// Clicking the target guild panel opens the guild page for mTargetGuildId on top of this
		// page.
		this.TargetGuildInfo.onClick = delegate(GameObject obj)
		{
			M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, this.mTargetGuildId));
		};
		this.SetSpotData();
		this.SetScoreBoard();
	}

	/// <summary>
	/// Totals each side's battle points from the table reward values. With no place list or no
	/// table, both labels show 0.
	/// </summary>
	public void SetScoreBoard()
	{
		List<Guild_War_Stage_Data> list = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR");
		if (this.GuildWarPlaceList == null || list == null)
		{
			this.MyGuildBattlePoint.text = 0.ToString();
			this.TargetGuildBattlePoint.text = 0.ToString();
			return;
		}
		int num = 0;
		int num2 = 0;
		// A WIN gives us the win reward and the target the lose reward, LOSE is the reverse, and
		// DRAW gives both the draw reward. Example: one WIN (win 3, lose 1) plus one DRAW (draw 2)
		// gives us 5 and the target 3. Places whose PlaceId has no table row, and any other
		// result, add nothing.
		for (int i = 0; i < this.GuildWarPlaceList.Count; i++)
		{
			GuildWarPlace guildWarPlace = this.GuildWarPlaceList[i];
			if (list.Count >= guildWarPlace.PlaceId + 1)
			{
				// The row is taken by PlaceId, so it matches the place's own stage.
				Guild_War_Stage_Data guild_War_Stage_Data = list[(int)guildWarPlace.PlaceId];
				switch (guildWarPlace.Result)
				{
				case BattleResult.WIN:
					num += (int)guild_War_Stage_Data.WIN_REWARD_GUILDWAR_POINT;
					num2 += (int)guild_War_Stage_Data.LOSE_REWARD_GUILDWAR_POINT;
					break;
				case BattleResult.LOSE:
					num += (int)guild_War_Stage_Data.LOSE_REWARD_GUILDWAR_POINT;
					num2 += (int)guild_War_Stage_Data.WIN_REWARD_GUILDWAR_POINT;
					break;
				case BattleResult.DRAW:
					num += (int)guild_War_Stage_Data.DRAW_REWARD_GUILDWAR_POINT;
					num2 += (int)guild_War_Stage_Data.DRAW_REWARD_GUILDWAR_POINT;
					break;
				}
			}
		}
		this.MyGuildBattlePoint.text = num.ToString();
		this.TargetGuildBattlePoint.text = num2.ToString();
	}

	/// <summary>
	/// Each spot widget i gets the place at index i of the sorted list, along with the selected
	/// spot and mStartTime. The list must hold at least as many places as there are widgets.
	/// </summary>
	public void SetSpotData()
	{
		if (this.GuildWarPlaceList == null)
		{
			return;
		}
		for (int i = 0; i < this.GuildWarSpotInfos.Length; i++)
		{
			this.GuildWarSpotInfos[i].SetSpotData(this.GuildWarPlaceList[i], this.mSelectSpot, this.mStartTime);
		}
	}

	public void GuildWarGetStageBoardAnsPacketHandler(PacketBase recvedPacket)
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		GCGuildWarGetStageBoardAnsPacket gcguildWarGetStageBoardAnsPacket = recvedPacket as GCGuildWarGetStageBoardAnsPacket;
		// On success the party setting page is closed, and the new selected spot and place list
		// are sorted and redrawn. When the list is null, spot and score keep their old display.
		// For GUILD_WAR_NOT_PREPARE_CHECK the board is requested again before the error dialog is
		// shown.
		switch (gcguildWarGetStageBoardAnsPacket.ErrorCode)
		{
		case ContentsErrorCode.SUCCESS:
			M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
			this.mSelectSpot = gcguildWarGetStageBoardAnsPacket.SelectedPlaceId;
			this.GuildWarPlaceList = gcguildWarGetStageBoardAnsPacket.PlaceList;
			if (this.GuildWarPlaceList != null)
			{
				this.GuildWarPlaceList.Sort(delegate(GuildWarPlace x, GuildWarPlace y)
				{
					if (x.PlaceId > y.PlaceId)
					{
						return 1;
					}
					if (x.PlaceId < y.PlaceId)
					{
						return -1;
					}
					return 0;
				});
				this.SetSpotData();
				this.SetScoreBoard();
			}
			break;
		case ContentsErrorCode.GUILD_WAR_NOT_PREPARE_CHECK:
		{
			CGGuildWarGetStageBoardReqPacket packet = new CGGuildWarGetStageBoardReqPacket();
			GGameServer.Instance.Send(packet, null, null, null, -1, true);
			M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
			NotifyMgr.Instance.AddSystemErrorDialog(gcguildWarGetStageBoardAnsPacket.ErrorCode, false);
			break;
		}
		default:
			NotifyMgr.Instance.AddSystemErrorDialog(gcguildWarGetStageBoardAnsPacket.ErrorCode, false);
			break;
		}
	}

	public void GuildWarGetStageInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildWarGetStageInfoAnsPacket gcguildWarGetStageInfoAnsPacket = recvedPacket as GCGuildWarGetStageInfoAnsPacket;
		// Any error only shows a dialog. With no party entry and a null or empty deck list, a
		// notice dialog is shown and the party page is not opened.
		if (gcguildWarGetStageInfoAnsPacket.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(gcguildWarGetStageInfoAnsPacket.ErrorCode, false);
			return;
		}
		if (!gcguildWarGetStageInfoAnsPacket.EnterParty && (gcguildWarGetStageInfoAnsPacket.DeckList == null || gcguildWarGetStageInfoAnsPacket.DeckList.Count <= 0))
		{
			NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.GUILD_WAR_STAGE_PEEK_NOBODY, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
			return;
		}
		// The place id is stored on the player before the party setting page opens with the stage,
		// match type, decks and entry flag.
		Player.Instance.InvitedGuildWarSpotIndex = gcguildWarGetStageInfoAnsPacket.PlaceId;
		PagePartySetting.GuildWarBattlePageData data = PagePartySetting.GuildWarBattlePageData.CreateGuildWarData(gcguildWarGetStageInfoAnsPacket.PlaceId, gcguildWarGetStageInfoAnsPacket.StageId, gcguildWarGetStageInfoAnsPacket.MatchType, gcguildWarGetStageInfoAnsPacket.DeckList, gcguildWarGetStageInfoAnsPacket.EnterParty);
		M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
	}

	public void GuildWarSelectStageAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildWarSelectStageAnsPacket gcguildWarSelectStageAnsPacket = recvedPacket as GCGuildWarSelectStageAnsPacket;
		// The party setting page is closed whatever the outcome. On success the message depends on
		// IsCancel: a leave message when set, an enter message otherwise.
		M2.UI.PopAdditivePage(UIPageKind.Page_PartySetting);
		if (gcguildWarSelectStageAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SystemMessageData.Create((!gcguildWarSelectStageAnsPacket.IsCancel) ? M2StrID.GUILD_WAR_ENTER_SUCCESS : M2StrID.GUILD_WAR_LEAVE_SUCCESS, SystemMessageType.NORMAL).Show(true);
			return;
		}
		NotifyMgr.Instance.AddSystemErrorDialog(gcguildWarSelectStageAnsPacket.ErrorCode, false);
	}

	public UIGuildWarSpotInfo[] GuildWarSpotInfos;

	/// <summary>
	/// Sorted ascending by PlaceId whenever it is assigned in this class, so list index and widget
	/// index match.
	/// </summary>
	public List<GuildWarPlace> GuildWarPlaceList;

	/// <summary>
	/// The selected place id as sent by the server. It is also used as a row index into the stage
	/// table.
	/// </summary>
	private byte mSelectSpot;

	private int mMyGuildWarPoint;

	private long mMyGuildCombatPowerValue;

	private long mTargetGuildCombatPowerValue;

	private SytaVia.GuildEmblem mTargetGuildEmblemData;

	private long mTargetGuildWarPointValue;

	private string mTargetGuildNameValue;

	public UIGuildEmblem MyGuildEmblem;

	public UILabel MyGuildName;

	public UILabel MyGuildCombatPower;

	public UIPoint MyGuildWarPoint;

	public UILabel MyGuildBattlePoint;

	public UILabel TimeLabel;

	private DateTime mStartTime;

	public UIGuildEmblem TargetGuildEmblem;

	public UILabel TargetGuildName;

	public UILabel TargetGuildCombatPower;

	public UIPoint TargetGuildWarPoint;

	public UILabel TargetGuildBattlePoint;

	private long mTargetGuildId;

	public UIEventListener TargetGuildInfo;

	/// <summary>
	/// Carries the target answer packet's fields into the page. The own war point is passed in
	/// separately, not taken from the packet.
	/// </summary>
	public class PageData : PageBaseData
	{
		public PageData(int myGuildWarPoint, GCGuildWarGetTargetAnsPacket packet) : base(UIPageKind.Page_Guild_War_Play)
		{
			this.MyGuildWarPoint = myGuildWarPoint;
			this.MyGuildCombatPower = packet.MyGuildCombatPower;
			this.SelectSpot = packet.SelectedPlaceId;
			this.PlaceList = packet.PlaceList;
			this.TargetGuildId = packet.TargetGuildId;
			this.TargetGuildCombatPower = packet.TargetGuildCombatPower;
			this.TargetGuildEmblem = packet.TargetGuildEmblem;
			this.TargetGuildGuildWarPoint = packet.TargetGuildWarPoint;
			this.TargetGuildName = packet.TargetGuildName;
		}

		public byte SelectSpot;

		public List<GuildWarPlace> PlaceList;

		public long TargetGuildId;

		public long TargetGuildCombatPower;

		public SytaVia.GuildEmblem TargetGuildEmblem;

		public long TargetGuildGuildWarPoint;

		public string TargetGuildName;

		public int MyGuildWarPoint;

		public long MyGuildCombatPower;
	}
}
