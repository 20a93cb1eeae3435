/*
 * Drives the town map screen by choosing one of two controllers, one for the local player and one
 * for a host, from the page data it is given. It then hands UI refresh, state changes and input
 * handling to that controller. SetPageData must run before OnPostEnable, the Esc handler, the
 * packet handlers and Update, because those read mPageTownMapData and
 * mCurrentPageTownMapController without checking them. Awake registers server packet handlers
 * bound to this page. When a building finishes, the page queues cutscene coroutines through
 * NotifyMgr. Every frame, Update refreshes the shield countdown and the guard tower count for the
 * player's own town.
 */
using System;
using SytaVia;
using System.Collections;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class PageTownMap : PageView
{
	// Controllers
	private PageTownMapController mCurrentPageTownMapController;
	/// <summary>
	/// Holds controllers by PageTownMapControllerType index, so its size is MAX (2). A slot fills
	/// only when SetPageData first selects that type, which lets later calls disable every
	/// controller fetched so far.
	/// </summary>
	private PageTownMapController[] mPageTownMapControllers = new PageTownMapController[(int)PageTownMapControllerType.MAX];
	
	// Widget
	public UILabel TownName;
	public UILabel TownLevel;
	public GameObject TownInfoRoot;
	public GameObject MyTownRoot;
	public GameObject VisitTownRoot;
	public UISlider MyTownExpBar;
	public UILabel CurrentExp;
	
	public GameObject RightButtonRoot;
	public UIEventListener AllRestoreListener;
	public UIEventListener TownReturnListener;
	public UIEventListener OutpostReturnListener;
	public UIGrid RightBtnGrid;

	public UIEventListener TownBattleListener;
	public UIEventListener DefenseSettingListener;
	public UIEventListener DispatchShipListener;
	
	public GameObject LeftButtonRoot;
	public UIGrid LeftBtnGrid;
	public UIEventListener LandListener;
	public UIEventListener DecorationListener;
	public UIEventListener DragListener;
	public UIEventListener WebHelpListener;
	public UISwipeArea SwipeArea;
	public UIIndicator DefenseSettingIndicator;
	public UIIndicator LandIndicator;
	public UIIndicator DispatchIndicator;
	public UIEventListener CharacterListrener;
	public UIGrid ConditionGrid;
	
	public GameObject RemainShieldTimeRoot;
	public UILabel RemainTownShieldTime;
	
	public GameObject TowerConditionRoot;
	public UILabel TowerConditionLabel;

	public GameObject RemainExpireRoot;
	public RemainExpireTime RemainExpire;

	/// <summary>
	/// Site index of the building whose completion effect was queued most recently. The cutscene
	/// end callbacks and ResetBuildingPosition read it.
	/// </summary>
	private int mBuildEffectSite;
	[NonSerialized]
	public bool IsBuildEffectStart;
	private UIPlayerIcon mPlayerIcon;
	private PageTownMapData mPageTownMapData;
	
	[HideInInspector]
	public int ButtonBGMinLength = 30;
	[HideInInspector]
	public int ButtonBGLength = 160;
	
	#region PageData
	/// <summary>
	/// Each value doubles as an index into mPageTownMapControllers, and MAX is the slot count, not
	/// a real controller.
	/// </summary>
	public enum PageTownMapControllerType
	{
		PLAYER,
		HOST,
		MAX
	}
	
	/// <summary>
	/// Type has a protected setter, so only subclasses assign it. A bare PageTownMapData keeps the
	/// enum default, PLAYER.
	/// </summary>
	public class PageTownMapData : PageBaseData
	{
		public PageTownMapControllerType Type
		{
			get;
			protected set;
		}
		
		public bool SkipMoveCamera = false;
		// 플레이어, 호스트 정보
		public BasePlayer PlayerData;

		public PageTownMapController.StateType ShowType;
		public UIPageKind PostShowPageKind;
		
		public PageTownMapData(BasePlayer player, bool skipCamera = false) : base(UIPageKind.Page_TownMap_Main) 
		{
			PlayerData = player;
			SkipMoveCamera = skipCamera;
		}
		
		/// <summary>
		/// Data without a player is rejected.
		/// </summary>
		protected override bool VerifyData() 
		{
			if (PlayerData == null)
				return false;
			return true;
		}
	}

	/// <summary>
	/// Always binds the local Player singleton. The second constructor also carries the
	/// controller's initial state and a page kind that OnPostEnable asks the controller to show.
	/// </summary>
	public class PageTownMapPlayerData : PageTownMapData
	{
		public PageTownMapPlayerData() : base(Player.Instance)
		{
			Type = PageTownMapControllerType.PLAYER;
		}
		
		public PageTownMapPlayerData(PageTownMapController.StateType showType, UIPageKind postShowPageKind) : base(Player.Instance)
		{
			Type = PageTownMapControllerType.PLAYER;
			ShowType = showType;
			PostShowPageKind = postShowPageKind;
		}
	}
	
	/// <summary>
	/// Binds the HostPlayer singleton and selects the HOST controller.
	/// </summary>
	public class PageTownMapHostData : PageTownMapData
	{
		public PageTownMapHostData() : base(HostPlayer.Instance) 
		{
			Type = PageTownMapControllerType.HOST;
		}
	}
	#endregion
	#region Virtual Method

	public override UIPageKind GetPageKind() 
	{
		return UIPageKind.Page_TownMap_Main;
	}
	
	/// <summary>
	/// pageData must be a PageTownMapData, because the `as` cast result is dereferenced straight
	/// away. Every cached controller is disabled first, and only the one matching Type is enabled
	/// further down, so only one controller runs at a time.
	/// </summary>
	public override void SetPageData(PageBaseData pageData) 
	{
		for (int i = 0; i < (int)PageTownMapControllerType.MAX; i++)
		{
			if (mPageTownMapControllers[i] == null)
				continue;
			
			mPageTownMapControllers[i].enabled = false;
		}
		
		mPageTownMapData = pageData as PageTownMapData;
		
		switch (mPageTownMapData.Type)
		{
		case PageTownMapControllerType.PLAYER:
			mCurrentPageTownMapController = this.gameObject.SafeGetComponent<PageTownMapPlayerController>();
			mPageTownMapControllers[(int)PageTownMapControllerType.PLAYER] = mCurrentPageTownMapController;
			break;
		case PageTownMapControllerType.HOST:
			mCurrentPageTownMapController = this.gameObject.SafeGetComponent<PageTownMapHostController>();
			mPageTownMapControllers[(int)PageTownMapControllerType.HOST] = mCurrentPageTownMapController;
			break;
		}
		
		mCurrentPageTownMapController.enabled = true;
		
		// The controller receives this page, the raw data and the initial state, and takes over
		// from here.
		mCurrentPageTownMapController.SetPageData(this, pageData, mPageTownMapData.ShowType);
	}
	
	/// <summary>
	/// Order matters here. The UI roots are shown and refreshed first, then town map mode starts,
	/// and only then are listeners, swipe bindings and the follow-up page set up on the controller.
	/// </summary>
	public override void OnPostEnable() 
	{
		TownInfoRoot.SetActive(true);
		
		RightButtonRoot.SetActive(true);
		LeftButtonRoot.SetActive(true);
		
		mCurrentPageTownMapController.UpdateUI();
		
		// 타운 편집 튜토리얼 연결
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);

		RenderSettings.fog = false;

		// 타운 진입
		TownController.Instance.StartTownMapMode(mPageTownMapData.SkipMoveCamera);
		
		mCurrentPageTownMapController.SetListener();

		// No player icon is spawned while viewing an enemy town.
		if (!TownController.Instance.IsEnemyTown())
			UIMgr.Instance.SpawnPlayerIcon(ref mPlayerIcon, M2.Player.Instance);

		SwipeArea.SwipeAction = OrbitGameObject.Instance.MoveAction;
		SwipeArea.PinchAction = OrbitGameObject.Instance.ZoomAction;
		
		mCurrentPageTownMapController.ShowPagePageData(mPageTownMapData.PostShowPageKind);

		mCurrentPageTownMapController.ResetTownNameUI();
	}
	
	/// <summary>
	/// Camera swipe and pinch are switched off while the building info or dyeing additive page is
	/// current, so touches there don't move the camera. Any other additive page restores them.
	/// </summary>
	public override void OnChangePage(UIPageKind pageKind) 
	{
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
		{
			RenderSettings.fog = false;
		}
		
		// 부가페이지 체크해서 터치 가능여부 확인
		UIPageKind additivePageKind = M2.UI.GetCurrentAdditivePageKind();
		
		if (additivePageKind == UIPageKind.Page_BuildingInfo || additivePageKind == UIPageKind.Page_BuildingDyeing)
		{
			SwipeArea.SwipeAction = null;
			SwipeArea.PinchAction = null;
		}
		else
		{
			SwipeArea.SwipeAction = OrbitGameObject.Instance.MoveAction;
			SwipeArea.PinchAction = OrbitGameObject.Instance.ZoomAction;
		}
	}

	/// <summary>
	/// Resets the building shown at the build-effect site before the page turns off, if an effect
	/// is still running.
	/// </summary>
	public override void OnPreDisable() 
	{
		ResetBuildingPosition();
	}
	
	/// <summary>
	/// Fog, unit visibility and town map mode are restored only when leaving a non-enemy town. The
	/// player icon is released in both cases.
	/// </summary>
	public override void OnPostDisable() 
	{
		if (!TownController.Instance.IsEnemyTown())
        {
			RenderSettings.fog = true;
		
			WorldMgr.Instance.ShowUnit(true);
		
			// 타운맵 빠져나감
			TownController.Instance.ForceEndTownMapMode();
		}
		
		if (mPlayerIcon != null)
			UIMgr.DespawnUIObject(ref mPlayerIcon);
	}

	public ListableDictionary<int, UISiteSlot> SiteDic
	{
		get
		{
			return TownController.Instance.GetSiteSlots();
		}
	}

	/// <summary>
	/// Returns -1 until a controller has been chosen.
	/// </summary>
	public int SiteIndex
	{
		get
		{
			return mCurrentPageTownMapController != null ? mCurrentPageTownMapController.SiteIndex : -1;
		}
	}
	#endregion
	
	#region MonoBehaviour
	/// <summary>
	/// Each handler is registered against this page, so the packets are routed here for as long as
	/// it is registered.
	/// </summary>
	void Awake()
	{
		ESCHandler.SetESCHandler(this.gameObject, HandleEsc);
		
		// 건물 건설 시작
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_StartBuildingAnsPacketId, StartBuildingAnsPacketHandler);
		
		// 건물 건설 종료
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndBuildingAnsPacketId, EndBuildingAnsPacketHandler);

		// 개점 판매
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellProductAnsPacketId, SellProductAnsPacketHandler);
		
		// 공장 MakeProduct
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_MakeProductAnsPacketId, MakeProductAnsPacketHandler);
		
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_TownLevelInfoNotifyPacketId, TownLevelInfoNotifyPacketHandler);
		
		// 건물 복구
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndRestoreBuildingAnsPacketId, EndRestoreBuildingAnsPacketHandler);
		
		// 출하 종료 
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EndDispatchAnsPacketId, EndDispatchAnsPacketHandler);
		
		UIFocusInfo.SetFocusInfo(DecorationListener, UIFocusKind.TOWN_EDIT_DECORATION_BUTTON);
		UIFocusInfo.SetFocusInfo(DefenseSettingListener, UIFocusKind.TOWNMAP_DEFENSE_SETTING_BUTTON);
		UIFocusInfo.SetFocusInfo(LandListener, UIFocusKind.TOWNMAP_LAND_BUTTON);
		UIFocusInfo.SetFocusInfo(AllRestoreListener, UIFocusKind.TOWNMAP_RESTORE_BUTTON);
		
		// Registers these indicators with IndicatorMgr, then places each one inside its matching
		// button.
		IndicatorMgr.Instance.TownMapDefenseIndicator = DefenseSettingIndicator;
		IndicatorMgr.Instance.TownMapLandIndicator = LandIndicator;
		IndicatorMgr.Instance.TownMapDispatchIndicator = DispatchIndicator;
		
		DefenseSettingIndicator.UpdateIndicatorPos(DefenseSettingListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		LandIndicator.UpdateIndicatorPos(LandListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		DispatchIndicator.UpdateIndicatorPos(DispatchShipListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		
		if (WebHelpListener != null)
		{
			UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_TOWNMAP_01);
		}				
	}

	/// <summary>
	/// The controller returns true when it used Esc itself, for example to close something. Only
	/// otherwise does the page leave: from an enemy town it returns home to the player's last town
	/// type, else it hides its widgets and ends town map mode. The method always returns true.
	/// </summary>
	private bool HandleEsc()
	{
		bool finish = !mCurrentPageTownMapController.HandleEsc();
		
		if (finish)
		{
			if (TownController.Instance.IsEnemyTown())
			{
				TownController.Instance.HomeReturn(Player.Instance.LastTownType);
				
				return true;
			}
			CloseUI();
			
			// 타운 맵 나옴 기존 타운으로
			TownController.Instance.EndTownMapMode();
		}
		return true;
	}
	
	/// <summary>
	/// Hides only the three widget roots that OnPostEnable turned on, not the page itself.
	/// </summary>
	private void CloseUI() 
	{
		TownInfoRoot.SetActive(false);
		RightButtonRoot.SetActive(false);
		LeftButtonRoot.SetActive(false);
	}
	#endregion

	#region PageTownMap Method
		
	/// <summary>
	/// This query and the two below return false before any controller exists.
	/// </summary>
	public bool IsShowAnyProgress()
	{
		if (mCurrentPageTownMapController == null)
			return false;

		return mCurrentPageTownMapController.IsShowAnyProgress();
	}

	public bool IsBuildingSelectMode()
	{
		if (mCurrentPageTownMapController == null)
			return false;

		return mCurrentPageTownMapController.IsBuildingSelectMode();
	}
	
	public bool IsBuildingDyeingMode()
	{
		if (mCurrentPageTownMapController == null)
			return false;

		return mCurrentPageTownMapController.IsBuildingDyeingMode();
	}
	
	/// <summary>
	/// Popups are hidden before switching to the move state, and the UI is refreshed after, so it
	/// reflects the new state.
	/// </summary>
	public void CurrentPageTownMove()
	{
		mCurrentPageTownMapController.HideAllPopups();

		mCurrentPageTownMapController.SetState(PageTownMapController.StateType.BUILDING_MOVE);

		mCurrentPageTownMapController.UpdateUI();
	}

	public void CurrentPageTownEraseUIRefresh()
	{
		mCurrentPageTownMapController.UpdateUI();
		mCurrentPageTownMapController.UpdateSite();
	}

	private void ResetBuildingPosition()
	{
		if (IsBuildEffectStart)
		{
			TownController.Instance.ResetBuildingPosition(mBuildEffectSite);
		}	
	}
	
	/// <summary>
	/// On success the construction page is closed and site visuals are refreshed. Failure codes are
	/// ignored here.
	/// </summary>
	public void StartBuildingAnsPacketHandler(PacketBase recvedPacket) 
	{
		GCStartBuildingAnsPacket packet = recvedPacket as GCStartBuildingAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage(UIPageKind.Page_BuildingConstruct);
			
			mCurrentPageTownMapController.UpdateSite();
		}	
	}

	/// <summary>
	/// On success the building info page is closed. The selection moves to the finished site only
	/// if no construction page is open, otherwise the current SiteIndex is reused. The effect path
	/// depends on whether the new level appears in the building's MESH_LV table.
	/// </summary>
	public void EndBuildingAnsPacketHandler(PacketBase recvedPacket) 
	{
		GCEndBuildingAnsPacket packet = recvedPacket as GCEndBuildingAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 1. 건설이면 진행 폼 닫기
			M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
			
			// 타운맵이 아니면 해당 건물데이터로 셋팅
			if (mCurrentPageTownMapController != null)
			{
				if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BuildingConstruct) == false)
				{
					mCurrentPageTownMapController.SiteIndex = packet.BuildingData.SiteIndex;						
				}
			}
			else
			{
				// No controller has been chosen yet, so there is no site to select or refresh.
				return;
			}
			
			SiteDic[SiteIndex].Select();
			
			mCurrentPageTownMapController.UpdateSite();
			
			// Checks whether the reached level is one of the mesh levels. For example, with
			// MESH_LV {1, 5, 10}, reaching level 5 sets levelUpEffect, while level 4 does not.
			Building_Data buildingData = M2TableDB.Building.GetDataByID(packet.BuildingData.BuildingTableId);
			
			bool levelUpEffect = false;
			
			for (int i = 0; i < buildingData.MESH_LV.Length; ++i)
			{
				if ((int)buildingData.MESH_LV[i] == packet.BuildingData.Level)
				{
					levelUpEffect = true;
					break;
				}
			}
			
			if (levelUpEffect == true)
			{
				IPageView currPage = M2.UI.GetCurrentPage();
				
				mBuildEffectSite = packet.BuildingData.SiteIndex;
				
				IsBuildEffectStart = true;
				
				M2UIDefine.SetUI3dPanelVisible(GetPageKind(), M2UIDefine.UI3DPanelVisibleType.ALPHA); //투명만 남김
				
				// Runs when TownController finishes the build effect. It clears the flag and plays
				// the reward sound, then queues the level-up cutscene. That cutscene's end
				// callback restores the alpha of the town map, search result and construction
				// pages, then opens building info for the site.
				Action<bool> endAction = (isSkip) =>
				{
					IsBuildEffectStart = false;	
					
					M2UIDefine.SetUI3dPanelVisible(GetPageKind(), M2UIDefine.UI3DPanelVisibleType.ALPHA); //투명만남김

					SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_05_REWARDGET);
					
					Action<bool> endAction1 = (skip) => 
					{
						M2.UI.SetPageAlpha(UIPageKind.Page_TownMap_Main, true);
						M2.UI.SetAdditivePageAlpha(UIPageKind.Page_SearchResult, true);
						M2.UI.SetAdditivePageAlpha(UIPageKind.Page_BuildingConstruct, true);
						mCurrentPageTownMapController.OpenBuildingInfo(mBuildEffectSite);
					};

					// The coroutine object is created here, but NotifyMgr runs it later, at first
					// priority, with the top bar disabled.
					CutSceneEndFuncData redata = new CutSceneEndFuncData(Co_StartLevelUpEffect(packet.BuildingData.SiteIndex), endAction1, PriorityType.CUTSCENE_FIRST_PRIORITY);
					redata.SetFlag(CutSceneBitFlag.DISABLE_TOPBAR);
					NotifyMgr.Instance.AddNotifyData(redata);
				};

				TownController.Instance.StartBuildEffect(endAction, packet.BuildingData.SiteIndex);
			}
			else
			{
				// No mesh change: the level-up cutscene is queued directly, without the
				// TownController build effect, and it reopens building info when done.
				mBuildEffectSite = packet.BuildingData.SiteIndex;
				
				SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_05_REWARDGET);
				
				CutSceneEndFuncData redata = new CutSceneEndFuncData(Co_StartLevelUpEffect(packet.BuildingData.SiteIndex), 
					(skip) => 
					{
					mCurrentPageTownMapController.OpenBuildingInfo(mBuildEffectSite);
				}, PriorityType.CUTSCENE_FIRST_PRIORITY);
				redata.SetFlag(CutSceneBitFlag.DISABLE_TOPBAR);
				NotifyMgr.Instance.AddNotifyData(redata);				
				
				mCurrentPageTownMapController.HideAllMovement();
			}
		}
	}

	/// <summary>
	/// After a restore, the shortcuts are refreshed. The effect plays only when the packet lists
	/// the restored buildings.
	/// </summary>
	public void EndRestoreBuildingAnsPacketHandler(PacketBase recvedPacket) 
	{
		GCEndRestoreBuildingAnsPacket packet = recvedPacket as GCEndRestoreBuildingAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// 바로가기 갱신
			mCurrentPageTownMapController.UpdateShortcut();
			
			if (packet.BuildingDatas != null)
			{
				StartBuildingRestoreEffect(packet.BuildingDatas);
			}
		}
	}

	/// <summary>
	/// A finished dispatch only asks IndicatorMgr to update the town map indicators.
	/// </summary>
	public void EndDispatchAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEndDispatchAnsPacket packet = recvedPacket as GCEndDispatchAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.TOWN_MAP);
		}
	}

	/// <summary>
	/// A town level notice refreshes the town name UI and ignores the packet's contents.
	/// </summary>
	private void TownLevelInfoNotifyPacketHandler(PacketBase recvedPacket)
	{
		mCurrentPageTownMapController.ResetTownNameUI();
	}
	
	/// <summary>
	/// A successful sale refreshes site visuals.
	/// </summary>
	public void SellProductAnsPacketHandler(PacketBase recvedPacket) 
	{
		GCSellProductAnsPacket packet = recvedPacket as GCSellProductAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			mCurrentPageTownMapController.UpdateSite();
		}	
	}

	private void MakeProductAnsPacketHandler(PacketBase recvedPacket)
	{
		GCMakeProductAnsPacket packet = recvedPacket as GCMakeProductAnsPacket;
		
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			if (packet.Category == BuildingCategory.IN_PLANT)
			{
			}
		}
	}

	private IEnumerator Co_StartOpenSiteEffect(int siteIndex)
	{
		if (SiteDic.ContainsKey(siteIndex) == false)
		{
			mCurrentPageTownMapController.UpdateSite();
			yield break;
		}

		M2.UI.OnRestrictInput();
		
		Fx fx = Fx.CreateAndPlay("UI_EFFECT@OPEN_SITE_BUY", SiteDic[siteIndex].SiteRoot, FxUsage.TownEtc);

		yield return new WaitForSecondsRealtime(fx.Duration/2.0f);

		// 영토 있는 것으로 표시
		mCurrentPageTownMapController.UpdateSite();

		yield return new WaitForSecondsRealtime(fx.Duration/2.0f);
		
		M2.UI.OffRestrictInput();

		// 튜토리얼 라인 카운트 갱신
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

	/// <summary>
	/// Queues the building step-up effect at normal cutscene priority instead of playing it at
	/// once.
	/// </summary>
	public void StartBuildingEffect(int siteIndex)
	{
		CutSceneBaseData redata = new CutSceneBaseData(Co_StartBuildingEffect(siteIndex), PriorityType.CUTSCENE_NORMAL_PRIORITY);
		redata.SetFlag(CutSceneBitFlag.NONE);		
		NotifyMgr.Instance.AddNotifyData(redata);				
	}
	
	/// <summary>
	/// Plays the effect at the site, waits one real-time second, then re-checks tutorials.
	/// </summary>
	private IEnumerator Co_StartBuildingEffect(int siteIndex)
	{
		Fx.CreateAndPlay("UI_EFFECT@BUILDING_STEP_UP", SiteDic[siteIndex].SiteRoot, FxUsage.TownEtc);
		
		yield return new WaitForSecondsRealtime(1.0f);
		
		// 튜토리얼 라인 카운트 갱신
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

	/// <summary>
	/// Queues the restore effect at normal priority, with no cutscene flags.
	/// </summary>
	public void StartBuildingRestoreEffect(List<BuildingDataBase> BuildingDatas)
	{
		CutSceneBaseData redata = new CutSceneBaseData(Co_StartBuildingRestoreEffect(BuildingDatas), PriorityType.CUTSCENE_NORMAL_PRIORITY);
		redata.SetFlag(CutSceneBitFlag.NONE);			
		NotifyMgr.Instance.AddNotifyData(redata);
	}
	
	/// <summary>
	/// All restored sites start their effect in the same frame, followed by a single one-second
	/// wait. An empty list only waits.
	/// </summary>
	private IEnumerator Co_StartBuildingRestoreEffect(List<BuildingDataBase> BuildingDatas)
	{
		for (int index = 0; index < BuildingDatas.Count; index++)
		{
			Fx.CreateAndPlay("UI_EFFECT@BUILDING_STEP_UP", SiteDic[BuildingDatas[index].SiteIndex].SiteRoot, FxUsage.TownEtc);
		}

		yield return new WaitForSecondsRealtime(1.0f);
	}	
	
	/// <summary>
	/// Waits frame by frame until the building info page is no longer active, so the effect starts
	/// after it has closed. Input is blocked for the whole effect.
	/// </summary>
	private IEnumerator Co_StartLevelUpEffect(int siteIndex)
	{
		while (M2.UI.IsActiveAdditivePage(UIPageKind.Page_BuildingInfo) == true)
			yield return null;

		M2.UI.OnRestrictInput();

		// The disable-area overlay is fully transparent during the effect and returned to 1.0 at
		// the end.
		M2.UI.SetDisableAreaAlpha(0.0f);
		
		Fx.CreateAndPlay("UI_EFFECT@BUILDING_LEVEL_UP", SiteDic[siteIndex].SiteRoot, FxUsage.TownEtc);
		
		// Unlike the other effects, this wait uses WaitForSeconds, so it follows Time.timeScale.
		// Sites are refreshed halfway, after 0.5 seconds of a 1-second sequence.
		yield return new WaitForSeconds(0.5f);

		mCurrentPageTownMapController.UpdateSite();
		yield return new WaitForSeconds(0.5f);
		
		M2.UI.OffRestrictInput();

		M2.UI.SetDisableAreaAlpha(1.0f);

		// 튜토리얼 라인 카운트 갱신
		GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
	}

	/// <summary>
	/// Does nothing if no icon was spawned, for example in an enemy town.
	/// </summary>
	public void ShowPlayer(bool show)
	{
		if (mPlayerIcon != null)
			mPlayerIcon.gameObject.SetActive(show);
	}

	/// <summary>
	/// The expiry countdown appears only for the player's own town when the current town set exists
	/// and is not the ALWAYS period type. Host towns always hide it.
	/// </summary>
	public void SetRemainExpire()
	{
		if (mPageTownMapData.Type == PageTownMapControllerType.PLAYER)
		{
			InvenTownSetInfo currentTownSet = Player.Instance.GetTownSetInfoData(Player.Instance.TownSetId);
		
			if (currentTownSet == null || currentTownSet.PeriodType == ItemPeriodType.ALWAYS)
			{
				RemainExpireRoot.SafeSetActive(false);
			}
			else
			{
				RemainExpireRoot.SafeSetActive(true);
				RemainExpire.CheckExpireTown(RemainExpireTime.Where.TOWN, Player.Instance.TownSetId);
			}
		}
		else
		{
			RemainExpireRoot.SafeSetActive(false);
		}		
	}
	
	/// <summary>
	/// Skips the refresh when the object is not active in the hierarchy.
	/// </summary>
	private void OnEnable()
	{
		if (this.gameObject.activeInHierarchy)
		{
			SetRemainExpire();
		}
	}
	
	/// <summary>
	/// Recomputed every frame. The shield row shows while the expiry time is after now, with
	/// remaining seconds truncated to an int, so 3725.8 seconds are formatted as 3725. If the
	/// remaining span is not positive, the row keeps its previous state.
	/// </summary>
	private void Update()
	{
		if (mPageTownMapData.Type == PageTownMapControllerType.PLAYER)
		{
			if (Player.Instance.TownShieldExpireTime > TimeUtil.GetCurrentDateTime())
			{
				TimeSpan result = TimeUtil.GetDiffRemainTime(Player.Instance.TownShieldExpireTime);
				if (result > TimeSpan.Zero)
				{
					RemainShieldTimeRoot.SafeSetActive(true);
					RemainTownShieldTime.text = M2Util.OutputStringFormat(M2StrID.TOWN_SHIELD_REMAIN_TIME, GUIHelper.GetDigitalTimeString((int)result.TotalSeconds));
				}
			}
			else
			{
				RemainShieldTimeRoot.SafeSetActive(false);
			}

			// The tower row shows only when towers can be built and the maximum is above zero, as
			// the built TOWER count against that maximum.
			int towerCount = Player.Instance.GetMaxBuildableGuardTowerCount;

			if (Player.Instance.CanBuildGuardTower && towerCount > 0)
			{
				TowerConditionRoot.SafeSetActive(true);

				TowerConditionLabel.text = M2Util.OutputStringFormat(M2StrID.TOWNMAP_TOWER_CONDITION, Player.Instance.GetCountBuildingData(BuildingCategory.TOWER), towerCount);
			}
			else
			{
				TowerConditionRoot.SafeSetActive(false);
			}

			// Repositions the grid every frame so rows shown or hidden above don't leave gaps.
			ConditionGrid.RepositionImmediately();
		}
		else
		{
			// Host towns never show the shield or tower rows.
			RemainShieldTimeRoot.SafeSetActive(false);
			TowerConditionRoot.SafeSetActive(false);
		}
	}
	#endregion
}
