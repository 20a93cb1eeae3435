/*
 * Lets the player pick an emoticon from a grid and switch the emoticon option on or off. On
 * enable, InitData rebuilds EmoticonDataList from the emoticon table, keeping only the rows whose
 * TYPE matches the current stage type, and OnChangeTab syncs both tabs with OptionData. After
 * enable, UpdateUI sorts the recycling content. A slot click either sends a broadcast request to
 * the battle server while in a stage, or, outside a stage, starts the interaction timer, may play
 * a social motion and shows the emoticon; either way the page then closes.
 */
using SytaVia;
using M2Share.Packet.CBPacket;
using M2Network;
using UnityEngine;
using System;
using System.Collections.Generic;

public class PageEmoticon : PageViewWithPageWindow
{
	public UITab            EmoticonOn;
	public UITab            EmoticonOff;
	                        
	/// <summary>
	/// Mirrors OptionData.EnableEmoticon, and OnChangeTab overwrites it on every tab refresh.
	/// </summary>
	public bool             CurrentEnableEmoticon   = true;
	public UIRecyclingContent RecyclingContent;
	
	/// <summary>
	/// Rebuilt on each enable, so it holds only the rows for the stage type that was current at
	/// that moment.
	/// </summary>
	[NonSerialized]
	public List<Emoticon_Data> EmoticonDataList = new List<Emoticon_Data>();
	
	/// <summary>
	/// Number of grid rows needed for EmoticonDataList, set at the end of InitData.
	/// </summary>
	[NonSerialized]
	public int              LineCount;

	//															//
	//  Overridden Functions.									//
	//															//
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Emoticon;
	}
	
	public override void OnPreEnable()
	{
		base.OnPreEnable();

		InitData();
		
		OnChangeTab();
	}
	
	public override void OnPostEnable()
	{
		UpdateUI();
	}
	
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return (obj) =>
				{
					M2.UI.PopAdditivePage(GetPageKind());	
				};
		}	
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.PAGE_EMOTICON_TITLE, StringType.UI);
		}
	}

	//															//
	//  Function members.										//
	//															//
	void Awake()
	{
		EmoticonOn.EventListener.onClick	= OnClickEmoticonOn ;
		EmoticonOff.EventListener.onClick	= OnClickEmoticonOff;
	}
	
	void OnChangeTab()
	{
		const bool OnMode			= true;
		CurrentEnableEmoticon		= OptionData.Instance.EnableEmoticon;

		EmoticonOn.Value			= ( CurrentEnableEmoticon == OnMode);
		EmoticonOff.Value			= (!CurrentEnableEmoticon );
	}
	
	void InitData()
	{
		// Cleared first so that enabling the page again does not add the same rows twice.
		EmoticonDataList.Clear();
		
		// Outside a stage the key stays at -1, the same value passed to ToEnumFast below as its
		// default, so only rows that map to that value are listed there.
		StageType currentStageType	= (StageType)(-1);
		if ( WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE )
		{
			currentStageType		= Player.Instance.CurrentStageType;
		}
	
		foreach ( var data in M2TableDB.Emoticon.Rows )
		{
			StageType emoticonStageType = data.TYPE.ToEnumFast<StageType>((StageType)(-1));
			if ( currentStageType == emoticonStageType )
			{
				EmoticonDataList.Add( data );
			}
		}
		
		// Four emoticons per row; a partial last row counts as a line, so 6 entries give 2 lines
		// and 9 give 3, while 1 to 3 entries give 1.
		LineCount		= (EmoticonDataList.Count + 3) / 4;
		
		if ( LineCount == 0 && EmoticonDataList.Count != 0 )
		{
			LineCount 	= 1;	
		}
	}
	
	public void UpdateUI()
	{
		RecyclingContent.SortAlphabetically();
	}
	
	// Callbacks of Buttons
	public void OnClickEmoticon(GameObject obj)
	{
		UIEmoticonSlot emoticonSlot	= obj.GetComponent< UIEmoticonSlot >();
		// A slot without the component or with a table id of zero or less is ignored, and the page
		// stays open.
		if (emoticonSlot == null || emoticonSlot.TableId <= 0)
		{
			return;
		}
		
		// In a stage, the battle page timer starts before the request is sent, and this method
		// does not show the emoticon locally.
		if ( WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE )
		{
			PageBattleZoneBattle page  = M2.UI.GetCurrentPage <PageBattleZoneBattle>();
			if ( page != null )
			{
				page.SetEmoticonTimer();
			}	
			CBEmoticonBroadCastReqPacket	packet	= new CBEmoticonBroadCastReqPacket();
			packet.Index			= (short)emoticonSlot.TableId;
			packet.RoomObjectId    	= WorldMgr.Instance.PlayerInstance.RoomObjId;
			
			// 이모티콘 사용이 실패하더라도 타이머가 설정되는 것이 이상적이다.
			// 단, 지금 당장은 타이머 설정을 실패했을 때 실패했다는 것을 알 방법이 없어 이렇게 처리함.
			GBattleServer.Instance.Send(packet);
		}
		else
		{
			InteractionSystem.Instance.SetEmoticonTimer();

			Emoticon_Data emoticonData 	= M2TableDB.Emoticon.GetDataByID(emoticonSlot.TableId);
			M2Player 	player = M2.Player.Instance;

			// Only emoticons with a motion id also send a social-motion request and hold the
			// player in that motion for its animation length; ShowEmoticon runs in both cases.
			if ( !emoticonData.MOTIONID.IsNullOrEmtpyOrZero() )
			{
				var packet = new M2Share.Packet.CFPacket.CFOutpostSocialMotionReqPacket();
				packet.Type            = SocialMotionType.EMOTICON;
				packet.Index           = (short) emoticonSlot.TableId;
				GFrontServer.Instance.Send(packet);

				OutpostMotionType emoticonType 	= emoticonData.MOTIONID.ToEnumFast <OutpostMotionType>( OutpostMotionType.NONE );

				player.OutpostMotionType		= emoticonType;
				float emoticonDuration			= player.AnimSystem.GetOutpostMotionDuration( emoticonType );

				player.ActionSystem.SetEmotion	( emoticonDuration );
			}
            player.ShowEmoticon             ( emoticonSlot.TableId );
        }

		// Both branches reach this line, so any valid pick closes the page.
		M2.UI.PopAdditivePage(GetPageKind());
	}

	// Callbacks of Tabs
	void OnClickEmoticonOn( GameObject obj)
	{
		OptionData option = OptionData.Instance;
		// The option is written only when it actually changes, and OnChangeTab then re-reads it to
		// flip both tabs.
		if ( !option.EnableEmoticon )
		{
			OptionData.Instance.SetEnableEmoticon(true);
			OnChangeTab();			
		}
	}
	
	void OnClickEmoticonOff( GameObject obj)
	{
		OptionData option = OptionData.Instance;
		if (option.EnableEmoticon)
		{
			OptionData.Instance.SetEnableEmoticon(false);
			OnChangeTab();
		}
	}
}
