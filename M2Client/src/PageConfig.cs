/*
 * Drives a tabbed settings page whose controls read and write the shared OptionData singleton and
 * call the SDK binder for push status, account linking, help, logout and clipboard copy. Opening
 * runs OnPreEnable, which shows or hides buttons and tabs from SDK properties and the UseTopBar
 * page data, and then OnPostEnable; the click handlers are wired once, from the first Update.
 * Choosing a tab sets Type, and OnChangeTab shows one content root and redraws its controls from
 * OptionData with mUISetting raised, so the redraw does not write back. Most option handlers
 * redraw their row, skip unchanged values, store the new value and then apply or save it.
 * mEasySetting lets a graphics preset drive several handlers and apply only once.
 */
using SytaVia;
using System;
using UnityEngine;

public class PageConfig : PageViewWithPageWindow
{
	/// <summary>
	/// GraphicTab selects OptionTabType.Game and shows GraphicContent, while GameTab selects
	/// OptionTabType.Device and shows GameContent, as wired in SetListener and switched in
	/// OnChangeTab.
	/// </summary>
	public UITab GraphicTab;

	public UITab GameTab;

	public UITab NotificationTab;

	public UITab InfomationTab;

	public UITab AccountTab;

	public UITab MiniChatTab;

	/// <summary>
	/// Repositioned at the end of OnPreEnable, after tabs are shown or hidden, so the visible tab
	/// buttons close up.
	/// </summary>
	public UIGrid TabGrid;

	/// <summary>
	/// Content roots, one per tab. OnChangeTab keeps exactly one of them active, the one that
	/// matches Type.
	/// </summary>
	public UnityEngine.GameObject GraphicContent;

	public UnityEngine.GameObject GameContent;

	public UnityEngine.GameObject NotificationContent;

	public UnityEngine.GameObject InfomationContent;

	public UnityEngine.GameObject AccountContent;

	public UnityEngine.GameObject MiniChatContent;

	/// <summary>
	/// Sound effect controls. The toggle flips SoundEffect without touching the stored scale. A
	/// click on the slider background, the end of a drag on the background and the end of a drag on
	/// the thumb all call OnChangeSoundEffect.
	/// </summary>
	public UISimpleTab SoundEffectToggle;

	public UISlider SoundEffectSlider;

	public UIEventListener SoundEffectBGListener;

	public UIEventListener SoundEffectThumbListener;

	/// <summary>
	/// BGM controls, wired the same way as the sound effect controls but feeding OnClickBgmToggle
	/// and OnChangeBgm.
	/// </summary>
	public UISimpleTab BGMToggle;

	public UISlider BGMSlider;

	public UIEventListener BGMBGListener;

	public UIEventListener BGMThumbListener;

	/// <summary>
	/// The camera sliders hold a 0..1 position. OnChangeCameraSpeedY and OnChangeCameraSpeedX map
	/// it onto the configured sensitivity range, and UpdateDeviceUI maps it back.
	/// </summary>
	public UISlider CameraSpeedYSlider;

	public UIEventListener CameraSpeedYThumbListener;

	public UISlider CameraSpeedXSlider;

	public UIEventListener CameraSpeedXThumbListener;

	/// <summary>
	/// Repositioned in initialize after OfflineBattleRoot is shown or hidden, so the notification
	/// rows close up around it.
	/// </summary>
	public UIGrid NotificationGrid;

	public UnityEngine.GameObject OfflineBattleRoot;

	/// <summary>
	/// Index 0 is the row for default push events and index 1 the row for night push events.
	/// SetListener shows each one from its own SDK property.
	/// </summary>
	public UnityEngine.GameObject[] PushEventList = new UnityEngine.GameObject[2];

	/// <summary>
	/// EconomizeOnBackground and every EconomizeOnDimmed object follow PowerSaveMode. Both
	/// OnChangeEconomizePowerTab and UpdateGameUI set them.
	/// </summary>
	public UnityEngine.GameObject EconomizeOnBackground;

	public UnityEngine.GameObject[] EconomizeOnDimmed;

	/// <summary>
	/// Follows OnAutoPowerSaveMode. OnChangeAutoEconomizePowerTab and UpdateGameUI set it.
	/// </summary>
	public UnityEngine.GameObject AutoEconomizeOnBackground;

	public UIGrid InfomationGrid;

	/// <summary>
	/// Filled by UpdateInfomationUI with the binder's account id. OnClickAccountIdCopy sends this
	/// label's current text.
	/// </summary>
	public UILabel AccountIdLabel;

	public UIEventListener AccountIdCopyListener;

	/// <summary>
	/// Information-tab buttons. OnPreEnable shows or hides most of them from SDK properties on each
	/// enable, and SetListener wires their clicks.
	/// </summary>
	public UIEventListener NoticeListener;

	public UIEventListener CafeListener;

	public UIEventListener CouponListener;

	public UIEventListener InquireEventListener;

	public UIEventListener IntroListener;

	public UIEventListener CreditListener;

	public UIEventListener CheatEventListener;

	public UIEventListener LogOutListener;

	public UILabel AppVersion;

	/// <summary>
	/// Platform1 account button parts, restyled by UpdateAccountUI from the linking status that the
	/// binder reports.
	/// </summary>
	public UISprite Platform1ButtonBackground;

	public UILabel Platform1ButtonLabel;

	public UITexture Platform1Texture;

	public UIEventListener Platform1ButtonListener;

	/// <summary>
	/// The FacebookButton and FacebookTexture parts, restyled by the second callback of
	/// UpdateAccountUI.
	/// </summary>
	public UISprite FacebookButtonBackground;

	public UILabel FacebookButtonLabel;

	public UITexture FacebookTexture;

	public UIEventListener FacebookButtonListener;

	public UIEventListener LeaveAccountListener;

	/// <summary>
	/// Two-step rows: index 0 is ON and index 1 is OFF. The refresh methods select 0 when the
	/// stored option is true and 1 when it is false.
	/// </summary>
	public UISimpleTab[] EconomizePowerTab = new UISimpleTab[2];

	public UISimpleTab[] AutoEconomizePowerTab = new UISimpleTab[2];

	/// <summary>
	/// Three-step rows: index 0 is HIGH, 1 is MID and 2 is LOW, as SetListener wires them. The
	/// easy-quality row shows no selection while EasyGraphicQuality is outside 0..2.
	/// </summary>
	public UISimpleTab[] EasyQualitySettingTab = new UISimpleTab[3];

	public UISimpleTab[] QualityTab = new UISimpleTab[3];

	public UISimpleTab[] ShadowTab = new UISimpleTab[3];

	public UISimpleTab[] MaxFrameRateTab = new UISimpleTab[3];

	public UISimpleTab[] EffectTab = new UISimpleTab[2];

	public UISimpleTab[] DamageFontTab = new UISimpleTab[2];

	public UISimpleTab[] AlwaysScreenOnTab = new UISimpleTab[2];

	public UISimpleTab[] VibratePVPMatchingTab = new UISimpleTab[2];

	public UISimpleTab[] VibrateContinuousBattleTab = new UISimpleTab[2];

	public UISimpleTab[] EmoticonTab = new UISimpleTab[2];

	public UISimpleTab[] AutoLockTab = new UISimpleTab[2];

	public UISimpleTab[] APTicketTab = new UISimpleTab[2];

	public UISimpleTab[] PVP1TicketTab = new UISimpleTab[2];

	public UISimpleTab[] PVP3TicketTab = new UISimpleTab[2];

	public UISimpleTab[] FreeGachaTab = new UISimpleTab[2];

	public UISimpleTab[] BuildingProduceTab = new UISimpleTab[2];

	public UISimpleTab[] BuildingSearchTab = new UISimpleTab[2];

	public UISimpleTab[] LandProductTab = new UISimpleTab[2];

	public UISimpleTab[] OfflineBattleTab = new UISimpleTab[2];

	public UISimpleTab[] EventTab = new UISimpleTab[2];

	public UISimpleTab[] NightEventTab = new UISimpleTab[2];

	public UISimpleTab[] MiniChatSizeTab = new UISimpleTab[2];

	public UISimpleTab[] MiniChatBroadCastTab = new UISimpleTab[2];

