/*
 * Shows a confirm-or-cancel dialog listing the conditions that apply before an NPC or item action,
 * and runs the caller's action on confirm. The caller builds PageData with one of two
 * constructors: an NPC one taking flags for which condition lines to show, or an item one taking a
 * ready-made condition string. SetPageData stores it, and OnPostEnable routes on ConditionType to
 * ShowDialog or ShowItemDialog, which fill the Condition and Desc labels. Confirm invokes
 * ConfirmAction if it is set and then pops the page; Cancel only pops it.
 */
using System;
using UnityEngine;

using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;
using SytaVia;

public class PageNpcCheckCondition : PageViewWithPageWindow
{
    /// <summary>
    /// OnPostEnable treats RETIRE, SELL and ETC as flag-based NPC dialogs and the ITEM_ values as
    /// string-based item dialogs.
    /// </summary>
    public enum CONDITION_TYPE
    {
        RETIRE,
        SELL,
        ETC,
        ITEM_LEVELUP,
        ITEM_BREAKUP,
        ITEM_SELL,
    }

    public class PageData : PageBaseData
    {
        public NpcClassBaseData NpcData;
        public bool HasCount;
        public bool HasGrade;
        public bool HasLevel;
        public bool HasBreakLimit;
        public string ItemCheckString;
        public CONDITION_TYPE ConditionType;
        public Action ConfirmAction;

        /// <summary>
        /// This constructor leaves ItemCheckString null; ShowDialog reads only the four flags.
        /// </summary>
        public PageData(NpcClassBaseData classData, bool hasCount, bool hasGrade, bool hasLevel, bool hasBreakLimit, Action confirmAction, CONDITION_TYPE conditionType)
            : base(UIPageKind.Page_Npc_CheckCondition)
        {
            NpcData = classData;
            HasCount = hasCount;
            HasGrade = hasGrade;
            HasLevel = hasLevel;
            HasBreakLimit = hasBreakLimit;
            ConfirmAction = confirmAction;
            ConditionType = conditionType;
        }

        /// <summary>
        /// This constructor leaves the flags false and NpcData null; it is meant for the ITEM_
        /// types, whose display reads only ItemCheckString.
        /// </summary>
        public PageData(string itemCheckString, Action confirmAction, CONDITION_TYPE conditionType)
            : base(UIPageKind.Page_Npc_CheckCondition)
        {
            ItemCheckString = itemCheckString;
            ConfirmAction = confirmAction;
            ConditionType = conditionType;
        }
    }

    public UILabel Condition;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;
    public UILabel Desc;

    /// <summary>
    /// It must be set through SetPageData before enabling, because OnPostEnable reads it without a
    /// null check.
    /// </summary>
    private PageData mData;
    private bool mDefenseSpotReleased = false;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Npc_CheckCondition;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        mData = pageData as PageData;
    }

    public override void OnPostEnable()
    {
        switch (mData.ConditionType)
        {
            case CONDITION_TYPE.RETIRE:
            case CONDITION_TYPE.SELL:
            case CONDITION_TYPE.ETC:
                ShowDialog();
                break;
            case CONDITION_TYPE.ITEM_LEVELUP:
            case CONDITION_TYPE.ITEM_BREAKUP:
            case CONDITION_TYPE.ITEM_SELL:
                ShowItemDialog();
                break;
        }
    }

    private void Awake()
    {
        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = OnClickCancel;

        UIAutoTestButton.SetAutoTestButton(ConfirmListener, AutoTestSystem.ButtonKind.NPC_CHECK_CONDITION_CONFIRM);
    }

    private void ShowDialog()
    {
        System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

        if (mData.HasCount)
        {
            // The count line always formats the fixed value 4, not a value from PageData or
            // config.
            strBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.NPC_CONDITION_LIST_COUNT, 4));
        }

        if (mData.HasGrade)
        {
            // The grade and level minimums come from M2SharedConfig, not from NpcData.
            strBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.NPC_CONDITION_LIST_GRADE, M2SharedConfig.Instance.CHECK_SELL_NPC_MIN_GRADE));
        }

        if (mData.HasLevel)
        {
            strBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.NPC_CONDITION_LIST_LEVEL, M2SharedConfig.Instance.CHECK_SELL_NPC_MIN_LEVEL));
        }

        if (mData.HasBreakLimit)
        {
            strBuilder.AppendLine(M2Util.OutputString(M2StrID.NPC_CONDITION_LIST_BREAKLIMIT, StringType.UI, true));
        }

        // Each enabled flag adds one line. With every flag false the label is empty, and otherwise
        // the text ends with a line break.
        Condition.text = strBuilder.ToString();

        switch (mData.ConditionType)
        {
            case CONDITION_TYPE.RETIRE:
                Desc.text = M2Util.OutputString(M2StrID.NPC_CONDITION_DESC_RETIRE_TYPE, StringType.UI, true);
                break;
            case CONDITION_TYPE.SELL:
                Desc.text = M2Util.OutputString(M2StrID.NPC_CONDITION_DESC_SELL_TYPE, StringType.UI, true);
                break;
            // ETC, and any other type reaching this switch, gets the generic progress question.
            default:
                Desc.text = M2Util.OutputString(M2StrID.ASK_NPC_PROGRESS, StringType.UI, true);
                break;
        }
    }

    private void ShowItemDialog()
    {
        Condition.text = mData.ItemCheckString;
        // There is no default case, but OnPostEnable sends only the three ITEM_ types here, so
        // Desc is always set.
        switch (mData.ConditionType)
        {
            case CONDITION_TYPE.ITEM_LEVELUP:
                Desc.text = M2Util.OutputString(M2StrID.ITEM_CONDITION_DESC_FEED_LEVEL_TYPE, StringType.UI, true);
                break;
            case CONDITION_TYPE.ITEM_BREAKUP:
                Desc.text = M2Util.OutputString(M2StrID.ITEM_CONDITION_DESC_FEED_BREAK_TYPE, StringType.UI, true);
                break;
            case CONDITION_TYPE.ITEM_SELL:
                Desc.text = M2Util.OutputString(M2StrID.ITEM_CONDITION_DESC_SELL_TYPE, StringType.UI, true);
                break;
        }
    }

    private void OnClickConfirm(GameObject obj)
    {
        // The action runs before the pop, while this page is still open.
        if (mData.ConfirmAction != null)
            mData.ConfirmAction();

        M2.UI.PopAdditivePage(UIPageKind.Page_Npc_CheckCondition);
    }

    private void OnClickCancel(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Npc_CheckCondition);
    }

}
