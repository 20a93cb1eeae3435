/*
 * Lists every raid boss row in a recycling list and runs an optional caller action once when the
 * page closes. When opened over the battle zone page, it holds game time at scale 0 until
 * disabled. The list is built immediately and again after the raid-time info table refreshes, and
 * a start-matching notice from the server closes the page.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet;
using UnityEngine;
using CGPacket = M2Share.Packet.CGPacket;

public class PageRaidSelect : PageViewWithPageWindow
{
    public UIRecyclingContent RecyclingContent;

    /// <summary>
    /// Set from PageData, then invoked and cleared on disable, so it runs at most once per
    /// SetPageData.
    /// </summary>
    private System.Action mOnPostAction = null;

    public List<Raid_Boss_Data> RaidBossDataList = new List<Raid_Boss_Data>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_RaidSelect;
    }

	public override void SetPageData(PageBaseData pageData)
	{
        // Null page data is allowed and leaves the previously stored action in place.
        if(pageData == null)
        {
            return;
        }

        PageData data = pageData as PageData;
        mOnPostAction = data.OnPostAction;
	}

    public override void OnPostEnable()
    {
        // 덱 구성 화면에서 변경될 경우
        if(M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            // Keyed by this object's hash code, which OnPostDisable uses to remove it.
            TimeMgr.Instance.AddTimeScale(this.GetHashCode(), 0.0f);
        }

        Initialze();
        CheckSequence();
        // The tutorial check runs after the list is built.
        GameManager.Instance.TutorialSystem.CheckTutorial();
    }

    public override void OnPostDisable()
    {
        TimeMgr.Instance.RemoveTimeScale(this.GetHashCode());

        if(mOnPostAction != null)
        {
            mOnPostAction();
            mOnPostAction = null;
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_RAID_01 };
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject obj) =>
            {
                M2.UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.RAID_SELECT_TITLE, StringType.UI);
        }
    }

    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId, RealtimeMatchStartMatchingNotiPacketHandler);
    }

    private void CheckSequence()
    {
        // Only the raid time info table is refreshed before the rebuild.
        TableDataMgr.Instance.UpdateInfoTable(InfoTableType.RAID_TIME, () =>
            {
                Initialze();
            });
    }

    public void Initialze()
    {
        // The list is filled only while empty, in the table's enumeration order; later calls only
        // re-sort.
        if (RaidBossDataList.Count <= 0)
        {
            RaidBossDataList.Clear();
            for (var iter = M2TableDB.Raid_Boss.rowsByID.GetEnumerator(); iter.MoveNext();)
            {
                RaidBossDataList.Add(iter.Current.Value);
            }
        }

        RecyclingContent.SortAlphabetically();
    }

    #region 패킷
    private void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(GetPageKind());
    }
    #endregion 패킷

    /// <summary>
    /// 소탕에서도 보스전을 선택하여 팟창을 띄울때도 해당 PageData가 사용되므로 Public으로 수정
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(System.Action onPostAction) :
            base(UIPageKind.Page_RaidSelect)
        {
            this.OnPostAction = onPostAction;
        }

        public System.Action OnPostAction { get; private set; }
    }
}
