/*
 * Fills a goods tooltip with the item's name, amount and description, taken from the item table
 * row for the given id. For categories that CheckMaxGoodsColor flags, the amount shows as
 * current/max with thousands separators. The current value turns red once it reaches the max, for
 * example 1,200/1,000. Other categories show only the amount.
 */
using UnityEngine;
using SytaVia;

public class UIGoodsInfo : MonoBehaviour
{
    public UIWidget RootWidget;
	public UILabel CostName;
	public UILabel CostValue;
	public UILabel CostDesc;

	public void SetGoodsInfoToopTipData(M2ToolTip.GoodsTableIdData data)
	{
		Item_Data item_Data = M2TableDB.Item.GetDataByID(data.ItemTableId);
		bool maxColorType = M2UIDefine.CheckMaxGoodsColor(M2Util.GetItemCategory(item_Data.CATEGORY));
		
		CostName.text = GItemHelper.GetName(item_Data);

		if (maxColorType)
		{
			int curAmount = data.Amount;
			int maxAmount = data.PlayerData.GetMaxAsset((int)item_Data.ID);
			
			string maxStr = string.Format("{0:n0}", maxAmount);
			Color amountColor = curAmount < maxAmount ? Color.white : Color.red;
			string curAmountStr = GUIHelper.GetColoredString(string.Format("{0:n0}", curAmount), amountColor);
			CostValue.text = string.Format("{0}/{1}", curAmountStr, maxStr);
		}
		else
		{
			CostValue.text = data.Amount.ToString("n0");
		}

		CostDesc.text = M2Util.OutputString(item_Data.STRING_DESC, StringType.ITEM, true);
	}
}
