/*
 * Contents guide page listing content lock entries taken from GContentLockHelper. Each enable, and
 * each successful guide reward answer, rebuilds the list and scrolls to the first entry that is
 * unlocked but not yet rewarded. Enabling also updates the contents guide indicator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PageContentsGuide : PageViewWithPageWindow
{
    public UIRecyclingContent recyclingContents;

    [NonSerialized]
    public List<SytaVia.ContentsLock> ContentsLockList = new List<SytaVia.ContentsLock>();
                
    /// <summary>
    /// 해당 페이지의 종류를 반환하는 함수.
    /// </summary>
    /// <returns>페이지의 종류</returns>
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_ContentsGuide;
    }

    public override void OnPostEnable()
    {
        Init();

        IndicatorMgr.Instance.UpdateContentsGuideEnable();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.CONTENTS_GUIDE_TITLE, StringType.UI);
        }
    }

    void Awake()
    {
        // Registered once in Awake so reward answers reach this page and refresh it.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ContentsGuideRewardAnsPacketId, ContentsGuideRewardAnsPacketHandler);
    }

    /// <summary>
    /// 초기화한다.
    /// </summary>
    public void Init()
    {
        ContentsLockList.Clear();
        ContentsLockList.AddRange(GContentLockHelper.GetContentsGuideLockList());

        // Stays 0 when no entry qualifies, so that case and a match at index 0 take the same
        // branch below.
        int firstEnableIndex = 0;

        //정상적으로 열린것 중에 보상을 받지 않은 첫 컨텐츠
        for (int i = 0; i < ContentsLockList.Count; ++i)
        {
            if (GContentLockHelper.GetContentsLockType(ContentsLockList[i]) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
            {
                Contents_Lock_Data contentsLockData = GContentLockHelper.GetContentsLockTableData(ContentsLockList[i]);
                if (false == GContentLockHelper.IsContentsGuideReward((int)contentsLockData.ID))
                {
                    firstEnableIndex = i;
                    break;
                }
            }
        }
        
        if (firstEnableIndex == 0)
        {
            recyclingContents.SortAlphabetically();
        }
        else
        {
            // For example, with entries 0 and 1 already rewarded and entry 2 unlocked and
            // unrewarded, firstEnableIndex is 2 and the view is positioned with entry 2 first.
            GUIHelper.SetScrollViewPosition(recyclingContents, firstEnableIndex, ContentsLockList.Count, ScrollViewPosition.First);
        }
    }

    void ContentsGuideRewardAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCContentsGuideRewardAnsPacket recvPacket = recvedPacket as M2Share.Packet.CGPacket.GCContentsGuideRewardAnsPacket;
        // A failed reward answer leaves the list as it is.
        if (recvPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            Init();            
        }
    }
}
