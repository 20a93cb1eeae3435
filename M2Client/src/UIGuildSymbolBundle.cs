/*
 * Fills one row of a recycling list with guild symbol cells for guild creation. The row index is
 * the first symbol index, cell i shows SymbolDatas[index + i], and each cell's click goes to
 * GuildCreate.OnClickSymbol.
 */
using UnityEngine;

public class UIGuildSymbolBundle : UIRecyclingUpdater
{
    public UIGuildCreate GuildCreate;
    public UIGuildSymbolBundleData[] BundleDataList;

    public override void Init()
    {
        for (int i = 0; i < BundleDataList.Length; ++i)
        {
            BundleDataList[i].EventListener.onClick = GuildCreate.OnClickSymbol;
        }
    }

    /// <summary>
    /// Valid indexes run from 0 to SymbolDatas.Length - 1.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GGuildHelper.SymbolDatas.Length)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Example: with four cells, index 8 and ten symbols, the cells show symbols 8 and 9 and the
    /// last two cells are hidden. The cell matching GuildCreate.LastSymbolSelectIndex gets both
    /// outlines and the others get neither. An out-of-range index hides the whole row.
    /// </summary>
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            for (int i = 0; i < BundleDataList.Length; i++)
            {
                int currentIndex = index + i;
                if (IsExistenceContent(currentIndex))
                {
                    BundleDataList[i].gameObject.SetActive(true);

                    BundleDataList[i].Index = currentIndex;
                    BundleDataList[i].Symbol.mainTexture = ResourceMgr.Instance.LoadData<Texture>(GGuildHelper.SymbolDatas[currentIndex].ICON);
                    if (GuildCreate.LastSymbolSelectIndex == currentIndex)
                    {
                        BundleDataList[i].OutlineSelect.SetActive(true);
                        BundleDataList[i].Outline.SetActive(true);
                    }
                    else
                    {
                        BundleDataList[i].OutlineSelect.SetActive(false);
                        BundleDataList[i].Outline.SetActive(false);
                    }
                }
                else
                {
                    BundleDataList[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
