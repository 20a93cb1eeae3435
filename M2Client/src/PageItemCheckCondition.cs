/*
 * Shows a confirmation dialog that lists the conditions a set of items is checked against, then
 * runs a caller-supplied action if the user confirms. The caller hands a PageData to SetPageData.
 * When the page is enabled, ShowDialog turns the grade list, rarity list and flags into the
 * Condition text and picks the Desc text from ConditionType. Awake wires the two buttons. Both
 * close the page, but only confirm invokes ConfirmAction first.
 */
using SytaVia;
using M2Share.Packet;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
///    Page : ItemCheckCondition
/// </summary>
public class PageItemCheckCondition : PageViewWithPageWindow
{
    public enum CONDITION_TYPE
    {
        SELL = 0,
        ETC = 1,
    }
    /// <summary>
    /// Carries the dialog's inputs. Each flag adds one line to the condition text, and
    /// ConditionType only selects the description shown below it.
    /// </summary>
    public class PageData : PageBaseData
    {
        public List<int> CheckGradeList;
        public List<ItemRarity> CheckRarityList;
        public bool CheckLevelUp;
        public bool CheckPowerUp;
        public bool CheckHarvest;
        public Action ConfirmAction;
        public CONDITION_TYPE ConditionType;

        public PageData(List<int> checkGradeList, List<ItemRarity> checkRarityList, bool checkLevelUp, bool checkPowerUp, bool checkHarvest, Action confirmAction, CONDITION_TYPE conditionType) : base(UIPageKind.Page_Item_CheckCondition)
        {
            CheckGradeList = checkGradeList;
            CheckRarityList = checkRarityList;
            CheckLevelUp = checkLevelUp;
            CheckPowerUp = checkPowerUp;
            CheckHarvest = checkHarvest;
            ConfirmAction = confirmAction;
            ConditionType = conditionType;
        }
    }
    public UILabel Condition;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;
    public UILabel Desc;

    private StringBuilder mAddStringBuilder = new StringBuilder();
    private PageData mData;
    private bool mDefenseSpotReleased;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Item_CheckCondition;
    }

    /// <summary>
    /// The cast yields null for any other PageBaseData type, and ShowDialog reads mData without a
    /// check, so a PageData must be set before the page is enabled.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mData = pageData as PageData;
    }

    public override void OnPostEnable()
    {
        ShowDialog();
    }

    private void Awake()
    {
        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = OnClickCancel;
    }

    private void ShowDialog()
    {
        StringBuilder stringBuilder = new StringBuilder();
        // Each grade gets its own line, ending with the full rarity list. For example, grades [3,
        // 5] with rarities [RARE, LEGEND] give two lines, each being the grade text followed by
        // the rare and legend names joined by a comma. An empty grade list writes no grade lines
        // at all.
        for (int i = 0; i < mData.CheckGradeList.Count; i++)
        {
            stringBuilder.Append(M2Util.OutputStringFormat(M2StrID.CHARACTER_ITEM_CHECK_CONDITION_GRADE, mData.CheckGradeList[i]));
            stringBuilder.Append(AddRarityDialog());
            stringBuilder.AppendLine();
        }

        if (mData.CheckLevelUp)
        {
            // The level shown comes from the shared config, not from PageData, so only the flag
            // varies per dialog.
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CHECK_CONDITION_LEVEL_FORMAT, M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL));
        }

        if (mData.CheckPowerUp)
        {
            stringBuilder.AppendLine(M2Util.OutputString(M2StrID.ITEM_CHECK_CONDITION_POWER, StringType.UI, true));
        }

        if (mData.CheckHarvest)
        {
            stringBuilder.AppendLine(M2Util.OutputStringFormat(M2StrID.ITEM_CONDITION_DESC_HAVERST_TYPE));
        }

        Condition.text = stringBuilder.ToString();
        // Only SELL and ETC set Desc; any other value leaves whatever text Desc already held.
        switch (mData.ConditionType)
        {
            case CONDITION_TYPE.SELL:
                Desc.text = M2Util.OutputString(M2StrID.ITEM_CONDITION_DESC_SELL_TYPE, StringType.UI, true);
                break;
            case CONDITION_TYPE.ETC:
                Desc.text = M2Util.OutputString(M2StrID.ASK_ITEM_PROGRESS, StringType.UI, true);
                break;

        }
    }

    /// <summary>
    /// Writes the rarity names into the reused field builder, which is cleared first so that the
    /// call made for each grade does not accumulate text.
    /// </summary>
    private string AddRarityDialog()
    {
        mAddStringBuilder.Clear();
        for (int i = 0; i < mData.CheckRarityList.Count; i++)
        {
            switch (mData.CheckRarityList[i])
            {
                case ItemRarity.COMMON:
                    mAddStringBuilder.Append(M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_ITEM_RARITY_COMMON, StringType.UI, true));
                    break;
                case ItemRarity.RARE:
                    mAddStringBuilder.Append(M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_ITEM_RARITY_RARE, StringType.UI, true));
                    break;
                case ItemRarity.MAGIC:
                    mAddStringBuilder.Append(M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_ITEM_RARITY_MAGIC, StringType.UI, true));
                    break;
                case ItemRarity.LEGEND:
                    mAddStringBuilder.Append(M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_ITEM_RARITY_LEGEND, StringType.UI, true));
                    break;
                case ItemRarity.UNIQUE:
                    mAddStringBuilder.Append(M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_ITEM_RARITY_UNIQUE, StringType.UI, true));
                    break;
            }

            // A comma follows every entry but the last. A rarity outside the five cases adds no
            // name but still gets its comma.
            if (i < mData.CheckRarityList.Count - 1)
            {
                mAddStringBuilder.Append(",");
            }
        }

        return mAddStringBuilder.ToString();
    }

    private void OnClickConfirm(GameObject obj)
    {
        // A null action just closes the dialog, the same as cancel; otherwise the action runs
        // before the page is popped.
        if (mData.ConfirmAction != null)
        {
            mData.ConfirmAction();
        }

        M2.UI.PopAdditivePage(UIPageKind.Page_Item_CheckCondition);
    }

    private void OnClickCancel(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Item_CheckCondition);
    }
}
