/*
 * Fills a land info panel from one land table row. SetData looks the row up by id and passes it to
 * SetDataByLandTableData, which sets the grade, icon, disassemble reward slot, production period
 * text and the two production values. The reward slot is pooled under DisassembleSlotRoot and made
 * on demand by the DisassembleSlot getter through SetPool, and FreePool returns it. The category
 * of the first produced item picks both the units for the two values and the pair of titles shown
 * beside them.
 */
using UnityEngine;
using SytaVia;

/// <summary>
/// Shows a land's grade, icon, disassemble reward, production period, and its deposit cap and
/// production amount.
/// </summary>
public class UILandInfo : UseUIPool
{
    UISlot mDisassembleSlot;
    /// <summary>
    /// SetDataByLandTableData reaches the slot through this getter, so it works without SetPool
    /// being called first.
    /// </summary>
    public UISlot DisassembleSlot {
        get {
            if (mDisassembleSlot == null) {
                SetPool ();
            }

            return mDisassembleSlot;
        }
    }

    public UITexture Icon;
    public GameObject Grade;
    public UIWidget RootWidget;

    public GameObject DisassembleSlotRoot;
    public UILabel DisassembleDesc;
    public UILabel ProductionTime;
    public UIPoint Deposit;
    public UIPoint Production;

    public UILabel DepositLabel;
    public UILabel ProductionLabel;

    public override void SetPool ()
    {
        UIMgr.Instance.SetPool<UISlot, UILandInfo>(ref mDisassembleSlot, this, DisassembleSlotRoot);
    }

    public override void FreePool ()
    {
        UIMgr.FreePool<UISlot>(ref mDisassembleSlot);
    }

    public void SetData (int landTableId)
    {
        var data = M2TableDB.Land.GetDataByID (landTableId);
        SetDataByLandTableData (data);
    }

    public void SetDataByLandTableData (Land_Data landTableData)
    {
        GUIHelper.UpdateGrade (Grade, landTableData.GRADE);

        Icon.mainTexture = GLandHelper.GetLandIcon (landTableData);
        // The slot is reset before the new icon is set, so it carries nothing over from the land
        // shown before.
        DisassembleSlot.ResetSlot ();
        DisassembleSlot.SetIconWithoutMask (landTableData.DISASSEMBLE_REWARD_ICON);

        DisassembleDesc.text = M2Util.OutputString (landTableData.DISASSEMBLE_REWARD_STRING, StringType.NORMAL);

        // COOL_TIME is read as minutes, e.g. 90 shows as 01:30:00; whole days are folded into the hours,
        // so 1500 minutes shows as 25:00:00.
        System.TimeSpan t = new System.TimeSpan (0, (int)landTableData.COOL_TIME, 0);
        ProductionTime.text = string.Format ("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);

        var itemData = M2TableDB.Item.GetDataByNAME (landTableData.PRODUCE_ITEM1);

        // An unknown category, or a land that produces nothing ("0"), maps to -1, which picks the
        // generic resource titles below.
        ItemCategory itemCategory = itemData == null ? (ItemCategory)(-1) : M2EnumHelper.ToEnumFast <ItemCategory> (itemData.CATEGORY, (ItemCategory)(-1));

        // Deposit shows the cap, PRODUCE_MAX1, and Production shows PRODUCE_AMOUNT1, both tagged
        // with the same category.
        Deposit.SetValue (itemCategory, landTableData.PRODUCE_MAX1);
        Production.SetValue (itemCategory, landTableData.PRODUCE_AMOUNT1);

        // Only MAGICSTONE and FOOD have their own titles; every other category, including -1, gets
        // the generic resource titles.
        switch (itemCategory) {
        case ItemCategory.MAGICSTONE:
            DepositLabel.text = M2Util.OutputString (M2StrID.LANDINFO_MAGICSTONE_DEPOSIT_TITLE, StringType.UI);
            ProductionLabel.text = M2Util.OutputString (M2StrID.LANDINFO_MAGICSTONE_PRODUCTION_TITLE, StringType.UI);
            break;
        case ItemCategory.FOOD:
            DepositLabel.text = M2Util.OutputString (M2StrID.LANDINFO_DEPOSIT_TITLE_FOOD, StringType.UI);
            ProductionLabel.text = M2Util.OutputString (M2StrID.LANDINFO_PRODUCTION_TITLE_FOOD, StringType.UI);
            break;
        default:
            DepositLabel.text = M2Util.OutputString (M2StrID.LANDINFO_DEPOSIT_TITLE_RESOURCES, StringType.UI);
            ProductionLabel.text = M2Util.OutputString (M2StrID.LANDINFO_PRODUCTION_TITLE_RESOURCE, StringType.UI);
            break;
        }
    }
}