	public UISimpleTab[] MiniChatNormalTab = new UISimpleTab[2];

	public UISimpleTab[] MiniChatOutpostTab = new UISimpleTab[2];

	public UISimpleTab[] MiniChatGuildTab = new UISimpleTab[2];

	/// <summary>
	/// The tab currently shown. Each tab click handler sets it just before calling OnChangeTab.
	/// </summary>
	public OptionTabType Type;

	/// <summary>
	/// Copied from the page data in SetPageData. OnPreEnable reads it to decide whether the
	/// Notification, Information and Account tabs appear.
	/// </summary>
	public bool UseTopBar;

	/// <summary>
	/// Raised by the UI refresh methods while they redraw controls from OptionData. Every guarded
	/// handler returns early while it is set, so a redraw never stores options.
	/// </summary>
	private bool mUISetting;

	/// <summary>
	/// Set at the end of SetListener. Update uses it to wire listeners only once, and OnPreEnable
	/// and OnPostEnable use it to tell the first opening from later ones.
	/// </summary>
	private bool mSetListener;

	/// <summary>
	/// Raised by OnChangeEasyQualitySettingTab while a preset drives the other graphic handlers. It
	/// suppresses their Apply and Save calls and their callbacks to mark the preset custom.
	/// </summary>
	private bool mEasySetting;

	private float BASIC_CAMERA_ROTATE_NUM = 0.5f;

