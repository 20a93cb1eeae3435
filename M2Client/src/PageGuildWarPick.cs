/*
 * A Unity page for the guild war pick screen shows the player's guild war summary, the list of
 * matched guild pairs and a countdown, plus a submit button whose label and action follow the
 * current guild war state from GBattleZoneHelper. SetPageData stores the incoming data and drops
 * pairs with an invalid guild id. OnEnable wires the buttons and fills the labels, and Update
 * refreshes the countdown every frame. Submitting sends either a pick request or a target request,
 * whose answers come back through the two handlers registered in Awake. UpdateUI reads
 * MyGuildWarInfoData without a null check, so page data must be set before the page is enabled.
 */
using UnityEngine;
using SytaVia;
using static M2TableDB;
using M2Share.Packet.CGPacket;
using M2;

public class PageGuildWarPick : PageViewWithPageWindow
{
	/// <summary>
	/// Carries the player's own guild war info and a list whose entries each hold two guilds' info,
	/// for SetPageData to copy into the page.
	/// </summary>
	public class PageData : PageBaseData
	{
		public MyGuildWarInfoData MyGuildWarInfoData;
		public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<GuildWarInfoData, GuildWarInfoData>> GuildWarInfoDataList;

		public PageData(MyGuildWarInfoData myGuildWarInfoData, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<GuildWarInfoData, GuildWarInfoData>> guildWarInfoDataList)
			: base(UIPageKind.Page_Guild_War_Pick)
		{
			this.MyGuildWarInfoData = myGuildWarInfoData;
			this.GuildWarInfoDataList = guildWarInfoDataList;
		}
	}

	/********************************************************
	 * Field
	 ********************************************************/
	public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<GuildWarInfoData, GuildWarInfoData>> GuildWarMatchingInfoList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<GuildWarInfoData, GuildWarInfoData>>();
	/// <summary>
	/// Source of every label in UpdateUI, of the PlaceId checked in UpdateTime and of the points
	/// passed on to the play page.
	/// </summary>
	public MyGuildWarInfoData MyGuildWarInfoData;

	/********************************************************
	 * Property
	 ********************************************************/
	public UILabel SubmitButtonLabel;
	public UIEventListener SubmitButtonListener;
	public UIEventListener GuildInfoListener;

	/********************************************************
	 * Private
	 ********************************************************/
	private long mGuildId;

	/********************************************************
	 * UI Property
	 ********************************************************/
	public UILabel TierLabel;
	public UIGuildEmblem GuildEmblem;
	public UILabel RankLabel;
	public UILabel MasterNameLabel;
	public UILabel GuildNameLabel;
	public UIPoint GuildPoint;
	public UILabel MemberCountLabel;

	public UILabel EmptyLabel;
	/// <summary>
	/// Only sorted here, in UpdateUI, after the labels are filled.
	/// </summary>
	public UIRecyclingContent MatchingInfoRecyclingContents;
	public UILabel DescLabel;
	public UILabel TimeLabel;

	/********************************************************
	 * Method
	 ********************************************************/
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Guild_War_Pick;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// The list is stored by reference, so the removals below also change the list held by the
		// caller's PageData.
		PageData data = pageData as PageData;
		this.MyGuildWarInfoData = data.MyGuildWarInfoData;
		this.GuildWarMatchingInfoList = data.GuildWarInfoDataList;

