/*
 * Passes a package to the shared bundle item: coin-package shop categories go to
 * SetCoinPackageData and every other category goes to SetPackageData, with the package cast to the
 * matching type.
 */
using System;
using UnityEngine;
using SytaVia;

public class UIPackageFullBundleData : MonoBehaviour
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