	/// <summary>
	/// Identifies this page to the UI manager. OnClickClose pops the same kind, and PageData passes
	/// it to its base.
	/// </summary>
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Config;
	}

	/// <summary>
	/// pageData must be a PageConfig.PageData. For any other type the as cast yields null and
	/// reading UseTopBar throws a NullReferenceException.
	/// </summary>
	public override void SetPageData(PageBaseData pageData)
	{
		this.UseTopBar = (pageData as PageConfig.PageData).UseTopBar;
	}

	public override void OnPreEnable()
	{
		base.OnPreEnable();
		// Before the first listener setup, both volume sliders are given a default position and
		// the account buttons are requested.
		if (!this.mSetListener)
		{
			// Both sliders get this fixed default before any options are read. UpdateDeviceUI
			// later overwrites them from OptionData when the Device tab is shown.
			this.BGMSlider.value = 0.22222222f;
			this.SoundEffectSlider.value = 0.22222222f;
			this.UpdateAccountUI();
		}
		// The cheat button is hidden on every enable, and SetListener wires no click for it.
		this.CheatEventListener.gameObject.SetActive(false);
		// In approval builds the coupon button stays hidden whatever the SDK reports. Otherwise it
		// follows ENABLE_COUPON_BUTTON.
		if (PatchConfig.IsApproval)
		{
			this.CouponListener.gameObject.SafeSetActive(false);
		}
		else
		{
			this.CouponListener.gameObject.SafeSetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_COUPON_BUTTON));
		}
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_HOMEPAGE))
		{
			this.CafeListener.gameObject.SetActive(true);
		}
		else
		{
			this.CafeListener.gameObject.SetActive(false);
		}
		// Help, credit and logout buttons each follow one SDK flag. The flags are read again on
		// every enable, so a changed property shows up the next time the page opens.
		this.InquireEventListener.gameObject.SafeSetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_HELP));
		this.CreditListener.gameObject.SafeSetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ENDING_CREDIT));
		this.LogOutListener.gameObject.SafeSetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_LOGOUT));
		// Push flags are re-read from the SDK on every enable, because they can change outside
		// this screen.
		OptionData.Instance.NotiEvent = SDKBinderManager.Instance.CurrentBinder.GetPushStatus(PushType.DEFAULT_PUSH);
		OptionData.Instance.NotiNightEvent = SDKBinderManager.Instance.CurrentBinder.GetPushStatus(PushType.NIGHT_PUSH);
		// The Graphic, Device and MiniChat tabs are shown whatever the page data says.
		this.GraphicTab.gameObject.SafeSetActive(true);
		this.GameTab.gameObject.SafeSetActive(true);
		this.MiniChatTab.gameObject.SafeSetActive(true);
		// The Notification, Information and Account tabs appear only when the page is opened with
		// UseTopBar. The Account tab also needs the SDK's ACCOUNT_TAB property.
		this.NotificationTab.gameObject.SafeSetActive(this.UseTopBar);
		this.InfomationTab.gameObject.SafeSetActive(this.UseTopBar);
		bool sdkProperty = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ACCOUNT_TAB);
		this.AccountTab.gameObject.SafeSetActive(this.UseTopBar && sdkProperty);
		// Re-layout after the tabs are shown or hidden, so the visible ones close up.
		this.TabGrid.RepositionImmediately();
	}

	/// <summary>
	/// initialize runs on every enable, so the offline battle row follows the lock state as it is
	/// at opening time.
	/// </summary>
	public override void OnPostEnable()
	{
		this.initialize();
		// Only reopenings reset to the Graphic tab. On the first opening, SetListener does this
		// from Update.
		if (this.mSetListener)
		{
			this.OnClickGameTab(null);
		}
	}

	public override void OnPostDisable()
	{
		// Closes any sub-pages opened from this screen so they do not outlive it.
		M2.UI.PopAdditivePage(UIPageKind.Page_ConfigLanguageSelect);
		M2.UI.PopAdditivePage(UIPageKind.Page_ConfigLeaveAccount);
		M2.UI.PopAdditivePage(UIPageKind.Page_CouponRegister);
		M2.UI.PopAdditivePage(UIPageKind.Page_InfoDetail);
	}

	/// <summary>
	/// Each read builds a new delegate bound to OnClickClose, which pops this page.
	/// </summary>
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return new UIEventListener.VoidDelegate(this.OnClickClose);
		}
	}

	/// <summary>
	/// Clearing the flag here makes the first Update after creation wire the listeners, and it lets
	/// OnPreEnable treat the first opening as such.
	/// </summary>
	private void Awake()
	{
		this.mSetListener = false;
	}

	/// <summary>
	/// The offline battle row is shown unless the lock helper reports LOCK for that content; any
	/// other lock state shows it.
	/// </summary>
	public void initialize()
	{
		this.OfflineBattleRoot.SafeSetActive(GContentLockHelper.GetContentsLockType((ContentsLock)28) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);
		this.NotificationGrid.RepositionImmediately();
	}

	/// <summary>
	/// Listeners are wired on the first Update, not in Awake, and only once. mSetListener then
	/// prevents re-wiring, and it lets OnPostEnable reset to the first tab on later openings.
	/// </summary>
	private void Update()
	{
		// Checked on every frame, but after the first call SetListener has set the flag and this
		// does nothing.
		if (!this.mSetListener)
		{
			this.SetListener();
		}
	}

	private void SetListener()
	{
		// Shows the Graphic tab (OptionTabType.Game) first, before any click handler exists.
		this.OnClickGameTab(null);
		// Each tab click sets Type and calls OnChangeTab. GraphicTab goes to OnClickGameTab and
		// GameTab to OnClickDeviceTab, so the field names and the tab types do not line up one to
		// one.
		this.GraphicTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickGameTab);
		this.GameTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickDeviceTab);
		this.NotificationTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNotificationTab);
		this.InfomationTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickInfomationTab);
		this.AccountTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickAccountTab);
		this.MiniChatTab.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickMiniChatTab);
		// Two-step rows pass ON from index 0 and OFF from index 1. The handlers use (int)value as
		// the tab index, which relies on that numbering.
		this.EconomizePowerTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEconomizePowerTab(Option2Step.ON);
		};
		this.EconomizePowerTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEconomizePowerTab(Option2Step.OFF);
		};
		this.AutoEconomizePowerTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAutoEconomizePowerTab(Option2Step.ON);
		};
		this.AutoEconomizePowerTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAutoEconomizePowerTab(Option2Step.OFF);
		};
		// Three-step rows pass HIGH, MID and LOW from indexes 0, 1 and 2. The handlers again use
		// the enum value as the tab index.
		this.EasyQualitySettingTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.HIGH);
		};
		this.EasyQualitySettingTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.MID);
		};
		this.EasyQualitySettingTab[2].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.LOW);
		};
		this.QualityTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeQualityTab(GraphicQuality.HIGH);
		};
		this.QualityTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeQualityTab(GraphicQuality.MID);
		};
		this.QualityTab[2].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeQualityTab(GraphicQuality.LOW);
		};
		this.ShadowTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeShadowQualityTab(GraphicQuality.HIGH);
		};
		this.ShadowTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeShadowQualityTab(GraphicQuality.MID);
		};
		this.ShadowTab[2].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeShadowQualityTab(GraphicQuality.LOW);
		};
		this.MaxFrameRateTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMaxFrameRateTab(GraphicQuality.HIGH);
		};
		this.MaxFrameRateTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMaxFrameRateTab(GraphicQuality.MID);
		};
		this.MaxFrameRateTab[2].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMaxFrameRateTab(GraphicQuality.LOW);
		};
		this.EffectTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEffectTab(Option2Step.ON);
		};
		this.EffectTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEffectTab(Option2Step.OFF);
		};
		this.DamageFontTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeDamageFontTab(Option2Step.ON);
		};
		this.DamageFontTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeDamageFontTab(Option2Step.OFF);
		};
		// The background click and both drag ends feed one handler, so a tap on the bar and a
		// finished drag both store the slider level.
		this.SoundEffectToggle.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickSoundEffectToggle);
		this.SoundEffectBGListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeSoundEffect();
		};
		this.SoundEffectBGListener.onDragEnd = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeSoundEffect();
		};
		this.SoundEffectThumbListener.onDragEnd = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeSoundEffect();
		};
		this.BGMToggle.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickBgmToggle);
		this.BGMBGListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBgm();
		};
		this.BGMBGListener.onDragEnd = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBgm();
		};
		this.BGMThumbListener.onDragEnd = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBgm();
		};
		// The camera sliders report only when a drag finishes, so positions passed through during
		// the drag are not stored.
		this.CameraSpeedYSlider.onDragFinished = new UIProgressBar.OnDragFinished(this.OnChangeCameraSpeedY);
		this.CameraSpeedXSlider.onDragFinished = new UIProgressBar.OnDragFinished(this.OnChangeCameraSpeedX);
		this.AlwaysScreenOnTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAlwaysScreen(Option2Step.ON);
		};
		this.AlwaysScreenOnTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAlwaysScreen(Option2Step.OFF);
		};
		this.VibratePVPMatchingTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeVibratePVPMatching(Option2Step.ON);
		};
		this.VibratePVPMatchingTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeVibratePVPMatching(Option2Step.OFF);
		};
		this.VibrateContinuousBattleTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeVibrateContinuousBattle(Option2Step.ON);
		};
		this.VibrateContinuousBattleTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeVibrateContinuousBattle(Option2Step.OFF);
		};
		this.EmoticonTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEmoticon(Option2Step.ON);
		};
		this.EmoticonTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEmoticon(Option2Step.OFF);
		};
		this.AutoLockTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAutoLockTab(Option2Step.ON);
		};
		this.AutoLockTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAutoLockTab(Option2Step.OFF);
		};
		this.APTicketTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAPTicketTab(Option2Step.ON);
		};
		this.APTicketTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeAPTicketTab(Option2Step.OFF);
		};
		this.PVP1TicketTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangePVP1TicketTab(Option2Step.ON);
		};
		this.PVP1TicketTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangePVP1TicketTab(Option2Step.OFF);
		};
		this.PVP3TicketTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangePVP3TicketTab(Option2Step.ON);
		};
		this.PVP3TicketTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangePVP3TicketTab(Option2Step.OFF);
		};
		this.FreeGachaTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeFreeGachaTab(Option2Step.ON);
		};
		this.FreeGachaTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeFreeGachaTab(Option2Step.OFF);
		};
		this.BuildingProduceTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBuildingProduceTab(Option2Step.ON);
		};
		this.BuildingProduceTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBuildingProduceTab(Option2Step.OFF);
		};
		this.BuildingSearchTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBuildingSearchTab(Option2Step.ON);
		};
		this.BuildingSearchTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeBuildingSearchTab(Option2Step.OFF);
		};
		this.LandProductTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeLandProductTab(Option2Step.ON);
		};
		this.LandProductTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeLandProductTab(Option2Step.OFF);
		};
		this.OfflineBattleTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeOfflineBattleTab(Option2Step.ON);
		};
		this.OfflineBattleTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeOfflineBattleTab(Option2Step.OFF);
		};
		this.EventTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEventTab(Option2Step.ON);
		};
		this.EventTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeEventTab(Option2Step.OFF);
		};
		this.NightEventTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeNightEventTab(Option2Step.ON);
		};
		this.NightEventTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeNightEventTab(Option2Step.OFF);
		};
		// The information and account buttons need no OptionData; their handlers call the binder,
		// the UI manager or the clipboard directly.
		this.AccountIdCopyListener.onClick = new UIEventListener.VoidDelegate(this.OnClickAccountIdCopy);
		this.NoticeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNotice);
		this.CafeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickCafe);
		this.CouponListener.onClick = new UIEventListener.VoidDelegate(this.OnClickCoupon);
		this.InquireEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickInquire);
		this.IntroListener.onClick = new UIEventListener.VoidDelegate(this.OnClickIntro);
		this.CreditListener.onClick = new UIEventListener.VoidDelegate(this.OnClickCredit);
		this.LogOutListener.onClick = new UIEventListener.VoidDelegate(this.OnLogOut);
		// The intro button is shown from the binder's EnablePlayCG only here, so it is decided
		// once per instance rather than on each enable.
		this.IntroListener.gameObject.SafeSetActive(SDKBinderManager.Instance.CurrentBinder.EnablePlayCG());
		// Each push row appears only when its SDK property allows it, and this too is set once, on
		// the first Update.
		this.PushEventList[0].SetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_DEFAULT_PUSH_EVENT));
		this.PushEventList[1].SetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_NIGHT_PUSH_EVENT));
		// Both linking buttons hand the binder the same four callbacks, so the results of either
		// kind of linking are handled the same way.
		this.Platform1ButtonListener.onClick = new UIEventListener.VoidDelegate(this.OnClickGoogleAccount);
		this.FacebookButtonListener.onClick = new UIEventListener.VoidDelegate(this.OnClickFacebookAccount);
		this.LeaveAccountListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLeaveAccount);
		this.MiniChatSizeTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatSize(Option2Step.ON);
		};
		this.MiniChatSizeTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatSize(Option2Step.OFF);
		};
		this.MiniChatBroadCastTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatBroadCast(Option2Step.ON);
		};
		this.MiniChatBroadCastTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatBroadCast(Option2Step.OFF);
		};
		this.MiniChatNormalTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatNormal(Option2Step.ON);
		};
		this.MiniChatNormalTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatNormal(Option2Step.OFF);
		};
		this.MiniChatOutpostTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatOutpost(Option2Step.ON);
		};
		this.MiniChatOutpostTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatOutpost(Option2Step.OFF);
		};
		this.MiniChatGuildTab[0].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatGuild(Option2Step.ON);
		};
		this.MiniChatGuildTab[1].EventListener.onClick = delegate(UnityEngine.GameObject go)
		{
			this.OnChangeMiniChatGuild(Option2Step.OFF);
		};
		// Set last, after every listener is in place. From then on Update stops calling
		// SetListener and OnPostEnable resets the tab itself.
		this.mSetListener = true;
	}

	private void OnClickGameTab(UnityEngine.GameObject obj)
	{
		// The argument is not read, which is why SetListener and OnPostEnable can call this with
		// null.
		this.Type = OptionTabType.Game;
		this.OnChangeTab();
	}

	private void OnClickDeviceTab(UnityEngine.GameObject obj)
	{
		// Wired to GameTab. Device is the Type that shows GameContent.
		this.Type = OptionTabType.Device;
		this.OnChangeTab();
	}

	private void OnClickNotificationTab(UnityEngine.GameObject obj)
	{
		this.Type = OptionTabType.Notification;
		this.OnChangeTab();
	}

	private void OnClickInfomationTab(UnityEngine.GameObject obj)
	{
		this.Type = OptionTabType.Infomation;
		this.OnChangeTab();
	}

	private void OnClickAccountTab(UnityEngine.GameObject obj)
	{
		this.Type = OptionTabType.Account;
		this.OnChangeTab();
	}

	private void OnClickMiniChatTab(UnityEngine.GameObject obj)
	{
		this.Type = OptionTabType.MiniChat;
		this.OnChangeTab();
	}

	/// <summary>
	/// Exactly one tab and one content root are active, matching Type. The Account tab has no
	/// refresh here; its buttons are updated by UpdateAccountUI.
	/// </summary>
	private void OnChangeTab()
	{
		// Example: with Type Device only isDeviceTab is true, so GameTab is lit, GameContent is
		// active, UpdateDeviceUI redraws it, and every other tab and content root is turned off.
		OptionTabType type = this.Type;
		bool isGameTab = type == OptionTabType.Game;
		bool isDeviceTab = type == OptionTabType.Device;
		bool isNotificationTab = type == OptionTabType.Notification;
		bool isInfomationTab = type == OptionTabType.Infomation;
		bool isAccountTab = type == OptionTabType.Account;
		bool isMiniChatTab = type == OptionTabType.MiniChat;
		this.GraphicTab.Value = isGameTab;
		this.GameTab.Value = isDeviceTab;
		this.NotificationTab.Value = isNotificationTab;
		this.InfomationTab.Value = isInfomationTab;
		this.AccountTab.Value = isAccountTab;
		this.MiniChatTab.Value = isMiniChatTab;
		this.GraphicContent.SetActive(isGameTab);
		this.GameContent.SetActive(isDeviceTab);
		this.NotificationContent.SetActive(isNotificationTab);
		this.InfomationContent.SetActive(isInfomationTab);
		this.AccountContent.SetActive(isAccountTab);
		this.MiniChatContent.SetActive(isMiniChatTab);
		if (isGameTab)
		{
			this.UpdateGameUI();
		}
		else if (isDeviceTab)
		{
			this.UpdateDeviceUI();
		}
		else if (isNotificationTab)
		{
			this.UpdateNotificationUI();
		}
		else if (isInfomationTab)
		{
			this.UpdateInfomationUI();
		}
		else if (isMiniChatTab)
		{
			this.UpdateMiniChatUI();
		}
	}

	/// <summary>
	/// Apply and Save are both suppressed during an easy preset so the preset applies once at the
	/// end.
	/// </summary>
	private void ApplyOptionData()
	{
		if (this.mEasySetting)
		{
			return;
		}
		OptionData.Instance.Apply();
	}

	/// <summary>
	/// Used by handlers whose options only need storing, such as vibration, notifications, auto
	/// lock and mini chat.
	/// </summary>
	private void SaveOptionData()
	{
		if (this.mEasySetting)
		{
			return;
		}
		OptionData.Instance.Save();
	}

	private void OnChangeEconomizePowerTab(Option2Step value)
	{
		// Redraws from UpdateGameUI raise mUISetting and are ignored here. MAX is not a tab, so it
		// is ignored as well.
		if (this.mUISetting)
		{
			return;
		}
		if (value == Option2Step.MAX)
		{
			return;
		}
		this.SelectSimpleTab(this.EconomizePowerTab, (int)value);
		bool flag = (value == Option2Step.ON) ? true : false;
		// Runs after the tab has been redrawn, so a repeated click still refreshes the display but
		// applies nothing and shows no message.
		if (OptionData.Instance.PowerSaveMode == flag)
		{
			return;
		}
		// From here on PowerSaveMode is true or false, and the quality, shadow and frame-rate
		// handlers check it first, so those rows are locked for as long as it is on.
		OptionData.Instance.PowerSaveMode = flag;
		this.EconomizeOnBackground.SetActive(flag);
		// Every dimmed object follows the flag. An empty array simply skips the loop.
		int num = 0;
		while (num < this.EconomizeOnDimmed.Length)
		{
			this.EconomizeOnDimmed[num].SetActive(flag);
			num++;
		}
		// Applied once the flag and the visuals are set, and before the rows are redrawn and the
		// message is shown.
		this.ApplyOptionData();
		if (flag)
		{
			// Index 3 is past the end of the three easy-quality tabs, so no preset stays lit while
			// power saving forces the low settings.
			this.SelectSimpleTab(this.EasyQualitySettingTab, 3);
			// Index 2 is the LOW slot (HIGH=0, MID=1, LOW=2 as wired in SetListener). Only the tab
			// display changes; the stored qualities are kept so they can be restored when power
			// saving is turned off.
			this.SelectSimpleTab(this.QualityTab, 2);
			this.SelectSimpleTab(this.ShadowTab, 2);
			this.SelectSimpleTab(this.MaxFrameRateTab, 2);
			SystemMessageData.Create(M2StrID.CONFIG_ECONOMIZE_POWER_MODE_ON, SystemMessageType.NORMAL).Show(true);
		}
		else
		{
			// The stored choices were never overwritten while power saving was on, so they can be
			// shown again as they were.
			this.SelectSimpleTab(this.EasyQualitySettingTab, (int)OptionData.Instance.EasyGraphicQuality);
			this.SelectSimpleTab(this.QualityTab, (int)OptionData.Instance.GraphicQuality);
			this.SelectSimpleTab(this.ShadowTab, (int)OptionData.Instance.ShadowQuality);
			this.SelectSimpleTab(this.MaxFrameRateTab, (int)OptionData.Instance.MaxFrameRate);
			SystemMessageData.Create(M2StrID.CONFIG_ECONOMIZE_POWER_MODE_OFF, SystemMessageType.NORMAL).Show(true);
		}
	}

	/// <summary>
	/// Same shape as OnChangeEconomizePowerTab, but it stores only OnAutoPowerSaveMode, toggles its
	/// background and shows its own message. The quality rows are not touched.
	/// </summary>
	private void OnChangeAutoEconomizePowerTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		if (value == Option2Step.MAX)
		{
			return;
		}
		this.SelectSimpleTab(this.AutoEconomizePowerTab, (int)value);
		bool flag = (value == Option2Step.ON) ? true : false;
		if (OptionData.Instance.OnAutoPowerSaveMode == flag)
		{
			return;
		}
		OptionData.Instance.OnAutoPowerSaveMode = flag;
		this.AutoEconomizeOnBackground.SetActive(flag);
		this.ApplyOptionData();
		if (flag)
		{
			SystemMessageData.Create(M2StrID.AUTO_CONFIG_ECONOMIZE_POWER_MODE_ON, SystemMessageType.NORMAL).Show(true);
		}
		else
		{
			SystemMessageData.Create(M2StrID.AUTO_CONFIG_ECONOMIZE_POWER_MODE_OFF, SystemMessageType.NORMAL).Show(true);
		}
	}

	private void OnChangeEasyQualitySettingTab(GraphicQuality value)
	{
		// Quality tabs are locked while power saving is on. Clicks are ignored and the display is
		// not updated.
		if (OptionData.Instance.PowerSaveMode)
		{
			return;
		}
		if (this.mUISetting)
		{
			return;
		}
		// The row is redrawn before the equality check. A MAX call from another handler therefore
		// clears the preset row even when EasyGraphicQuality is already MAX.
		this.SelectSimpleTab(this.EasyQualitySettingTab, (int)value);
		if (OptionData.Instance.EasyGraphicQuality == value)
		{
			return;
		}
		OptionData.Instance.EasyGraphicQuality = value;
		// MAX means "custom": the other quality handlers pass it when the player changes a single
		// setting. It is stored so the preset row shows nothing selected, and then nothing else is
		// driven.
		if (value >= GraphicQuality.MAX)
		{
			return;
		}
		// While this flag is set, ApplyOptionData and SaveOptionData do nothing, and the handlers
		// below do not call back into this method. The result is one Apply after all four changes
		// instead of one per change, and no recursion.
		this.mEasySetting = true;
		// Example: preset MID while quality is HIGH, shadow is HIGH and effects are off. The
		// quality and shadow handlers store MID, and OnChangeEffectTab stores true. None of them
		// calls back here or applies, and the single ApplyOptionData below applies all of it.
		this.OnChangeQualityTab(value);
		this.OnChangeShadowQualityTab(value);
		if (value == GraphicQuality.LOW)
		{
			// LOW turns effects and damage numbers off. Any other preset turns them on.
			this.OnChangeEffectTab(Option2Step.OFF);
			this.OnChangeDamageFontTab(Option2Step.OFF);
		}
		else
		{
			this.OnChangeEffectTab(Option2Step.ON);
			this.OnChangeDamageFontTab(Option2Step.ON);
		}
		// Must be cleared before the final Apply, or ApplyOptionData would return early and
		// nothing would be applied.
		this.mEasySetting = false;
		this.ApplyOptionData();
	}

	private void OnChangeQualityTab(GraphicQuality value)
	{
		// PowerSaveMode is checked before the redraw, so a click cannot replace the LOW display
		// set by OnChangeEconomizePowerTab while power saving is on.
		if (OptionData.Instance.PowerSaveMode)
		{
			return;
		}
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.QualityTab, (int)value);
		if (OptionData.Instance.GraphicQuality == value)
		{
			return;
		}
		OptionData.Instance.GraphicQuality = value;
		// A change made by hand breaks the preset, so the preset is marked custom (MAX). This is
		// skipped while a preset is driving the change.
		if (!this.mEasySetting)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.MAX);
		}
		// Applied immediately outside a preset. Inside a preset this returns early and the preset
		// applies once at its end.
		this.ApplyOptionData();
	}

	private void OnChangeShadowQualityTab(GraphicQuality value)
	{
		if (OptionData.Instance.PowerSaveMode)
		{
			return;
		}
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.ShadowTab, (int)value);
		// This cast relies on ShadowQuality sharing GraphicQuality's numbering (HIGH=0, MID=1,
		// LOW=2), because the same index is used to pick the tab.
		ShadowQuality shadowQuality = (ShadowQuality)value;
		if (OptionData.Instance.ShadowQuality == shadowQuality)
		{
			return;
		}
		OptionData.Instance.ShadowQuality = shadowQuality;
		// The same custom-marking rule as in OnChangeQualityTab, skipped while a preset drives
		// this handler.
		if (!this.mEasySetting)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.MAX);
		}
		this.ApplyOptionData();
	}

	private void OnChangeMaxFrameRateTab(GraphicQuality value)
	{
		if (OptionData.Instance.PowerSaveMode)
		{
			return;
		}
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MaxFrameRateTab, (int)value);
		// This cast likewise assumes MaxFrameRateOption is numbered in the same order as the three
		// tabs.
		MaxFrameRateOption maxFrameRateOption = (MaxFrameRateOption)value;
		if (OptionData.Instance.MaxFrameRate == maxFrameRateOption)
		{
			return;
		}
		// Frame rate is outside the preset: OnChangeEasyQualitySettingTab never sets it, and this
		// handler never marks the preset custom.
		OptionData.Instance.MaxFrameRate = maxFrameRateOption;
		this.ApplyOptionData();
	}

	private void OnChangeEffectTab(Option2Step value)
	{
		// Unlike the three quality rows, effects carry no PowerSaveMode check. While power saving
		// is on, the custom-marking call below returns at its own PowerSaveMode check, so the
		// preset value stays as stored.
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.EffectTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.DisplayEffect == flag)
		{
			return;
		}
		OptionData.Instance.DisplayEffect = flag;
		if (!this.mEasySetting)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.MAX);
		}
		this.ApplyOptionData();
	}

	private void OnChangeDamageFontTab(Option2Step value)
	{
		// Like effects, damage numbers carry no PowerSaveMode check and can change while power
		// saving is on.
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.DamageFontTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.DisplayDamageFont == flag)
		{
			return;
		}
		OptionData.Instance.DisplayDamageFont = flag;
		if (!this.mEasySetting)
		{
			this.OnChangeEasyQualitySettingTab(GraphicQuality.MAX);
		}
		// This one saves rather than applies, unlike the other graphic options. During a preset
		// the save is skipped, and the later Apply is expected to cover it.
		this.SaveOptionData();
	}

	private void OnClickSoundEffectToggle(UnityEngine.GameObject obj)
	{
		if (this.mUISetting)
		{
			return;
		}
		// Toggling leaves SoundEffectScale as it is, so unmuting goes back to the previous slider
		// level.
		OptionData.Instance.SoundEffect = !OptionData.Instance.SoundEffect;
		// The toggle is set from the stored value after the flip, so the display matches
		// OptionData rather than the click.
		this.SoundEffectToggle.Value = OptionData.Instance.SoundEffect;
		this.ApplyOptionData();
	}

	private void OnChangeSoundEffect()
	{
		if (this.mUISetting)
		{
			return;
		}
		// A slider at exactly 0 counts as muted. Any other value unmutes and stores that scale.
		OptionData.Instance.SoundEffect = ((this.SoundEffectSlider.value == 0f) ? false : true);
		// Example: a slider at 0.4 stores SoundEffect true and scale 0.4. A slider at 0 stores
		// false and scale 0, and a later toggle leaves that scale at 0.
		OptionData.Instance.SoundEffectScale = this.SoundEffectSlider.value;
		this.SoundEffectToggle.Value = OptionData.Instance.SoundEffect;
		this.ApplyOptionData();
	}

	private void OnClickBgmToggle(UnityEngine.GameObject obj)
	{
		if (this.mUISetting)
		{
			return;
		}
		// Mirrors the sound-effect toggle: it flips Bgm and keeps BgmScale.
		OptionData.Instance.Bgm = !OptionData.Instance.Bgm;
		this.BGMToggle.Value = OptionData.Instance.Bgm;
		this.ApplyOptionData();
	}

	private void OnChangeBgm()
	{
		if (this.mUISetting)
		{
			return;
		}
		// Mirrors OnChangeSoundEffect: a level of exactly 0 mutes, and any other level unmutes and
		// becomes BgmScale.
		OptionData.Instance.Bgm = ((this.BGMSlider.value == 0f) ? false : true);
		OptionData.Instance.BgmScale = this.BGMSlider.value;
		this.BGMToggle.Value = OptionData.Instance.Bgm;
		this.ApplyOptionData();
	}

	private void OnChangeCameraSpeedY()
	{
		if (this.mUISetting)
		{
			return;
		}
		// This maps slider 0..1 onto [MIN, MAX]. For example, with MIN 1 and MAX 5, a slider at
		// 0.5 gives 0.5*4+1 = 3. UpdateDeviceUI applies the inverse.
		float num = (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MAX - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MIN;
		OptionData.Instance.CameraSpeedY = this.CameraSpeedYSlider.value * num + (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MIN;
		this.ApplyOptionData();
	}

	private void OnChangeCameraSpeedX()
	{
		if (this.mUISetting)
		{
			return;
		}
		// The same mapping as OnChangeCameraSpeedY, using the horizontal limits. For example, with
		// MIN 2 and MAX 6, a slider at 0.25 gives 0.25*4+2 = 3.
		float num = (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MAX - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MIN;
		OptionData.Instance.CameraSpeedX = this.CameraSpeedXSlider.value * num + (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MIN;
		this.ApplyOptionData();
	}

	private void OnChangeAlwaysScreen(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.AlwaysScreenOnTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.AlwaysScreen == flag)
		{
			return;
		}
		OptionData.Instance.AlwaysScreen = flag;
		// Applied rather than only saved, like the graphic and sound options.
		this.ApplyOptionData();
	}

	private void OnChangeVibratePVPMatching(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.VibratePVPMatchingTab, (int)value);
		VibrateNotify vibrateNoti = OptionData.Instance.VibrateNoti;
		// Vibration settings are bit flags in a single VibrateNotify value. Only this bit is
		// tested and changed, and the other flags are kept.
		bool wasOn = (vibrateNoti & VibrateNotify.PVP_MATCHING) == VibrateNotify.PVP_MATCHING;
		bool isOn = value == Option2Step.ON;
		if (wasOn == isOn)
		{
			return;
		}
		if (isOn)
		{
			// Example: with PVP_MATCHING and CONTINUOUS_BATTLE both set, turning this row off
			// clears only PVP_MATCHING and leaves CONTINUOUS_BATTLE set.
			OptionData.Instance.VibrateNoti |= VibrateNotify.PVP_MATCHING;
		}
		else
		{
			OptionData.Instance.VibrateNoti &= ~VibrateNotify.PVP_MATCHING;
		}
		// Vibration flags are saved, not applied.
		this.SaveOptionData();
	}

	private void OnChangeVibrateContinuousBattle(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.VibrateContinuousBattleTab, (int)value);
		VibrateNotify vibrateNoti = OptionData.Instance.VibrateNoti;
		// Tests only the CONTINUOUS_BATTLE bit, so this row is independent of the PVP matching
		// row.
		bool wasOn = (vibrateNoti & VibrateNotify.CONTINUOUS_BATTLE) == VibrateNotify.CONTINUOUS_BATTLE;
		bool isOn = value == Option2Step.ON;
		if (wasOn == isOn)
		{
			return;
		}
		if (isOn)
		{
			OptionData.Instance.VibrateNoti |= VibrateNotify.CONTINUOUS_BATTLE;
		}
		else
		{
			OptionData.Instance.VibrateNoti &= ~VibrateNotify.CONTINUOUS_BATTLE;
		}
		this.SaveOptionData();
	}

	private void OnChangeEmoticon(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.EmoticonTab, (int)value);
		// This has no equality check; the setter is called on every click. Whether it persists the
		// value is up to OptionData.
		OptionData.Instance.SetEnableEmoticon(value == Option2Step.ON);
	}

	private void OnChangeAutoLockTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.AutoLockTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.AutoLock == flag)
		{
			return;
		}
		OptionData.Instance.AutoLock = flag;
		// Saved only, like the notification rows.
		this.SaveOptionData();
	}

	private void OnChangeAPTicketTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		// Each local-notification row follows the same steps: redraw, skip if unchanged, store,
		// save, and cancel pending pushes of its own LocalPushType when turned off.
		this.SelectSimpleTab(this.APTicketTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiAPTicket == flag)
		{
			return;
		}
		OptionData.Instance.NotiAPTicket = flag;
		this.SaveOptionData();
		// Turning a local-notification category off also cancels any notifications of that kind
		// already scheduled. Turning it on schedules nothing here.
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.FilledApTicket);
		}
	}

	private void OnChangePVP1TicketTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.PVP1TicketTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiPVP1Ticket == flag)
		{
			return;
		}
		OptionData.Instance.NotiPVP1Ticket = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.FilledPVP1Ticket);
		}
	}

	private void OnChangePVP3TicketTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.PVP3TicketTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiPVP3Ticket == flag)
		{
			return;
		}
		OptionData.Instance.NotiPVP3Ticket = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.FilledPVP3Ticket);
		}
	}

	private void OnChangeFreeGachaTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.FreeGachaTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiFreeGacha == flag)
		{
			return;
		}
		OptionData.Instance.NotiFreeGacha = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.FreeGacha);
		}
	}

	private void OnChangeBuildingProduceTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.BuildingProduceTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiBuildingProduce == flag)
		{
			return;
		}
		OptionData.Instance.NotiBuildingProduce = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.CompleteBuildingProduce);
		}
	}

	private void OnChangeBuildingSearchTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.BuildingSearchTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiBuildingSearch == flag)
		{
			return;
		}
		OptionData.Instance.NotiBuildingSearch = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.CompleteBuildingSearch);
		}
	}

	private void OnChangeLandProductTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.LandProductTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiLandProduct == flag)
		{
			return;
		}
		OptionData.Instance.NotiLandProduct = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.CompleteLandProduct);
		}
	}

	private void OnChangeOfflineBattleTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.OfflineBattleTab, (int)value);
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiOfflineBattle == flag)
		{
			return;
		}
		OptionData.Instance.NotiOfflineBattle = flag;
		this.SaveOptionData();
		if (!flag)
		{
			SDKBinderManager.Instance.UnregisterDependenciesLocalPush(LocalPushType.EndOfflineBattle);
		}
	}

	private void OnChangeEventTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		// Unlike the other rows, the row is not redrawn here. It changes only when the SDK
		// callback arrives.
		bool flag = value == Option2Step.ON;
		// NotiEvent is the value OnPreEnable read from the SDK, or the last one a callback stored.
		if (OptionData.Instance.NotiEvent == flag)
		{
			return;
		}
		// Device push state is not stored here. The SDK call is made, and
		// OnToggleDefaultPushStatus records what it reports. The tab is updated only in that
		// callback.
		SDKBinderManager.Instance.CurrentBinder.SetPushStatus(PushType.DEFAULT_PUSH, flag, new System.Action<bool>(this.OnToggleDefaultPushStatus));
	}

	private void OnChangeNightEventTab(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		bool flag = value == Option2Step.ON;
		if (OptionData.Instance.NotiNightEvent == flag)
		{
			return;
		}
		// Same flow as OnChangeEventTab, for night push, with OnToggleNightPushStatus as the
		// callback.
		SDKBinderManager.Instance.CurrentBinder.SetPushStatus(PushType.NIGHT_PUSH, flag, new System.Action<bool>(this.OnToggleNightPushStatus));
	}

	private void OnToggleDefaultPushStatus(bool success)
	{
		// The callback's result becomes the stored state, so the tab reflects what the SDK reports
		// rather than what the player clicked.
		OptionData.Instance.NotiEvent = success;
		this.SaveOptionData();
		// Index 0 when push ends up on and 1 when it ends up off, matching the ON and OFF slots.
		this.SelectSimpleTab(this.EventTab, (!success) ? 1 : 0);
	}

	private void OnToggleNightPushStatus(bool success)
	{
		OptionData.Instance.NotiNightEvent = success;
		this.SaveOptionData();
		// When night push ends up off, do-not-disturb mode is also set through the SDK.
		if (!success)
		{
			SDKBinderManager.Instance.SetNoDisturbMode();
		}
		this.SelectSimpleTab(this.NightEventTab, (!success) ? 1 : 0);
	}

	private void OnClickAccountIdCopy(UnityEngine.GameObject obj)
	{
		if (this.mUISetting)
		{
			return;
		}
		// Calls OnClipboardCopySuccess on the platform activity, passing the label text and a
		// listener that reports the outcome back through OnClipboardCopyCallback.
		M2PlatformUtil.CurrentActivity.Call("OnClipboardCopySuccess", new object[]
		{
			this.AccountIdLabel.text,
			new ClipboardCopyListener(new System.Action<bool>(this.OnClipboardCopyCallback))
		});
	}

	private void OnClipboardCopyCallback(bool success)
	{
		// Only the text differs between the two outcomes; both show a normal system message.
		string msg;
		if (success)
		{
			msg = M2Util.OutputString(M2StrID.CONFIG_ACCOUNT_ID_COPY_COMPLETE_MESSAGE, StringType.UI, true);
		}
		else
		{
			msg = M2Util.OutputString(M2StrID.CONFIG_ACCOUNT_ID_COPY_FAIL_MESSAGE, StringType.UI, true);
		}
		SystemMessageData.Create(msg, SystemMessageType.NORMAL).Show(false);
	}

	private void OnClickNotice(UnityEngine.GameObject obj)
	{
		// Notice opens the binder's homepage and Cafe opens the binder's cafe. Neither checks
		// mUISetting.
		SDKBinderManager.Instance.CurrentBinder.OpenHomepage();
	}

	private void OnClickCafe(UnityEngine.GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.OpenCafe();
	}

	private void OnClickCoupon(UnityEngine.GameObject obj)
	{
		// Pushed as an additive page, so OnPostDisable pops it when this page closes.
		M2.UI.PushAdditivePage(UIPageKind.Page_CouponRegister, null);
	}

	private void OnClickInquire(UnityEngine.GameObject obj)
	{
		// Help is chosen in order: the SDK help page, then the web form if IGS_CS_ENABLE,
		// otherwise mail.
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_HELP))
		{
			SDKBinderManager.Instance.CurrentBinder.OpenHelp();
		}
		else if (M2SharedConfig.Instance.IGS_CS_ENABLE)
		{
			M2AppUtil.OpenInquireWeb();
		}
		else
		{
			M2AppUtil.OpenInquireMail();
		}
	}

	private void OnClickIntro(UnityEngine.GameObject obj)
	{
		// The finish callback pops the player page itself. The movie list is copied into an array
		// from INTRO_MOVE_FILES at click time.
		PageMoviePlayer.PageData pageData = new PageMoviePlayer.PageData(delegate
		{
			M2.UI.PopAdditivePage(UIPageKind.Main_MoviePlayer);
		}, M2SharedConfig.Instance.INTRO_MOVE_FILES.ToArray());
		M2.UI.PushAdditivePage(UIPageKind.Main_MoviePlayer, pageData);
	}

	private void OnClickCredit(UnityEngine.GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Credit, null);
	}

	private void OnLogOut(UnityEngine.GameObject obj)
	{
		// Only a successful logout shows the dialog. Its button returns to the title screen.
		// Failure does nothing.
		SDKBinderManager.Instance.CurrentBinder.TryLogout(delegate(bool success)
		{
			if (success)
			{
				// A one-button dialog that is queued through NotifyMgr rather than shown directly.
				// Its only listener returns to the title screen.
				SystemDialogData sysData = new SystemDialogData(M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT_DIOLOG_INFO_MESSAGE, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, delegate(UnityEngine.GameObject tempObj)
				{
					GameManager.Instance.ReturnToTitle();
				}, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
				NotifyMgr.Instance.AddNotifyData(sysData);
			}
		});
	}

	private void OnClickGoogleAccount(UnityEngine.GameObject obj)
	{
		// The binder reports through one of four handlers. OnMoveToLogin and OnLoadFromServer ask
		// the player, and OnLinkingSuccess and OnLinkingFail refresh the buttons and show the
		// message.
		SDKBinderManager.Instance.CurrentBinder.Platform1Linking(new System.Action<string>(this.OnMoveToLogin), new System.Action<string>(this.OnLoadFromServer), new System.Action<string>(this.OnLinkingSuccess), new System.Action<string>(this.OnLinkingFail));
	}

	private void OnClickFacebookAccount(UnityEngine.GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.FacebookLinking(new System.Action<string>(this.OnMoveToLogin), new System.Action<string>(this.OnLoadFromServer), new System.Action<string>(this.OnLinkingSuccess), new System.Action<string>(this.OnLinkingFail));
	}

	private void OnClickLeaveAccount(UnityEngine.GameObject obj)
	{
		// Leaving is refused while the player holds any guild position other than the default
		// value.
		if (Player.Instance.GuildPosition != default(GuildPosition))
		{
			NotifyMgr.Instance.AddSystemErrorDialog((ContentsErrorCode)64, false);
			return;
		}
		// Pushed as an additive page, so OnPostDisable pops it when this page closes.
		M2.UI.PushAdditivePage(UIPageKind.Page_ConfigLeaveAccount, null);
	}

	private void OnMoveToLogin(string msg)
	{
		// Only the positive button has a listener. Without pressing it, client data is kept and
		// the game stays where it is.
		SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).SetPositiveListener(delegate(UnityEngine.GameObject o)
		{
			// Client data is deleted before returning to title, so the next login starts from the
			// linked account.
			SDKBinderManager.Instance.CurrentBinder.DeleteClientData();
			GameManager.Instance.ReturnToTitle();
		}).Show(false);
	}

	private void OnLoadFromServer(string msg)
	{
		// The player's choice goes back to the binder, true for load and false for decline. Only
		// the positive button gets a custom label.
		SystemDialogData systemDialogData = SystemDialogData.Create(msg, DialogButtonType.TWO_BUTTON);
		systemDialogData.SetPositiveListener(delegate(UnityEngine.GameObject o)
		{
			SDKBinderManager.Instance.CurrentBinder.OnClickLinkingLoadFromServer(true);
		});
		systemDialogData.SetNegativeListener(delegate(UnityEngine.GameObject o)
		{
			SDKBinderManager.Instance.CurrentBinder.OnClickLinkingLoadFromServer(false);
		});
		systemDialogData.PositiveLabel = M2Util.OutputString(M2StrID.COMMON_TEXT_DATA_LOAD, StringType.UI, true);
		systemDialogData.Show(false);
	}

	private void OnLinkingSuccess(string msg)
	{
		// The account buttons are refreshed after linking, whether it succeeds or fails, because
		// the linked state may have changed either way.
		this.UpdateAccountUI();
		SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).Show(false);
	}

	private void OnLinkingFail(string msg)
	{
		this.UpdateAccountUI();
		SystemDialogData.Create(msg, DialogButtonType.ONE_BUTTON).Show(false);
	}

	private void OnChangeMiniChatSize(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MiniChatSizeTab, (int)value);
		// No equality check: every click stores the value through the setter and saves.
		OptionData.Instance.SetMiniChatSize(value == Option2Step.ON);
		// WorldMgr.Instance is checked for null, so this runs outside the world too. The notice is
		// shown only when enlarging during a stage.
		if (value == Option2Step.ON && WorldMgr.Instance != null && WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.STAGE)
		{
			SystemMessageData.Create(M2StrID.CONFIG_APPLY_LINE_THREE_BY_BATTLE_DESC, SystemMessageType.NORMAL).Show(false);
		}
		this.SaveOptionData();
	}

	private void OnChangeMiniChatBroadCast(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MiniChatBroadCastTab, (int)value);
		// The broadcast, normal, outpost and guild rows all redraw, store through their OptionData
		// setter and save, with no equality check.
		OptionData.Instance.SetMiniChatBroadCast(value == Option2Step.ON);
		this.SaveOptionData();
	}

	private void OnChangeMiniChatNormal(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MiniChatNormalTab, (int)value);
		OptionData.Instance.SetMiniChatNormal(value == Option2Step.ON);
		this.SaveOptionData();
	}

	private void OnChangeMiniChatOutpost(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MiniChatOutpostTab, (int)value);
		OptionData.Instance.SetMiniChatOutpost(value == Option2Step.ON);
		this.SaveOptionData();
	}

	private void OnChangeMiniChatGuild(Option2Step value)
	{
		if (this.mUISetting)
		{
			return;
		}
		this.SelectSimpleTab(this.MiniChatGuildTab, (int)value);
		OptionData.Instance.SetMiniChatGuild(value == Option2Step.ON);
		this.SaveOptionData();
	}

	private void UpdateGameUI()
	{
		// mUISetting marks the refresh as a programmatic one. Every handler returns early while it
		// is set, so redrawing tabs never writes or saves options.
		this.mUISetting = true;
		// Boolean rows select 0 when the option is on and 1 when it is off.
		this.SelectSimpleTab(this.EconomizePowerTab, (!OptionData.Instance.PowerSaveMode) ? 1 : 0);
		this.EconomizeOnBackground.gameObject.SetActive(OptionData.Instance.PowerSaveMode);
		for (int i = 0; i < this.EconomizeOnDimmed.Length; i++)
		{
			this.EconomizeOnDimmed[i].SetActive(OptionData.Instance.PowerSaveMode);
		}
		this.SelectSimpleTab(this.AutoEconomizePowerTab, (!OptionData.Instance.OnAutoPowerSaveMode) ? 1 : 0);
		this.AutoEconomizeOnBackground.gameObject.SetActive(OptionData.Instance.OnAutoPowerSaveMode);
		this.SelectSimpleTab(this.EasyQualitySettingTab, (int)OptionData.Instance.EasyGraphicQuality);
		// Quality, shadow and frame rate show the values stored in OptionData.
		this.SelectSimpleTab(this.QualityTab, (int)OptionData.Instance.GraphicQuality);
		this.SelectSimpleTab(this.ShadowTab, (int)OptionData.Instance.ShadowQuality);
		this.SelectSimpleTab(this.MaxFrameRateTab, (int)OptionData.Instance.MaxFrameRate);
		this.SelectSimpleTab(this.EffectTab, (!OptionData.Instance.DisplayEffect) ? 1 : 0);
		this.SelectSimpleTab(this.DamageFontTab, (!OptionData.Instance.DisplayDamageFont) ? 1 : 0);
		this.SelectSimpleTab(this.AutoLockTab, (!OptionData.Instance.AutoLock) ? 1 : 0);
		// Cleared at the end so later clicks reach the handlers again.
		this.mUISetting = false;
	}

	private void UpdateDeviceUI()
	{
		this.mUISetting = true;
		this.BGMToggle.Value = OptionData.Instance.Bgm;
		// Slider values are written while mUISetting is raised, so the sound, BGM and camera
		// handlers cannot store them back.
		this.BGMSlider.value = OptionData.Instance.BgmScale;
		float num = (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MAX - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MIN;
		float num2 = (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MAX - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MIN;
		// This is the inverse of OnChangeCameraSpeedY: (speed-MIN)/(MAX-MIN). With MIN 1, MAX 5
		// and speed 3, it gives 0.5. If MAX equals MIN, this divides by zero.
		this.CameraSpeedYSlider.value = (OptionData.Instance.CameraSpeedY - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_VERTICAL_MIN) / num;
		this.CameraSpeedXSlider.value = (OptionData.Instance.CameraSpeedX - (float)M2SharedConfig.Instance.CAMERA_SENSITIVITY_HORIZONTAL_MIN) / num2;
		this.SoundEffectToggle.Value = OptionData.Instance.SoundEffect;
		this.SoundEffectSlider.value = OptionData.Instance.SoundEffectScale;
		this.SelectSimpleTab(this.AlwaysScreenOnTab, (!OptionData.Instance.AlwaysScreen) ? 1 : 0);
		// Each vibration row tests only its own bit in VibrateNoti.
		this.SelectSimpleTab(this.VibratePVPMatchingTab, ((OptionData.Instance.VibrateNoti & VibrateNotify.PVP_MATCHING) != VibrateNotify.PVP_MATCHING) ? 1 : 0);
		this.SelectSimpleTab(this.VibrateContinuousBattleTab, ((OptionData.Instance.VibrateNoti & VibrateNotify.CONTINUOUS_BATTLE) != VibrateNotify.CONTINUOUS_BATTLE) ? 1 : 0);
		this.SelectSimpleTab(this.EmoticonTab, (!OptionData.Instance.EnableEmoticon) ? 1 : 0);
		this.mUISetting = false;
	}

	private void UpdateNotificationUI()
	{
		this.mUISetting = true;
		this.SelectSimpleTab(this.APTicketTab, (!OptionData.Instance.NotiAPTicket) ? 1 : 0);
		this.SelectSimpleTab(this.PVP1TicketTab, (!OptionData.Instance.NotiPVP1Ticket) ? 1 : 0);
		this.SelectSimpleTab(this.PVP3TicketTab, (!OptionData.Instance.NotiPVP3Ticket) ? 1 : 0);
		this.SelectSimpleTab(this.FreeGachaTab, (!OptionData.Instance.NotiFreeGacha) ? 1 : 0);
		this.SelectSimpleTab(this.BuildingProduceTab, (!OptionData.Instance.NotiBuildingProduce) ? 1 : 0);
		this.SelectSimpleTab(this.BuildingSearchTab, (!OptionData.Instance.NotiBuildingSearch) ? 1 : 0);
		this.SelectSimpleTab(this.LandProductTab, (!OptionData.Instance.NotiLandProduct) ? 1 : 0);
		this.SelectSimpleTab(this.OfflineBattleTab, (!OptionData.Instance.NotiOfflineBattle) ? 1 : 0);
		// These two rows show the push states that OnPreEnable re-reads from the SDK, or that a
		// push callback stored later.
		this.SelectSimpleTab(this.EventTab, (!OptionData.Instance.NotiEvent) ? 1 : 0);
		this.SelectSimpleTab(this.NightEventTab, (!OptionData.Instance.NotiNightEvent) ? 1 : 0);
		this.mUISetting = false;
	}

	private void UpdateInfomationUI()
	{
		this.mUISetting = true;
		// Information buttons are laid out three per row before the account id and version are
		// filled in.
		this.InfomationGrid.maxPerLine = 3;
		this.InfomationGrid.RepositionImmediately();
		// Read from the binder on every visit to this tab, so the label and OnClickAccountIdCopy
		// use the current id.
		this.AccountIdLabel.text = SDKBinderManager.Instance.CurrentBinder.GetAccountId();
		this.AppVersion.text = M2Define.GetAppVersion(true);
		this.mUISetting = false;
	}

	/// <summary>
	/// Both callbacks set the button look from the SDK's reply: a connected account gets full alpha
	/// and BG_LIST_002, and an unlinked one gets half alpha and BG_LIST_001. Only the Platform1
	/// button is enabled or disabled.
	/// </summary>
	private void UpdateAccountUI()
	{
		SDKBinderManager.Instance.CurrentBinder.LinkingStatus(delegate(bool linked)
		{
			// The Platform1 icon is set through the binder, while the second callback loads its
			// icon from resources.
			SDKBinderManager.Instance.CurrentBinder.SetLinkingPlatformIcon(this.Platform1Texture);
			if (linked)
			{
				this.Platform1ButtonBackground.spriteName = "BG_LIST_002";
				GUIHelper.UpdateButtonEnableUI(this.Platform1ButtonListener, true, true);
				this.Platform1Texture.alpha = 1f;
				this.Platform1ButtonLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CONNECTED, StringType.UI, true);
			}
			else
			{
				this.Platform1ButtonBackground.spriteName = "BG_LIST_001";
				GUIHelper.UpdateButtonEnableUI(this.Platform1ButtonListener, false, true);
				this.Platform1Texture.alpha = 0.5f;
				this.Platform1ButtonLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NOT_CONNECTED, StringType.UI, true);
			}
		}, delegate(bool linked)
		{
			this.FacebookTexture.mainTexture = ResourceMgr.LoadTexture("ICON_SYSTEM@FACEBOOK", false, false, false);
			if (linked)
			{
				this.FacebookButtonBackground.spriteName = "BG_LIST_002";
				this.FacebookTexture.alpha = 1f;
				this.FacebookButtonLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CONNECTED, StringType.UI, true);
			}
			else
			{
				this.FacebookButtonBackground.spriteName = "BG_LIST_001";
				this.FacebookTexture.alpha = 0.5f;
				this.FacebookButtonLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NOT_CONNECTED, StringType.UI, true);
			}
		});
	}

	/// <summary>
	/// Unlike the other refresh methods, this one does not set mUISetting.
	/// </summary>
	private void UpdateMiniChatUI()
	{
		// Same mapping as the other boolean rows: 0 when the option is on, 1 when it is off.
		this.SelectSimpleTab(this.MiniChatSizeTab, (!OptionData.Instance.MiniChatSize) ? 1 : 0);
		this.SelectSimpleTab(this.MiniChatBroadCastTab, (!OptionData.Instance.MiniChatBroadCast) ? 1 : 0);
		this.SelectSimpleTab(this.MiniChatNormalTab, (!OptionData.Instance.MiniChatNormal) ? 1 : 0);
		this.SelectSimpleTab(this.MiniChatOutpostTab, (!OptionData.Instance.MiniChatOutpost) ? 1 : 0);
		this.SelectSimpleTab(this.MiniChatGuildTab, (!OptionData.Instance.MiniChatGuild) ? 1 : 0);
	}

	private void OnClickClose(UnityEngine.GameObject obj)
	{
		// Pops this page by the same kind that GetPageKind reports.
		M2.UI.PopAdditivePage(UIPageKind.Page_Config);
	}

	/// <summary>
	/// Selects exactly the tab at selectValue and clears the rest. An index outside the array (such
	/// as 3 for a three-tab array) clears every tab, which is how "no preset" is shown.
	/// </summary>
	private void SelectSimpleTab(UISimpleTab[] tabs, int selectValue)
	{
		// Example: selectValue 1 on a three-tab array gives false, true, false; -1 or 3 gives all
		// false. Every tab is written, so no earlier selection remains.
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].Value = (selectValue == i);
		}
	}

	/// <summary>
	/// Carries UseTopBar into SetPageData. The base is always given Page_Config, the kind
	/// GetPageKind reports.
	/// </summary>
	public class PageData : PageBaseData
	{
		public bool UseTopBar;

		public PageData(bool useTopBar) : base(UIPageKind.Page_Config)
		{
			this.UseTopBar = useTopBar;
		}
	}
}
