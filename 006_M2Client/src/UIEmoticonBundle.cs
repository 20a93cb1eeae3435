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
            // The return value is unused; only the call on each slot's listener matters.
            EmoticonSlots[i].EmotionListener.SafeGetComponent<UIDragScrollView>();
        }
    }

    public override bool IsExistenceContent(int index)
    {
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
                // Each row holds Count / LineCount entries. With 20 emoticons over 4 lines, row 2,
                // slot 1 reads entry 11.
                int dataIndex = (mPageView.EmoticonDataList.Count / mPageView.LineCount) * index + i;
                Emoticon_Data data = mPageView.EmoticonDataList[dataIndex];
                EmoticonSlots[i].InitData(data);
            }
        }
    }
}
