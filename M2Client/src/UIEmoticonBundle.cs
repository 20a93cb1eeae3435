/*
 * Fills one recycled row of the emoticon picker, where each row holds one emoticon per slot, taken
 * in order from the page's list. Init routes every slot's click to PageEmoticon.OnClickEmoticon.
 */
using UnityEngine;

public class UIEmoticonBundle : UIRecyclingUpdater<PageEmoticon>
{
    public UIEmoticonSlot[] EmoticonSlots;

    public UIEmoticonBundle()
    {
    }

    public override void Init()
    {
        for (int i = 0; i < EmoticonSlots.Length; ++i)
        {
            EmoticonSlots[i].EmotionListener.onClick = mPageView.OnClickEmoticon;
            EmoticonSlots[i].EmotionListener.SafeGetComponent<UIDragScrollView>();
        }
    }

    public override bool IsExistenceContent(int index)
    {
        // Valid rows run from 0 to LineCount - 1; any other row is hidden.
        if(index < 0 || index >= mPageView.LineCount)
        {
            return false;
        }
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index) == false)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            for (int i = 0; i < EmoticonSlots.Length; i++)
            {
                // Each row holds one entry a slot. With four slots, row 2, slot 1 reads entry 9; a
                // slot past the last entry of a partial row is hidden.
                int dataIndex = EmoticonSlots.Length * index + i;
                Emoticon_Data data = dataIndex < mPageView.EmoticonDataList.Count ? mPageView.EmoticonDataList[dataIndex] : null;
                // Each slot is shown before InitData because InitData can only hide. A slot hidden
                // for a short last row must reappear when the row is reused with full data.
                EmoticonSlots[i].gameObject.SetActive(true);
                EmoticonSlots[i].InitData(data);
            }
        }
    }
}
