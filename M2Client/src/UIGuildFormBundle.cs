/*
 * Fills one recycled row of the guild form picker. Each slot shows the GGuildHelper.FormDatas
 * entry at the row index plus the slot's offset and loads its icon. Both outlines appear only on
 * the entry that matches GuildCreate.LastFormSelectIndex.
 */
using SytaVia;
using M2Share;
using UnityEngine;

public class UIGuildFormBundle : UIRecyclingUpdater
{
    public UIGuildCreate GuildCreate;
    public UIGuildFormBundleData[] BundleDataList;

    public override void Init()
    {
        // Every slot routes its click to the same GuildCreate.OnClickForm handler.
        for(int i = 0; i < BundleDataList.Length; ++i)
        {
            BundleDataList[i].EventListener.onClick = GuildCreate.OnClickForm;
        }
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GGuildHelper.FormDatas.Length)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // With 3 slots and 7 forms, index 6 shows form 6 in slot 0 and hides slots 1 and 2, while
        // index 7 hides the whole row.
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            for(int i = 0; i < BundleDataList.Length; ++i)
            {
                int listIndex = index + i;
                if (IsExistenceContent(listIndex))
                {
                    BundleDataList[i].gameObject.SetActive(true);
                    
                    // The slot keeps the FormDatas index it currently shows, and it is rewritten
                    // on every refresh.
                    BundleDataList[i].Index = listIndex;

                    BundleDataList[i].Form.mainTexture = ResourceMgr.Instance.LoadData<Texture>(GGuildHelper.FormDatas[listIndex].ICON, false);

                    // Both outlines are set in each branch, so a reused slot never keeps a stale
                    // highlight.
                    if (GuildCreate.LastFormSelectIndex == listIndex)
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
