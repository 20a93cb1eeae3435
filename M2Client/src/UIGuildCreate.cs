/*
 * Runs the guild creation screen, where the player types a name and builds an emblem from a form,
 * a background color, a symbol and a symbol color. Initialze requests pending join requests,
 * resets every selection index to 0, opens the symbol tab and redraws the preview. Each click
 * changes one index and calls UpdateCreateEmblemUI, which copies table ids and RGB values into
 * mEmblemData and the Emblem preview. The create button checks the name, restricted words and
 * cost, and asks for confirmation when join requests are pending. It then sends the name, a
 * default introduction and the emblem; a successful answer closes the guild page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using GuildInfo = M2Client.GuildInfo;
using GuildEmblem = M2Client.GuildEmblem;

public class UIGuildCreate : MonoBehaviour
{
    #region 변수

    /// <summary>
    /// Both tabs share one set of color swatches. The open tab decides whether a swatch click sets
    /// the background color or the symbol color.
    /// </summary>
    public enum TabType
    {
        FORM_TAB = 0,
        SYMBOL_TAB = 1,
    };

    public TabType Type;
    public UIGuildEmblem Emblem;
    /// <summary>
    /// Null until Initialze runs; UpdateCreateEmblemUI does nothing before that.
    /// </summary>
    private GuildEmblem mEmblemData;
    public GameObject FormObject;
    [System.NonSerialized]
    public int LastFormSelectIndex = 0;
    [System.NonSerialized]
    public int LastBackGroundColorSelectIndex = 0;
    public GameObject SymbolObject;
    [System.NonSerialized]
    public int LastSymbolSelectIndex = 0;
    [System.NonSerialized]
    public int LastSymbolColorSelectIndex = 0;

    public UIScrollView FormScrollView;
    public UIRecyclingContent FormRecyclingContent;
    public UIScrollView SymbolScrollView;
    public UIRecyclingContent SymbolRecyclingContent;

    public UISimpleTab Form;
    public UISimpleTab Symbol;
    public UIInput GuildName;
    public UIGoodsPointButton GoodsPoint;
    /// <summary>
    /// Swatch i shows entry i of whichever color table the open tab uses, so this array must not be
    /// longer than either color table.
    /// </summary>
    public UIGuildColorBundleData[] ColorBundleDatas;
    /// <summary>
    /// Filled from the join-wanted answer; only its Count matters, to decide whether creation needs
    /// confirmation.
    /// </summary>
    private List<GuildInfo> mAccpetWaitList = new List<GuildInfo>();

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        GoodsPoint.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        GoodsPoint.SetLabel(M2Util.OutputString(M2StrID.GUILD_DESELECT_LABEL_1));

        Form.EventListener.onClick = OnClickFormTab;
        Symbol.EventListener.onClick = OnClickSymbolTab;
        GoodsPoint.SetOnClickEventListener(OnClickCheckName);
        UIFocusInfo.SetFocusInfo(GuildName.gameObject, UIFocusKind.CREATE_GUILD_NAME_LABEL, 0);
        // Tab focus slots are the tab value plus one: form gets 1 and symbol gets 2.
        UIFocusInfo.SetFocusInfo(Form.EventListener, UIFocusKind.CREATE_GUILD_EMBLEM_TAB, (int)UIGuildCreate.TabType.FORM_TAB + 1);
        UIFocusInfo.SetFocusInfo(Symbol.EventListener, UIFocusKind.CREATE_GUILD_EMBLEM_TAB, (int)UIGuildCreate.TabType.SYMBOL_TAB + 1);
        UIFocusInfo.SetFocusInfo(GoodsPoint.EventListener, UIFocusKind.CREATE_GUILD_BUTTON, 0);

        for (int i = 0; i < ColorBundleDatas.Length; i++)
        {
            // All swatches share one handler, which tells them apart by their Index field.
            ColorBundleDatas[i].EventListener.onClick = OnClickColor;
        }
    }

    #endregion

    #region 콜백메서드

    public void Initialze()
    {
        //0. 가입대기 리스트 채우기
        CGGuildWantJoinReqPacket req = new CGGuildWantJoinReqPacket();
        // The answer arrives later through HandlePacket; until then mAccpetWaitList keeps what it
        // held before.
        GGameServer.Instance.Send(req, HandlePacket, null, null);

        //1. 데이터 초기화
        GuildName.value = string.Empty;
        M2Util.SetInput(GuildName, InputType.GUILD);

        // A fresh emblem each time, so selections from an earlier visit don't carry over.
        mEmblemData = new GuildEmblem();
        LastBackGroundColorSelectIndex = 0;
        LastFormSelectIndex = 0;
        LastSymbolColorSelectIndex = 0;
        LastSymbolSelectIndex = 0;

        // The cost shown on the button is the same config value that OnClickCheckName checks
        // against the player's points.
        GoodsPoint.SetValue(ItemCategory.POINT, M2SharedConfig.Instance.GUILD_CREATE_COST);
        Type = TabType.SYMBOL_TAB;
        // Opens on the symbol tab, which also recolors the swatches from the symbol color table.
        OnChangeTab();

        //2. 정렬
        FormRecyclingContent.SortAlphabetically();
        SymbolRecyclingContent.SortAlphabetically();

        //4. 길드 엠블럼 생성하기
        UpdateCreateEmblemUI();
    }

    private void OnClickFormTab(GameObject obj)
    {
        Type = TabType.FORM_TAB;
        OnChangeTab();
    }

    private void OnClickSymbolTab(GameObject obj)
    {
        Type = TabType.SYMBOL_TAB;
        OnChangeTab();
    }

    private void OnChangeTab()
    {
        // The tabs are exclusive. Swatches are recolored from the open tab's table, and the
        // outline marks that tab's last chosen color.
        bool formToggle = Type == TabType.FORM_TAB;
        bool symbolToggle = Type == TabType.SYMBOL_TAB;
        Form.Value = formToggle;
        Symbol.Value = symbolToggle;
        FormObject.SafeSetActive(formToggle);
        SymbolObject.SafeSetActive(symbolToggle);
        for (int i = 0; i < ColorBundleDatas.Length; i++)
        {
            if (Type == TabType.FORM_TAB)
            {
                ColorBundleDatas[i].Color.color = GGuildHelper.BackGroundColorDatas[i].COLOR.RgbToColor();
                ColorBundleDatas[i].Outline.SetActive(LastBackGroundColorSelectIndex == i);
            }
            else
            {
                ColorBundleDatas[i].Color.color = GGuildHelper.SymbolColorDatas[i].COLOR.RgbToColor();
                ColorBundleDatas[i].Outline.SetActive(LastSymbolColorSelectIndex == i);
            }
        }
    }

    public void OnClickForm(GameObject obj)
    {
        LastFormSelectIndex = obj.GetComponent<UIGuildFormBundleData>().Index;
        UpdateCreateEmblemUI();
        // Scrolls the clicked widget into view, then fits the scroll view to the table's length.
        GUIHelper.SelectScrollInWidget(FormRecyclingContent, obj.GetComponent<UIWidget>());
        GUIHelper.AdjustScrollView(FormRecyclingContent, GGuildHelper.FormDatas.Length);
    }

    public void OnClickSymbol(GameObject obj)
    {
        LastSymbolSelectIndex = obj.GetComponent<UIGuildSymbolBundleData>().Index;
        UpdateCreateEmblemUI();
        GUIHelper.SelectScrollInWidget(SymbolRecyclingContent, obj.GetComponent<UIWidget>());
        GUIHelper.AdjustScrollView(SymbolRecyclingContent, GGuildHelper.SymbolDatas.Length);
    }

    public void OnClickColor(GameObject obj)
    {
        int index = obj.GetComponent<UIGuildColorBundleData>().Index;
        // The same swatch index goes to either the background or the symbol color, depending on
        // the open tab; the other tab's choice is untouched.
        if (Type == TabType.FORM_TAB)
            LastBackGroundColorSelectIndex = index;
        else
            LastSymbolColorSelectIndex = index;

        // Redraws every swatch so only the clicked one keeps its outline.
        for (int i = 0; i < ColorBundleDatas.Length; i++)
        {
            if (Type == TabType.FORM_TAB)
            {
                ColorBundleDatas[i].Color.color = GGuildHelper.BackGroundColorDatas[i].COLOR.RgbToColor();
                ColorBundleDatas[i].Outline.SetActive(index == i);
            }
            else
            {
                ColorBundleDatas[i].Color.color = GGuildHelper.SymbolColorDatas[i].COLOR.RgbToColor();
                ColorBundleDatas[i].Outline.SetActive(index == i);
            }
        }
        UpdateCreateEmblemUI();
    }

    private void UpdateCreateEmblemUI()
    {
        // Guards against clicks arriving before Initialze has created the emblem data.
        if (mEmblemData == null)
            return;

        // Form and symbol ids are narrowed to byte. Each color stores its table id and also its
        // RGB taken from the same table entry.
        mEmblemData.FormId = (byte)GGuildHelper.FormDatas[LastFormSelectIndex].ID;
        mEmblemData.BackGroundColorId = GGuildHelper.BackGroundColorDatas[LastBackGroundColorSelectIndex].ID;
        Color32 BackGroundColor = GGuildHelper.BackGroundColorDatas[LastBackGroundColorSelectIndex].COLOR.RgbToColor();
        // Only RGB is kept; UIGuildEmblem.SetData rebuilds the colors with alpha 255.
        mEmblemData.BackGroundRed = BackGroundColor.r;
        mEmblemData.BackGroundGreen = BackGroundColor.g;
        mEmblemData.BackGroundBlue = BackGroundColor.b;
        mEmblemData.SymbolId = (byte)GGuildHelper.SymbolDatas[LastSymbolSelectIndex].ID;
        mEmblemData.SymbolColorId = GGuildHelper.SymbolColorDatas[LastSymbolColorSelectIndex].ID;
        Color32 SymbolColor = GGuildHelper.SymbolColorDatas[LastSymbolColorSelectIndex].COLOR.RgbToColor();
        mEmblemData.SymbolRed = SymbolColor.r;
        mEmblemData.SymbolGreen = SymbolColor.g;
        mEmblemData.SymbolBlue = SymbolColor.b;
        Emblem.SetData(mEmblemData);
    }

    private void OnClickCheckName(GameObject obj)
    {
        //빈칸 검사
        string inputName = GuildName.value;
        // On a failed basic input check for a guild name, the matching error dialog is shown and
        // creation stops.
        ContentsErrorCode code = M2Util.CheckInputString(inputName, InputType.GUILD);
        if (code != ContentsErrorCode.NOERROR)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(code);
            return;
        }
        //제한 단어 검사
        if (M2Util.HasInputRestriction(InputRestrictionType.ALL, ref inputName))
        {
            // A restricted word shows a one-button notice and stops creation.
            SystemDialogData dialogData = new SystemDialogData(
                M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.GUILD_TITLEBAR_GRADATION_ONESIDE_LABEL)),
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
            NotifyMgr.Instance.AddNotifyData(dialogData);
            return;
        }
        //재화 검사
        int cost = M2SharedConfig.Instance.GUILD_CREATE_COST;
        // On too few points CheckGoodsWithDialog shows its own dialog, so this only needs to
        // return.
        if (!Player.Instance.CheckGoodsWithDialog(new ValueInfo(ItemCategory.POINT, cost, false)))
            return;

        // With pending join requests, creation goes ahead only from the confirmation dialog's
        // callback; without them it is sent at once.
        if (mAccpetWaitList.Count != 0)
        {
            new SystemDialogData(M2Util.OutputString(M2StrID.GUILD_EXIST_JOIN_GUILD), DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                (go) =>
                {
                    GuildCreateSendPacket();
                }, null
                , NotifyType.SYSTEM_DIALOG, 0, false, true).Show();
        }
        else
            GuildCreateSendPacket();
    }

    public void GuildCreateSendPacket()
    {
        //최종 생성 패킷 보냄
        CGGuildCreateReqPacket req = new CGGuildCreateReqPacket();
        // The name is read from the input again at send time, not taken from the value checked
        // earlier.
        req.GuildName = GuildName.value;
        // The default introduction is a formatted string that includes the guild name.
        req.Introduce = M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_DEFAULT_INTRODUCE, GuildName.value);
        req.Symbol = mEmblemData.ToShareData();
        GGameServer.Instance.Send(req, HandlePacket, null, null);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket hipPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < hipPacket.ResultList.Count; i++)
        {
            PacketBase packet = hipPacket.ResultList[i];
            switch ((CGPacketId)packet.PacketId)
            {
                case CGPacketId.GC_GuildCreateAnsPacketId:
                    GuildCreateAnsPacketHandler(packet);
                    break;
                case CGPacketId.GC_GuildWantJoinAnsPacketId:
                    GuildWantJoinAnsPacketHandler(packet);
                    break;
            }
        }
    }

    //길드 생성 응답 패킷
    private void GuildCreateAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildCreateAnsPacket ansPacket = recvedPacket as GCGuildCreateAnsPacket;
        if ((int)ansPacket.ErrorCode == (int)ContentsErrorCode.NOERROR)
        {
            // Success closes the guild page and shows a completion dialog; an error leaves the
            // screen open with no message from here.
            M2.UI.PopAdditivePage(UIPageKind.Page_Guild);
            SystemDialogData.Create(M2StrID.GUILD_CREATE_END_MSG, DialogButtonType.ONE_BUTTON).Show();
        }
    }

    private void GuildWantJoinAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildWantJoinAnsPacket ansPacket = recvedPacket as GCGuildWantJoinAnsPacket;
        if ((int)ansPacket.ErrorCode == (int)ContentsErrorCode.NOERROR)
        {
            // Cleared first, so a null list from the server counts as no pending requests.
            mAccpetWaitList.Clear();
            if (ansPacket.JoinReqGuildList != null)
            {
                for (int i = 0; i < ansPacket.JoinReqGuildList.Count; i++)
                    mAccpetWaitList.Add(new GuildInfo(ansPacket.JoinReqGuildList[i]));
            }
        }
    }

    #endregion

}
