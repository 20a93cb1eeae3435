using UnityEngine;
using SytaVia;

#if UNITY_EDITOR
using UnityEditor;
[CustomEditor(typeof(UIGoodsBonusBundle))]
public class UIGoodsBonusBundleEditor : Editor
{
	void OnEnable() { serializedObject.Update(); }
}
#endif

public class UIGoodsBonusBundle : UIRecyclingUpdater
{
    public UIGoodsBonusList GoodsBonusList;
    public UIGoodsBonusBundleData BundleData;

    //===========================================================================
	public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GoodsBonusList.BonusInfoList.Count)
        {
            return false;
        }
		return true;
	}

    //===========================================================================
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BonusInfo info = GoodsBonusList.BonusInfoList[index];            
            BundleData.SetData(info, GoodsBonusList.ResultUI);
            BundleData.SetListener(GoodsBonusList.OnClickGoodsBonus);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
