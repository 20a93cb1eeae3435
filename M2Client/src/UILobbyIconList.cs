/*
 * Drives the lobby's strip of shortcut icons. On Awake it registers each fixed icon's indicator
 * and focus info, SetListener wires the click handlers, and UpdateIcons decides which icons show
 * from content locks, player state and SDK properties. Package icons come from the lobby icon
 * table. An entry is used when it is inside its time window and its product key matches a sale
 * package the player can see; these entries are sorted and placed into the PackageList slots. Each
 * slot then builds its own texture, click target and countdown once enabled. Clicks on any icon
 * record the icon's name, which package slots check to decide whether to show their indicator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2Network;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CBPacket;
using M2Client;

public class UILobbyIconList : MonoBehaviour
{
    public UIGrid IconGrid;

    public UILobbyIconListBundleData MainPackageIcon;
    public UILobbyIconListPackageBundleData[] PackageList;

    public UILobbyIconListBundleData GoddessIcon;
    public UILobbyIconListBundleData MembershipIcon;
    public UILobbyIconListBundleData RandomShopIcon;
    public UILobbyIconListBundleData FirstPaymentEventIcon;
    public UILobbyIconListBundleData WebChattingIcon;
    public UILobbyIconListBundleData BingoEventIcon;
    public UILobbyIconListBundleData Quest7DayEventIcon;
    public UILobbyIconListBundleData EpicHeroEventIcon;

    public UIVipMark VipMark;
    public UIEventListener VipListener;

    /// <summary>
    /// Hands each icon's indicator to IndicatorMgr so it can be toggled from elsewhere. The 7-day
    /// quest icon is registered only when the SDK does not put that event in the town slide menu,
    /// which matches UpdateIconList keeping the icon hidden in that case.
    /// </summary>
    private void Awake()
    {
        UIFocusInfo.SetFocusInfo(WebChattingIcon.Listener, UIFocusKind.CHATTING_BUTTON);

        IndicatorMgr.Instance.MainPackageShopIndicator = MainPackageIcon.Indicator;
        IndicatorMgr.Instance.GoddessMembershipIndicator = GoddessIcon.Indicator;
        IndicatorMgr.Instance.MembershipIndicator = MembershipIcon.Indicator;
        IndicatorMgr.Instance.RandomShopIndicator = RandomShopIcon.Indicator;
        IndicatorMgr.Instance.FirstPaymentEventIndicator = FirstPaymentEventIcon.Indicator;
        IndicatorMgr.Instance.BingoEventIndicator = BingoEventIcon.Indicator;
        IndicatorMgr.Instance.EpicHeroEventIndicator = EpicHeroEventIcon.Indicator;

        if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU) == false)
        {
            IndicatorMgr.Instance.Quest7DayEventIndicator = Quest7DayEventIcon.Indicator;
            UIFocusInfo.SetFocusInfo(Quest7DayEventIcon.Listener, UIFocusKind.LOBY_7DAYEVENT_BUTTON);
        }
    }

    /// <summary>
    /// The Goddess handler is wrapped in a lambda so it can capture updateTownUI; every other icon
    /// takes a parameterless method directly.
    /// </summary>
    public void SetListener(Action updateTownUI)
    {
        VipListener.onClick = OnClickVipShop;

        MainPackageIcon.SetListener(OnClickPackageShop);

        GoddessIcon.SetListener(() => {
            OnClickGoddessMembership(updateTownUI);
        });

        MembershipIcon.SetListener(OnClickMembership);
        RandomShopIcon.SetListener(OnClickRandomShop);
        FirstPaymentEventIcon.SetListener(OnClickFirstPaymentEvent);
        WebChattingIcon.SetListener(OnClickWebChatting);
        BingoEventIcon.SetListener(OnClickBingoEvent);
        Quest7DayEventIcon.SetListener(OnClickQuest7DayEvent);
        EpicHeroEventIcon.SetListener(OnClickEpicHeroEvent);
    }

    /// <summary>
    /// Refreshes at once with the current tables, then again after CheckSequence's table update
    /// finishes, so the icons show immediately and are corrected after the refresh.
    /// </summary>
    public void UpdateIcons()
    {
        UpdateIconList();
        CheckSequence();
    }

    private void UpdateIconList()
    {
        // Each of these flags is true when the content is not in the UNLOCK state, so the icons
        // below use the negated value: an unlocked content gives false, and its icon is shown.
        bool vipVisible = GContentLockHelper.GetContentsLockType(ContentsLock.VIP_MONSTER_HALF) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
        bool goddessVisible = GContentLockHelper.GetContentsLockType(ContentsLock.GODDESS_MEMBERSHIP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
        bool membershipVisible = GContentLockHelper.GetContentsLockType(ContentsLock.MEMBERSHIP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
        bool randomVsible = GContentLockHelper.GetContentsLockType(ContentsLock.RANDOM_PACK) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;

        // An unlocked Goddess membership is still treated as hidden once the player's purchase
        // limit is reached.
        if (!goddessVisible)
        {
            goddessVisible = Player.Instance.IsGoddessMemberShipBuyLimited();
        }

        VipListener.SafeSetActive(!vipVisible);
        GoddessIcon.SafeSetActive(!goddessVisible);
        MembershipIcon.SafeSetActive(!membershipVisible);
        // The random shop needs both the unlock and the player's RandomShopVisible flag.
        RandomShopIcon.SafeSetActive(!randomVsible && Player.Instance.RandomShopVisible);
        FirstPaymentEventIcon.SafeSetActive(Player.Instance.CheckFirstPurchaseYet());

        // Every package slot is hidden and cleared first, so slots past this refresh's count stay
        // empty; the slot's ReleaseData also stops its countdown coroutine.
        for (int i = 0; i < PackageList.Length; ++i)
        {
            PackageList[i].SafeSetActive(false);
            PackageList[i].ReleaseData();
        }

        if (TableDataMgr.Instance.LobbyIconTable.Count > 0)
        {
            List<LobbyIconData> lobbyIconDatas = new List<LobbyIconData>();
            foreach (var table in TableDataMgr.Instance.LobbyIconTable)
            {
                var iconData = table.Value;

                var now = TimeUtil.GetCurrentDateTime();

                // The window is inclusive: an entry whose StartTime or EndTime equals the current
                // time is still kept.
                if (now < iconData.StartTime || now > iconData.EndTime)
                {
                    continue;
                }

                // Linear scan of the sale packages: the icon is kept at the first package with the
                // same product key that the player may see, and an entry with no such package is
                // dropped.
                var enumerator = TableDataMgr.Instance.SalePackageTable.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    var pair = enumerator.Current;
                    if (pair.Value.ProductKey == iconData.ProductKey)
                    {
                        if (Player.Instance.IsVisibleShopData(enumerator.Current.Value))
                        {
                            lobbyIconDatas.Add(iconData);
                            break;
                        }
                    }
                }
            }

            // Ascending SortIndex, so entries with SortIndex 3, 1, 2 land in slots 0, 1, 2 as 1,
            // 2, 3.
            lobbyIconDatas.Sort((x, y) => { return x.SortIndex.CompareTo(y.SortIndex); });

            // Capped by the binder's maximum: with 5 qualifying entries and a maximum of 4, the
            // first four after sorting fill slots 0 to 3 and the fifth is not shown.
            int totalCount = Math.Min(lobbyIconDatas.Count, SDKBinderManager.Instance.CurrentBinder.GetMaxPackageIconCount());
            for (int i = 0; i < totalCount; ++i)
            {
                // SetData comes before SafeSetActive(true) because the slot's OnEnable returns
                // without drawing anything while it has no data.
                PackageList[i].SetData(lobbyIconDatas[i]);
                PackageList[i].SafeSetActive(true);
            }
        }

        {
            bool webChattingVisible = SDKBinderManager.Instance.CurrentBinder.GetProperty(SDKBoolProperty.ENABLE_WEB_CHATTING);
            // Web chatting is shown only when the SDK enables it and PatchConfig.IsApproval is
            // false.
            WebChattingIcon.SafeSetActive(webChattingVisible && !PatchConfig.IsApproval);

            {
                // An event id of 0 means no bingo event, the same test OnClickBingoEvent uses.
                bool bingoEventVisible = (Player.Instance.GetActiveBingoEventId() != 0);
                BingoEventIcon.SafeSetActive(bingoEventVisible);

                if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU) == false)
                {
                    Quest7DayEventIcon.SafeSetActive(Player.Instance.Quest7DayEventVisible());
                }
                else
                {
                    Quest7DayEventIcon.SafeSetActive(false);
                }

                EpicHeroEventIcon.SafeSetActive(Player.Instance.IsEpicHeroEventOpen());

                // The grid is laid out again after all the visibility changes in this method.
                IconGrid.RepositionImmediately();
            }
        }
    }

    private void CheckSequence()
    {
        // The callback reruns only UpdateIconList, not CheckSequence, so the table update is not
        // requested again.
        TableDataMgr.Instance.UpdateAllInfoTable(() => {
            UpdateIconList();
        });
    }

    private void OnClickPackageShop()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_PackageShop, null);
    }

    private void OnClickVipShop(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Vip_Shop, null);
    }

    private void OnClickRandomShop()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_RandomShop, null);
    }

    /// <summary>
    /// When the purchase limit is reached, it calls the town refresh callback instead of opening
    /// the page; UpdateIconList hides this icon in that state.
    /// </summary>
    private void OnClickGoddessMembership(Action updateTownUI)
    {
        if (Player.Instance.IsGoddessMemberShipBuyLimited())
        {
            updateTownUI();
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_GoddessMembership, null);
    }

    private void OnClickMembership()
    {
        // The indicator is cleared before the page opens; the same pattern is used for the first
        // payment event.
        UIIndicatorHelper.SafeSetVisible(MembershipIcon.Indicator, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_Membership, null);
    }

    private void OnClickFirstPaymentEvent()
    {
        UIIndicatorHelper.SafeSetVisible(FirstPaymentEventIcon.Indicator, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_FirstPaymentEvent, null);
    }

    private void OnClickWebChatting()
    {
        string translatedClassName = GClassHelper.GetClassNameString(Player.Instance.GetDeckMainPcClassData().Class);
        // The signed key is the vendor id, the creation time as a Unix timestamp and the user's
        // secret key joined with no separator, then hashed with MD5.
        string key = string.Format("{0}{1}{2}",
            User.Instance.GetVendorId(),
            TimeUtil.ToUnixTimestamp(Player.Instance.CreationTime),
            User.Instance.PhoenixWebSecretKey);
        string sign = GOperationEventHelper.ComputeMD5Hash(key);

        var strBuilder = new System.Text.StringBuilder(128);
        strBuilder.Append("https://api.webchat.example/chat/index.html");
        // In the query, the name, guild name and class name are URL-encoded, the faction and
        // gender enums are sent as integers, and the other values are appended as formatted.
        strBuilder.AppendFormat("?uid={0}", User.Instance.GetVendorId());
        strBuilder.AppendFormat("&name={0}", System.Web.HttpUtility.UrlEncode(Player.Instance.Name));
        strBuilder.AppendFormat("&race={0}", (int)Player.Instance.Faction);
        strBuilder.AppendFormat("&sex={0}", (int)Player.Instance.Gender);
        strBuilder.AppendFormat("&townlevel={0}", Player.Instance.TownLevel);
        strBuilder.AppendFormat("&grade={0}", Player.Instance.GetHighestPcClassLevel());
        strBuilder.AppendFormat("&vip={0}", Player.Instance.VipLevel);
        strBuilder.AppendFormat("&sociaty={0}", System.Web.HttpUtility.UrlEncode(Player.Instance.GuildName));
        strBuilder.AppendFormat("&occupation={0}", System.Web.HttpUtility.UrlEncode(translatedClassName));
        // The same creation timestamp that went into the hashed key.
        strBuilder.AppendFormat("&time={0}", TimeUtil.ToUnixTimestamp(Player.Instance.CreationTime));
        strBuilder.AppendFormat("&serverid={0}", User.Instance.ServerCode);
        strBuilder.AppendFormat("&platform={0}", PatchConfig.PlatformName);
        strBuilder.AppendFormat("&channelid={0}", SDKBinderManager.Instance.CurrentBinder.GetServiceMarketType());
        strBuilder.AppendFormat("&sign={0}", sign);

        UIWebHelp.ShowWebView(M2Util.OutputString(M2StrID.COMMON_TEXT_WEB_CHATTING, StringType.UI),
            strBuilder.ToString(), null, false);
    }

    private void OnClickBingoEvent()
    {
        // When no bingo event is active, it queues a one-button dialog instead of opening the
        // page. Its confirm runs UpdateIcons, which then hides the bingo icon because the id is 0.
        if (Player.Instance.GetActiveBingoEventId() == 0)
        {
            var reserveData = new SystemDialogData(M2Util.OuputShareErrorString(ContentsErrorCode.NOT_EXIST_EVENT), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY);
            reserveData.PositiveDelegate = go =>
            {
                UpdateIcons();
            };

            NotifyMgr.Instance.AddNotifyData(reserveData);
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_BingoEvent, null);
    }

    private void OnClickQuest7DayEvent()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Quest7DayEvent, null);
    }

    private void OnClickEpicHeroEvent()
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_EpicHeroEvent, null);
    }
}

/// <summary>
/// Shared button piece of a lobby icon: texture, name label, indicator and click listener.
/// </summary>
public class UILobbyIconListBundleData : MonoBehaviour
{
    public UITexture IconTexture;
    public UILabel IconName;
    public UIIndicator Indicator;

    public UIEventListener Listener;

    private void Awake()
    {
        // Places the indicator inside the icon texture's button area.
        Indicator.UpdateIndicatorPos(IconTexture.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    public void SetListener(Action onClick)
    {
        // Each click first records the label's current text in the player's identified-icon set,
        // then runs the handler. The package slot checks that set by name in OnEnable, so a
        // clicked package shows no indicator the next time its slot is enabled.
        Listener.onClick = (obj) =>
        {
            Player.Instance.AddIdentifiedLobbyIconHash(IconName.text);
            onClick();
        };
    }

    public void ReleaseData()
    {
        IconTexture.mainTexture = null;
        IconName.text = string.Empty;
    }

    public void SetIconTexture(string textureName)
    {
        IconTexture.mainTexture = ResourceMgr.LoadTexture(textureName);
    }

    public void SetIconName(string name)
    {
        IconName.text = name;
    }
}

/// <summary>
/// One package slot in the lobby strip. UpdateIconList gives it a LobbyIconData, and it draws that
/// entry when enabled.
/// </summary>
public class UILobbyIconListPackageBundleData : MonoBehaviour
{
    public UILobbyIconListBundleData BundleData;
    public UILabel EventTime;

    private LobbyIconData mLobbyIconData;

    private void OnEnable()
    {
        if (mLobbyIconData == null)
        {
            return;
        }

        // The indicator shows only while this name has not been recorded by a click.
        bool show = !Player.Instance.IsIdentifiedLobbyIconHash(mLobbyIconData.Name);

        UIIndicatorHelper.SafeSetVisible(BundleData.Indicator, show);
        UpdateUI();
    }

    public void ReleaseData()
    {
        // Stops the countdown so it cannot write to the label or deactivate the slot after the
        // data is released.
        StopAllCoroutines();
        BundleData.ReleaseData();

        mLobbyIconData = null;
        EventTime.text = string.Empty;
    }

    public void SetData(LobbyIconData iconData)
    {
        mLobbyIconData = iconData;
    }

    /// <summary>
    /// Finds the same visible sale package that UpdateIconList matched by product key. The click
    /// then opens the package shop at that package's category and id, and the countdown starts.
    /// </summary>
    private void UpdateUI()
    {
        StopAllCoroutines();
        BundleData.SetIconTexture(mLobbyIconData.Icon);
        BundleData.SetIconName(mLobbyIconData.Name);
        EventTime.text = string.Empty;

        var enumerator = TableDataMgr.Instance.SalePackageTable.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var bundleData = enumerator.Current.Value;

            if (bundleData.ProductKey == mLobbyIconData.ProductKey && Player.Instance.IsVisibleShopData(bundleData))
            {
                BundleData.SetListener(() => {
                    // The indicator is hidden at once, in addition to the name being recorded by
                    // the click wrapper.
                    UIIndicatorHelper.SafeSetVisible(BundleData.Indicator, false);

                    var pageData = new PagePackageShop.PageData(bundleData.UICategory, bundleData.Id);
                    M2.UI.PushAdditivePage(UIPageKind.Page_PackageShop, pageData);
                });
                StartCoroutine(Co_Timer(bundleData));
                break;
            }
        }
    }

    /// <summary>
    /// The player checks may replace the start and end dates with player-specific ones. If both
    /// come back unchanged, no countdown runs and the label stays empty. Otherwise the label is
    /// updated once per second, and the slot deactivates when the time runs out.
    /// </summary>
    private IEnumerator Co_Timer(SalePackageData data)
    {
        var startDate = data.StartDate;
        var endDate = data.EndDate;

        Player.Instance.CheckBuyItemCountFunc(data, ref startDate, ref endDate);
        Player.Instance.CheckShowFirstPurchase(data, ref startDate, ref endDate);

        if (startDate == data.StartDate && endDate == data.EndDate)
        {
            yield break;
        }

        while (true)
        {
            var remainTime = TimeUtil.GetDiffRemainTime(endDate);

            if (remainTime <= TimeSpan.Zero)
            {
                gameObject.SetActive(false);
                break;
            }

            // Fractional seconds are truncated, so 59.8 seconds remaining shows as 59.
            EventTime.text = GUIHelper.GetDigitalTimeString((int)remainTime.TotalSeconds);

            yield return new WaitForSeconds(1f);
        }
    }
}