		if (null != this.GuildWarMatchingInfoList)
		{
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// entry into slot i. For example, with [ok, id 0, ok], i=0 keeps the first entry, i=1
			// removes the second, and the third moves into slot 1 and is checked at i=1.
			for (int i = 0; i < GuildWarMatchingInfoList.Count; )
			{
				System.Collections.Generic.KeyValuePair<GuildWarInfoData, GuildWarInfoData> guildWarInfoPair = GuildWarMatchingInfoList[i];
				// A pair is kept only when both sides have a guild id above 0.
				if (0 >= guildWarInfoPair.Key.GuildId || 0 >= guildWarInfoPair.Value.GuildId)
				{
					GuildWarMatchingInfoList.RemoveAt(i);
				}
				else ++i;
			}
		}
	}

	/// <summary>
	/// Closing pops this page from the additive stack, using its own page kind.
	/// </summary>
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate (GameObject go)
			{
				M2.UI.PopAdditivePage(this.GetPageKind());
			};
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_GUILD, StringType.UI, true);
		}
	}

	void OnEnable()
	{
		// The handlers are assigned, not added, so enabling the page again replaces them instead
		// of stacking duplicates.
		this.SubmitButtonListener.onClick = OnClickSubmitButton;
		this.GuildInfoListener.onClick = delegate(GameObject obj)
		{
			// Opens the guild page for the player's own guild, read from Player.Instance rather
			// than from MyGuildWarInfoData.
			M2.UI.PushAdditivePage (UIPageKind.Page_Guild,
			                        new PageGuild.PageData ((M2Int64)Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
		};

		this.UpdateUI();
	}

	void Awake()
	{
		// Registered once per instance in Awake, so the answers reach this page even if they
		// arrive while it is disabled or before OnEnable runs.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_PickGuildWarAnsPacketId, PickGuildWarAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildWarGetTargetAnsPacketId, GuildWarGetTargetAnsPacketHandler);
	}

	// Update is called once per frame
	void Update()
	{
		// Re-evaluates the state and countdown every frame, so labels change by themselves when
		// the state boundary passes.
		this.UpdateTime();
	}

	public void UpdateUI()
	{
		mGuildId = this.MyGuildWarInfoData.GuildId;

		this.TierLabel.text = M2Util.OutputString(GRankHelper.GetTierStringGuildWar(this.MyGuildWarInfoData.Tier), StringType.NORMAL, true);
		GuildEmblem.SetData(new M2Client.GuildEmblem(this.MyGuildWarInfoData.Emblem));
		// A rank of 1 or more shows the placing, and 0 or a negative rank shows the outside-rank
		// text.
		this.RankLabel.text = (this.MyGuildWarInfoData.Rank >= 1 ? 
		                       M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, this.MyGuildWarInfoData.Rank) :
		                       M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE, StringType.UI, true));
		this.MasterNameLabel.text = this.MyGuildWarInfoData.MasterName;
		this.GuildNameLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, this.MyGuildWarInfoData.GuildName);
		// Negative points are clamped to 0 before display.
		GuildPoint.SetPointValue(TexturePointType.GUILD_WAR, Mathf.Max(this.MyGuildWarInfoData.GuildWarPoint, 0), false, false, false);
		this.MemberCountLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, this.MyGuildWarInfoData.CurrentGuildMemberCount, this.MyGuildWarInfoData.MaxGuildMemberCount);

		// The empty notice shows when the filtered list is null or has no entries.
		bool haveNotPermitInvitation = (null == GuildWarMatchingInfoList || 0 >= this.GuildWarMatchingInfoList.Count);
		this.EmptyLabel.gameObject.SetActive(haveNotPermitInvitation);
		if (haveNotPermitInvitation)
		{
			EmptyLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_MATCHING_INFO_EMPTY, StringType.UI, true);
		}

		UpdateTime();

		this.DescLabel.text = string.Empty;
		MatchingInfoRecyclingContents.SortAlphabetically();
	}

	public void UpdateTime()
	{
		System.DateTime currentStateEndTime;
		// The same state query is repeated in OnClickSubmitButton, so the button's label and its
		// action both follow the current state and end time.
		GuildWarState currentGuildWarState = GBattleZoneHelper.GetCurrentGuildWarState (TimeUtil.GetCurrentServerLocalDateTime (), out currentStateEndTime);
		switch (currentGuildWarState)
		{
			// In NONE neither label is touched, so they keep whatever text they last had.
			case GuildWarState.NONE:
				break;
			case GuildWarState.WAIT_PICK:
			case GuildWarState.WAIT_PLAY:
			case GuildWarState.PLAYING:
			{
				// In the waiting and playing states, the button label follows today's schedule
				// state rather than the current one.
				GuildWarState todayGuildWarState = GBattleZoneHelper.GetTodayGuildWarState ();
				switch (todayGuildWarState)
				{
					case GuildWarState.NONE:
					case GuildWarState.PICK:
						this.SubmitButtonLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_PICK_REQUEST, StringType.UI, true);
						break;
					case GuildWarState.PLAY:
						{
							System.DateTime now = TimeUtil.GetCurrentServerLocalDateTime(); 
							Guild_War_Event_Data guildWarEventData = Guild_War_Event.GetDataByTYPE("GUILDWAR");
							// The cutoff is today at the configured hour with 59:59 minutes and
							// seconds; an hour value of 20 gives 20:59:59.
							System.DateTime nowPickEndTime = new System.DateTime(now.Year, now.Month, now.Day, (int)guildWarEventData.STAGE_PICK_CLOSE_TIME1, 59, 59);
							// Before the close time the invalid label shows, as OnClickSubmitButton
							// refuses there and sends the target request from the close time on.
							if (now < nowPickEndTime)
							{
								this.SubmitButtonLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_PICK_INVALID, StringType.UI, true);
							}
							else
							{
								this.SubmitButtonLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_PICK_ENTER, StringType.UI, true);
							}
						}
						break;
				}
				
				switch (currentGuildWarState)
				{
					case GuildWarState.WAIT_PICK:
					{
						// Hours come from TotalHours cast to int, so spans over a day keep
						// counting up: 26h 5m 3s left formats as 26, 5, 3.
						System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
						TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PICK_WAIT_REMAIN_TIME,
						                                    (int)timeLeft.TotalHours, 
						                                    timeLeft.Minutes, 
						                                    timeLeft.Seconds);
					}
					break;
					case GuildWarState.WAIT_PLAY:
					{
						System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
						TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_STAGE_PICK_WAIT_REMAIN_TIME,
						                                    (int)timeLeft.TotalHours, 
						                                    timeLeft.Minutes, 
						                                    timeLeft.Seconds);
					}
					break;
					case GuildWarState.PLAYING:
					{
						// PlaceId 100 skips the stage lookup and counts straight down to the
						// state's end time.
						if (100 == this.MyGuildWarInfoData.PlaceId)
						{
							System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
							TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_END_REMAIN_TIME,
							                                    (int)timeLeft.TotalHours, 
							                                    timeLeft.Minutes, 
							                                    timeLeft.Seconds);
						}
						else
						{
							// PlaceId is used directly as an index into the GUILDWAR stage rows.
							Guild_War_Stage_Data guildWarStageData = Guild_War_Stage.SelectByTYPE("GUILDWAR")[(int)this.MyGuildWarInfoData.PlaceId];
							Guild_War_Event_Data guildWarEventData = Guild_War_Event.GetDataByTYPE("GUILDWAR");
							System.DateTime now = TimeUtil.GetCurrentServerLocalDateTime();
							// Play starts today at PLAY_OPEN_TIME1:00:00. While
							// GetDiffPastLocalTime for that start is under the stage's PLAYTIME
							// minutes, the countdown targets start plus PLAYTIME, and after that
							// it targets the state's end. With an opening hour of 20 and PLAYTIME
							// of 30, the label shows 0h 20m at 20:10.
							System.DateTime nowPlayStart = new System.DateTime(now.Year, now.Month, now.Day, (int)guildWarEventData.PLAY_OPEN_TIME1, 0, 0);
							if (TimeUtil.GetDiffPastLocalTime(nowPlayStart).TotalMinutes < (int)guildWarStageData.PLAYTIME)
							{
								System.TimeSpan timeLeft = nowPlayStart.AddMinutes((int)guildWarStageData.PLAYTIME ).Subtract(TimeUtil.GetCurrentServerLocalDateTime());
								TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_START_BATTLE_REMAIN_TIME,
								                                    (int)timeLeft.TotalHours, 
								                                    timeLeft.Minutes, 
								                                    timeLeft.Seconds);
							}
							else
							{
								System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
								TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PLAY_END_REMAIN_TIME,
								                                    (int)timeLeft.TotalHours, 
								                                    timeLeft.Minutes, 
								                                    timeLeft.Seconds);
							}
						}
					}
					break;
				}
			}
			break;
			case GuildWarState.PICK:
			{
				// In PICK the button always offers the pick request, matching the master-only send
				// in OnClickSubmitButton.
				this.SubmitButtonLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_PICK_REQUEST, StringType.UI, true);
				System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
				TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_PICK_REMAIN_TIME,
				                                    (int)timeLeft.TotalHours, 
				                                    timeLeft.Minutes, 
				                                    timeLeft.Seconds);
			}
			break;
			case GuildWarState.PLAY:
			{
				// In PLAY the button offers entry, matching the unconditional target request in
				// OnClickSubmitButton.
				this.SubmitButtonLabel.text = M2Util.OutputString(M2StrID.GUILD_WAR_PICK_ENTER, StringType.UI, true);
				System.TimeSpan timeLeft = currentStateEndTime.Subtract(TimeUtil.GetCurrentServerLocalDateTime());
				TimeLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_WAR_STAGE_PICK_REMAIN_TIME,
				                                    (int)timeLeft.TotalHours, 
				                                    timeLeft.Minutes, 
				                                    timeLeft.Seconds);
			}
			break;
		}
	}

	private void OnClickSubmitButton(GameObject obj)
	{
		M2Client.PcData pcData = Player.Instance.GetPcData();
		Guild_War_Event_Data guildWarEventData = Guild_War_Event.GetDataByTYPE("GUILDWAR");
		// The guild level gate runs before any state check, and a missing GUILDWAR event row also
		// ends here with the level error.
		if (guildWarEventData == null || (int)pcData.GuildLevel < (int)guildWarEventData.REQUIRE_GUILD_LEVEL)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.GuildWarBattleNotAllowGuildLevel, false);
			return;
		}

		System.DateTime currentStateEndTime;
		GuildWarState currentGuildWarState = GBattleZoneHelper.GetCurrentGuildWarState (TimeUtil.GetCurrentServerLocalDateTime (), out currentStateEndTime);
		switch (currentGuildWarState)
		{
			case GuildWarState.NONE:
				break;
			case GuildWarState.WAIT_PICK:
			case GuildWarState.WAIT_PLAY:
			case GuildWarState.PLAYING:
			{
				GuildWarState todayGuildWarState = GBattleZoneHelper.GetTodayGuildWarState ();
				switch (todayGuildWarState)
				{
					case GuildWarState.NONE:
					{
						// With no war scheduled today, a non-master is told only the master can
						// pick, and the master is told today is not a pick day.
						if (pcData.GuildPosition != GuildPosition.MASTER)
						{
							SystemDialogData.Create(M2StrID.GUILD_WAR_ONLY_CAN_PICKED_BY_MASTER, DialogButtonType.ONE_BUTTON).Show(false);
						}
						else
						{
							SystemDialogData.Create(M2StrID.GUILD_WAR_PICK_NONE_DAY, DialogButtonType.ONE_BUTTON).Show(false);
						}
					}
					break;
					// A pick day outside its pick window only shows a dialog and sends nothing.
					case GuildWarState.PICK:
					{
						SystemDialogData.Create(M2StrID.GUILD_WAR_NOT_PICK_TIME, DialogButtonType.ONE_BUTTON).Show(false);
					}
					break;
					case GuildWarState.PLAY:
					{
						System.DateTime now = TimeUtil.GetCurrentServerLocalDateTime();
						System.DateTime nowPickEndTime = new System.DateTime(now.Year, now.Month, now.Day, (int)guildWarEventData.STAGE_PICK_CLOSE_TIME1, 59, 59);
						// The same cutoff as in UpdateTime: the target request is sent only from
						// the close time on.
						if (now >= nowPickEndTime)
						{
							M2Network.GGameServer.Instance.Send(new CGGuildWarGetTargetReqPacket(), null, null, null, -1, true);
						}
						else
						{
							SystemDialogData.Create(M2StrID.GUILD_WAR_NOT_PLAY_TIME, DialogButtonType.ONE_BUTTON).Show(false);
						}
					}
					break;
				}
			}
			break;
			case GuildWarState.PICK:
			{
				// During PICK, only the guild master sends the pick request.
				if (pcData.GuildPosition != GuildPosition.MASTER)
				{
					SystemDialogData.Create(M2StrID.GUILD_WAR_ONLY_CAN_PICKED_BY_MASTER, DialogButtonType.ONE_BUTTON).Show(false);
				}
				else
				{
					M2Network.GGameServer.Instance.Send(new CGPickGuildWarReqPacket(), null, null, null, -1, true);
				}
			}
			break;
			case GuildWarState.PLAY:
			{
				// During PLAY, any guild member sends the target request, with no position check.
				M2Network.GGameServer.Instance.Send(new CGGuildWarGetTargetReqPacket(), null, null, null, -1, true);
			}
			break;
		}
	}

	private void PickGuildWarAnsPacketHandler(PacketBase recvedPacket)
	{
		GCPickGuildWarAnsPacket ansPacket = recvedPacket as GCPickGuildWarAnsPacket;
		// Success and the not-master code get their own dialogs, and every other error code goes
		// to the generic system error dialog.
		if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			SystemDialogData.Create(M2StrID.GUILD_WAR_PICK_SUCCESS, DialogButtonType.ONE_BUTTON).Show(false);
		}
		else if (ansPacket.ErrorCode == ContentsErrorCode.PickGuildWarNotMaster)
		{
			SystemDialogData.Create(M2StrID.GUILD_WAR_ONLY_CAN_PICKED_BY_MASTER, DialogButtonType.ONE_BUTTON).Show(false);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode, false);
		}
	}

	private void GuildWarGetTargetAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildWarGetTargetAnsPacket ansPacket = recvedPacket as GCGuildWarGetTargetAnsPacket;
		if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// On success the play page opens with this guild's war points and the whole answer
			// packet.
			M2.UI.PushPage(UIPageKind.Page_Guild_War_Play, new PageGuildWarPlay.PageData(this.MyGuildWarInfoData.GuildWarPoint, ansPacket) );
		}
		else if (ansPacket.ErrorCode == ContentsErrorCode.GuildWarNotParticipate)
		{
			// This code shows a dialog saying the master did not pick, and the play page is not
			// opened.
			SystemDialogData.Create(M2StrID.GUILD_WAR_MASTER_DID_NOT_PICK, DialogButtonType.ONE_BUTTON).Show(false);
		}
		else if (ansPacket.ErrorCode == ContentsErrorCode.GuildWarPlayDefaultVictory)
		{
			SystemDialogData.Create(M2StrID.GUILD_WAR_RESULT_WIN_BY_DEFAULT, DialogButtonType.ONE_BUTTON).Show(false);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ansPacket.ErrorCode, false);
		}

	}
}
