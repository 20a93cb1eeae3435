/*
 * Fills the icon, name, description and requirement labels for one equipment set. Rows come either
 * from a set table ID or from an item table ID through the item's boost set name. A non-positive
 * ID, or an item with no boost set, shows the placeholder reset state instead.
 */
using UnityEngine;
using SytaVia;

//---------------------------------------------
/// UISetDescBundleData.cs
/// 설   명 :
/// 1.캐릭터 장비 세트 능력치 번들 데이터
//---------------------------------------------
public class UISetDescBundleData : MonoBehaviour
{
    public UITexture Icon;
    public UILabel Name;
    public UILabel Desc;
    public UILabel Require;

    /// <summary>
    /// Placeholder state: no icon, the "no set" name text, and empty description and requirement.
    /// </summary>
    void ResetUI()
    {
        Icon.mainTexture = null;
        Name.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SET_NONE, StringType.UI);
        Desc.text = string.Empty;
        Require.text = string.Empty;
    }

    void SetNameUI(string textureName, string stringName)
    {
        Icon.mainTexture = ResourceMgr.LoadTexture(textureName);

        var name = M2Util.OutputString(stringName, StringType.ITEM);
        Name.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_SET_NAME, name);
    }

    /// <summary>
    /// A positive equipCount wins over showRequire. For example, equipCount 2 shows the equip-based
    /// requirement for 2, while equipCount 0 with showRequire false leaves it empty.
    /// </summary>
    void SetRequireUI(Item_Set_Data data, bool showRequire, int equipCount)
    {
        if (equipCount > 0)
        {
            Require.text = GItemHelper.GetSetEffectEquipRequireString(data, equipCount);
        }
        else
        {
            if (showRequire)
            {
                Require.text = GItemHelper.GetSetEffectRequireString(data);
            }
            else
            {
                Require.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// With showBuff the description is built for the given level; otherwise the set's default
    /// description is shown and level is ignored.
    /// </summary>
    public void SetData(int setTableId, bool showBuff = false, int level = 1, bool showRequire = true, int equipCount = 0)
    {
        if (setTableId <= 0)
        {
            ResetUI();
        }
        else if (setTableId > 0)
        {
            var setTable = M2TableDB.Item_Set.GetDataByID(setTableId);
            SetNameUI(setTable.ICON, setTable.STRING);

            if (showBuff)
            {
                Desc.text = GItemHelper.GetSetEffectDescString(setTable, level);
            }
            else
            {
                Desc.text = GItemHelper.GetSetEffectDefalutDescString(setTable);
            }

            SetRequireUI(setTable, showRequire, equipCount);
        }
    }

    /// <summary>
    /// The requirement is always empty on this path. The description comes from the boost value
    /// computed for the item's set and set level.
    /// </summary>
    public void SetDataByItemTableId(int itemTableId, bool showBuff = false)
    {
        if (itemTableId <= 0)
        {
            ResetUI();
        }
        else if (itemTableId > 0)
        {
            Require.text = string.Empty;
            var itemTable = M2TableDB.Item.GetDataByID(itemTableId);
            // An item without a boost set falls back to the placeholder state, like a non-positive
            // ID.
            if (itemTable.BOOST_ITEM_SET.IsNullOrEmtpyOrZero())
            {
                ResetUI();
                return;
            }

            var setTable = M2TableDB.Item_Set.GetDataByNAME(itemTable.BOOST_ITEM_SET);
            SetNameUI(setTable.ICON, setTable.STRING);

            SetRequireUI(setTable, false, 0);

            float value = GSkillHelper.GetSetItemSkillIncreaseValue(setTable, itemTable.BOOST_ITEM_SET_LEVEL);
            Desc.text = M2Util.OutputStringFormat(M2StrID.SET_ITEM_DESC_BY_BOOST_ITEM_SET, value);
        }
    }
}
