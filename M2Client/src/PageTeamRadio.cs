/*
 * A page that lists the team radio rows for the player's current stage type and sends the chosen
 * one. On enable, InitData keeps the Team_Radio rows whose TYPE matches the stage and sorts them
 * by INDEX, then UpdateUI refreshes RecyclingContent. Inside a stage a click sends the radio index
 * to the battle server. Elsewhere it sends a social motion to the front server, plays the row's
 * motion locally and posts its text as map chat. The page closes itself after each click.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;

public class PageTeamRadio : PageViewWithPageWindow
{
	/// <summary>
	/// Rebuilt on every enable, so it is kept out of Unity serialization.
	/// </summary>
	[NonSerialized] public List<Team_Radio_Data> TeamRadioDataList = new List<Team_Radio_Data>();
    public UIRecyclingContent RecyclingContent;

	// Page Base Implement
	public override UIPageKind GetPageKind() { return UIPageKind.Page_TeamRadio; }

	public override void OnPreEnable()
	{
		base.OnPreEnable();

        InitData();
	}

    public override void OnPostEnable()
    {
        UpdateUI();
    }

	#region [Close Buttons delegate]
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get { return delegate (GameObject obj)
		{
			M2.UI.PopAdditivePage(GetPageKind());
			}; }
	}
	#endregion

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.PAGE_TEAMRADIO_TITLE, StringType.UI);
        }
    }
	
	private void InitData()
	{
        TeamRadioDataList.Clear();
		// Outside a stage this stays -1, so only rows whose TYPE also resolves to the -1 fallback
		// are listed.
		StageType curStageType = (StageType)(-1);
		if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE) {
			curStageType = Player.Instance.CurrentStageType;
		}
        
        Team_Radio_Data[] teamRadioData = M2TableDB.Team_Radio.Rows;
        
        for (int i = 0; i < teamRadioData.Length; i++)
        {
            StageType stageType = M2EnumHelper.ToEnumFast<StageType>(teamRadioData[i].TYPE, (StageType)(-1));
               
            if (curStageType == stageType) {
                TeamRadioDataList.Add(teamRadioData[i]);
            }
        }

        // Ascending by INDEX: x=3, y=5 gives -1, equal values give 0, and x=5, y=3 gives 1.
        TeamRadioDataList.Sort(delegate (Team_Radio_Data x, Team_Radio_Data y) {
            return x.INDEX <= y.INDEX ? x.INDEX >= y.INDEX ? 0 : -1 : 1;
            });
	}

    public void UpdateUI()
    {
        RecyclingContent.SortAlphabetically();
    }

	/// <summary>
	/// obj itself must carry UITeamRadio; without it the click is ignored and the page stays open.
	/// </summary>
	public void OnClickTeamRadio(GameObject obj)
	{
		UITeamRadio sc = obj.GetComponent<UITeamRadio>();

		if (sc == null)
		{
			return;
		}

        if (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
        {
			// Restarts the battle page's radio timer only if that page is current; the packet
			// carries the row id as a short and the player's room object id.
			PageBattleZoneBattle page = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
			if (page != null) {
				page.SetTeamRadioTimer();
			}

            CBTeamRadioBroadCastReqPacket packet = new CBTeamRadioBroadCastReqPacket();
            packet.Index = (short)sc.TableId;
            packet.RoomObjectId = WorldMgr.Instance.PlayerInstance.RoomObjId;
            GBattleServer.Instance.Send(packet);
        }
        else
        {
            // Outside a stage the timer lives on InteractionSystem and the radio goes out as a
            // TeamRadio social motion.
            InteractionSystem.Instance.SetTeamRadioTimer();

			CFOutpostSocialMotionReqPacket packet = new CFOutpostSocialMotionReqPacket();
			packet.Type = SocialMotionType.TeamRadio;
			packet.Index = (short)sc.TableId;
			GFrontServer.Instance.Send(packet);

			Team_Radio_Data data = M2TableDB.Team_Radio.GetDataByID(sc.TableId);
			M2Player player = M2.Player.Instance;

			// cs emoticon,motion
			if (!StringExt.IsNullOrEmtpyOrZero(data.MOTIONID)) {
				// The local emotion lasts for the duration of the parsed motion's animation.
				OutpostMotionType emoticonType = M2EnumHelper.ToEnumFast<OutpostMotionType>(data.MOTIONID, OutpostMotionType.NONE);
				player.OutpostMotionType = emoticonType;
				float duration = player.AnimSystem.GetOutpostMotionDuration(emoticonType);
				player.ActionSystem.SetEmotion(duration);
			}

			// cs send message
			String text = M2Util.OutputString(data.STRING, StringType.NORMAL);
			// Shows a local balloon and sends the same text as map chat, passed through
			// ReplaceMessage and stamped with the deck main class's id and level.
			if (!StringExt.IsNullOrEmtpyOrZero(text)) {
				player.ShowBalloonMessage(text, ChatChannelType.Map);
                
                M2Client.PcClassData pcClassData = Player.Instance.GetDeckMainPcClassData();
                
				CFSendMessageReqPacket messagePacket = new CFSendMessageReqPacket();
				messagePacket.ChatType = ChatChannelType.Map;
				messagePacket.Type = ChattingType.Text;
				messagePacket.Message = ChattingHelper.ReplaceMessage(text, Player.Instance.AdminInfo);
				messagePacket.VipLevel = (short)Player.Instance.VipLevel;

				messagePacket.ClassId = pcClassData.ClassId;
				messagePacket.Level = (short)pcClassData.Level;

				GFrontServer.Instance.Send(messagePacket);
			}
		}

        // Runs after both branches, so a valid click always closes the page.
        M2.UI.PopAdditivePage(GetPageKind());
	}
}
