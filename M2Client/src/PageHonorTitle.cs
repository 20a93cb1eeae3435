/*
 * Shows the honor titles built from the HONOR_TITLE item category, with details for the selected
 * one, and lets the player equip or unequip it. Opening or closing the page, and pressing either
 * use button, first sends an expire-check request. The buttons also set a reservation flag, and
 * the expire-check answer then sends the select request or just rebuilds the page. Select answers,
 * and honor-title notifications, rebuild the page through initialize. SelectHonorTitleId and
 * SelectHonorTitleItemId hold the current selection for every handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using M2;
using SytaVia;
using M2Client;
using UnityEngine;
using M2Share.Packet.CGPacket;
using M2Network;

public class PageHonorTitle : PageViewWithPageWindow
{
    public UIRecyclingContent HonorTitleContent;

    public UIHonorTitle HonorTitleIcon;
    public UILabel HonorTitleBuff;
    public UILabel HonorTitleDescTitle;
    public UILabel HonorTitleDesc;
    public UIEventListener HonorTitleConditionShortCut;

    public UIEventListener HonorTitleUse;
    public UIEventListener HonorTitleNotUse;

    public UIIndicator HonorTitleUseIndicator;


    /// <summary>
    /// Runtime-only list that Unity does not serialize. Each entry pairs a title row with the first
    /// item row found for that title name.
    /// </summary>
    [NonSerialized]
    public List<KeyValuePair<Item_Title_Data, Item_Data>> HonorTitleTableDataList = new List<KeyValuePair<Item_Title_Data, Item_Data>>();

    /// <summary>
    /// Title table ID of the selected entry, used to look up its icon, buff, condition text and
    /// shortcut.
    /// </summary>
    [NonSerialized]
    public int SelectHonorTitleId;
    /// <summary>
    /// Item table ID of the selected entry, used for ownership checks, expiry lookups and the
    /// select request.
    /// </summary>
    [NonSerialized]
    public int SelectHonorTitleItemId;

    // 패킷예약들.
    bool UsePacketReady = false;
    /// <summary>
    /// Each flag records which button started the pending expire check, so
    /// CheckHonorTitleExpireAnsPacketHandler knows whether to follow up with a select request.
    /// </summary>
    bool NotUsePacketReady = false;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_HonorTitle;
    }

    public override void OnPostEnable()
    {
        CGCheckHonorTitleExpireReqPacket packet = new CGCheckHonorTitleExpireReqPacket();
        GGameServer.Instance.Send(packet);

        initialize();
    }

    public override void OnPostDisable()
    {
        CGCheckHonorTitleExpireReqPacket packet = new CGCheckHonorTitleExpireReqPacket();
        GGameServer.Instance.Send(packet);
    }


    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject obj) =>
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_HonorTitle);
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.COMMON_HONOR_TITLE, StringType.UI);
        }

    }

    void Awake()
    {
        // Handlers are registered once per component, so answers arriving while the page is open
        // reach these methods.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckHonorTitleExpireAnsPacketId, CheckHonorTitleExpireAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_HonorTitleNotifyPacketId, HonorTitleNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SelectHonorTitleAnsPacketId, SelectHonorTitleAnsPacketHandler);

        HonorTitleConditionShortCut.onClick = OnClickShortCut;

        HonorTitleUse.onClick = OnClickHonorTitleUse;
        HonorTitleNotUse.onClick = OnClickHonorTitleNotUse;

        HonorTitleUseIndicator.UpdateIndicatorPos(HonorTitleUse.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void initialize()
    {
        UsePacketReady = false;
        NotUsePacketReady = false;

        // The list is rebuilt and re-sorted before choosing a selection, so the fallback below
        // picks the top of the current order.
        SetHonorTitleList();
        // 선택 칭호 로드
        if (!StringExt.IsNullOrEmtpyOrZero(Player.Instance.UseHonorTitle))
        {
            HonorTitle honortitle = Player.Instance.GetHonorTitle(Player.Instance.UseHonorTitle);
            SelectHonorTitleId = honortitle.HonorTitleTableID;
            SelectHonorTitleItemId = honortitle.ItemTableID;
        }
        else
        {
            // With no title in use, the first sorted entry is selected. That is an owned title if
            // any exist, otherwise the lowest INDEX.
            SelectHonorTitleId = (int)HonorTitleTableDataList[0].Key.ID;
            SelectHonorTitleItemId = (int)HonorTitleTableDataList[0].Value.ID;
        }

        SetInfoData();
        // The list is filled only while empty, so a later call keeps the cached rows and only
        // re-sorts them.
        HonorTitleContent.SortAlphabetically();
        SetInfoIndicator();
    }

    void SetHonorTitleList()
    {
        // 칭호 리스트 긁기
        if (HonorTitleTableDataList.Count <= 0)
        {
            HonorTitleTableDataList.Clear();

            List<Item_Data> honortitle_itemdatalist = M2TableDB.Item.SelectByCATEGORY("HONOR_TITLE");
            // Item rows sharing a HONOR_TITLE name are collapsed. For two items with the same
            // name, only the first item row returned by SelectByCATEGORY is kept.
            HashSet<string> deduplicate_honortitlenamedata = new HashSet<string>();
            for (int i = 0; i < honortitle_itemdatalist.Count; i++)
            {
                if (!deduplicate_honortitlenamedata.Contains(honortitle_itemdatalist[i].HONOR_TITLE))
                {
                    Item_Data item_data = honortitle_itemdatalist[i];
                    Item_Title_Data honortitle_data = M2TableDB.Item_Title.GetDataByNAME(honortitle_itemdatalist[i].HONOR_TITLE);
                    HonorTitleTableDataList.Add(new KeyValuePair<Item_Title_Data, Item_Data>(honortitle_data, item_data));
                    deduplicate_honortitlenamedata.Add(honortitle_itemdatalist[i].HONOR_TITLE);
                }
            }
        }

        // The sort runs on every call because ownership and use status change while the cached
        // rows stay the same.
        HonorTitleTableDataList.Sort(SortHonorTitle);
    }

    /// <summary>
    /// Sort order is the title in use first, then owned titles, then ascending title INDEX. For
    /// example, an unowned INDEX 1 sorts after an owned INDEX 5, and two unowned titles with INDEX
    /// 3 and 7 keep that order.
    /// </summary>
    private int SortHonorTitle(KeyValuePair<Item_Title_Data, Item_Data> x, KeyValuePair<Item_Title_Data, Item_Data> y)
    {
        bool xhas_honortitle = Player.Instance.HasHonorTitle((int)x.Value.ID);
        bool yhas_honortitle = Player.Instance.HasHonorTitle((int)y.Value.ID);
        bool xhas_useditem = Player.Instance.IsUseHonorTitleItemTableId((int)x.Value.ID);
        bool yhas_useditem = Player.Instance.IsUseHonorTitleItemTableId((int)y.Value.ID);

        if (xhas_useditem && !yhas_useditem)
            return -1;
        else if (!xhas_useditem && yhas_useditem)
            return +1;
        else
        {
            if (xhas_honortitle && !yhas_honortitle)
                return -1;
            else if (!xhas_honortitle && yhas_honortitle)
                return +1;
            else
            {
                if (x.Key.INDEX < y.Key.INDEX)
                    return -1;
                else if (x.Key.INDEX > y.Key.INDEX)
                    return +1;
            }
            // Returns 0 only when use status, ownership and INDEX all tie.
            return 0;
        }
    }

    void SetInfoData()
    {
        // Stops the countdown started for a previous selection; without this, two loops could
        // write different titles' times into the same label. It stops every coroutine on this
        // component.
        StopAllCoroutines();

        Item_Title_Data honortitle_data = M2TableDB.Item_Title.GetDataByID(SelectHonorTitleId);
        HonorTitleIcon.SetHonorTitleData(honortitle_data);

        // The buff text shows REWARD_BUFF_01 described through its skill row at levels 1 and 1.
        Skill_Data skill_data = M2TableDB.Skill.GetDataByNAME(honortitle_data.REWARD_BUFF_01);
        HonorTitleBuff.text = GSkillHelper.GetSkillDesc((int)skill_data.ID, 1, 1);

        if (Player.Instance.HasHonorTitle(SelectHonorTitleItemId))
        {
            Item_Data item_data = M2TableDB.Item.GetDataByID(SelectHonorTitleItemId);
            HonorTitle honortitle_data2 = Player.Instance.GetHonorTitle(SelectHonorTitleItemId);
            // 만료일 표기
            HonorTitleDescTitle.text = M2Util.OutputString(M2StrID.HONOR_TITLE_REMAIN_TIME_TITLE, StringType.UI);
            if (honortitle_data2.IsExpireTimeInfinite())
            {
                HonorTitleDesc.text = M2Util.OutputString(M2StrID.HONOR_TITLE_REMAIN_TIME_INFINITE, StringType.UI);
            }
            else
            {
                HonorTitleDesc.text = GUIHelper.GetTimeStringDetail_Remain(honortitle_data2.ExpireTime);
                // The first wait aligns refreshes with whole minutes of remaining time. For
                // example, 3725 seconds left gives 3725 % 60 = 5, so the label updates after 5
                // seconds and then every 60.
                StartCoroutine(Co_HonorTitleExpireTime((int)honortitle_data2.GetExpireRemainTime().TotalSeconds % 60));
            }
            HonorTitleConditionShortCut.SafeSetActive(false);

            // An owned title shows the remove button if it is the one in use, and an enabled use
            // button otherwise.
            if (Player.Instance.IsUseHonorTitleItemTableId(SelectHonorTitleItemId))
            {
                HonorTitleUse.SafeSetActive(false);
                HonorTitleNotUse.SafeSetActive(true);
            }
            else
            {
                GUIHelper.UpdateButtonEnable(HonorTitleUse, true, true);
                HonorTitleUse.SafeSetActive(true);
                HonorTitleNotUse.SafeSetActive(false);
            }
        }
        else
        {
            // An unowned title shows how to obtain it in place of the remaining time. The shortcut
            // button appears only when SHORTCUT is set.
            HonorTitleDescTitle.text = M2Util.OutputString(M2StrID.HONOR_TITLE_CONDITION_TITLE, StringType.UI);
            HonorTitleDesc.text = M2Util.OutputString(honortitle_data.STRING_TARGET, StringType.NORMAL);
            HonorTitleConditionShortCut.SafeSetActive(!string.IsNullOrEmpty(honortitle_data.SHORTCUT));

            // The use button stays visible but is disabled for unowned titles.
            GUIHelper.UpdateButtonEnable(HonorTitleUse, false, true);
            HonorTitleUse.SafeSetActive(true);
            HonorTitleNotUse.SafeSetActive(false);
        }
    }
    void SetInfoIndicator()
    {
    }

    IEnumerator Co_HonorTitleExpireTime(int offsetSec)
    {
        // Wait For Sec
        yield return new WaitForSecondsRealtime(offsetSec);
        while (true)
        {
            // Re-reads the title every pass, so the label follows any ExpireTime the player data
            // receives after the coroutine started.
            HonorTitle honorTitle = Player.Instance.GetHonorTitle(SelectHonorTitleItemId);
            HonorTitleDesc.text = GUIHelper.GetTimeStringDetail_Remain(honorTitle.ExpireTime);
            // 1m마다 갱신
            yield return new WaitForSecondsRealtime(60.0f);
        }
    }

    public void OnClickHonorTitleList(GameObject obj)
    {
        // The clicked row carries both table rows, so selection needs no table lookup here.
        UIHonorTitleBundleData _HonorTitleData = obj.GetComponent<UIHonorTitleBundleData>();
        SelectHonorTitleId = (int)_HonorTitleData.HonorTitleTableData.ID;
        SelectHonorTitleItemId = (int)_HonorTitleData.HonorTitleItemTableData.ID;
        SetInfoData();
        SetInfoIndicator();

        // Resets the recycled list's children after the selection changes.
        HonorTitleContent.ResetChild();
    }

    public void OnClickHonorTitleUse(GameObject obj)
    {
        // No select request is sent yet; it goes out only after the expire-check answer confirms
        // the player still holds the title.
        CGCheckHonorTitleExpireReqPacket packet = new CGCheckHonorTitleExpireReqPacket();
        GGameServer.Instance.Send(packet);
        UsePacketReady = true;
    }

    public void OnClickHonorTitleNotUse(GameObject obj)
    {
        CGCheckHonorTitleExpireReqPacket packet = new CGCheckHonorTitleExpireReqPacket();
        GGameServer.Instance.Send(packet);
        NotUsePacketReady = true;
    }
    public void OnClickShortCut(GameObject obj)
    {
        Item_Title_Data honortitle_data = M2TableDB.Item_Title.GetDataByID(SelectHonorTitleId);

        // Unknown or empty SHORTCUT text parses to QuestShortcutType.NONE.
        QuestShortcutType shortcutType = honortitle_data.SHORTCUT.ToEnumFast<QuestShortcutType>(QuestShortcutType.NONE);
        GQuestHelper.QuestShortcut(shortcutType);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // The answer to a select request sent with this callback arrives as a bundle of results.
        // Only select answers inside it are handled; other entries are ignored.
        GCRequestAnsPacket reqpacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < reqpacket.ResultList.Count; i++)
        {
            PacketBase packetbase = reqpacket.ResultList[i];
            switch ((CGPacketId)packetbase.PacketId)
            {
                case CGPacketId.GC_SelectHonorTitleAnsPacketId: { SelectHonorTitleAnsPacketHandler(packetbase); } break;
            }
        }
    }
    void SelectHonorTitleAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectHonorTitleAnsPacket packet = recvedPacket as GCSelectHonorTitleAnsPacket;
        // Clears the use reservation whatever the result. On failure the page keeps its current
        // state and is not rebuilt.
        UsePacketReady = false;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            initialize();
        }
    }

    void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
    {
        // If the selected title is no longer owned after the check, any reservation is dropped and
        // the page is rebuilt instead of sending a request.
        if (Player.Instance.HasHonorTitle(SelectHonorTitleItemId))
        {
            if (UsePacketReady)
            {
                CGSelectHonorTitleReqPacket packet = new CGSelectHonorTitleReqPacket();
                packet.ItemTableId = SelectHonorTitleItemId;
                GGameServer.Instance.Send(packet, HandlePacket);
                // Returns early so UsePacketReady stays set until the select answer arrives, which
                // clears it whatever its result; the remove branch falls through and clears both
                // flags right after sending.
                return;
            }
            else if (NotUsePacketReady)
            {
                CGSelectHonorTitleReqPacket packet = new CGSelectHonorTitleReqPacket();
                // The remove button sends item ID 0 in place of a title's item ID.
                packet.ItemTableId = 0;
                GGameServer.Instance.Send(packet, HandlePacket);
            }
            else//서버 오류나 그런거면 칭호 상태 그대로 유지.
            {
                // An expire-check answer without a reservation, as after opening the page, only
                // refreshes the page.
                initialize();
            }
        }
        else
        {
            initialize();
        }
        UsePacketReady = false;
        NotUsePacketReady = false;
    }

    void HonorTitleNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Any notification rebuilds the whole page, selection included, from the current player
        // data.
        initialize();
    }
}
