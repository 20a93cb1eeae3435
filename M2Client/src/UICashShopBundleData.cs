/*
 * Passes the sale data and the buy click callback straight through to the inner
 * UIShopItemBundleData.
 */
using SytaVia;
using UnityEngine;

public class UICashShopBundleData : MonoBehaviour
{
	public UIShopItemBundleData BundleData;

	public void SetData(SaleDataBase data)
	{
		BundleData.SetData(data);
	}

	public void SetListener(System.Action<SaleDataBase> onClick)
	{
		BundleData.SetListener(onClick);
	}
}
