/*
 * Shows one battle field spot: its name, reward item, buff skill, the guild ranking for that spot
 * and the player's own guild rank, plus a countdown to the next battle field state change. The
 * page is opened with a PageData that carries the spot index and an optional callback. SetPageData
 * fills the spot info and sends two rank requests, whose answers come back through HandlePacket
 * and fill the rank bundles. The reward slot is taken from a UI pool on first use and returned on
 * disable, when the stored callback also runs once. Realtime match packets either push the party
 * setting page or close this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using CGPacket = M2Share.Packet.CGPacket;
using GuildBattleFieldRankData = M2Client.GuildBattleFieldRankData;
using BaseGuildRankData = SytaVia.BaseGuildRankData;
using GuildPvpPointRankData = M2Client.GuildPvpPointRankData;

public class PageBattleFieldSpotInfo : BaseWorldMapSpotInfo, IUseUIPool
{
    /// <summary>
    /// Pooled reward slot, created lazily by the Slot property and released in FreePool; null means
    /// none is held.
    /// </summary>
    UISlot mSlot;

    public UILabel TimerTitle;
    public UILabel TimerTime;
    public UILabel SpotName;
    public GameObject RewardSlotRoot;
    public UISprite RewardBuffIcon;
    public UIEventListener BuffListener;

    public UIBattleFieldRankBundleData MyRankBundleData;
    public UIBattleFieldRankBundleData[] RankBundleDatas;

    /// <summary>
    /// Callback taken from PageData, then run and cleared on the next disable.
    /// </summary>
    System.Action mOnPostAction;

    public List<Battle_Field_Stage_Data> BattleFieldStageDataList = new List<Battle_Field_Stage_Data>();
    public List<GuildPvpPointRankData> BattleFieldRankDataList = new List<GuildPvpPointRankData>();
    /// <summary>
    /// Carries the spot to show and an optional action that OnPostDisable runs when the page is
    /// disabled.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(int spotIndex, System.Action onPostAction = null)
            : base(UIPageKind.Page_BattleFieldSpotInfo)
        {
            SpotIndex = spotIndex;
            OnPostAction = onPostAction;
        }
        public int SpotIndex { get; private set; }
        public System.Action OnPostAction { get; private set; }

    }
    public UISlot Slot
    {
        get
        {
            // The first access takes a slot from the pool under RewardSlotRoot; later accesses
            // reuse it until FreePool clears the field.
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }
    public void SetPool()
    {
        UIMgr.Instance.SetPool(ref mSlot,
                               this,
                               RewardSlotRoot,
                               SetSlotPostProcess);
    }
    public void SetSlotPostProcess(UISlot slot)
    {
        // Each pooled slot gets the press handler that shows the item tooltip from its Key.
        slot.Listener.onPress = OnPressItemSlot;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }
    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleFieldSpotInfo;
    }
    // 페이지에 데이터 세팅합니다.
    public override void SetPageData(PageBaseData pageData)
    {
        // The cast expects this page's own PageData; any other type leaves data null.
        PageData data = pageData as PageData;

        mOnPostAction = data.OnPostAction;

        int spotIndex = data.SpotIndex;

        UpdateSpotInfo(spotIndex);

        // Asks for the BATTLE_FIELD_STAGE guild ranking with the spot index as Value1, page 0 and
        // BeforeSeason false; the next request asks for the player's own guild rank of the same
        // type.
        CGGuildRankReqPacket packet = new CGGuildRankReqPacket()
        {
            Type = SytaVia.GuildRankType.BATTLE_FIELD_STAGE,
            Page = 0,
            Value1 = spotIndex,
            BeforeSeason = false,
        };
        GGameServer.Instance.Send(packet, HandlePacket);

        CGMyGuildRankReqPacket myPacket = new CGMyGuildRankReqPacket()
        {
            Type = SytaVia.GuildRankType.BATTLE_FIELD_STAGE,
        };
        GGameServer.Instance.Send(myPacket, HandlePacket);
    }
    // 페이지 뷰 포스트 호출 됩니다.
    public override void OnPostEnable()
    {
        // Stage rows are reloaded each time, cleared first so reopening doesn't duplicate them.
        BattleFieldStageDataList.Clear();
        BattleFieldStageDataList.AddRange(M2TableDB.Battle_Field_Stage.Rows);

        // Passing null hides the player's rank bundle and every ranking bundle until rank answers
        // fill them.
        UpdateMyRankUI(null);
        UpdateRankUI(null);
        UpdateStageList(true);

        // Stopping first keeps only one countdown coroutine running on this page.
        StopAllCoroutines();
        StartCoroutine(Co_UpdateTimer());

        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    // 페이지 뷰 포스트 호출 됩니다.
    public override void OnPostDisable()
    {
        // Runs at most once per SetPageData, because the field is nulled right after the call.
        if (mOnPostAction != null)
        {
            mOnPostAction();
            mOnPostAction = null;
        }
        // Returns the reward slot to the pool; the next Slot access takes a new one.
        FreePool();
    }

    // Unity Events
    private void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_BATTLE_FIELD_01);

        // These realtime match packets are handled by id through PacketHandler rather than through
        // HandlePacket.
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, RealtimeMatchCreatePartyRoomAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);

        SpotNameLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_BATTLEFIELD, StringType.UI);
        CloseListener.onClick = OnClickClose;
    }

    private void UpdateSpotInfo(int spotIndex)
    {
        Battle_Field_Spot_Data spotTableData = M2TableDB.Battle_Field_Spot.GetDataBySPOT_INDEX(spotIndex);

        SpotName.text = GStageHelper.GetFirstSpotNameBySpotIndex((int)spotTableData.SPOT_INDEX);

        // The reward item is found by the name stored in the spot row, and its table ID goes into
        // the slot Key so OnPressItemSlot can show the right tooltip.
        Item_Data itemTableData = M2TableDB.Item.GetDataByNAME(spotTableData.SPOT_REWARD);
        Slot.SetItemByItemTableData(itemTableData);
        Slot.Key = (int)itemTableData.ID;

        Skill_Data skillTableData = M2TableDB.Skill.GetDataByNAME(spotTableData.SPOT_BUFF_SKILL);
        RewardBuffIcon.spriteName = skillTableData.ICON;

        // The lambda captures this spot's skill row, and each UpdateSpotInfo call replaces the
        // handler, so the tooltip always matches the last spot shown.
        BuffListener.onPress = (GameObject obj, bool state) =>
        {
            SkillData skillData = new SkillData(skillTableData, 1);
            M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, skillData, state));
        };
    }
    private void UpdateMyRankUI(BaseGuildRankData data)
    {
        if (data == null)
        {
            MyRankBundleData.gameObject.SetActive(false);
            return;
        }

        MyRankBundleData.gameObject.SetActive(true);
        // The server rank data is cast to its battle field subtype and wrapped in the client
        // GuildBattleFieldRankData before display.
        MyRankBundleData.SetData(new GuildBattleFieldRankData(data as SytaVia.GuildBattleFieldRankData));
    }
    private void UpdateRankUI(List<BaseGuildRankData> list)
    {
        // All bundles are hidden first so entries left from an earlier, longer list don't stay
        // visible.
        for (int i = 0; i < RankBundleDatas.Length; ++i)
        {
            RankBundleDatas[i].gameObject.SetActive(false);
        }

        if (list == null)
        {
            return;
        }

        // Fills at most as many entries as there are bundles, and null entries leave their bundle
        // hidden: with 5 bundles and a 3-entry list whose middle is null, bundles 0 and 2 show.
        for (int i = 0; i < list.Count && i < RankBundleDatas.Length; ++i)
        {
            if (list[i] == null)
            {
                continue;
            }

            RankBundleDatas[i].gameObject.SetActive(true);
            RankBundleDatas[i].SetData(new GuildBattleFieldRankData(list[i] as SytaVia.GuildBattleFieldRankData));
        }
    }
    void UpdateStageList(bool resetPosition)
    {
        if (resetPosition == true)
        {
            RecyclingGrid.SortAlphabetically();
        }
        else
        {
            RecyclingGrid.ResetChild();
        }
    }

    private IEnumerator Co_UpdateTimer()
    {
        M2StrID strId = M2StrID.LANGUAGE_TYPE;
        System.DateTime next = System.DateTime.MinValue;
        while (true)
        {
            if (M2TablesExt.GetBattleFieldStateTimeString(TimeUtil.GetCurrentServerLocalDateTime(), out strId, out next))
            {
                while (true)
                {
                    var diff = next - TimeUtil.GetCurrentServerLocalDateTime();
                    if ((diff < System.TimeSpan.Zero))
                    {
                        diff = System.TimeSpan.Zero;
                    }

                    TimerTitle.text = M2Util.OutputString(strId, StringType.UI);
                    TimerTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)diff.TotalHours, diff.Minutes, diff.Seconds);

                    // diff is clamped above, so it reaches exactly zero once the target time
                    // passes; the outer loop then re-queries the state.
                    if (diff == System.TimeSpan.Zero)
                    {
                        break;
                    }

                    yield return new WaitForSecondsRealtime(1f);
                }
            }
            else
            {
                TimerTitle.text = string.Empty;
                TimerTime.text = string.Empty;
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }

    // Button Events

    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleFieldSpotInfo);
    }

    void OnPressItemSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();

        // Key holds the reward item's table ID, set in UpdateSpotInfo.
        int itemId = (int)slot.Key;

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemId, state, true, 0));
    }

    void RealtimeMatchCreatePartyRoomAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCRealtimeMatchCreatePartyRoomAnsPacket ansPacket = recvedPacket as GCRealtimeMatchCreatePartyRoomAnsPacket;
        // Non-success answers are ignored; a success without room info is logged instead of
        // opening the party page.
        if (ansPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            if (ansPacket.PartyPvpRoomDataInfo == null)
            {
                Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
            }
            else
            {
                PagePartySetting.RealTimeBattlePageData data = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(ansPacket.PartyPvpRoomDataInfo);
                M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
            }
        }
    }

    void RealtimeMatchStartMatchingNotiPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // Once matching starts, this page closes itself.
        M2.UI.PopAdditivePage(UIPageKind.Page_BattleFieldSpotInfo);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        // Each result in the batched answer is dispatched by packet id, so the rank and my-rank
        // answers may arrive together or separately; other ids are ignored.
        for (int i = 0; i < ansPacket.ResultList.Count; i++)
        {
            PacketBase result = ansPacket.ResultList[i];
            switch (result.PacketId)
            {
                case (int)CGPacket.CGPacketId.GC_MyGuildRankAnsPacketId:
                    {
                        MyGuildRankAnsPacketHandler(result);
                    }
                    break;
                case (int)CGPacket.CGPacketId.GC_GuildRankAnsPacketId:
                    {
                        GuildRankAnsPacketHandler(result);
                    }
                    break;
            }
        }
    }

    void MyGuildRankAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCMyGuildRankAnsPacket packet = recvedPacket as GCMyGuildRankAnsPacket;
        UpdateMyRankUI(packet.MyGuildRankData);
    }

    void GuildRankAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCGuildRankAnsPacket packet = recvedPacket as GCGuildRankAnsPacket;
        UpdateRankUI(packet.GuildRankList);
    }
}
