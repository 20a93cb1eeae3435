/*
 * Runs the three foldable slide menus on the town screen (Quest, Event and Notice). Awake wires
 * the buttons, focus targets and indicators. The click handlers then push additive pages, call the
 * SDK binder, or open and fold slides. SetSlide opens one slide type and folds every other type
 * the binder reports. Each goes through Co_Slide, which records a transitional status in
 * mSlideStatuses, starts tweens via SetOpenSlide or SetFoldSlide, then settles to Open or Close.
 * UpdateButtonVisible decides which event buttons are active and splits them between the two event
 * grids, which the event slide's sizing depends on.
 */
using M2;
using SytaVia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITownSlideMenu : MonoBehaviour
{
	/// <summary>
	/// Has the same value as the six-button limit written as a literal in MoveEventListener and
	/// GetTweenObjects.
	/// </summary>
	private const int EVENT_GRID1_MAX_NUM = 6;

	/// <summary>
	/// One status per slide, indexed by SlideType minus Quest: Quest is 0, Event is 1 and Notice is
	/// 2. None has no slot, and every slide starts closed.
	/// </summary>
	private UITownSlideMenu.SlideStatus[] mSlideStatuses = new UITownSlideMenu.SlideStatus[]
	{
		UITownSlideMenu.SlideStatus.Close,
		UITownSlideMenu.SlideStatus.Close,
		UITownSlideMenu.SlideStatus.Close
	};

	/// <summary>
	/// Length in seconds of every slide tween, of the wait in Co_Slide before a fold finishes, and
	/// of the total stagger spread across a slide's wide contents.
	/// </summary>
	private float mSlideDuration = 0.2f;

	public UIWidget QuestWideGradation;

	public UIWidget QuestWideRoot;

	public UIWidget QuestOpenContent;

	public UIEventListener QuestOpenListener;

	public UIEventListener QuestFoldListener;

	public UIEventListener QuestListener;

	public UIEventListener ScenarioListener;

	public UIEventListener StoryTownListener;

	public UIEventListener StoryPcListener;

	public UIEventListener ShortCutOutpostListener;

	public GameObject QuestFoldContent;

	public GameObject QuestContent;

	public GameObject ScenarioContent;

	public GameObject StoryTownContent;

	public GameObject StoryPcContent;

	public GameObject ShortCutOutpostContent;

	public UIGrid EventGrid1;

	public UIGrid EventGrid2;

	public UIWidget EventWideGradation;

	public UIWidget EventWideRoot;

	public UIWidget EventOpenContent;

	public UIEventListener EventOpenListener;

	public UIEventListener EventFoldListener;

	public UIEventListener EventListener;

	public UIEventListener WebEventListener;

	public UIEventListener DailyTimeListener;

	public UIEventListener LoginWeeklyListener;

	public UIEventListener LoginMonthlyListener;

	public UIEventListener AdditionalLoginWeeklyListener;

	public UIEventListener Event7DayCashChargeListener;

	public UIEventListener Quest7DayEventListener;

	public UIEventListener PhoneNumberListener;

	public GameObject EventFoldContent;

	public GameObject EventContent;

	public GameObject WebEventContent;

	public GameObject DailyTimeContent;

	public GameObject LoginWeeklyContent;

	public GameObject LoginMonthlyContent;

	public GameObject AdditionalLoginWeeklyContent;

	public UILabel AdditionalLoginWeeklyLabel;

	public GameObject Event7DayCashChargeContent;

	public GameObject Quest7DayEventContent;

	public GameObject PhoneNumberContent;

	public UIWidget NoticeWideRoot;

	public UIWidget NoticeOpenContent;

	public UIEventListener NoticeOpenListener;

	public UIEventListener NoticeFoldListener;

	public UIEventListener NoticeListener;

	public UIEventListener NaverCafeListener;

	public UIEventListener PlatformListener;

	public GameObject NoticeFoldContent;

	public GameObject NoticeContent;

	public GameObject NaverCafeContent;

	public GameObject PlatformContent;

	public UITexture PlatformIcon;

	public GameObject PlatformSubMenu;

	public UIEventListener PlatformRankingListener;

	public UIEventListener PlatformAchievementListener;

	public Transform QuestOpenIndicatorRoot;

	public Transform QuestIndicatorRoot;

	public Transform ScenarioIndicatorRoot;

	public Transform StoryTownIndicatorRoot;

	public Transform StoryPcIndicatorRoot;

	public Transform OutPostIndicatorRoot;

	public Transform EventOpenIndicatorRoot;

	public Transform EventIndicatorRoot;

	public Transform DailyTimeIndicatorRoot;

	public Transform Event7DayCashChargeIndicatorRoot;

	public Transform Quest7DayEventIndicatorRoot;

	public UIIndicator QuestOpenIndicator;

	public UIIndicator QuestIndicator;

	public UIIndicator ScenarioIndicator;

	public UIIndicator StoryTownIndicator;

	public UIIndicator StoryPcIndicator;

	public UIIndicator OutPostIndicator;

	public UIIndicator EventOpenIndicator;

	public UIIndicator EventIndicator;

	public UIIndicator DailyTimeIndicator;

	public UIIndicator Event7DayCashChargeIndicator;

	public UIIndicator Quest7DayEventIndicator;

	/// <summary>
	/// Candidate event buttons in display order; MoveEventListener distributes the active ones
	/// between EventGrid1 and EventGrid2.
	/// </summary>
	public GameObject[] EventSortingList;

	/// <summary>
	/// Registration order is not significant, but every listener and indicator field must be
	/// assigned in the scene, because they are used here without null checks.
	/// </summary>
	private void Awake()
	{
		UIFocusInfo.SetFocusInfo(this.QuestOpenListener, UIFocusKind.QUEST_SLIDE_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.ScenarioListener, UIFocusKind.MISSION_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.StoryTownListener, UIFocusKind.STORY_TOWN_QUEST_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.StoryPcListener, UIFocusKind.STORY_PC_QUEST_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.EventOpenListener, UIFocusKind.EVENT_SLIDE_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.DailyTimeListener, UIFocusKind.CONNECT_REWARD_BUTTON, 0L, false);
		IndicatorMgr.Instance.TownMainEventIndicator = this.EventOpenIndicator;
		IndicatorMgr.Instance.EventDailyTimeRewardIndicator = this.DailyTimeIndicator;
		IndicatorMgr.Instance.EventOperationRewardIndicator = this.EventIndicator;
		IndicatorMgr.Instance.Event7DayCashChargeIndicator = this.Event7DayCashChargeIndicator;
		// The 7-day quest button only becomes a focus target and a registered indicator when the
		// SDK enables it in this menu. Its indicator is still positioned below either way.
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU))
		{
			UIFocusInfo.SetFocusInfo(this.Quest7DayEventListener, UIFocusKind.LOBY_7DAYEVENT_BUTTON, 0L, false);
			IndicatorMgr.Instance.Quest7DayEventIndicator = this.Quest7DayEventIndicator;
		}
		this.EventOpenIndicator.UpdateIndicatorPos(this.EventOpenIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.DailyTimeIndicator.UpdateIndicatorPos(this.DailyTimeIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.EventIndicator.UpdateIndicatorPos(this.EventIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.Event7DayCashChargeIndicator.UpdateIndicatorPos(this.Event7DayCashChargeIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.Quest7DayEventIndicator.UpdateIndicatorPos(this.Quest7DayEventIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		IndicatorMgr.Instance.TownMainQuestIndicator = this.QuestOpenIndicator;
		IndicatorMgr.Instance.QuestMainIndicator = this.QuestIndicator;
		IndicatorMgr.Instance.QuestMissionIndicator = this.ScenarioIndicator;
		IndicatorMgr.Instance.QuestStoryTownIndicator = this.StoryTownIndicator;
		IndicatorMgr.Instance.QuestStoryPcIndicator = this.StoryPcIndicator;
		IndicatorMgr.Instance.QuestOutPostIndicator = this.OutPostIndicator;
		this.QuestOpenIndicator.UpdateIndicatorPos(this.QuestOpenIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.QuestIndicator.UpdateIndicatorPos(this.QuestIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.ScenarioIndicator.UpdateIndicatorPos(this.ScenarioIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.StoryTownIndicator.UpdateIndicatorPos(this.StoryTownIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.StoryPcIndicator.UpdateIndicatorPos(this.StoryPcIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.OutPostIndicator.UpdateIndicatorPos(this.OutPostIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.QuestOpenListener.onClick = new UIEventListener.VoidDelegate(this.OnClickQuestOpen);
		this.QuestFoldListener.onClick = new UIEventListener.VoidDelegate(this.OnClickQuestFold);
		this.QuestListener.onClick = new UIEventListener.VoidDelegate(this.OnClickQuest);
		this.ScenarioListener.onClick = new UIEventListener.VoidDelegate(this.OnClickStory);
		this.StoryTownListener.onClick = new UIEventListener.VoidDelegate(this.OnClickStoryTown);
		this.StoryPcListener.onClick = new UIEventListener.VoidDelegate(this.OnClickStoryPc);
		this.ShortCutOutpostListener.onClick = new UIEventListener.VoidDelegate(this.OnClickShortCutOutpost);
		this.EventOpenListener.onClick = new UIEventListener.VoidDelegate(this.OnClickEventOpen);
		this.EventFoldListener.onClick = new UIEventListener.VoidDelegate(this.OnClickEventFold);
		this.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickEvent);
		this.WebEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickWebEvent);
		this.DailyTimeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickDailyTime);
		this.LoginWeeklyListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLoginWeekly);
		this.LoginMonthlyListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLoginMonthly);
		this.AdditionalLoginWeeklyListener.onClick = new UIEventListener.VoidDelegate(this.OnClickAdditionalLoginWeekly);
		this.Event7DayCashChargeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickEvent7DayCashCharge);
		this.Quest7DayEventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickQuest7DayEvent);
		this.PhoneNumberListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPhoneNumber);
		// With the wide notice menu disabled, the notice open button skips the slide and acts
		// directly like the notice entry, opening the cafe through the binder.
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE))
		{
			this.NoticeOpenListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNoticeOpen);
		}
		else
		{
			this.NoticeOpenListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNotice);
		}
		this.NoticeFoldListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNoticeFold);
		this.NoticeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNotice);
		this.NaverCafeListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNaverCafe);
		this.PlatformListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPlatform);
		this.PlatformRankingListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPlatformRanking);
		this.PlatformAchievementListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPlatformAchievement);
		// The wide notice root and the special web event button are shown only when their SDK
		// flags allow; the web event content follows the same flag as its button.
		GameObjectExt.SafeSetActive(this.NoticeWideRoot, SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_NOTICE_MENU_WIDE));
		GameObjectExt.SafeSetActive(this.WebEventListener, SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU));
		GameObjectExt.SafeSetActive(this.WebEventContent, SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU));
	}

	/// <summary>
	/// Only objects active in the hierarchy are counted, so this must run after their active states
	/// are set. With eight active buttons, the first six in list order go under EventGrid1 and the
	/// remaining two under EventGrid2. Inactive entries keep whatever parent they had.
	/// </summary>
	public void MoveEventListener()
	{
		int activeCount = 0;
		for (int i = 0; i < this.EventSortingList.Length; i++)
		{
			if (this.EventSortingList[i].activeInHierarchy)
			{
				if (6 > activeCount)
				{
					this.EventSortingList[i].transform.parent = this.EventGrid1.transform;
				}
				else
				{
					this.EventSortingList[i].transform.parent = this.EventGrid2.transform;
				}
				activeCount++;
			}
		}
	}

	/// <summary>
	/// A None type is ignored, since it has no slot in mSlideStatuses.
	/// </summary>
	private void SetSlideStatus(UITownSlideMenu.SlideType type, UITownSlideMenu.SlideStatus status)
	{
		if (type == UITownSlideMenu.SlideType.None)
		{
			return;
		}
		// Subtracting Quest turns the enum into an array index, for example Notice (3) minus Quest
		// (1) gives slot 2.
		this.mSlideStatuses[type - UITownSlideMenu.SlideType.Quest] = status;
	}

	/// <summary>
	/// None always reads as Close, so a request for no slide never looks open.
	/// </summary>
	private UITownSlideMenu.SlideStatus GetSlideStatus(UITownSlideMenu.SlideType type)
	{
		if (type == UITownSlideMenu.SlideType.None)
		{
			return UITownSlideMenu.SlideStatus.Close;
		}
		return this.mSlideStatuses[type - UITownSlideMenu.SlideType.Quest];
	}

	/// <summary>
	/// Returns true while no slide is fully Open. Opening and Folding both count as closed here, so
	/// a slide still mid-tween in either direction does not block this check.
	/// </summary>
	public bool CheckSlideCloseState()
	{
		for (int i = 0; i < this.mSlideStatuses.Length; i++)
		{
			if (this.mSlideStatuses[i] == UITownSlideMenu.SlideStatus.Open)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Puts every slide the binder lists back into its folded layout at once, with no tween. The
	/// status is written directly because Co_Slide is not involved.
	/// </summary>
	public void ResetSlide()
	{
		this.UpdateButtonVisible();
		UITownSlideMenu.SlideType[] townSlideTypes = SDKBinderManager.Instance.CurrentBinder.GetTownSlideTypes();
		for (int i = 0; i < townSlideTypes.Length; i++)
		{
			int count = 0;
			this.SetFoldSlide(townSlideTypes[i], false, out count);
			this.SetSlideStatus(townSlideTypes[i], UITownSlideMenu.SlideStatus.Close);
		}
	}

	/// <summary>
	/// Refreshes which optional buttons exist, then lays out the event grids. The order matters:
	/// active states are set first, MoveEventListener reparents by those states, and only then do
	/// the grids reposition.
	/// </summary>
	public void UpdateButtonVisible()
	{
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_PLATFORM_ICON))
		{
			this.PlatformListener.gameObject.SetActive(true);
			SDKBinderManager.Instance.CurrentBinder.SetPlatformIcon(this.PlatformIcon);
		}
		else
		{
			this.PlatformListener.gameObject.SetActive(false);
		}
		if (Player.Instance.HasAdditionalLoginWeekBonus())
		{
			this.AdditionalLoginWeeklyListener.gameObject.SetActive(true);
			// Only the NEW and RETURN login types change the label; any other type leaves the
			// previous text in place.
			if (Player.Instance.GetAdditionalLoginWeekBonusType() == UserLoginType.NEW)
			{
				this.AdditionalLoginWeeklyLabel.text = M2Util.OutputString(M2StrID.TOWN_LOGIN_WEEKLY_NEW, StringType.UI, true);
			}
			else if (Player.Instance.GetAdditionalLoginWeekBonusType() == UserLoginType.RETURN)
			{
				this.AdditionalLoginWeeklyLabel.text = M2Util.OutputString(M2StrID.TOWN_LOGIN_WEEKLY_RETURN, StringType.UI, true);
			}
		}
		else
		{
			this.AdditionalLoginWeeklyListener.gameObject.SetActive(false);
		}
		GameObjectExt.SafeSetActive(this.Event7DayCashChargeListener, Player.Instance.Event7DayCashChargeVisible());
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU))
		{
			GameObjectExt.SafeSetActive(this.Quest7DayEventListener, Player.Instance.Quest7DayEventVisible());
		}
		else
		{
			GameObjectExt.SafeSetActive(this.Quest7DayEventListener, false);
		}
		GameObjectExt.SafeSetActive(this.PhoneNumberListener, Player.Instance.IsPhoneNumberEventVisible());
		this.MoveEventListener();
		// Repositioning both grids right away lets the newly reparented buttons take their slots
		// before any slide tween measures or animates them.
		this.EventGrid1.RepositionImmediately();
		this.EventGrid2.RepositionImmediately();
	}

	/// <summary>
	/// Passing None folds every slide. Only the types the binder returns are touched, so a slide
	/// type not in that list keeps its current state. Interaction UI is closed and the platform
	/// sub-menu is hidden on every call.
	/// </summary>
	private void SetSlide(UITownSlideMenu.SlideType type, bool showTween)
	{
		InteractionSystem.Instance.CloseInteractionUI();
		UITownSlideMenu.SlideType[] townSlideTypes = SDKBinderManager.Instance.CurrentBinder.GetTownSlideTypes();
		for (int i = 0; i < townSlideTypes.Length; i++)
		{
			if (townSlideTypes[i] == type)
			{
				this.OpenSlide(type, showTween);
			}
			else
			{
				this.FoldSlide(townSlideTypes[i], showTween);
			}
		}
		this.PlatformSubMenu.SetActive(false);
	}

	private void OpenSlide(UITownSlideMenu.SlideType type, bool showTween)
	{
		base.StartCoroutine(this.Co_Slide(type, UITownSlideMenu.SlideStatus.Opening, showTween));
	}

	private void FoldSlide(UITownSlideMenu.SlideType type, bool showTween)
	{
		base.StartCoroutine(this.Co_Slide(type, UITownSlideMenu.SlideStatus.Folding, showTween));
	}

	/// <summary>
	/// When showTween is false there is no yield before the end, so Unity runs the whole coroutine
	/// inside StartCoroutine and the state is final on return.
	/// </summary>
	private IEnumerator Co_Slide(UITownSlideMenu.SlideType type, UITownSlideMenu.SlideStatus status, bool showTween)
	{
		// A repeated click during an animation that already has this transitional status is
		// ignored. A fully Open slide asked to open again still replays its tweens, because Open
		// differs from Opening.
		if (showTween && this.GetSlideStatus(type) == status)
		{
			yield break;
		}
		this.SetSlideStatus(type, status);
		int count = 0;
		if (status == UITownSlideMenu.SlideStatus.Opening)
		{
			this.SetOpenSlide(type, showTween, out count);
		}
		else if (status == UITownSlideMenu.SlideStatus.Folding)
		{
			this.SetFoldSlide(type, showTween, out count);
		}
		if (showTween)
		{
			// Uses real time, so the wait matches the tween length even when the game's time scale
			// is changed or zero.
			yield return new WaitForSecondsRealtime(this.mSlideDuration);
			// A tweened fold restores the closed layout only after the wait, so the wide root
			// fades out visibly before it is hidden. SetFoldSlide does this immediately only when
			// there is no tween.
			if (status == UITownSlideMenu.SlideStatus.Folding)
			{
				UIWidget wideRoot;
				UIWidget openContent;
				GameObject openListener;
				GameObject foldListener;
				this.GetSlideObjects(type, out wideRoot, out openContent, out openListener, out foldListener);
				wideRoot.alpha = 0f;
				openContent.alpha = 1f;
				openListener.SetActive(true);
			}
		}
		if (status == UITownSlideMenu.SlideStatus.Folding)
		{
			this.SetSlideStatus(type, UITownSlideMenu.SlideStatus.Close);
		}
		else if (status == UITownSlideMenu.SlideStatus.Opening)
		{
			this.SetSlideStatus(type, UITownSlideMenu.SlideStatus.Open);
		}
		yield break;
	}

	/// <summary>
	/// Grows the slide from its collapsed state. The gradation goes from 160 by 160 to the size
	/// GetTweenObjects computes, and the fold content and each wide content fade in. Each wide
	/// content also drops from 80 units above into place.
	/// </summary>
	private void SetOpenSlide(UITownSlideMenu.SlideType type, bool showTween, out int count)
	{
		count = 0;
		UIWidget wideRoot;
		UIWidget openContent;
		GameObject openListener;
		GameObject foldListener;
		this.GetSlideObjects(type, out wideRoot, out openContent, out openListener, out foldListener);
		int gradationWidth;
		int gradationHeight;
		UIWidget wideGradation;
		GameObject foldContent;
		GameObject[] wideContents;
		this.GetTweenObjects(type, out gradationWidth, out gradationHeight, out wideGradation, out foldContent, out wideContents);
		count = wideContents.Length;
		// A zero duration makes each tween jump to its end value, which is how ResetSlide and
		// untweened slides avoid animation.
		float duration = (!showTween) ? 0f : this.mSlideDuration;
		TweenWidth tweenWidth;
		TweenHeight tweenHeight;
		TweenAlpha tweenAlpha;
		if (wideGradation != null)
		{
			tweenWidth = TweenWidth.Begin(wideGradation, duration, gradationWidth);
			tweenWidth.from = 160;
			tweenHeight = TweenHeight.Begin(wideGradation, duration, gradationHeight);
			tweenHeight.from = 160;
			tweenAlpha = TweenAlpha.Begin(wideGradation.gameObject, duration, 1f);
			tweenAlpha.from = 0f;
		}
		tweenAlpha = TweenAlpha.Begin(foldContent, duration, 1f);
		tweenAlpha.from = 0f;
		// Spreads the start times over one slide duration. For the five quest contents, delayStep
		// is 0.2 / 5 = 0.04, so the last item starts at 0.16 s and finishes at 0.36 s. The stagger
		// is computed from mSlideDuration even when duration is zero.
		float delayStep = this.mSlideDuration / (float)wideContents.Length;
		for (int i = 0; i < wideContents.Length; i++)
		{
			tweenAlpha = TweenAlpha.Begin(wideContents[i], duration, 1f);
			tweenAlpha.from = 0f;
			tweenAlpha.delay = delayStep * (float)i;
			TweenPosition tweenPosition = TweenPosition.Begin(wideContents[i], duration, Vector3.zero);
			tweenPosition.from = new Vector3(0f, 80f, 0f);
			tweenPosition.delay = delayStep * (float)i;
		}
		// Unlike a fold, opening switches the wide root on and the open button off at once, so the
		// tweens play on a visible root.
		wideRoot.alpha = 1f;
		openContent.alpha = 0f;
		openListener.SetActive(false);
	}

	/// <summary>
	/// Reverses SetOpenSlide. The gradation shrinks to 160 by 160 from its current size and alpha,
	/// the fold content fades from 1 to 0, and each wide content fades and rises to 80 units above
	/// with the same stagger as opening.
	/// </summary>
	private void SetFoldSlide(UITownSlideMenu.SlideType type, bool showTween, out int count)
	{
		count = 0;
		UIWidget wideRoot;
		UIWidget openContent;
		GameObject openListener;
		GameObject foldListener;
		this.GetSlideObjects(type, out wideRoot, out openContent, out openListener, out foldListener);
		int gradationWidth;
		int gradationHeight;
		UIWidget wideGradation;
		GameObject foldContent;
		GameObject[] wideContents;
		this.GetTweenObjects(type, out gradationWidth, out gradationHeight, out wideGradation, out foldContent, out wideContents);
		count = wideContents.Length;
		float duration = (!showTween) ? 0f : this.mSlideDuration;
		TweenWidth tweenWidth;
		TweenHeight tweenHeight;
		TweenAlpha tweenAlpha;
		if (wideGradation != null)
		{
			tweenWidth = TweenWidth.Begin(wideGradation, duration, 160);
			tweenWidth.from = wideGradation.width;
			tweenHeight = TweenHeight.Begin(wideGradation, duration, 160);
			tweenHeight.from = wideGradation.height;
			tweenAlpha = TweenAlpha.Begin(wideGradation.gameObject, duration, 0f);
			tweenAlpha.from = wideGradation.alpha;
		}
		tweenAlpha = TweenAlpha.Begin(foldContent, duration, 0f);
		tweenAlpha.from = 1f;
		float delayStep = this.mSlideDuration / (float)wideContents.Length;
		for (int i = 0; i < wideContents.Length; i++)
		{
			tweenAlpha = TweenAlpha.Begin(wideContents[i], duration, 0f);
			// Each fade and move starts from the tweener's current value, so folding a slide that
			// has not finished opening continues from where it stands rather than snapping.
			tweenAlpha.from = tweenAlpha.value;
			tweenAlpha.delay = delayStep * (float)i;
			TweenPosition tweenPosition = TweenPosition.Begin(wideContents[i], duration, new Vector3(0f, 80f, 0f));
			tweenPosition.from = tweenPosition.value;
			tweenPosition.delay = delayStep * (float)i;
		}
		// Without a tween the closed layout is applied here. With a tween, Co_Slide applies it
		// after waiting, since doing it now would hide the root before the fade could be seen.
		if (!showTween)
		{
			wideRoot.alpha = 0f;
			openContent.alpha = 1f;
			openListener.SetActive(true);
		}
	}

	/// <summary>
	/// Maps a slide type to its wide root, collapsed-state content and the open and fold buttons.
	/// For None every output stays null, and callers use wideRoot, openContent and openListener
	/// without a null check.
	/// </summary>
	private void GetSlideObjects(UITownSlideMenu.SlideType type, out UIWidget wideRoot, out UIWidget openContent, out GameObject openListener, out GameObject foldListener)
	{
		wideRoot = null;
		openContent = null;
		openListener = null;
		foldListener = null;
		switch (type)
		{
		case UITownSlideMenu.SlideType.Quest:
			wideRoot = this.QuestWideRoot;
			openContent = this.QuestOpenContent;
			openListener = this.QuestOpenListener.gameObject;
			foldListener = this.QuestFoldListener.gameObject;
			break;
		case UITownSlideMenu.SlideType.Event:
			wideRoot = this.EventWideRoot;
			openContent = this.EventOpenContent;
			openListener = this.EventOpenListener.gameObject;
			foldListener = this.EventFoldListener.gameObject;
			break;
		case UITownSlideMenu.SlideType.Notice:
			wideRoot = this.NoticeWideRoot;
			openContent = this.NoticeOpenContent;
			openListener = this.NoticeOpenListener.gameObject;
			foldListener = this.NoticeFoldListener.gameObject;
			break;
		}
	}

	/// <summary>
	/// Picks the tweened objects for a slide and computes the gradation's target size in units of
	/// 80 per cell. Only Event uses a grid; Notice has no gradation at all, which is why both tween
	/// methods check wideGradation for null.
	/// </summary>
	private void GetTweenObjects(UITownSlideMenu.SlideType type, out int gradationWidth, out int gradationHeight, out UIWidget wideGradation, out GameObject foldContent, out GameObject[] wideContents)
	{
		gradationWidth = 0;
		gradationHeight = 0;
		UIGrid grid = null;
		wideGradation = null;
		foldContent = null;
		wideContents = null;
		switch (type)
		{
		case UITownSlideMenu.SlideType.Quest:
			grid = null;
			wideGradation = this.QuestWideGradation;
			foldContent = this.QuestFoldContent;
			// Quest lists its five contents in a fixed order, and that order sets the stagger
			// order when the slide animates.
			wideContents = new GameObject[]
			{
				this.QuestContent,
				this.StoryPcContent,
				this.StoryTownContent,
				this.ScenarioContent,
				this.ShortCutOutpostContent
			};
			break;
		case UITownSlideMenu.SlideType.Event:
			grid = this.EventGrid1;
			wideGradation = this.EventWideGradation;
			foldContent = this.EventFoldContent;
			wideContents = this.GetEventWideContents();
			break;
		case UITownSlideMenu.SlideType.Notice:
			grid = null;
			wideGradation = null;
			foldContent = this.NoticeFoldContent;
			// The platform entry joins the notice slide only when the SDK enables the platform
			// icon, the same flag UpdateButtonVisible uses to show that button.
			if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_PLATFORM_ICON))
			{
				wideContents = new GameObject[]
				{
					this.NoticeContent,
					this.NaverCafeContent,
					this.PlatformContent
				};
			}
			else
			{
				wideContents = new GameObject[]
				{
					this.NoticeContent,
					this.NaverCafeContent
				};
			}
			break;
		}
		if (wideContents != null)
		{
			gradationWidth = 0;
			gradationHeight = 0;
			// Without a grid the gradation is one row, 80 units wide per content that is active
			// itself. For example, three of the five quest contents active gives 240 by 80.
			if (grid == null)
			{
				for (int i = 0; i < wideContents.Length; i++)
				{
					if (wideContents[i].activeSelf)
					{
						gradationWidth += 80;
					}
				}
				gradationHeight = 80;
			}
			else
			{
				// The grid case counts every listed content, whether or not it is active, and
				// rounds an odd count up to even. With a maxPerLine of 3 and five contents, the
				// count becomes 6, giving 3 columns and 6 / 3 + 1 = 3 rows, so 240 by 240.
				int contentCount = wideContents.Length;
				if (contentCount % 2 == 1)
				{
					contentCount++;
				}
				int columns = (contentCount >= grid.maxPerLine) ? grid.maxPerLine : contentCount;
				int rows = contentCount / columns + 1;
				gradationWidth = 80 * columns;
				// Past six contents, the width gains one extra 80-unit column for the second grid,
				// and the rows are recomputed from six. With a maxPerLine of 3 and nine contents,
				// the count becomes 10, the width goes 240 + 80 = 320, and the rows are 6 / 3 + 1
				// = 3, so 320 by 240.
				if (6 < contentCount)
				{
					gradationWidth += 80;
					rows = 6 / columns + 1;
				}
				gradationHeight = 80 * rows;
			}
		}
	}

	/// <summary>
	/// The four base event contents are always present, so the list is never empty and the stagger
	/// division in the tween methods has a non-zero length. Each conditional entry uses the same
	/// test that UpdateButtonVisible or Awake uses to show its button, which keeps the animated set
	/// matching the visible buttons.
	/// </summary>
	private GameObject[] GetEventWideContents()
	{
		List<GameObject> list = new List<GameObject>();
		list.Add(this.EventContent);
		list.Add(this.DailyTimeContent);
		list.Add(this.LoginWeeklyContent);
		list.Add(this.LoginMonthlyContent);
		if (Player.Instance.Event7DayCashChargeVisible())
		{
			list.Add(this.Event7DayCashChargeContent);
		}
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU) && Player.Instance.Quest7DayEventVisible())
		{
			list.Add(this.Quest7DayEventContent);
		}
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_SPECIAL_EVENT_MENU))
		{
			list.Add(this.WebEventContent);
		}
		if (Player.Instance.HasAdditionalLoginWeekBonus())
		{
			list.Add(this.AdditionalLoginWeeklyContent);
		}
		if (Player.Instance.IsPhoneNumberEventVisible())
		{
			list.Add(this.PhoneNumberContent);
		}
		return list.ToArray();
	}

	private void OnClickQuestOpen(GameObject obj)
	{
		this.SetSlide(UITownSlideMenu.SlideType.Quest, true);
	}

	/// <summary>
	/// Visibility is refreshed before opening, so the grids and the content list reflect the
	/// player's current events when the slide is sized.
	/// </summary>
	private void OnClickEventOpen(GameObject obj)
	{
		this.UpdateButtonVisible();
		this.SetSlide(UITownSlideMenu.SlideType.Event, true);
	}

	private void OnClickNoticeOpen(GameObject obj)
	{
		this.SetSlide(UITownSlideMenu.SlideType.Notice, true);
	}

	/// <summary>
	/// All three fold buttons pass None, which folds every slide rather than only the one clicked.
	/// </summary>
	private void OnClickQuestFold(GameObject obj)
	{
		this.SetSlide(UITownSlideMenu.SlideType.None, true);
	}

	private void OnClickEventFold(GameObject obj)
	{
		this.SetSlide(UITownSlideMenu.SlideType.None, true);
	}

	private void OnClickNoticeFold(GameObject obj)
	{
		this.SetSlide(UITownSlideMenu.SlideType.None, true);
	}

	private void OnClickQuest(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, new PageQuestMain.PageData(QuestPageType.DAILYPC_TAB, 1));
	}

	private void OnClickStory(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission, null);
	}

	private void OnClickStoryTown(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Story, new PageQuestStory.PageData(QuestType.STORY_TOWN));
	}

	private void OnClickStoryPc(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Story, new PageQuestStory.PageData(QuestType.STORY_PC));
	}

	private void OnClickShortCutOutpost(GameObject obj)
	{
		GQuestHelper.AutoOutpostQuestNavigation();
	}

	private void OnClickEvent(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_PageOperationEvent, null);
	}

	private void OnClickWebEvent(GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.OpenDeep();
	}

	private void OnClickDailyTime(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_DailyTimeReward, null);
	}

	private void OnClickLoginWeekly(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_LoginWeekBonus, new PageLoginWeekBonus.PageData(LoginBonusType.WEEKLY_DEFAULT, null));
	}

	private void OnClickLoginMonthly(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_LoginBonus, null);
	}

	private void OnClickAdditionalLoginWeekly(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_LoginWeekBonus, new PageLoginWeekBonus.PageData(LoginBonusType.WEEKLY_ADDITIONAL, null));
	}

	private void OnClickEvent7DayCashCharge(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Event7DayCashCharge, null);
	}

	private void OnClickQuest7DayEvent(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest7DayEvent, null);
	}

	private void OnClickPhoneNumber(GameObject obj)
	{
		// An event id of 0 shows a one-button system dialog with the share-already-received error
		// instead of the page. Confirming it folds all slides without a tween.
		if (Player.Instance.GetActivePhoneNumberEventId() == 0)
		{
			SystemDialogData systemDialogData = new SystemDialogData(M2Util.OuputShareErrorString(ContentsErrorCode.SHARE_ALREADY_RECEIVED), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
			systemDialogData.PositiveDelegate = delegate(GameObject go)
			{
				this.SetSlide(UITownSlideMenu.SlideType.None, false);
			};
			NotifyMgr.Instance.AddNotifyData(systemDialogData);
			return;
		}
		M2.UI.PushAdditivePage(UIPageKind.Page_PhoneNumberEvent, null);
	}

	private void OnClickNotice(GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.OpenCafe();
	}

	/// <summary>
	/// Shows the homepage when the SDK enables it, and otherwise falls back to the same cafe page
	/// as the notice entry.
	/// </summary>
	private void OnClickNaverCafe(GameObject obj)
	{
		if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_HOMEPAGE))
		{
			SDKBinderManager.Instance.CurrentBinder.OpenHomepage();
		}
		else
		{
			SDKBinderManager.Instance.CurrentBinder.OpenCafe();
		}
	}

	/// <summary>
	/// Toggles the sub-menu on each click. SetSlide hides it again whenever any slide opens or
	/// folds.
	/// </summary>
	private void OnClickPlatform(GameObject obj)
	{
		this.PlatformSubMenu.SetActive(!this.PlatformSubMenu.activeSelf);
	}

	private void OnClickPlatformRanking(GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.ShowLeaderboard();
	}

	private void OnClickPlatformAchievement(GameObject obj)
	{
		SDKBinderManager.Instance.CurrentBinder.ShowAchievement();
	}

	/// <summary>
	/// None means no slide is selected. The remaining values must stay consecutive from Quest,
	/// because their offset from Quest indexes mSlideStatuses.
	/// </summary>
	public enum SlideType
	{
		None,
		Quest,
		Event,
		Notice
	}

	/// <summary>
	/// Opening and Folding last only while Co_Slide waits on its tween. Open and Close are the
	/// settled states that CheckSlideCloseState and the repeat-click guard read.
	/// </summary>
	private enum SlideStatus
	{
		Open,
		Close,
		Opening,
		Folding
	}
}
