/*
 * Thin wrapper that forwards sale data and the buy click handler to the inner shop item bundle.
 */
using UnityEngine;
using SytaVia;

public class UICoinShopBundleData : MonoBehaviour
{
    public UIShopItemBundleData BundleData;

    public void SetData(SytaVia.SaleDataBase data)
    {
        BundleData.SetData(data);
    }

    public void SetListener(System.Action<SaleDataBase> onClick)
    {
        BundleData.SetListener(onClick);
    }
}
