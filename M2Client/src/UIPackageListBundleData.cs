/*
 * Passes a package to the shared bundle item: SetCoinPackageData handles coin-package shop
 * categories, and SetPackageData, with the matching cast, handles all others.
 */
using System;
using UnityEngine;
using SytaVia;

public class UIPackageListBundleData : MonoBehaviour
{
    public UIPackageBundleData BundleData;

    public void SetData(SalePackageDataBase data, GUIHelper.WebTextureType type, Action<SalePackageDataBase> onClick)
    {
        if (GShopHelper.IsCoinPackageShopCategory(data.UICategory))
        {
            BundleData.SetCoinPackageData(data as SaleCoinPackageData, type, onClick);
        }
        else
        {
            BundleData.SetPackageData(data as SalePackageData, type, onClick);
        }
    }
}
