/*
 * Holds the NPC list for the illustration screen as pairs of class enum and id, together with the
 * selected id. Initialize, SetSelectId and a click each sort the list by album index then table id
 * and refresh the recycling content. A full re-sort runs when the reset flag is set; otherwise
 * children are reset in place. Clicks on the already selected NPC are ignored.
 */
using SytaVia;
using M2Client;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIIllustratedNpcInventory : MonoBehaviour
{
    public UIRecyclingContent RecyclingContent;
    public UIScrollView ScrollView;

    bool mResetPosition = false;
    [NonSerialized] public long SelectIllustratedNpcId;
    [NonSerialized] public List<KeyValuePair<BaseClassEnum, long>> IllustratedNpcList = new List<KeyValuePair<BaseClassEnum, long>>();

    public Action<long> ClickNpcInven;

    public bool ResetPosition
    {
        set
        {
            mResetPosition = value;
        }
    }

    public void Initialize(List<KeyValuePair<BaseClassEnum, long>> npcList, Action<long> clickNpcInven)
    {
        // With a null argument the current list is emptied and kept; otherwise it is replaced by
        // the caller's list.
        IllustratedNpcList.Clear();
        if (null != npcList)
        {
            IllustratedNpcList = npcList;
        }

        // Id 0 is the starting selection, so no row matches until one is chosen.
        SelectIllustratedNpcId = 0;
        ClickNpcInven = clickNpcInven;
        mResetPosition = true;
        
        RefreshSortList();
    }

    public void SetSelectId(long selectId)
    {
        SelectIllustratedNpcId = selectId;
        mResetPosition = true;

        RefreshSortList();
    }

    public void OnClickInven(GameObject obj)
    {
        UISlotSimpleInfoBundleData bufferData = obj.GetComponent<UISlotSimpleInfoBundleData>();

        // SelectIndex on the clicked row holds the NPC id compared with the selection.
        if (SelectIllustratedNpcId == bufferData.SelectIndex)
        {
            //이미 선택된 아이템에 대한 선택은 무시한다.
            return;
        }

        SelectIllustratedNpcId = bufferData.SelectIndex;
        // A click keeps the current scroll layout and only resets the visible children.
        mResetPosition = false;

        RefreshSortList();
        
        ClickNpcInven(bufferData.SelectIndex);
    }

    public void RefreshSortList()
    {
        // Sorts in place, first by album index, then by table id.
        IllustratedNpcList.Sort(Player.Instance.GetNpcComparisonByKeyPair(
                ContentDetailSortType.AlbumIndex,
                ContentDetailSortType.TableId
            ));

        if (mResetPosition)
        {
            //데이터 변경이 있을 경우 재정렬을 시킨다.
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }
}
